/*
 * Runs a vertical climbing minigame. Each frame it copies coins and score into the shared minigame
 * UI and keeps five caves and five clouds stacked above the player. On timers it also spawns snow
 * obstacles, each with a warning sign, and coin groups at rising heights. A TomAPI_Timer on this
 * object starts on the first live frame. When the timer runs out, or GameOver is called, spawning
 * stops and the duck falls; three seconds later experience and coins are saved and the end scene
 * loads.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;


public class Climb2System : MonoBehaviour
{
	public int genarateObsTime;
	public int chanceSpawnObstacle;
	public float caveDistanceMin,caveDistanceMax;
	public float snowDistanceMin,snowDistanceMax;
	public float exp;
	public int genarateCoinsTime;
	public float coinDistanceMin,coinDistanceMax;
	public GameObject canvas;

	[HideInInspector]
	public GameObject cavePref,snowPref,signPref;
	[HideInInspector]
	public GameObject caveGroup;
	[HideInInspector]
	public GameObject player;
	[HideInInspector]
	public GameObject cloudGroup;
	[HideInInspector]
	public GameObject coinMaster;

	private float delayObstacle;
	private float caveHeight;
	private int signCount;
	private TomAPI_Timer timer;
	private float cloudY;
	private bool allowGameover;
	private float delayGameOver;
	private float score;
	private float delayCoins;
	private float coinY;

	// Use this for initialization
	void Start()
	{
		GetSizeMinigameCamera.checkCameraScope ();
		// The obstacle interval is given in milliseconds, so 1500 becomes a 1.5 second countdown.
		delayObstacle = genarateObsTime / 1000f;
		cavePref.name = "cave";
		// Caves start one random gap above the player, and coinY reuses this height so the first
		// coins line up with the first cave.
		caveHeight = player.transform.position.y +  UnityEngine.Random.Range(caveDistanceMin, caveDistanceMax);
		signCount = 0;
		timer = GetComponent<TomAPI_Timer> ();
		cloudY = -2;
		allowGameover = true;
		delayGameOver = 3;
		score = 0;
		// The coin interval is counted down as seconds with no conversion.
		delayCoins = genarateCoinsTime;
		coinY = caveHeight;
	}

	// Update is called once per frame
	void Update ()
	{
		if (AssignControl.keyboard) {
			canvas.SetActive(false);
		}

		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;

		if (!allowGameover) {
			// -99 marks that the end sequence already ran, which stops the countdown and makes the
			// scene load below happen once.
			if (delayGameOver != -99) delayGameOver -= Time.deltaTime;
			if (delayGameOver < 0 && delayGameOver != -99) {
				delayGameOver = -99;
				print ("------------------ Game Over------------------");

				AccessData.addExp(AccessData.typeEXP.expClimb,MinigameInformationUI.getExp(score));
				CoinSystem.deposit();

				AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
			}
			return;
		}

		if (!timer.isActive) {
			timer.StartTimer();
		}

		if (timer.TimerOver ()) {
			GameOver ();
		}


		// Each new cave is placed at caveHeight, which then rises by a random gap, so the caves
		// stack upward.
		if (caveGroup.transform.childCount < 5) {
			GameObject clone = Instantiate (cavePref);
			Vector3 pos = clone.transform.position;
			pos.y = caveHeight;
			clone.transform.position = pos;
			clone.transform.parent = caveGroup.transform;
			clone.AddComponent<Climb2Cliff>();
			caveHeight += UnityEngine.Random.Range(caveDistanceMin,caveDistanceMax);
			clone.name = "cave";
		}

		delayObstacle -= Time.deltaTime;
		if (delayObstacle < 0) {
			delayObstacle = genarateObsTime / 1000f;
			// Random.Range(1,100) yields 1 to 99, so with chanceSpawnObstacle 30 the rolls 1 to 29
			// spawn, 29 of 99.
			if (UnityEngine.Random.Range (1, 100) < chanceSpawnObstacle) {
				GameObject clone;
				clone = Instantiate (snowPref);
				Vector3 pos = clone.transform.position;
				pos.y = Camera.main.transform.position.y + UnityEngine.Random.Range(snowDistanceMin,snowDistanceMax);
				clone.transform.position=pos;
				clone.AddComponent<Climb2Cliff>();
				clone.name = "snow";
				signCount++;

				GameObject clone2;
				clone2 = Instantiate (signPref);
				Vector3 pos2 = clone2.transform.position;
				// The sign sits at the camera's top edge and is parented to the camera so it stays
				// on screen. The shared "sign"+signCount name links it to its snow.
				pos2.y = Camera.main.transform.position.y + GetSizeMinigameCamera.height/2;
				clone2.transform.position=pos2;
				clone2.name = "sign"+signCount;
				clone.GetComponent<Climb2SnowDeleteSign>().signName = "sign"+signCount;
				clone2.transform.parent = Camera.main.transform;

			}
		}
		if (cloudGroup.transform.childCount < 5) {
			// Copies one of the scene objects map4_bg_ground43 to 45. cloudY grows by 0.5 to 5.5
			// per cloud, and each cloud is placed at that offset from the camera.
			GameObject clone = Instantiate (GameObject.Find ("map4_bg_ground"+ UnityEngine.Random.Range(43,46)));
			Vector3 pos = clone.transform.position;
			pos.y = cloudY + Camera.main.transform.position.y;
			pos.x =  UnityEngine.Random.Range((-GetSizeMinigameCamera.width / 2), 0.5f);
			clone.transform.position = pos;
			cloudY += UnityEngine.Random.Range(0.5f,5.5f);
			clone.transform.parent = cloudGroup.transform;
			clone.AddComponent<Climb2Cliff>();
		}

		delayCoins -= Time.deltaTime;
		if (delayCoins < 0) {
			// Adding the interval back keeps the overshoot, so coin spawns don't drift with frame
			// time.
			delayCoins += genarateCoinsTime;
			GameObject clone = Instantiate (coinMaster);
			Vector3 pos = clone.transform.position;
			pos.y = coinY;
			clone.transform.position = pos;
			coinY += UnityEngine.Random.Range(coinDistanceMin,coinDistanceMax);

		}

	}
	public void GameOver(){
		// The flag makes repeated calls do nothing and switches Update into the end countdown.
		if (allowGameover) {
			timer.StopTime ();
			allowGameover = false;
			player.GetComponent<Climb2Control> ().duckFall ();
		}

	}
	public void AddScore (){
		score += exp;
	}
}
