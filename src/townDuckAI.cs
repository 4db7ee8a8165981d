/*
 * Drives a wandering duck in the town scene. Each frame Update keeps the duck above the floor,
 * settles on a direction, and turns that direction into Rigidbody2D velocity, sprite facing and
 * animation. The direction is decided in a fixed order: a height guard, walking to the food point,
 * queueing at a position set by waitAt, waiting or eating, and finally a random wander choice when
 * actioncounter runs out. Collisions with the foodStand, goright and goleft objects also steer the
 * duck. townfoodScript reads waitfood and writes eat to hand food to the duck. The static popup
 * fills the status panel for a given duck.
 */
using UnityEngine;

using System.Text;
using System;
using UnityEngine.UI;
public class townDuckAI : MonoBehaviour {
	public GameObject ground;
	public float actioncounter;
	public float dir;
	public GameObject eat;
	public bool waitfood;
	private class LocalAnimationControl :DuckSpriteAnimationControl  
	{ 
	}
	public int duckindex;

	public GameObject waitfor=null; 
	public bool qmode;
	public float qdir;
	public float qpos ;

	public bool walktopoint=false;
	public float delay;
	/// <summary>
	/// The duck's save slot is looked up through DuckCreator.duckGroupData at the sprite's
	/// saveIndex. That slot is stored in AccessData.currentsave before any getExp call, so every
	/// stat level shown belongs to this duck.
	/// </summary>
	public static void popup(GameObject go){
		
		GameObject statusPopup = GameObject.Find("Duck Status Popup");
		statusPopup.transform.localScale = new Vector3(0.4f,0.4f,1);
		GameObject image = go.GetComponent<AttachImage>().image;
		DuckSpriteManagement dsm = image.GetComponent<DuckSpriteManagement>();
		statusPopup.GetComponent<uifollow>().target=go;
		string duckName =PlayerPrefs.GetString("duckData"+DuckCreator.duckGroupData[Convert.ToInt32(dsm.saveIndex)]+"_name");
		AccessData.currentsave = int.Parse(DuckCreator.duckGroupData[int.Parse(dsm.saveIndex)].ToString()).ToString();
		
		Text nameText = statusPopup.transform.Find("Duck Name").GetComponent<Text>();
		
		nameText.text=duckName;
		
		Text t;
		
		t=statusPopup.transform.Find("Running").Find("Number").GetComponent<Text>();
		t.text=""+AccessData.ExptoLevel( AccessData.getExp(AccessData.typeEXP.expRun));
		t=statusPopup.transform.Find("Swimming").Find("Number").GetComponent<Text>();
		t.text=""+AccessData.ExptoLevel( AccessData.getExp(AccessData.typeEXP.expSwim));
		t=statusPopup.transform.Find("Flying").Find("Number").GetComponent<Text>();
		t.text=""+AccessData.ExptoLevel( AccessData.getExp(AccessData.typeEXP.expFly));
		t=statusPopup.transform.Find("Climbing").Find("Number").GetComponent<Text>();
		t.text=""+AccessData.ExptoLevel( AccessData.getExp(AccessData.typeEXP.expClimb));
		t=statusPopup.transform.Find("Jumping").Find("Number").GetComponent<Text>();
		t.text=""+AccessData.ExptoLevel( AccessData.getExp(AccessData.typeEXP.expJump));
		t=statusPopup.transform.Find("Intelligence").Find("Number").GetComponent<Text>();
		t.text=""+AccessData.ExptoLevel( AccessData.getExp(AccessData.typeEXP.expInt));
		t=statusPopup.transform.Find("Energy").Find("Number").GetComponent<Text>();
		t.text=""+AccessData.ExptoLevel( AccessData.getExp(AccessData.typeEXP.expEN));

	}
	/// <summary>
	/// Touching foodStand above y -2 starts the walk to the food point; below that height it pushes
	/// the duck right. The goright and goleft objects set a fixed direction.
	/// </summary>
	void  OnCollisionEnter2D( Collision2D other  ){
		if(other.gameObject == GameObject.Find("foodStand")){
			if(transform.position.y >-2){
				walktopoint=true;
			}else{
				dir = 1;
			}
		}

		if(other.gameObject == GameObject.Find("goright")){
			dir = 1;			
		}
		if(other.gameObject == GameObject.Find("goleft")){
			dir = -1;
		}

	}
	void  OnCollisionStay2D( Collision2D other  ){
		if(other.gameObject == GameObject.Find("foodStand")){
			if(transform.position.y >-2){
				walktopoint=true;
			}else{
				dir = 1;
			}
		}		
		if(other.gameObject == GameObject.Find("goright")){
			dir = 1;			
		}
		if(other.gameObject == GameObject.Find("goleft")){
			dir = -1;
		}
		
		
		
	}
	// Use this for initialization
	void Start () {
		waitfood  =false;
		actioncounter = 0;
		dir =0;
		qmode =false;
		qdir =0;
		walktopoint=false;
		delay=0f;
		gameObject.GetComponent<AttachImage>().image.GetComponent<DuckSpriteAnimationControl>().showWing =false;
	}

	/// <summary>
	/// Enables queue mode. Update then walks the duck to local x qpos, stops it within 0.1 and
	/// faces it left. Queue mode ends once the food in waitfor has an eater.
	/// </summary>
	public void waitAt(float pos){
		qmode=true;
		qpos=pos;

	} 
	
	// Update is called once per frame
	void Update () {
		try {
			GameObject floor = GameObject.Find ("floor2");
			Vector3 flpos =floor.transform.localPosition;
			Vector3 ppos = transform.localPosition;
			// Keeps the duck at least 0.5 above floor2, so it can't sink through the floor.
			if(ppos.y<flpos.y+0.5f){
				ppos.y=flpos.y+0.5f;
			}
			transform.localPosition=ppos; 
			gameObject.GetComponent<AttachImage> ().image.GetComponent<DuckSpriteAnimationControl> ().showWing = false;
			Rigidbody2D rb = gameObject.GetComponent<Rigidbody2D> ();
			AttachImage ai = gameObject.GetComponent<AttachImage> ();
			actioncounter -= Time.deltaTime;
			// Above y -4 dir is zeroed every frame before it is used, so only the walktopoint and
			// qmode steps below can move the duck there.
			if (transform.position.y > -4) {
					dir = 0;
			}

			if (walktopoint) {
				Debug.Log("gofood");
				delay=delay-Time.deltaTime;
					
				
				// The target is one unit right of "wait food trigger". Within 0.05 of it the duck
				// arrives and switches to waitfood. Otherwise it steers toward the target: with
				// the trigger at 3 and the duck at 3.5, the gap is 0.5, so dir is 1.
				if (Mathf.Abs (GameObject.Find ("wait food trigger").transform.position.x+1 - transform.position.x) < 0.05) {
					waitfood = true;
					walktopoint = false;
				}
				
				if (GameObject.Find ("wait food trigger").transform.position.x+1 - transform.position.x >0.05) {
					dir = 1;
					
				}
				if (GameObject.Find ("wait food trigger").transform.position.x+1 - transform.position.x <-0.05) {
					dir = -1;				
					
				}
			}

			if(qmode){
				if(Mathf.Abs( gameObject.transform.localPosition.x-qpos)<0.1f){
					dir = 0;
					rb.velocity = new Vector2(0,rb.velocity.y);
					// The sign of the sprite's x scale sets its facing, so a negative scale faces
					// it left.
					ai.image.transform.localScale = new Vector3 (-1f * Mathf.Abs (ai.image.transform.localScale.x) ,ai.image.transform.localScale.y, ai.image.transform.localScale.z);
				}else{
					if( gameObject.transform.localPosition.x<qpos ){
						dir=1;
						ai.image.transform.localScale = new Vector3 (dir * Mathf.Abs ( ai.image.transform.localScale.x) , ai.image.transform.localScale.y, ai.image.transform.localScale.z);
						
						DuckSpriteAnimationControl.setPlay (ai.image, DuckSpriteAnimationControl.ActingList.run, 0);
						
					}else{
						dir=-1;
						ai.image.transform.localScale = new Vector3 (dir * Mathf.Abs ( ai.image.transform.localScale.x) , ai.image.transform.localScale.y, ai.image.transform.localScale.z);
						
						DuckSpriteAnimationControl.setPlay (ai.image, DuckSpriteAnimationControl.ActingList.run, 0);
						
					}

				}
			}
			if (waitfor != null) {
				townfoodScript tfs = waitfor.GetComponent<townfoodScript>();
				if(tfs.eater!=null){
					waitfor=null;
					qmode=false;
				}
			}
			// A waiting duck stops moving sideways and faces left. It plays the eat animation only
			// once townfoodScript has set eat.
			if (waitfood) {
				if(eat==null){
					ai.image.transform.localScale = new Vector3 (-1f * Mathf.Abs (ai.image.transform.localScale.x),ai.image.transform.localScale.y, ai.image.transform.localScale.z);
					dir = 0;
					rb.velocity = new Vector2(0,rb.velocity.y);
				}else{
					ai.image.transform.localScale = new Vector3 (-1f * Mathf.Abs (ai.image.transform.localScale.x),ai.image.transform.localScale.y, ai.image.transform.localScale.z);
					dir = 0;
					rb.velocity = new Vector2(0,rb.velocity.y);
					DuckSpriteAnimationControl.setPlay (ai.image, DuckSpriteAnimationControl.ActingList.eat, 0);

				}
				rb.angularVelocity = 0;
			}
			if (dir != 0) {
				ai.image.transform.localScale = new Vector3 (dir * Mathf.Abs ( ai.image.transform.localScale.x) , ai.image.transform.localScale.y, ai.image.transform.localScale.z);

				DuckSpriteAnimationControl.setPlay (ai.image, DuckSpriteAnimationControl.ActingList.run, 0);

				// Horizontal speed is dir times 5, and vertical velocity is kept so gravity still
				// applies.
				rb.velocity = new Vector2 ( dir * UnityEngine.Random.Range (5f, 5f), rb.velocity.y);

			} else {
				if(eat==null){
					// The stand animation starts only when |vx| is below 1, so a sliding duck
					// keeps running.
					if(Mathf.Abs( rb.velocity.x)<1){
						DuckSpriteAnimationControl.setPlay (ai.image, DuckSpriteAnimationControl.ActingList.stand, 0);
					}
				}
				rb.angularVelocity = 0;
			}
			if (actioncounter <= 0) {

				// When the timer expires, a moving duck always stops. A still duck stays still 30%
				// of the time and otherwise picks left or right evenly. The next choice comes 1.5
				// to 5.5 seconds later.
				if ((UnityEngine.Random.Range (0, 100) <30)||(dir!=0)) {
					dir = 0;
				} else {
					dir = 1;
					if (UnityEngine.Random.Range (0, 100) < 50) {
						dir = -1;
					} 
				}
				
				
				
				
				
				actioncounter = UnityEngine.Random.Range (1.5f, 5.5f);
			}
		} catch {
			// Any exception, such as a missing floor2 or component, destroys the duck.
			Destroy(gameObject);
		}
	}
}
