/*
 * Builds the climb path by keeping three pieces under the Terrain object. Each piece is a
 * 2.5-scaled copy of scene object mg1 for the first two, then a random mg2 to mg13. It is stacked
 * on the previous piece and shifted sideways so its in_point meets the last out_point. It keeps at
 * most one of its coins.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class Climb3Terrain : MonoBehaviour
{
	private GameObject terrain;
	private GameObject player;
	private float nextY;
	private int countCliff;
	private GameObject lastCliff;
	private int chanceSpawnCoins;
	// Use this for initialization
	void Start ()
	{
		chanceSpawnCoins = GameObject.Find("EventSystem").GetComponent<Climb3System>().chanceSpownCoin;
		GetSizeMinigameCamera.checkCameraScope ();
		// The first piece's bottom sits half a camera height below zero.
		nextY = -(GetSizeMinigameCamera.height/2);
		countCliff = 0;
		player = GameObject.Find("Player");
		terrain = GameObject.Find("Terrain");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (terrain.transform.childCount < 3) {
			countCliff++;
			int segment;
			if(countCliff > 2){
				segment = UnityEngine.Random.Range(2,14);
			}
			else{
				// Both bounds are equal, so the first two pieces use mg1.
				segment = UnityEngine.Random.Range(1,1);
			}
			GameObject clone = Instantiate (GameObject.Find("mg"+segment));
			clone.name = "mmg"+countCliff;
			Vector3 cloneScale=clone.transform.localScale;
			cloneScale.x = 2.5f;
			cloneScale.y = 2.5f;
			clone.transform.localScale = cloneScale;
			Bounds bounds = clone.GetComponent<BoxCollider2D> ().bounds;
			Vector3 pos = clone.transform.position;
			pos.x=0.0f;
			pos.y = nextY + (bounds.max.y - bounds.min.y) / 2f;
			clone.transform.position = pos;
			bounds = clone.GetComponent<BoxCollider2D> ().bounds;
			nextY = bounds.max.y;

			int totalCoins = clone.GetComponent<Climb3Coins>().totalCoins;
			int keepCoin = UnityEngine.Random.Range(1,totalCoins+1);
			// The roll gives 1 to 99. With chance 60, rolls above 60 set keepCoin to 0 and every
			// coin c1 to cN is destroyed.
			if(UnityEngine.Random.Range(1,100) > chanceSpawnCoins ){
				keepCoin = 0;
			}
			for(int k = 1; k <= totalCoins; k++)
			{
				print("i = "+k+" != "+keepCoin);
				if (k != keepCoin) {
					// The coin is found by path under the clone, which is why the clone is named
					// first.
					Destroy(GameObject.Find(clone.name+"/c"+k));
				}
			}


			if(countCliff > 1){
				Vector3 newIn=new Vector3();
				for(int i=0; i<clone.transform.childCount ; i++){
					if(clone.transform.GetChild(i).name == "in_point"){
						newIn = clone.transform.GetChild(i).transform.position;
					}
				}
				Vector3 oldOut=new Vector3();
				for(int i=0; i<lastCliff.transform.childCount ; i++){

					if(lastCliff.transform.GetChild(i).name == "out_point"){
						oldOut = lastCliff.transform.GetChild(i).transform.position;
					}
				}
				
				// For example, an out_point at 1.5 and an in_point at -0.5 shift the piece right
				// by 2.
				float deltaX = oldOut.x - newIn.x;

				pos.x += deltaX;
				clone.transform.position = pos;
			}
			else{
				for(int i=0; i<clone.transform.childCount ; i++){
					if(clone.transform.GetChild(i).name == "in_point"){
						// On the first piece, the player is moved 1.2 right and 1.5 down once for
						// each in_point child.
						Vector3 playerPos = player.transform.position;
						playerPos.x += 1.2f;
						playerPos.y -= 1.5f;
						player.transform.position = playerPos;
					}
				}
			}

			lastCliff = clone;
			clone.transform.parent = terrain.transform;
			clone.AddComponent<Climb3Cliff>();
		}

	}
}
