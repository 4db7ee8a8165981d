/*
 * Places background images up a column, cycling BG1, BG2 and BG3. Start lays the first two.
 * Whenever FloorGenerator sets its shared flag, six more are added above and the flag is cleared.
 */
using UnityEngine;
using System.Collections.Generic;

namespace miniGameDuckClimbFour
{
	public class BGGenerator : MonoBehaviour
	{

		public GameObject BG1Prefab ;
		public GameObject BG2Prefab ;
		public GameObject BG3Prefab ;

		Dictionary<int, GameObject> BGLibrary;
		public float xPos;
		public float yPos;
		
		public float YPosGap = 10;
		public float zPos = 0.1f;
		private int nextBG = 1;
		
		public GameObject BGHolder;
		private GameObject[] parentSetter;
		
		// Use this for initialization
		void Start ()
		{
			BGLibrary = new Dictionary<int, GameObject>();
			BGLibrary.Add(1, BG1Prefab);
			BGLibrary.Add(2, BG2Prefab);
			BGLibrary.Add(3, BG3Prefab);		
			parentSetter = new GameObject[1];

			parentSetter[0] = Instantiate(BG1Prefab, new Vector3(xPos, yPos, zPos), Quaternion.identity);
			parentSetter[0].gameObject.transform.SetParent(BGHolder.transform);
			nextBG ++;
			yPos += YPosGap;
			
			parentSetter[0] = Instantiate(BG2Prefab, new Vector3(xPos, yPos, zPos), Quaternion.identity);
			parentSetter[0].gameObject.transform.SetParent(BGHolder.transform);
			nextBG ++;
			// With yPos 0 and gap 10, BG1 sits at 0 and BG2 at 10, and the next call places BG3 at
			// 20.
			yPos += YPosGap;

		}
		
		void FixedUpdate ()
		{
			
			if(FloorGenerator.shouldSpawnNextBG){
				spawnNextBG();
				spawnNextBG();
				spawnNextBG();
				spawnNextBG();
				spawnNextBG();
				spawnNextBG();
				FloorGenerator.shouldSpawnNextBG = false;
			}
			
		}
		
		void spawnNextBG()
		{
			
			// Wraps back to BG1 after BG3.
			if(nextBG > 3)
			{
				nextBG = 1;
			}
			
			// parentSetter only holds the newest instance long enough to parent it.
			parentSetter[0] = Instantiate(BGLibrary[nextBG], new Vector3(xPos, yPos, zPos), Quaternion.identity);
			parentSetter[0].gameObject.transform.SetParent(BGHolder.transform);
			nextBG ++;
			yPos += YPosGap;
		}
	}
}
