/*
 * UI handlers for the team-naming screen. Start fills the static namelist with team nouns, hides
 * pg1 to pg3 and picks a random name; Update restores their scale once delayshow runs out. Names
 * join a random adjective to a namelist entry. startrace saves the input text, removes the last
 * drawn noun, and starts the next race. tournamentres later draws the other teams' names from
 * these same static lists.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class tournamentbotton : MonoBehaviour {
	/// <summary>
	/// "Soaring" appears twice, so it is drawn twice as often as the other entries.
	/// </summary>
	public static string[] adjectives = { "Yellow", "Mighty", "Mega", "Giant", "Soaring", "Crazy", "Wild", "Ultimate" ,"Tenacious", "Blue", "Black" ,"Fighting", "Amazing", "Devastating", "Blazing","Soaring" ,"Killer", "Donald", "Green", "Levitating", "Bruising", "Radioactive", "Wicked" ,"Loonie" ,"Hungry" ,"Gold" ,"Courageous" , "Orange" , "Brave", "Strong" 
	};
	public float delayshow = 0.5f;

	public static string currentteam = "No Name(Your Team)";
	public static string backto;
	public void backtown(){

		Application.LoadLevel(backto);
	}

	public void teamname(){

		Application.LoadLevel("tournamentname");
	}
	public static ArrayList namelist;
	public int remove;
	public void randomname(){
		try{
		Debug.Log("team name");
		GameObject textteamname = GameObject.Find("teamname");
		InputField inpteamname = textteamname.GetComponent<InputField>();
		// Stores the noun's index so startrace can remove it. If namelist is null or empty, the
		// exception is caught silently and the text is left unchanged.
		remove =  Random.Range(0,namelist.Count);
		inpteamname.text = adjectives[Random.Range(0,adjectives.Length)]+" "+namelist[remove];
		currentteam = inpteamname.text;
		}catch{}
	}


	public void startrace(){

		GameObject textteamname = GameObject.Find("teamname");
		InputField inpteamname = textteamname.GetComponent<InputField>();
		currentteam = inpteamname.text;
		// The last drawn noun is removed even if the player typed a different name.
		namelist.RemoveAt(remove);
		tournamentlist.nextrace();
	}


	// Use this for initialization
	void Start () {
		GameObject.Find("pg1").transform.localScale = new Vector3(0f,0f,0f);
		GameObject.Find("pg2").transform.localScale = new Vector3(0f,0f,0f);
		GameObject.Find("pg3").transform.localScale = new Vector3(0f,0f,0f);

		namelist = new ArrayList();
		string[] city = {"Ducks","Crushers" , "Renegades", "Quackers"  , "Nationals" , "Spartans" , "Titans", "Chargers", "Cyclones", "Suns" , "Argonauts", "Destroyers" , "Thunder" , "Heat", "Lightning", "Hurricanes", "Crusaders","Pirates", "Leafs" , "Giants", "Flyers" , "Mallards" , "Galaxy", "Stars", "Cowboys", "Predators", "Chiefs", "Avalanche"
		};
		for(int i = 0;i<city.Length;i++){
			Debug.Log(city[i]);
			namelist.Add(city[i]);
		}
		Debug.Log("rand:"+namelist.Count);
		randomname();
	}
	
	// Update is called once per frame
	void Update () {
		delayshow-=Time.deltaTime;
		// Once the timer reaches zero, the scale is set back to 1 on every frame after that.
		if(delayshow<=0){
			GameObject.Find("pg1").transform.localScale = new Vector3(1,1,1);
			GameObject.Find("pg2").transform.localScale = new Vector3(1,1,1);
			GameObject.Find("pg3").transform.localScale = new Vector3(1,1,1);
		}
	}
}
