/*
 * Runs the climbing round. While the player's gravity scale is 0, holding Space raises it by
 * climbUpSpeed each frame, and otherwise it sinks by climbDownSpeed; Climb5Obstacle ends this by
 * turning gravity on. Obstacles spawn every timeSpawnObstacle seconds just past the left or right
 * camera edge, and that interval shrinks by reduceTimeSpawn each second, stopping at 0.
 */
using UnityEngine;

public class Climb5System : MonoBehaviour
{
	public float climbUpSpeed;
	public float climbDownSpeed;


	public float timeSpawnObstacle;
	public float reduceTimeSpawn;
	public GameObject player;
	public GameObject obstaclePref;

	bool touchDown;
	bool allowGameover;
	float delayObstacle;
	float delayIncrease;

	Rigidbody2D rig;
	// Use this for initialization
	void Start ()
	{
		
		touchDown = false;
		allowGameover = false;
		delayObstacle = timeSpawnObstacle;
		delayIncrease = 1;
		rig = player.GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Space)) {
			touchDown = true;
		} else if (Input.GetKeyUp (KeyCode.Space)) {
			touchDown = false;
		}
		var playerPos = player.transform.position;
		if (rig.gravityScale == 0) {

			if (touchDown) {
				playerPos.y += climbUpSpeed;
			} else {
				playerPos.y -= climbDownSpeed;
			}
			player.transform.position = playerPos;
		}
		var cameraPos = Camera.main.transform.position;
		// The camera follows the player only downward, so the player can climb up inside the view.
		if (playerPos.y - cameraPos.y < 0&&allowGameover == false&&rig.gravityScale==0) {
			cameraPos.y = playerPos.y;
			Camera.main.transform.position = cameraPos;
		}
		delayObstacle -= Time.deltaTime;
		if (delayObstacle < 0) {
			delayObstacle += timeSpawnObstacle;
			GameObject obstacle = Instantiate (obstaclePref);
			obstacle.name = "obs";
			var pos = obstacle.transform.position;
			// Integer Random.Range(1, 100) returns 1 to 99, so 49 of 99 rolls put the obstacle on
			// the left.
			if (Random.Range (1, 100) < 50) {
				pos.x = -GetSizeMinigameCamera.width / 2 - 1;
			} else {
				pos.x = GetSizeMinigameCamera.width / 2 + 1;
			}
		
			float plusH = GetSizeMinigameCamera.height / 2 + 1.5f;
			pos.y = Random.Range (cameraPos.y - plusH, cameraPos.y + plusH);
			obstacle.transform.position = pos;

			obstacle.AddComponent<Climb5Obstacle>().player = player;
		}
		delayIncrease -= Time.deltaTime;
		if (delayIncrease < 0) {
			delayIncrease++;
			timeSpawnObstacle -= reduceTimeSpawn;
			if (timeSpawnObstacle < 0) {
				timeSpawnObstacle = 0;
			}

		}

	}
}
