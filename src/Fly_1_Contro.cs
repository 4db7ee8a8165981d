/*
 * Steers the flying duck. Input sets rotSide, which turns currentAngle, the sprite's rotation, and
 * fakeAngle, the movement heading kept 90 degrees ahead of it. Speed drops by reduceSpeed each
 * 60th of a second; once it is below 0 the duck falls, speed grows, the controls are mirrored and
 * the rotation is held between 130 and 230. Update waits until addSpeed, called by
 * Fly_1_GameSystem after its start delay, sets allowFly.
 */
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;

public class Fly_1_Contro : MonoBehaviour {
	int rotSide;
	bool allowRot;
	float currentAngle;
	float fakeAngle;
	public float speed;
	float rotSpeed;
	public float speed_x;

	public float reduceSpeed;
	public bool allowFly;
	bool fall;


	public GameObject fallText;

	GameObject system;

	float distanceTotal;

	float fixAngle;

	float camHeight;
	float camWidth;
	bool holdButton;
	bool holdButtonL;
	bool holdButtonR;

	GameObject background;
	GameObject background2;

	/// <summary>
	/// While falling the controls are mirrored, so left sets rotSide -1 instead of 1.
	/// </summary>
	public void buttonDown(string button_side){
		if(button_side=="left"){
			holdButton = true;
			holdButtonL = true;
			if (fall) {
				rotSide = -1;
			} else {
				rotSide = 1;
			}
		}else if(button_side =="right"){
			holdButton = true;
			holdButtonR = true;
			if (fall) {
				rotSide = 1;
			} else {
				rotSide = -1;
			}

		}
	}
	/// <summary>
	/// After a release, rotSide follows whichever button is still held, so letting go of one of two
	/// held buttons hands the turn to the other; with neither held it becomes 0.
	/// </summary>
	public void buttonUp(string button_side){
		if(button_side=="left"){
			holdButton = false;
			holdButtonL = false;
		}else if(button_side =="right"){
			holdButton = false;
			holdButtonR = false;
		}
		if (holdButtonL == false && holdButtonR == false) {
			rotSide = 0;
		}
		if (holdButtonL == true) {
			if (fall) {
				rotSide = -1;
			} else {
				rotSide = 1;
			}
		}
		if (holdButtonR == true) {
			if (fall) {
				rotSide = 1;
			} else {
				rotSide = -1;
			}
		}
	}

	/// <summary>
	/// Ending a fall points the duck straight up again and swaps a held rotSide back to the
	/// unmirrored controls. speed is only raised here, never lowered.
	/// </summary>
	public void addSpeed(float speedNum){
		if (fall) {
			currentAngle = 0;
			fakeAngle = 90;
			if (holdButton) {
				if (rotSide == 1) {
					rotSide = -1;
				} else if (rotSide == -1) {
					rotSide = 1;
				}
			}
		}
		fall = false;
		if (speed < speedNum) {
			speed = speedNum;
		}
		allowFly = true;
	}

	// Use this for initialization
	void Start(){

		background = GameObject.Find ("Cloud Group 1");
		background2 = GameObject.Find ("Cloud Group 2");
		system = GameObject.Find ("EventSystem");

		holdButton = false;
		allowFly = false;
		allowRot = false;
		currentAngle = 0;
		fakeAngle = 90;
		rotSpeed = system.GetComponent<Fly_1_GameSystem> ().rotateSpeed;
		speed = 0;
		fall = false;
		fixAngle = system.GetComponent<Fly_1_GameSystem> ().fixAngle;

		// An orthographic view is 2 * orthographicSize units tall and aspect times that wide; size
		// 5 with aspect 0.5625 gives 10 by 5.625.
		camHeight = 2f * Camera.main.orthographicSize;
		camWidth = camHeight * Camera.main.aspect;
		Debug.Log("orthographicSize = "+Camera.main.orthographicSize +" , aspect = "+Camera.main.aspect);
		Debug.Log("camWidth = "+camWidth+" , camHeight = "+camHeight);
	}
	
	// Update is called once per frame
	void Update () {

		if(allowFly == false)return;

		bool condition = true;
		// windowmax is half the view width less 0.5, about 2.31 for width 5.625. Turning toward an
		// edge the duck is already past, or being past an edge with no button held, resets it to
		// straight up unless it is falling.
		float windowmax = Mathf.Abs(camWidth/2)-0.5f;
		float distance = gameObject.transform.position.x - Camera.main.transform.position.x;

		if(rotSide==1&&distance<-(windowmax)){
			condition = false;

		}else if(rotSide==-1&&distance>windowmax){
			condition = false;

		}else if(rotSide==0){
			if(distance<-(windowmax)||distance>windowmax){
				condition = false;
			}
		}

		if (condition==false&&fall==false) {
			currentAngle = 0;
			fakeAngle = 90;
		}
		// Fly_1_GameSystem sets the camera x to 0 when it follows the duck, so this clamp on world
		// x matches the camera-relative check above.
		var vec = transform.position;
		if(vec.x < -(windowmax)){
			vec.x = -(windowmax);

		}else if(vec.x > windowmax){
			vec.x = windowmax;

		}
		transform.position = vec;

		bool condition2 = false;
		if(rotSide==-1&&currentAngle>-fixAngle){
			condition2 = true;
		}else if(rotSide==1&&currentAngle<fixAngle){
			condition2 = true;
		}
		condition2 = true;
		if(condition2){
			// Without a fall, the branch below adds this step again, so the turn is 2 * rotSpeed
			// degrees a second. While falling, the step doubles inside 130 to 230 and cancels
			// outside that range.
			currentAngle += rotSpeed*Time.deltaTime*rotSide;
			fakeAngle += rotSpeed*Time.deltaTime*rotSide;
				if (fall==false){
					currentAngle += rotSpeed*Time.deltaTime*rotSide;
					fakeAngle += rotSpeed*Time.deltaTime*rotSide;
				}else{
				if(currentAngle>=130&&currentAngle<=230){
					currentAngle += rotSpeed*Time.deltaTime*rotSide;
					fakeAngle += rotSpeed*Time.deltaTime*rotSide;
				}else{
					currentAngle -= rotSpeed*Time.deltaTime*rotSide;
					fakeAngle -= rotSpeed*Time.deltaTime*rotSide;
				}
				if(currentAngle<=130){
					currentAngle = 130;
					fakeAngle = 220;
				}if(currentAngle>=230){
					currentAngle = 230;
					fakeAngle = 320;
				}
					print("-----------------"+"currentAngle = "+currentAngle);
					print("-----------------"+"fakeAngle = "+fakeAngle);

				// The x scale is made positive for rotSide 1 and negative for -1.
				Vector3 temp = transform.localScale;
				if (rotSide == 1 && temp.x < 0) {
					temp.x = Mathf.Abs (temp.x) * 1;
					transform.localScale = temp;
				} else if (rotSide == -1 && temp.x > 0) {
					temp.x = Mathf.Abs (temp.x) * -1;
					transform.localScale = temp;
				}
			}
		}
		Vector3 vect = transform.position;
		Quaternion tempQ = transform.rotation;
		tempQ.eulerAngles = new Vector3(0,0,currentAngle);
		transform.rotation = tempQ;
		// Horizontal movement uses speed_x and vertical uses speed. For example, a currentAngle of
		// 180 gives fakeAngle 270 and sin of -1, which is straight down. Speeds are distances per
		// frame at the 60 frames a second the town sets, so they are scaled by this frame's time
		// in 60ths of a second.
		float frames = Time.deltaTime * 60;
		vect.x += Mathf.Cos(fakeAngle * Mathf.PI / 180) * speed_x * frames;
		vect.y += Mathf.Sin(fakeAngle * Mathf.PI / 180) * speed * frames;
		transform.position = vect;

		// The background groups follow half and 0.8 of the duck's height, and they stay put during
		// a fall.
		if(fall == false){
			Vector3 temp = background.transform.position;
			temp.y = vect.y*0.5f;
			background.transform.position = temp;
			temp = background2.transform.position;
			temp.y = vect.y*0.8f;
			background2.transform.position = temp;
		}
		if (fall) {
			// Falling accelerates by 0.002 each 60th of a second.
			speed += 0.002f * frames;
			print("currentAngle = " + currentAngle + ",fakeAngle = "+fakeAngle);
		}
		else {
			speed -= reduceSpeed * frames;

			// Dropping below 0 starts a fall: rotSide is swapped for the mirrored controls, and
			// the angle t is reflected to 180 - t for the rotation and 270 - t for the heading.
			// Tilted 20 degrees, the duck ends at 160 and 250, moving down and left.
			if (speed < 0) {
				if (rotSide == 1) {
					rotSide = -1;
				}else if(rotSide == -1) {
					rotSide = 1;
				}
				float tempAngle = currentAngle;
				currentAngle = 180 - tempAngle;
				fakeAngle = 270 - tempAngle;
				Vector3 temp = transform.localScale;
				if (fakeAngle > 270) {
					temp.x = Mathf.Abs (temp.x) * 1;
					transform.localScale = temp;
				}
				else if (fakeAngle < 270) {
					temp.x = Mathf.Abs (temp.x) * -1;
					transform.localScale = temp;
				}
				fall = true;
			}
			distanceTotal += speed;
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow)) {
			buttonDown("left");
		}
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			buttonDown("right");
		}
		if (Input.GetKeyUp(KeyCode.LeftArrow)) {
			buttonUp("left");
		}
		if (Input.GetKeyUp(KeyCode.RightArrow)) {
			buttonUp("right");
		}
	}
}
