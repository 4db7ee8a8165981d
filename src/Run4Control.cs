/*
 * Drives the runner's body in the running minigame. The arrow keys or Control calls move it
 * between run (status 0), jump (1) and slide (2). Each frame it sets horizontal velocity from
 * Run4System's sceneSpeed plus its slide boost, and keeps the separate duck sprite on the body.
 * Collisions restore the run animation, and the game ends when the body drops past the camera's
 * left edge.
 */
using UnityEngine;

public class Run4Control : MonoBehaviour {

	public GameObject duck;
	float speed;
	GameObject sys;
	Rigidbody2D rig;
	/// <summary>
	/// 0 = running, 1 = airborne after a jump, 2 = sliding; Control accepts input only in state 0.
	/// </summary>
	int status;

	void OnCollisionEnter2D (Collision2D coll)
	{
		// Run4System names obstacles as kind digit + "obs" + count, so the leading character is
		// the obstacle kind.
		string firstChar = coll.gameObject.name [0].ToString ();
		if (status == 1) {
			if (firstChar == "f") {
				// Only an "f" object ends the jump state; hitting obstacles 1 or 2 just resets the
				// animation and leaves status 1.
				status = 0;
				DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.run,0);
			}
			if (firstChar == "1" || firstChar == "2") {
				DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.run,0);
			}
		}
	}
	


	// Use this for initialization
	void Start () {
		status = 0;
		sys = GameObject.Find ("EventSystem");
		rig = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		//INPUT --------------------------------------------------------
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			Control ("up");
		} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
			Control ("down");
		}

		//-------------------------------------------------------------
		speed = sys.GetComponent<Run4System> ().sceneSpeed;
		Vector3 camPosition = Camera.main.transform.position;
		// Reference point is half a unit left of the camera centre.
		camPosition.x -= 0.5f;
		Vector3 pos = transform.position;
		Vector3 duckPos = duck.transform.position;
		//เพิ่มความเร็วเมื่อเข้าใกจ้ขอบจอซ้าย

		if (pos.x - camPosition.x < -1f) {
			// Catch-up boost: camera at x=10 gives reference 9.5, so a body at 8.4 (gap -1.1) gets
			// +1 speed this frame.
			speed++;
		}
		if (pos.x < camPosition.x - GetSizeMinigameCamera.width/2) {
			Destroy (gameObject);
			// Once off the left edge, GameOver starts Run4System's end-of-game countdown.
			sys.GetComponent<Run4System> ().GameOver ();
		}
		speed += sys.GetComponent<Run4System> ().getSpeedSlide ();
		Vector2 velo = rig.velocity;
		velo.x = speed;
		rig.velocity = velo;
		duckPos.x = pos.x;
		duckPos.y = pos.y;
		if (sys.GetComponent<Run4System> ().getSpeedSlide () != 0) {

			// While the slide boost is above zero, the sprite is drawn 0.3 higher.
			duckPos.y = pos.y + 0.3f;
		}
		duck.transform.position = duckPos;


		// The slide ends only when Run4System's boost has decayed to 0; the collider radius is
		// restored to 1.
		if (status == 2 && sys.GetComponent<Run4System> ().getSpeedSlide () == 0) {
			SetSizeCollider (1);
			status = 0;
			DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.run,0);
		}
	}






	public void Control(string id)
	{
		if (id == "up" && status == 0) {
			status = 1;
			DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.jumpWing,1);
			rig.AddForce (Vector2.up * sys.GetComponent<Run4System> ().jumpPower);
		}
		if (id == "down" && status == 0) {
			// Halving the radius lets the body pass under obstacles; SceneSlide starts the boost
			// that Update reads back through getSpeedSlide.
			SetSizeCollider (0.5f);
			status = 2;
			sys.GetComponent<Run4System>().SceneSlide ();
			DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.slide_down,1);
		}

	}

	void SetSizeCollider(float radius)
	{
			GetComponent<CircleCollider2D> ().radius = radius;
	}
}
