/*
 * Controls the swimming player. Held left/right flags add to Swim1System's scene speed for
 * horizontal velocity. A status string ("swim", "dive", "jump", "on wood", "under wood") decides
 * gravity, vertical motion, tilt and duck animation each frame. Dive and Jump launch the body with
 * reversed or normal gravity, and Update returns it to "swim" when it crosses Water Line1's
 * height. Collisions pick standing on or passing under logs, a push down from "obs5", or
 * self-destruction on crocodile objects "obs98"/"obs99".
 */
using UnityEngine;

public class Swim1Control : MonoBehaviour {
	
	GameObject sys;
	GameObject duck;
	GameObject waterline1;
	GameObject waterline2;
	float speed;
	bool rightSpeed;
	bool leftSpeed;
	Rigidbody2D rig;
	float duckSpeed;
	string status;
	/// <summary>
	/// Cleared by Dive and Jump and set again once vertical velocity reverses; while false, log
	/// collisions leave status unchanged.
	/// </summary>
	bool allowCheckHit;

	void OnCollisionEnter2D (Collision2D coll)
	{
		Vector3 duckPos = transform.position;
		if (coll.gameObject.name == "obs1" || coll.gameObject.name == "obs2" || coll.gameObject.name == "obs3" || coll.gameObject.name == "obs4" || coll.gameObject.name == "obs6") { //บนสิ่งกีดขว้าง
			Vector3 obsPos = coll.gameObject.transform.position;
			if (status != "swim" && allowCheckHit) {
				// Above the log's pivot the body stands on it with vertical velocity zeroed;
				// otherwise it is under it.
				if (duckPos.y > obsPos.y) {
					status = "on wood";
					transform.eulerAngles = new Vector3(0,0,0);
					Vector2 velo = rig.velocity;
					velo.y = 0;
					rig.velocity = velo;
					DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.run,0);
				} else {
					status = "under wood";
				}
			}
		}
		if (coll.gameObject.name == "obs5") { // หนาม
			Vector2 velo = rig.velocity;
			velo.y = 0;
			rig.velocity = velo;
			rig.AddForce (Vector2.down * 250);
		}
		//ครอคโค ----------------------
		if (coll.gameObject.name == "obs98" || coll.gameObject.name == "obs99") { //จมลง
			Vector3 fixObsScale = coll.gameObject.transform.GetChild (0).transform.localScale;
			fixObsScale.x = 1;
			fixObsScale.y = 1;
			// Shows child 0 at full scale and hides child 1, then removes this body.
			coll.gameObject.transform.GetChild (0).transform.localScale = fixObsScale; //ระเบิด
			fixObsScale = coll.gameObject.transform.GetChild (1).transform.localScale;
			fixObsScale.x = 0;
			fixObsScale.y = 0;
			coll.gameObject.transform.GetChild (1).transform.localScale = fixObsScale;
			Destroy (gameObject);
		}

	}




	// Use this for initialization
	void Start () {
		GetSizeMinigameCamera.checkCameraScope ();
		allowCheckHit = false;
		rightSpeed = false;
		leftSpeed = false;
		speed = 0;
		sys = GameObject.Find ("EventSystem");
		duck = GameObject.Find ("DuckMaster");
		waterline1 = GameObject.Find ("Water Line1");
		waterline2 = GameObject.Find ("Water Line2");
		rig = GetComponent<Rigidbody2D> ();
		duckSpeed = 2;
		status = "swim"; //swim = ว่าย, dive = ดำ



	}
	
	// Update is called once per frame
	void Update () {

		//----------INPUT--------------------------------
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			MoveRight (); //เคลือนที่ไปทางขวา
		}
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			MoveLeft (); //เคลือนที่ไปทางซ้าย
		}
		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			NoMoveRight ();
		}
		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			NoMoveLeft ();
		}



		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			Dive (); 
		} else if (Input.GetKeyDown (KeyCode.UpArrow)) {
			Jump();
		}
		//--------------END INPUT




		//--------------เคลื่อนที่โดยใช้ ความเร็ว--------------
		Vector3 camPos = Camera.main.transform.position;
		Vector3 pos = transform.position;
		// Distance from the body to the camera's right edge; under 1 unit, rightward input gives
		// no speed.
		float limitCamRight = camPos.x + GetSizeMinigameCamera.width/2 - pos.x;








		if (rightSpeed == true) {
			if (limitCamRight <  1) {
				
				speed = 0;
			} else {
				speed = duckSpeed;
			}
		} else if (leftSpeed == true) {
			if (pos.x < -(GetSizeMinigameCamera.width/2) + camPos.x + 0.5f) {
				speed = 0;
			} else {
				speed = -duckSpeed;
 				// Left is faster than right: with duckSpeed 2 the result is -4, or -8 on a log,
 				// before scene speed is added.
 				speed -= 2f;
				if(status == "on wood")
				{
					speed -= 4f;
				}
			}
		} else if (rightSpeed == false && leftSpeed == false) {
			speed = 0;
		}

		float sceneSpeed = sys.GetComponent<Swim1System> ().sceneSpeed;
		// Scene speed is always added, so with no input the body keeps pace with the camera; speed
		// is rebuilt each frame.
		speed += sceneSpeed;
		Vector2 velo = rig.velocity;
		velo.x = speed;
		rig.velocity = velo;
		speed = 0;

		//---------------------ไม่เข้าสถานะเปลี่ยนแกน--------------
		Vector3 waterLinePos = waterline1.transform.position;
		if (status == "swim" || status == "under wood") {
			float step = 100f * Time.deltaTime;
			Quaternion targetRot = Quaternion.Euler(0,0,0);
			transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRot, step); 	
		}
		if (status == "swim") { //สถานะปกติ ไม่อยู่ระหว่าง กระโดด หรือดำ
			rig.gravityScale = 0;

			velo.y = 0;
			rig.velocity = velo;
			// Eases an eighth of the gap to the water line each frame; 0.8 above moves down 0.1.
			pos.y -= (pos.y - waterLinePos.y)/8;
			transform.position = pos;

			// This is the quaternion component, which is 0 only once rotation has fully returned
			// to upright.
			if(transform.rotation.z == 0)
			{
				DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.swim,0);

			}

		} else if (status == "dive") { //ระหว่างสถานะดำ
			// With gravityScale -1 from Dive, velocity turns upward; the body tilts, re-allows
			// hits, and surfacing ends the dive.
			if (velo.y > 0) {
				transform.Rotate (0, 0, 1.5f, Space.World);  
				allowCheckHit = true;
				if (pos.y > waterLinePos.y) { //ดำกลับมา
					DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.diveToSwim,1);
					status = "swim";
				}
			}
		} else if (status == "jump") {
			// Mirror of the dive: once falling it tilts down, and dropping below the water line
			// returns to swimming.
			if (velo.y < 0) {
				transform.Rotate (0, 0, -2f, Space.World);  
				allowCheckHit = true;
				if (pos.y < waterLinePos.y) { //ลงมาแล้ว
					DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.diveToSwim,1);
					status = "swim";
				}
			}
		} else if (status == "on wood") { //ระหว่างอยู่บนสิ่งกีดขว้าง
			if (pos.y < waterLinePos.y) { //ลงมาแล้ว
				DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.swim,1);
				status = "swim";
			}
		} else if (status == "under wood") {
			if (pos.y > waterLinePos.y) { //ออกมาแล้ว
				DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.swim,1);
				status = "swim";
			}
		}
			
		DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame ();
		Bounds selfBound = new Bounds();
		if (GetComponent<CircleCollider2D> ()) {
			selfBound = GetComponent<CircleCollider2D>().bounds;
		}
		frame.GetPosOnFrame(selfBound);
		// Removed when its right edge passes the view width plus 0.5.
		if (frame.right-0.5f > GetSizeMinigameCamera.width) { 
			Destroy (gameObject);
		}
		print("status = "+status+" , VELO = "+velo.y);










	}
	public void MoveRight()
	{
		rightSpeed = true;
	}
	public void MoveLeft()
	{
		leftSpeed = true;
	}
	public void NoMoveRight()
	{
		rightSpeed = false;
	}
	public void NoMoveLeft()
	{
		leftSpeed = false;
	}
	public void Dive()
	{
		// Diving is allowed from "swim" or "under wood"; Jump allows "swim" or "on wood".
		if (status == "swim" || status == "under wood") { //ถ้ากำลังว่าย
			allowCheckHit = false;
			status = "dive";
			Vector2 velo = rig.velocity;
			rig.gravityScale = 0;
			velo.y = 0;
			rig.velocity = velo;
		transform.eulerAngles = new Vector3(0,0,0);
		DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.swimToDive,1);
			rig.AddForce (Vector2.down * 350);
			// Gravity is zero while the 350 push is applied, then reversed so the body floats back
			// up.
			rig.gravityScale = -1f;
		}
	}
	public void Jump()
	{
		if (status == "swim" || status == "on wood") { //ถ้ากำลังว่าย
			allowCheckHit = false;
			status = "jump";
			Vector2 velo = rig.velocity;
			rig.gravityScale = 0;
			velo.y = 0;
			rig.velocity = velo;
		transform.eulerAngles = new Vector3(0,0,0);
		DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.swimToDive,1);
			rig.AddForce (Vector2.up * 360);
			// Same sequence as Dive but pushes up 360 with normal gravity pulling it back down.
			rig.gravityScale = 1;
		}
	}








}
