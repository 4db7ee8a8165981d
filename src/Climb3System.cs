/*
 * Runs a climbing minigame in fixed steps. It feeds speed settings to the player's Climb3Control,
 * adds score every step while the player exists, and moves the camera to track the player
 * sideways. The camera climbs at a speed that rises each second. Once the Player object is gone, a
 * one-second countdown saves experience and coins and loads the end scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Climb3System : MonoBehaviour
{
	public float sceneSpeed;
	public float jumpSpeed;
	public float reduceSpeed;
	public float increaseSpeed;
	public float exp;
	public int chanceSpownCoin;
	public GameObject canvas;


	private Camera cam;
	private Rigidbody2D camRig;
	private GameObject player;
	private Climb3Control playerCon;
	private bool allowGameover;
	private float score;
	private float delayIncreaseSpeed;
	private float delayGameOver;
	// Use this for initialization
	void Start ()
	{
		player = GameObject.Find("Player");
		cam = Camera.main;
		camRig = cam.GetComponent<Rigidbody2D>();
		playerCon = player.GetComponent<Climb3Control>();
		delayIncreaseSpeed = 1;
		allowGameover = false;
		delayGameOver = 1;
	}

	void FixedUpdate ()
	{
		if (AssignControl.keyboard) {
			canvas.SetActive(false);
		}

		if (Time.timeScale == 0) {
			return;
		}

		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;

		if( allowGameover){
			if (delayGameOver != -99) delayGameOver -= Time.deltaTime;
			// -99 marks the end sequence as done so it runs once.
			if(delayGameOver < 0 && delayGameOver != -99){
				delayGameOver = -99;
				print("------------------ Game Over------------------");
				AccessData.addExp(AccessData.typeEXP.expClimb,MinigameInformationUI.getExp(score));
				CoinSystem.deposit();

				AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
			}
			return;
		}

		if (!allowGameover && player == null) {
			allowGameover = true;
			return;
		}else{
			AddScore();
		}

		playerCon.speed = sceneSpeed;
		playerCon.jumpSpeed = jumpSpeed;
		playerCon.reduceSpeed = reduceSpeed;

		Vector3 playerPos = player.transform.position;
		Vector3 camPos = cam.transform.position;
		camPos.x = playerPos.x;
		// Eases the camera's x by an eighth of the gap each step; y is moved only by the rigidbody
		// velocity.
		cam.transform.position += (camPos - cam.transform.position)/8;
		float speed = 0;
		Vector3 velo = camRig.velocity;
		if (playerPos.y > camPos.y) {
			// When the player is above the camera, the camera climbs 40% faster, so sceneSpeed 2
			// gives 2.8.
			speed = sceneSpeed + (sceneSpeed * 0.4f);
		}
		else {
			speed = sceneSpeed;
		}
		velo.y = speed;
		print("player speed = "+sceneSpeed+", scene speed = "+speed);
		camRig.velocity = velo;

		//increase speed overtime
		delayIncreaseSpeed -= Time.deltaTime;
		if (delayIncreaseSpeed < 0) {
			// Adding 1 keeps the remainder, so speed rises by increaseSpeed once per second.
			delayIncreaseSpeed += 1;
			sceneSpeed += increaseSpeed;
		}

	}
	public void AddScore (){
		score += exp;
	}
}
