/*
 * Holds race configuration. applydata assigns the inspector's map array, 3 maps with up to 6 duck
 * stat sets each, to the static currentmapdata. This shares the array rather than copying it, so
 * later writes such as the player's stats change this component's map data. teamrank stores three
 * placings, each reset to 6 in Start.
 */
using UnityEngine;

public class tournamentducksetting : MonoBehaviour {


	public static mapparam[] currentmapdata;
	public mapparam[] map = new mapparam[3];

	[System.Serializable]
	public class duckparam{
		public float run = 1.0f;
		public float swim = 1.0f;
		public float climb = 1.0f;
		public float fly =1.0f; 
		public float jump =1.0f;
		public float intel = 1.0f;
		public float en = 100f;
	}

	[System.Serializable]
	public class mapparam{
		public duckparam[] duck = new duckparam[6];
	}


	public void applydata(){
		currentmapdata = map;
	}

	public static int[] teamrank = new int[3];
	// Use this for initialization
	void Start () {
		teamrank[0] = 6;
		teamrank[1] = 6;
		teamrank[2] = 6;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
