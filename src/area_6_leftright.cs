/*
 * Moves this terrain object sideways at speed through a kinematic Rigidbody2D. Start turns the two
 * limit objects into triggers, each with an a6amp. When this object enters one, a6amp sets its
 * velocity to speed times amp: +1 at the left limit and -1 at the right, so the object reverses at
 * each end.
 */
using UnityEngine;

public class area_6_leftright : MonoBehaviour {
	Rigidbody2D rb;
	public Ferr2DT_PathTerrain ferrTerr;
	public Ferr2D_Path ferrPath;
	public float speed;
	public GameObject leftLimit;
	public GameObject rightLimit;
	
	public class a6amp : MonoBehaviour
	{
		public GameObject target;
		public float amp;
		void OnTriggerEnter2D (Collider2D other)
		{
			if(other.gameObject == target)
			{
				Rigidbody2D rb1 = target.GetComponent<Rigidbody2D>();
				area_6_leftright leftright = target.GetComponent<area_6_leftright>();
				rb1.velocity = new Vector2(leftright.speed*amp,0);
				
			}
		}
	}
	// Use this for initialization
	void Start () {
		rb = gameObject.AddComponent<Rigidbody2D>();
		rb.isKinematic = true;
		rb.velocity = new Vector2 (speed, 0);
		// The path is re-centered before the collider is rebuilt from it.
		ferrPath.ReCenter();
		ferrTerr.RecreateCollider();
		BoxCollider2D leftTrigger = leftLimit.AddComponent<BoxCollider2D>();
		BoxCollider2D rightTrigger = rightLimit.AddComponent<BoxCollider2D>();
		leftLimit.AddComponent<Rigidbody2D>().gravityScale = 0;
		rightLimit.AddComponent<Rigidbody2D>().gravityScale = 0;
		a6amp amp1 = leftLimit.AddComponent<a6amp>();
		a6amp amp2 = rightLimit.AddComponent<a6amp>();
		amp1.amp =1 ;
		amp2.amp = -1;
		amp1.target = gameObject;
		amp2.target = gameObject;
		leftTrigger.isTrigger = true;
		rightTrigger.isTrigger = true;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
