/*
 * Moves the climbing duck between four lanes at x pos1 to pos4. Each left or right key press moves
 * one lane and flips the sprite, and the move is spread over switchTime frames. The body rises at
 * climbSpeed with gravity off, DuckMaster is kept just above it, and score grows each frame until
 * isGameOver.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace miniGameDuckClimbFour{
	public class PlayerController : MonoBehaviour {
		public Dictionary<int,float> lanePos;
		
		public float pos1;
		public float pos2 = 0;
		public float pos3;
		public float pos4;

		public bool isPos1 = false;
		public bool isPos2 = true;
		public bool isPos3 = false;
		public bool isPos4 = false;

		bool isMoving = false;


		float countTime = 0;
		public float switchTime = 15;
		float desXPos;
		float curXPos;
		public float xPos;

		public float maxSpeed = 10f;
		bool facingRight = true;
		public bool isGameOver = false;

		public float climbSpeed;
		public float startY;

		public float score;
		public float scoreRate = 0.01f;

		Rigidbody2D rigid2D;
		Collider2D coll;

		GameObject duck;

		CameraController cam;
		// Use this for initialization


		void Start () {
			rigid2D = GetComponent<Rigidbody2D> ();
			duck = GameObject.Find ("DuckMaster");
			coll = GetComponent<Collider2D> ();

			cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<CameraController> ();


			// lanePos maps lanes 1 to 4 to the pos fields; the round starts in lane 2, matching
			// isPos2.
			lanePos = new Dictionary<int, float>();
			lanePos.Add (1,pos1);
			lanePos.Add (2,pos2);
			lanePos.Add (3,pos3);
			lanePos.Add (4,pos4);

			rigid2D.gravityScale = 0;
			transform.position = new Vector3 (lanePos [2], startY, 0);
			duck.transform.position = transform.position;
			curXPos = lanePos [2];

		}
		
		// Update is called once per frame
		void Update () {
			if (!isMoving) {
				if (!isGameOver) {
					if (Input.GetKeyDown ("left")) {
						// Pressing left at lane 1, or right at lane 4, still starts a move, but
						// without a flip, and the move ends in place.
						if (isPos1) {
							isPos2 = false;
							isPos3 = false;
							isPos4 = false;

							desXPos = lanePos [1];
						} else if (isPos2) {
							isPos1 = true;
							isPos2 = false;
							isPos3 = false;
							isPos4 = false;

							Flip ();
							desXPos = lanePos [1];
						} else if (isPos3) {
							isPos1 = false;
							isPos2 = true;
							isPos3 = false;
							isPos4 = false;

							Flip ();
							desXPos = lanePos [2];
						} else if (isPos4) {
							isPos1 = false;
							isPos2 = false;
							isPos3 = true;
							isPos4 = false;

							Flip ();
							desXPos = lanePos [3];
						}
						isMoving = true;
						// Returning here leaves the position unchanged this frame; the slide
						// starts on the next one.
						return;
					} else if (Input.GetKeyDown ("right")) {
						if (isPos1) {
							isPos1 = false;
							isPos2 = true;
							isPos3 = false;
							isPos4 = false;

							Flip ();
							desXPos = lanePos [2];
						} else if (isPos2) {
							isPos1 = false;
							isPos2 = false;
							isPos3 = true;
							isPos4 = false;

							Flip ();
							desXPos = lanePos [3];
						} else if (isPos3) {
							isPos1 = false;
							isPos2 = false;
							isPos3 = false;
							isPos4 = true;

							Flip ();
							desXPos = lanePos [4];
						} else if (isPos4) {
							isPos1 = false;
							isPos2 = false;
							isPos3 = false;

							desXPos = lanePos [4];
						}
						isMoving = true;
						return;
					}
				} 
			} else {
				// Each frame, curXPos moves by the gap still left to desXPos divided by
				// switchTime. A gap of 3 with switchTime 15 moves 0.2 first and less after that,
				// and after switchTime steps it snaps to desXPos.
				if (countTime < switchTime) {
					var dis = (desXPos - transform.position.x) / switchTime;
					curXPos += dis;
					countTime++;
				} else {

					curXPos = desXPos;
					countTime = 0;
					isMoving = false;
				}

			}
			var pos = transform.position; 
			pos.x = curXPos;
			transform.position = pos;
			duck.transform.position = transform.position + Vector3.up*0.295f;
			// The velocity is reset every frame, so the rigidbody only climbs and sideways motion
			// comes from the position writes.
			rigid2D.velocity = new Vector2 (0, climbSpeed);

			// Score grows by scoreRate every frame that is not paused, until the round is over.
			if (!isGameOver && Time.timeScale != 0) score += scoreRate;
			MinigameInformationUI.coin = CoinSystem.coinInPocket;
			MinigameInformationUI.score = score;
			GameObject.Find ("CheckFloorBar").transform.position = transform.position + new Vector3(0,18,0);
		}

		/// <summary>
		/// Mirrors both this object and DuckMaster by negating their x scale.
		/// </summary>
		void Flip(){
			facingRight = !facingRight;
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;

			theScale = duck.transform.localScale;
			theScale.x*=-1;
			duck.transform.localScale = theScale;
		}
	}
}
