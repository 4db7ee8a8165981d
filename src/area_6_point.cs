/*
 * Whenever a random timer drawn between timeloop.x and timeloop.y runs out, spawns a copy of
 * masterObject here. The copy is named killplayer and gets a Rigidbody2D with the set gravity and
 * start velocity, plus a CircleCollider2D.
 */
using UnityEngine;

public class area_6_point : MonoBehaviour {
	public GameObject masterObject;
	public Vector2 timeloop = new Vector2 (1f, 1f);
	public float gravity = 1f;
	public Vector2 startspeed = new Vector2(0,0);
	public bool isTrigger;
	float timecount;
	// Use this for initialization
	
	void Start () {

		timecount = Random.Range (timeloop.x, timeloop.y);
	}
	
	// Update is called once per frame
	void Update () {
	timecount -=Time.deltaTime;
		if(timecount<0)
		{		timecount =Random.Range (timeloop.x, timeloop.y);
			GameObject hazard = GameObject.Instantiate (masterObject);
			hazard.transform.position= transform.position;
			hazard.transform.name="killplayer";
			Rigidbody2D rb =  hazard.AddComponent<Rigidbody2D>();
			CircleCollider2D cc = hazard.AddComponent<CircleCollider2D>();
			rb.gravityScale = gravity;
			cc.isTrigger =isTrigger;
			rb.velocity= startspeed;
		}
	}
}
