/*
 * Tournament result screen. Start fills "Text Team 1" to "Text Team 4" with random names, taking
 * each noun out of tournamentbotton.namelist, then averages the three teamrank values to decide
 * where the player's team is placed.
 */
using UnityEngine;

public class tournamentres : MonoBehaviour {
	public bool cutscene;

	// Use this for initialization
	void Start () {
		for(int i = 1;i<5;i++){
			UnityEngine.UI.Text teamname = GameObject.Find("Text Team "+i).GetComponent<UnityEngine.UI.Text>();
			int cityIndex = Random.Range(0,tournamentbotton.namelist.Count);
			teamname.text = tournamentbotton.adjectives[Random.Range(0,tournamentbotton.adjectives.Length)]+" "+tournamentbotton.namelist[cityIndex];
			tournamentbotton.namelist.RemoveAt(cityIndex);
		}
		cutscene = false;
		// Uses integer division: placings 1, 2 and 2 give 5/3 = 1. A result of 5 or more leaves
		// the player's team off the board. A result of 1 marks quest 4 passed and turns on the
		// cutscene flag.
		int rank = (tournamentducksetting.teamrank[0]+tournamentducksetting.teamrank[1]+tournamentducksetting.teamrank[2])/3;
		if(rank < 5){
		 UnityEngine.UI.Text yourteamname = GameObject.Find("Text Team "+rank).GetComponent<UnityEngine.UI.Text>();
			yourteamname.text = tournamentbotton.currentteam;
		}
		if(rank == 1){
			PlayerPrefs.SetString(raceres.town+"Quest"+4 , "pass");
			cutscene = true;
		}
	
	}
	public void backtotown(){

		string[] cutsecene = new string[6];
		cutsecene[0] = "cutScene_area1";
		cutsecene[1] = "cutScene_area2";
		cutsecene[2] = "cutScene_area3_1";
		cutsecene[3] = "cutScene_area4_1";
		cutsecene[4] = "cutScene_area501";
			cutsecene[5] = "cutScene_area6";
		if(cutscene){
			// Reads the fifth character of raceres.town as a digit and unlocks the next map; for
			// example, '2' sets "unlockmap3".
			PlayerPrefs.SetString("unlockmap"+(System.Convert.ToInt32(""+raceres.town[4])+1),"true");
			Application.LoadLevel("map");
		}else{
			Application.LoadLevel(raceres.town);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
