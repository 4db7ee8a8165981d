/*
 * Turns its object toward "Player" at up to 50 degrees per second, aiming along Atan2 from the
 * player to the parent. It stops turning past 70 degrees on the side toward the player, and does
 * nothing once the player is gone.
 */
using UnityEngine;

public class Swim1CrocodileHead : MonoBehaviour {
	GameObject target;

	// Use this for initialization
	void Start () {
		target = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (target == null) {
			return;
		}

		//head turn

		float speed = 50f * Time.deltaTime;
		Vector3 myPos = transform.parent.position;

		Vector3 targetPos = target.transform.position;

		float dy = myPos.y - targetPos.y;
		float dx = myPos.x - targetPos.x;

			
		float angleDegree = Mathf.Atan2 (dy, dx) * 180 / Mathf.PI;

		//end head turn

		Quaternion rotation = Quaternion.Euler (0, 0, angleDegree);
		if (myPos.y > targetPos.y) {
			if (Mathf.DeltaAngle(0, transform.eulerAngles.z) > 70) {
				return;
			}
		} 
		if (myPos.y < targetPos.y) {
			if (Mathf.DeltaAngle(0, transform.eulerAngles.z) < -70) {
				return;
			}
		} 

		transform.rotation = Quaternion.RotateTowards (transform.rotation, rotation, speed);
	}
}
