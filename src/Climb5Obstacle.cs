/*
 * Flies an obstacle in a straight line from its spawn point toward a spot up to 3 units above or
 * below the player, moving speed units per frame, and destroys it once it is over 20 units from
 * the camera. Touching the object named Player turns the player's gravity on, which stops
 * Climb5System's climbing control.
 */
using UnityEngine;

public class Climb5Obstacle : MonoBehaviour
{
	public GameObject player;
	public float speed;
	float angle;

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.name == "Player"){
			player.GetComponent<Rigidbody2D> ().gravityScale = 1;
		}

	}
	// Use this for initialization
	void Start ()
	{
		speed = 0.04f;

		var thisPos = transform.position;
		var targetPos = player.transform.position;
		targetPos.y += Random.Range(-3f,3f);
		float dy = targetPos.y - thisPos.y;
		float dx = targetPos.x - thisPos.x;
		angle = Mathf.Atan2 (dy, dx) * 180 / Mathf.PI;
		if (dy!=0&&dx!=0) {
			transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle));
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		var pos = transform.position;
		pos.x += Mathf.Cos (angle * Mathf.PI / 180) * speed;
		pos.y += Mathf.Sin (angle * Mathf.PI / 180) * speed;
		transform.position = pos;

		var cameraPos = Camera.main.transform.position;
		cameraPos.z = 0;
		if (Vector3.Distance (transform.position, cameraPos) > 20) {
			Destroy (gameObject);
		}
	}
}
