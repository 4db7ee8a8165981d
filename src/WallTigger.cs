/*
 * Trigger that holds players on a wall by switching their gravity off on entry and back to 2 on
 * exit.
 */
using UnityEngine;

public class WallTigger : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D other) {
		if(other.tag == "Player")
		{
			PlayerClass pc = other.gameObject.GetComponent<PlayerClass>();
			// Only roll below 10 sticks; roll -1 then marks the player as held.
			if(pc.roll < 10)
			{
				Debug.Log(pc.playername + " upforcewall");
				pc.GetComponent<Rigidbody2D>().gravityScale = 0.0f;
				pc.wall = true;
				pc.roll = -1;
			}

		}


	}

	void OnTriggerExit2D (Collider2D other) {
		if(other.tag == "Player")
		{
			PlayerClass pc = other.gameObject.GetComponent<PlayerClass>();
			// Only held players (roll -1) are released; roll becomes 360.
			if(pc.roll == -1)
			{
				Debug.Log(pc.playername + " release wall");
				pc.GetComponent<Rigidbody2D>().gravityScale = 2.0f;
				pc.wall = false;
				pc.roll = 360;
			}
			
		}
		
		

	}
}
