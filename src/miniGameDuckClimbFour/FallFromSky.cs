/*
 * Drops snowballs or coins into one of three lanes on a shrinking interval. Each drop comes with a
 * warning marker attached to the camera. Spawn heights follow the camera so drops start above the
 * view.
 */
using UnityEngine;
using System.Collections.Generic;

namespace miniGameDuckClimbFour
{
	public class FallFromSky : MonoBehaviour
	{
		private Dictionary<int, float> xPos;
		public float highOfFaller = 15f;
		public float highOfWarner = 10f;
		public float fallEveryN = 3f;
		public float fallTimeDecreaser = 0.00005f;
		public float fallTimeLimit = 1f;
		public float percAtPlayer = 10f;
		public float percCoin = 5f;
		
		public GameObject fallerHolder;
		public GameObject SnowBallPrefab;
		public GameObject coinPrefab;
		public GameObject redWarnPrefab;
		public GameObject greenWarnPrefab;
		
		private float timer;
		private GameObject[] parentSetter;
		private float fallXPos;
		private CameraController cam;
		
		// Use this for initialization
		void Start ()
		{
			xPos = new Dictionary<int, float>();
			// FloorGenerator gives every pole in a column the same x, so whichever poleN Find
			// returns yields that column's x.
			xPos.Add(1, GameObject.Find("pole0").transform.position.x);
			xPos.Add(2, GameObject.Find("pole1").transform.position.x);
			xPos.Add(3, GameObject.Find("pole2").transform.position.x);
			parentSetter = new GameObject[1];
			timer = 0f;
			cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
			
		}
		
		void FixedUpdate ()
		{
			if(timer >= fallEveryN)
			{
				float rnd = Random.value;
				int position = Random.Range(1,4);
				// A Random.value above 1 - percCoin/100 means coins appear percCoin percent of the
				// time: 5 needs rnd above 0.95.
				if(rnd > (1 - (percCoin*0.01))){
					// Coins take their x from the Character's lanePos; snowballs use the pole x.
					fallXPos = GameObject.Find("Character").GetComponent<PlayerController>().lanePos[position];
					generateCoin();
				}else{
					fallXPos = xPos[position];
					generateFaller();
				}
				// The spawning step adds no time, so the next drop waits a full interval.
				timer = 0f;
				
				
			}	else{
				timer += Time.deltaTime;
			}
			// Shrinks every fixed step and is clamped at fallTimeLimit: at 0.00005 per step, 3
			// reaches 1 after 40000 steps.
			fallEveryN -= fallTimeDecreaser;
			
			if(fallEveryN < fallTimeLimit)
			{
				fallEveryN = fallTimeLimit;
			}
			
			// Drops start 7.5 above the camera and warnings 2.5 above it.
			highOfFaller = cam.transform.position.y + 7.5f;
			highOfWarner = highOfFaller - 5;
		}
		
		void generateFaller()
		{
			parentSetter[0] = Instantiate(SnowBallPrefab, new Vector3(fallXPos, highOfFaller, -1), Quaternion.identity);
			parentSetter[0].gameObject.transform.SetParent(fallerHolder.transform);
			parentSetter[0] = Instantiate(redWarnPrefab, new Vector3(fallXPos, highOfWarner, 0), Quaternion.identity);
			parentSetter[0].gameObject.transform.SetParent(Camera.main.transform);
		}
		void generateCoin()
		{
			parentSetter[0] = Instantiate(coinPrefab, new Vector3(fallXPos, highOfFaller, 0), Quaternion.identity);
			parentSetter[0].gameObject.transform.SetParent(fallerHolder.transform);
			parentSetter[0] = Instantiate(greenWarnPrefab, new Vector3(fallXPos, highOfWarner, 0), Quaternion.identity);
			parentSetter[0].gameObject.transform.SetParent(Camera.main.transform);
		}
	}
}
