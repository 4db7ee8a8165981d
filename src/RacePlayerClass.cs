/*
 * Spawns ten players from resources, each with its own picture object, stacked above the start
 * point, then aims this object's camera at the one picked by playercount.
 */
using UnityEngine;
using System.Collections.Generic;

public class RacePlayerClass : MonoBehaviour {
	public GameObject startpoint;
	Dictionary<int,GameObject> playerlist;
	public int playercount;
	// Use this for initialization
	void Start () {
		playerlist = new Dictionary<int,GameObject>();
		for(int i=0;i<10;i++)
		{
			
			GameObject picture = (GameObject) Instantiate(Resources.Load("tool/duck_rotate_able"));
			GameObject player = (GameObject) Instantiate(Resources.Load("tool/player") ) ;
			PlayerClass playerClass = player.GetComponent<PlayerClass>();
			playerClass.picture = picture;
			// Player i sits i units above the start point.
			player.transform.position = new Vector3(startpoint.transform.position.x , startpoint.transform.position.y + i * 1.0f,startpoint.transform.position.z);
			playerlist.Add(i,player);

		}

		CameraClass cc = gameObject.GetComponent<CameraClass>();
		// Keys run 0 to 9, so playercount must be 1 to 10.
		cc.m_look = playerlist[playercount-1];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
