/*
 * Runs the flying round. After a 0.5 second delay it gives the duck its first boost through
 * addSpeed and starts the fly animation, then adds expPerSecond to the score each second. The
 * camera is lifted to keep its starting gap above the duck, and the round ends once the duck is
 * over 7 units below the camera. Food is topped up to 10 items, each placed higher than the last
 * in a neighbouring zone, sometimes with a coin between them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class Fly_1_GameSystem : MonoBehaviour {
	public float food1Speed;
	public float food2Speed;

	public float reduceSpeed;

	public float rotateSpeed;

	public float fixAngle;
	public float distanceFoodMin;
	public float distanceFoodMax;

	public int countCreateFood2;
	public int chanceCreateFood2;
	public int countCreateCoin;
	public int chanceCreateCoin;
	public int countCreateObstacle;
	public int chanceCreateObstacle;

	public float expPerSecond;

	public GameObject food1Pref;
	public GameObject food2Pref;
	public GameObject coinPref;
	public GameObject canvas;

	GameObject air;

	float delayStart; // time delay for start game

	int countFood; // count spawned food, if == 10 stop to create new food
	int foodTotal;
	GameObject lastFood; // get infomation about last position & zone of lastfood
	int lastZoneNumber; // get zone number of last food
	float distanceCameraAndDuck;

	GameObject duck;
	GameObject coin;
	GameObject obstacle;
	GameObject background;
	float backgroundMoveTotal;

	float score; // gain score
	bool gameOver; // set once the round's exp and coins are paid
	float timeExp; // time for increse score by one second

	GameObject foodzone;

	float camHeight;
	float camWidth;
	/// <summary>
	/// Lowering countFood lets Update spawn a replacement food on the next frame.
	/// </summary>
	public void reduceCountFood(){
		countFood--;
	}


	// Use this for initialization
	void Start () {

		if (AssignControl.keyboard) {
			canvas.SetActive (false);
		}
		backgroundMoveTotal = 0;
		delayStart = 0.5f;
		air = GameObject.Find ("Air");
		duck = GameObject.Find ("DuckMaster");
		countFood = 1;
		foodTotal = 0;
		score = 0;


		lastFood = GameObject.Find ("Air/fly_food1");
		lastZoneNumber = 0;

		var duckPos = duck.transform.position;
		var cameraPos = Camera.main.transform.position;

		distanceCameraAndDuck = cameraPos.y - duckPos.y;

		duck.GetComponent<Fly_1_Contro> ().reduceSpeed = this.reduceSpeed;


		// foodzone fix position catch
		timeExp = 1;

		camHeight = 2f * Camera.main.orthographicSize;
		camWidth = camHeight * Camera.main.aspect;
		// Splits the view width into six equal columns and centres foodzone1 to foodzone6 on them;
		// width 6 gives centres -2.5, -1.5 and so on up to 2.5.
		for (int i = 1; i <= 6; i++) {
			foodzone = GameObject.Find ("foodzone" + i);
			var zonePos = foodzone.transform.position;
			zonePos.x = -(camWidth/2) + ((camWidth/6)*i) - ((camWidth/6)/2);
			foodzone.transform.position = zonePos;
		}
	}

	// Update is called once per frame
	void Update () {
		// A zero deltaTime, as with timeScale 0, skips the whole frame, so timers and spawning
		// stand still.
		if (Time.deltaTime == 0)return;
		if (delayStart != -99) { // delay for start game for second
			delayStart -= Time.deltaTime;
			if (delayStart < 0) {
				delayStart = -99;
				duck.GetComponent<Fly_1_Contro> ().addSpeed (food1Speed);
					duck.GetComponent<DuckSpriteAnimationControl>().showWing = true;
					DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.flyUpLoop,0);


			}
		} else if (!gameOver) { // if started game, start calculation score (score++ every timeExp second) until the round is paid
			timeExp -= Time.deltaTime;
			// Adding 1 keeps the leftover fraction, so the score still ticks about once a second
			// when frame times are uneven.
			if (timeExp < 0) {
				timeExp++;
				score += expPerSecond;
			}
		}
		var tempDuck = duck.transform.position;
		var cameraPos = Camera.main.transform.position;
		// distanceCameraAndDuck is the camera's height above the duck at Start. When the duck
		// climbs closer than that gap, the camera jumps to restore it at x 0 and z -10, so here
		// the camera only moves up.
		if (cameraPos.y - tempDuck.y < distanceCameraAndDuck) {
			tempDuck.x = 0;
			tempDuck.y += distanceCameraAndDuck;
			tempDuck.z = -10;
			Camera.main.transform.position = tempDuck;
		} else if (cameraPos.y - tempDuck.y > 7 && !gameOver) {
			gameOver = true;
			AccessData.addExp (AccessData.typeEXP.expFly, MinigameInformationUI.getExp(score));
			CoinSystem.deposit ();
			AutoFade.LoadLevel ("minigame_endscene", 2f, 2f, Color.white);
		}
		if (countFood < 10) {
			countFood ++;
			foodTotal++;
			// The first food may use any zone from 1 to 6. Later food stays in the same zone or
			// moves to a neighbour, because integer Random.Range excludes its max: zone 1 gives 1
			// or 2, and zone 3 gives 2, 3 or 4.
			if (lastZoneNumber == 0) {
				lastZoneNumber = UnityEngine.Random.Range (1, 7);
			}
			else if (lastZoneNumber == 1) {
				lastZoneNumber = UnityEngine.Random.Range (1, 3);
			}else if (lastZoneNumber == 6) {
				lastZoneNumber = UnityEngine.Random.Range (5, 7);
			}else {
				lastZoneNumber = UnityEngine.Random.Range (lastZoneNumber - 1, lastZoneNumber + 2);
			}
			var foodzone = GameObject.Find ("foodzone" + lastZoneNumber);
			var vect3 = foodzone.transform.position;
			float ranFoodX = UnityEngine.Random.Range (-0.5f, 0.5f);

		
			vect3.x += ranFoodX;
			float ranFoodY = UnityEngine.Random.Range (distanceFoodMin, distanceFoodMax);
			vect3.y = lastFood.transform.position.y + ranFoodY; 
			float coinY = lastFood.transform.position.y + ranFoodY / 2;
			int ranFood = 100;
			// Only every countCreateFood2-th food rolls 1 to 99, so the modulo needs
			// countCreateFood2 above 0. Food that doesn't roll keeps 100 and is food1.
			if (foodTotal % countCreateFood2 == 0) {
				ranFood = UnityEngine.Random.Range (1, 100);
			}
			if (ranFood < chanceCreateFood2) {
				lastFood = Instantiate (food2Pref);
				lastFood.GetComponent<Fly_1_Food> ().speed = food2Speed;
			}  else {
				lastFood = Instantiate (food1Pref);
				lastFood.GetComponent<Fly_1_Food> ().speed = food1Speed;
			}
			lastFood.transform.position = vect3;
			lastFood.transform.parent = air.transform;


			ranFood = 100;
			// Coins use the same scheme with their own count and chance. A coin lands halfway up
			// the new gap, in any zone.
			if (foodTotal % countCreateCoin == 0) {
				ranFood = UnityEngine.Random.Range (1, 100);
			}
			if (ranFood < chanceCreateCoin) {

				int coinZoneNumber = UnityEngine.Random.Range (1, 7);
				foodzone = GameObject.Find ("foodzone" + coinZoneNumber);
				vect3 = foodzone.transform.position;
				ranFoodX = UnityEngine.Random.Range (-0.99f, 0.99f);
				vect3.x += ranFoodX;
				vect3.y = coinY ;
				coin = Instantiate (coinPref);
				coin.transform.position = vect3;
				coin.transform.parent = air.transform;
			}
		}
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;


	}
}
