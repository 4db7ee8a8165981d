/*
 * Builds the pole grid: three lanes at pos1, pos2 and pos3, with rows floorGap apart. Start places
 * a base row at y and then one set of rows. Each time CheckFloorBar signals, it adds another set
 * and tells BGGenerator to extend the background.
 */
using UnityEngine;
using System.Collections.Generic;

namespace miniGameDuckClimbFour
{
	public class FloorGenerator : MonoBehaviour
	{
		public static bool shouldSpawnNextBG;
		
		public int maximumFloor = 5;
		private Dictionary<int, float> pos;
		public float y;
		public float floorGap = 8;
		public float pos1 = -4.5f;
		public float pos3 = 4.5f;
		public float pos2;
		public GameObject polePrefab;
		public GameObject endBarPrefab;
		public GameObject groundHolder;
		private int floorCounter;
		private GameObject[] parentSetter;
		// Use this for initialization
		void Start ()
		{
			pos = new Dictionary<int, float>();
			pos.Add(1, pos1);
			pos.Add(2, pos2);
			pos.Add(3, pos3);
			parentSetter = new GameObject[1];   			
			floorCounter = 0;
			floorCounter ++;
			for(int k = 0; k < 3; k++)
			{
				// Poles are named by column, which FallFromSky uses to find each lane's x.
				parentSetter[0] = Instantiate(polePrefab, new Vector2(pos[k+1], y), Quaternion.identity);
				parentSetter[0].gameObject.transform.SetParent(groundHolder.transform);
				parentSetter[0].gameObject.name = "pole"+k;
			}
			generateFloor();
		}
		
		void FixedUpdate ()
		{
			if(CheckFloorBar.shouldSpawnNextSet){
				shouldSpawnNextBG = true;
				generateFloor();
				CheckFloorBar.shouldSpawnNextSet = false;
			}
			
			
		}
		
		void generateFloor()
		{
			for (int i = 0; i < maximumFloor; i ++)
			{
				generateNextFloor();
			}
			// With y 0, a gap of 8 and five floors, the rows land at 8 through 40 and the end bar
			// at 48.
			parentSetter[0] = Instantiate(endBarPrefab, new Vector2 (0, y + floorGap), Quaternion.identity);
			parentSetter[0].gameObject.transform.SetParent(groundHolder.transform);
		}
		
		void generateNextFloor()
		{
			floorCounter ++;
			y += floorGap;
			for(int k = 0; k < 3; k++)
			{
				parentSetter[0] = Instantiate(polePrefab, new Vector2(pos[k+1], y), Quaternion.identity);
				parentSetter[0].gameObject.transform.SetParent(groundHolder.transform);
				parentSetter[0].gameObject.name = "pole"+k;
			}
			
		}
	}
}
