/*
 * Runs the running minigame. Each frame it moves the camera rigidbody at sceneSpeed plus a
 * decaying slide boost, and tops obsGroup back up to five children by cloning "obst1".."obst4" at
 * an advancing x. It thins each clone's coins, raises speed on a timer and adds exp to score.
 * After GameOver it stops that work, waits delayGameOver seconds, then once awards exp, deposits
 * coins and fades to the end scene. Run4Control reads sceneSpeed, jumpPower and getSpeedSlide.
 */
using UnityEngine;

public class Run4System : MonoBehaviour {

	public float sceneSpeed; //ค่าความเร็วของสคริน
	public float chanceSpawnCoins; //โอกาสที่จะเกิดเหรียญ
	public float distanceObstacleMin; //ระยะห่างต่ำสุดของสิ่งกีดขวาง
	public float distanceObstacleMax; //ระยะห่างสูงสุดของสิ่งกีดขวาง
	public float slideSpeed;
	public float jumpPower;
	public float exp; //จำนวนexp ต่อวินาที
	public float increaseSpeed; // จำนวนความเร็วต่อการเพิ่ม
	public float everyXsecondsIncrease; //เพิ่มความเร็วทุก x วินาที

	public GameObject obsGroup; // แม่ของสิ่งกีดขวาง
	float obsX; //ตำแหน่งการเกิดของสิ่งกีดขวาง
	int obsCount; //ลำดับของสิ่งกีดขวาง
	float score;
	bool allowGameover;
	float delayGameOver;

	float delayIncrease;
	Camera cam; //กล้อง
	Rigidbody2D rigCam; //ความเร็วกล้อง
	float slideUpSpeed;
	public int specifyObsNumber;




	// Use this for initialization
	void Start () {
		GetSizeMinigameCamera.checkCameraScope ();
		obsX = GetSizeMinigameCamera.width/2;
		obsCount = 0;
		score = 0;
		allowGameover = false;
		delayGameOver = 3;
		delayIncrease = everyXsecondsIncrease;
		rigCam = Camera.main.GetComponent<Rigidbody2D> ();
		cam = Camera.main;
	}

	// Update is called once per frame
	void Update () {
		// เช็คของเก็บ
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;

		// ถ้า gameover แล้วจะไม่ทำอะไรเก็บเสียง
		if (allowGameover == true) {
			// -99 marks that the end sequence has run, so the countdown stops and the block below
			// cannot fire twice.
			if (delayGameOver != -99) delayGameOver -= Time.deltaTime;
			if (delayGameOver < 0 && delayGameOver!=-99) {
				delayGameOver = -99;



				print ("------------------ Game Over------------------");
				AccessData.addExp (AccessData.typeEXP.expRun,MinigameInformationUI.getExp(score));
				CoinSystem.deposit();

				AutoFade.LoadLevel ("minigame_endscene", 2f,2f,Color.white);
			}
			return;
		}


		if (slideUpSpeed > 0) {
			// The boost drops 0.15 per frame, not per second; a slideSpeed of 3 lasts 20 frames.
			slideUpSpeed -= 0.15f;
		} if (slideUpSpeed < 0) {
			slideUpSpeed = 0;
		}

		Vector2 camVelo = rigCam.velocity;
		camVelo.x = sceneSpeed + slideUpSpeed;
		rigCam.velocity = camVelo;
		if (obsGroup.transform.childCount < 5) {
			//สุ่ม object มา 1-4 
			obsCount++;
			// The integer upper bound is exclusive, so kinds are 1..4; a nonzero specifyObsNumber
			// forces one kind.
			int spawnOBS = Random.Range(1,5);
			if(specifyObsNumber != 0){
				spawnOBS = specifyObsNumber;
			}


			GameObject newObs = Instantiate(GameObject.Find("obst"+spawnOBS));
			// obsCount keeps names unique, so the "name/cN" lookups below find children of this
			// clone.
			newObs.name = spawnOBS+"obs"+obsCount;
			newObs.transform.parent = obsGroup.transform;

			Vector3 pos = newObs.transform.position;
			pos.x = obsX;
			newObs.transform.position = pos;
			// obsX only grows by random gaps, so spacing builds up along the track.
			obsX += Random.Range(distanceObstacleMin,distanceObstacleMax);
			newObs.AddComponent<Run4Obstacle>();





			int coinChildCount = 0; //จำนวนเหรียญในสิ่งกีดขว้าง
			int coinToStay = 0; //เหรียญที่อยู๋ ถ้าเป็น 0 ไม่อยู่เลย
			int coinChance = 0; //โอกาส

			//นับจำนวนเหรียญในสิ่งกีดขวาง
			for (int i = 0; i < newObs.transform.childCount; i++) {
				if (newObs.transform.GetChild (i).name [0].ToString () == "c") {
					coinChildCount++;
				}

			}


			// Roll is 1..99. With chanceSpawnCoins 30, a roll of 45 keeps no coin, while a roll of
			// 12 on a clone with 3 coins keeps one of c1..c3.
			int spawnCoins = Random.Range (1, 100); //ความถูกของการเกิด
			if (spawnCoins > chanceSpawnCoins) {
				// 0 never matches the loop index below, so every coin is destroyed.
				coinToStay = 0;
			} else {
				coinToStay =  Random.Range (1, coinChildCount+1); //เหรียญที่ในสิ่งกีดขว้างที่อยาก ...นับเลข child จาก 1 จะได้เข้ากับ code ด้านล่าง
			}


			//ลบเหรียญที่ไม่อยู่
			for (int i = 1; i <= coinChildCount; i++) {
				print(i+"!= "+coinToStay);
				if (i != coinToStay) {
					Destroy (GameObject.Find (newObs.name + "/c" + i));
				}
			}


		}

		delayIncrease -= Time.deltaTime;
		if (delayIncrease < 0) {
			// Adding the interval instead of resetting keeps leftover time, so increases stay on
			// schedule.
			delayIncrease += everyXsecondsIncrease;
			sceneSpeed +=increaseSpeed;
		}
		AddScore ();



	}
	public void GameOver()
	{
		if (allowGameover == false) {
			allowGameover = true;
		}

	}
	public void AddScore()
	{
		score += exp;
	}

	public void SceneSlide()
	{
		slideUpSpeed = slideSpeed;
	}
	public float getSpeedSlide()
	{
		return slideUpSpeed;
	}


}
