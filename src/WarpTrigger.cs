/*
 * Starts a delayed teleport when the player enters this trigger. The player's PlayerClass gets the
 * warp flag, the target and a delay scaled by its duck's intel. A spawned aura gets a Warp_AP,
 * which follows the player, hides, spawns teleport effects at both ends, reappears and then
 * destroys itself on its own timers. The two prefabs sit in static fields that all triggers share.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WarpTrigger : MonoBehaviour
{
	public float warpDelay;
	public GameObject warpTo;
	GameObject vfxaura;
	GameObject vfxwarp;
	static GameObject vfxauram = null;
	static GameObject vfxwarpm;
	public static bool animationSpeedMode = false;

	// Use this for initialization
	void Start ()
	{

		// Only the first Start loads the prefabs; later triggers reuse the static copies.
		if (vfxauram == null) {
						vfxwarpm = Resources.Load ("tounament prf/VFX_teleport") as GameObject;
						vfxauram = Resources.Load ("tounament prf/VFX_teleport_aura") as GameObject;
				}



	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player") {
						Debug.Log ("Warp");
						PlayerClass racer = other.gameObject.GetComponent<PlayerClass> ();
						racer.warp = true;
						// Example: warpDelay 2 and intel 50 give 2 * 50 / 100 = 1 second.
						racer.warpdelay = warpDelay * tournamentducksetting.currentmapdata [racer.mapindex].duck [racer.duckindex].intel / 100f;
						racer.warpto = warpTo;


						vfxaura = GameObject.Instantiate (vfxauram);
						other.gameObject.GetComponent<PlayerClass> ().warpaura = vfxaura;
						vfxaura.AddComponent<Warp_AP> ().player = other.gameObject;
						// With a 1 second delay, the aura hides at 0.85 s, shows again at 1.15 s
						// and is destroyed at 1.35 s after it spawns.
						vfxaura.GetComponent<Warp_AP> ().hidewhen = racer.warpdelay - 0.15f;
						vfxaura.GetComponent<Warp_AP> ().showwhen = racer.warpdelay - 0.15f +0.3f ;
						vfxaura.GetComponent<Warp_AP> ().killwhen = racer.warpdelay - 0.15f +0.5f ;
						if(animationSpeedMode)
						{
							// This fits 1.02 of animation time into the time before hiding, so
							// 0.85 s gives a speed of about 1.2.
							vfxaura.GetComponent<Animator>().speed = 1.02f/(racer.warpdelay - 0.15f);
						}



				}

	

		

	
	}
	public class Warp_AP : MonoBehaviour
	{
		public GameObject player;
		public float hidewhen;
		public float showwhen;
		public float killwhen = 100;
		public bool hide = true;
		
		void Start ()
		{
			
		}
		
		// Update is called once per frame
		void Update ()
		{
			if (player != null) {
				
				Debug.Log(hidewhen+""+player.name);
				killwhen -= Time.deltaTime;
				if(killwhen<0)
					{
					GameObject.Destroy(gameObject);
					return;
					}
				showwhen -=Time.deltaTime;
				if(showwhen<0)
					gameObject.transform.localScale = new Vector3(1,1,1);
				if(hidewhen!=-1)
				hidewhen-=Time.deltaTime;
				// Setting hidewhen to -1 stops its countdown, so the hide step and its effects run
				// once.
				if(hidewhen<0&&hidewhen!=-1)
				{
					if(hide)
						gameObject.transform.localScale = new Vector3(0,1,1);
					hidewhen = -1;
					// One effect goes at the player's position and one at the warp target, both
					// 0.75 up.
					GameObject vfxwarp = GameObject.Instantiate (vfxwarpm);
					
					vfxwarp.transform.position = player.transform.position + Vector3.up*0.75f;
					vfxwarp = GameObject.Instantiate (vfxwarpm);
					vfxwarp.GetComponent<Animator>().speed = 1;
					vfxwarp.transform.position = player.GetComponent<PlayerClass>().warpto.transform.position+Vector3.up*0.75f;
				}
					gameObject.transform.position = player.transform.position + Vector3.up*0.75f;
			}
		}
	}
}
