/*
 * Runs the swimming minigame. It moves the camera at sceneSpeed, raised by increaseSpeed each
 * second, and spawns clones of "Obs1".."Obs6" while "Obstacle Group" has fewer than five children.
 * It may add an "Obs7" nearby, keeps at most one coin per obstacle, and adds exp to score each
 * frame. When "Player" disappears it counts down delayGameOver, then once awards exp, deposits
 * coins and fades to the end scene. Keyboard mode hides the button canvas, and a time scale of 0
 * pauses everything.
 */
using UnityEngine;

public class Swim1System : MonoBehaviour {

	public float sceneSpeed; //ค่าความเร็วของสคริน
	public float increaseSpeed; //ความเร็วที่เพิ่มขึ้นทุกวินาที

	public float obstacleDistanceMin; //ระยะห่างต่ำสุดของสิ่งกีดขวาง
	public float obstacleDistanceMax; //ระยะห่างสูงสุดของสิ่งกีดขวาง
	public int chanceSpawnObstacleUnder; // SPAWNอันเดอร์สิ่งกีดขวาง
	public int chanceSpawnCoins; //โอกาสที่จะเกิดเหรียญ
	public float exp; //จำนวนexp ต่อวินาที
	public GameObject canvas; //ตัวควบปุ่ม

	Camera cam; //กล้อง
	GameObject player; //เป็ด
	Rigidbody2D camRig; //ความเร็วกล้อง
	float obsX; //ตำแหน่งการเกิดของสิ่งกีดขวาง
	GameObject obsGroup; //สิ่งกีดขว้าง
	float delayIncreaseSpeed; //ดีเลย์เรื่องของการเพื่อม
	float score;



	bool allowGameover;
	float delayGameOver;

	// Use this for initialization
	void Start () {
		GetSizeMinigameCamera.checkCameraScope ();
		player = GameObject.Find ("Player");
		cam = Camera.main; //หากล้อง
		camRig = cam.GetComponent<Rigidbody2D> ();
		obsX = GetSizeMinigameCamera.width / 2 + 1.5f;  //ซ้าย+ความกว้างฉาก + ระยะนอกฉาก
		obsGroup = GameObject.Find ("Obstacle Group");
		delayIncreaseSpeed = 1;
		delayGameOver = 1.5f;
		allowGameover = false;

	}



	// Update is called once per frame
	void Update () {
		if (AssignControl.keyboard) {
			canvas.SetActive (false);
		}

		// ถ้ากดหยุดเกม..หยุดงาน
		if (Time.timeScale == 0) {
			return;
		}
		// เช็คด้วย
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;


		// ถ้า gameover แล้วจะไม่ทำอะไรเก็บเสียง
		if (allowGameover == true) {
			if (delayGameOver != -99) delayGameOver -= Time.deltaTime;
			if (delayGameOver < 0 && delayGameOver!=-99) {
				delayGameOver = -99;



				print ("------------------ Game Over------------------");
				AccessData.addExp (AccessData.typeEXP.expSwim,MinigameInformationUI.getExp(score));
				CoinSystem.deposit();

				AutoFade.LoadLevel ("minigame_endscene", 2f,2f,Color.white);
			}
			return;
		}

		// Game over is detected only by the player object being gone; no score is added on that
		// frame.
		if (allowGameover == false && player == null) {
			allowGameover = true;
		} else {
			AddScore ();
		}

		//ความเร็วฉาก
		camRig.velocity = new Vector2 (sceneSpeed, 0);
		//จำนวนOBSS<5 ให้ลด

		if (obsGroup.transform.childCount < 5) {

			// Kinds 1..6, since the integer upper bound is exclusive.
			int getNewObstacle = Random.Range (1, 7);

			GameObject createObs = CreateObs (getNewObstacle, obsX);
			createObs.transform.parent = obsGroup.transform;

			//ทำ OBS แล้วมาทำเหรียญ เป็ดต้อง yposY
			if (getNewObstacle == 1 || getNewObstacle == 2 || getNewObstacle == 5) { // ทำ obs ด้านล่าง
				if (Random.Range (1, 100) < chanceSpawnObstacleUnder) {
					
					// Roll 1..99 below the chance (29 of 99 for chance 30); this extra Obs7 lands
					// within 2 units and is not parented to obsGroup, so it does not count toward
					// the five.
					CreateObs (7, Random.Range (obsX - 2, obsX + 2));
				}
			}


			obsX += Random.Range (obstacleDistanceMin, obstacleDistanceMax);

			//ทำเหรียญ--------------
			//สิ่งกีดขว้าง 6 หรือ 7 โชคไม่ดี
			if (getNewObstacle != 6 && getNewObstacle != 7) {
				//สิ่งกีดขว้าง 3 หรือ 4 ที่เกิดเหรียญไม่ได้
				if (getNewObstacle == 3 || getNewObstacle == 4) {
					// For kinds 3 and 4 the exclusive bound leaves out the last child; with 4
					// children only 1..3 can be kept.
					getNewObstacle = Random.Range (1, createObs.transform.childCount); //child1ในจะ
				} else { //ทั้งหมด
					getNewObstacle = Random.Range (1, createObs.transform.childCount+1); //child1ในจะ
				}
		
				//ช่างหัวมันในการเก็บ
				if (Random.Range (1, 100) > chanceSpawnCoins) {
					
					// 0 matches no i + 1 below, so every coin is moved away.
					getNewObstacle = 0;
				}
				//เดินหาแล้วเลือกหนึงอัน ถ้าเป็น child ที่เอาไว้ สรรพสิ่งจะเกิดมาปกติ ถ้าไม่ใช่จะเกิดที่ 68 ดึงลง
				for (int i = 0; i < createObs.transform.childCount; i++) {

					//ไม่ใช่ที่เอาไว้
					if (i + 1 != getNewObstacle) {  //child1ในจะ
						//เป็นเหรียญ
						if (createObs.transform.GetChild (i).name [0].ToString () == "c") {
							Vector3 coinPos = createObs.transform.GetChild (i).position; //เหรียญ transform
							// Coins are parked far above at y = 50 instead of being destroyed.
							coinPos.y = 50; //ไปแอ่น
							createObs.transform.GetChild (i).position = coinPos;
						}
					}


				}
			} //------------------- จบการเช็ค เหรียญไม่เกิด

		}





		//คิดดิเลย์ ในการเพื่อมขึ้น
		delayIncreaseSpeed -= Time.deltaTime;
		if (delayIncreaseSpeed < 0) { 
			// Adds one second rather than resetting, carrying leftover time into the next
			// increase.
			delayIncreaseSpeed++; //รีดีเลย์
			sceneSpeed += increaseSpeed;
		}




	}
	GameObject CreateObs(int number,float _x)
	{
		//That is object
		GameObject ob = GameObject.Find("Obs"+number);
		GameObject newOb = Instantiate(ob);
		Vector3 pos = newOb.transform.position;

		//อยากเกิดตุรงไหน
		pos.x = _x;
		newOb.transform.position = pos;

		// Swim1Control's collision checks match these "obsN" names.
		newOb.name = "obs"+number;

		//Create Control
		newOb.AddComponent<Run4Obstacle>();

		//ตังจระเข้ให้ใช้เคือ่งword
		if (number == 6 || number == 7) {
			// For kinds 6 and 7 this clones Obs98 or Obs99 (92 + number) 0.4 left. Its name
			// "obs98"/"obs99" is what removes the player in Swim1Control.
			ob = GameObject.Find("Obs"+(92+number));
			GameObject newOb2 = Instantiate(ob);
			pos = newOb2.transform.position;
			pos.x = _x-0.4f;
			newOb2.transform.position = pos;

			newOb2.name = "obs"+(92+number);
			newOb2.transform.parent = newOb.transform;
			newOb2.AddComponent<Swim1CrocodileHead> ();

			//ปิดระเบิด
			Vector3 fixObsScale = newOb2.transform.GetChild (1).transform.localScale;
			fixObsScale.x = 0;
			fixObsScale.y = 0;
			newOb2.transform.GetChild (0).transform.localScale = fixObsScale; //ระเบิด
		}



		return newOb;
	}
	public void AddScore()
	{
		score += exp;
	}


}
