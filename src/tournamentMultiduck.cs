/*
 * Sets up a race when the scene starts. It spawns the player's racer at the "player" object's
 * position, gives it a duck picture and a splash effect, copies the player's saved stats into slot
 * 0 of the current map's duck array, and points the camera at it. It then spawns one NPC per
 * remaining slot and logs analytics text that labels the run as a race or a tournament. All map
 * data is read from tournamentducksetting.currentmapdata at index tournamentlist.currentindex-1.
 */
using UnityEngine;

public class tournamentMultiduck : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Every map lookup below uses currentindex-1 as the slot; -1 is raised to 1 here, so
		// those lookups use the first slot.
		if (tournamentlist.currentindex == -1) {
						tournamentlist.currentindex = 1;
				}
		Vector3 spawnpos = GameObject.Find("player").transform.position;


		CameraClass cam = Camera.main.GetComponent<CameraClass>();
		#region Setup
		cam.m_look = Camera.main.gameObject;
		GameObject playerPrefab = (GameObject)Resources.Load("tounament prf/player");
		// Makes the loaded prefab's own sprite fully transparent, so every racer instantiated from
		// it below, the player and the NPCs alike, is invisible; only the separate duck picture
		// shows.
		playerPrefab.GetComponent<SpriteRenderer>().color = new Color(0f,0f,0f,0f);
		GameObject racer = Instantiate(playerPrefab);
		GameObject duckPref = (GameObject)Resources.Load("duck_animator/_pref/DuckMaster");
		GameObject slopeeffect = (GameObject)Resources.Load ("tounament prf/splashloop");
		racer.layer = 31;
		PlayerClass script = racer.GetComponent<PlayerClass>();
		script.playername = "Okabe rintuaro";
		script.duckindex = 0;
		script.picture = Instantiate(duckPref);
		script.slopeeffect = Instantiate(slopeeffect);
		script.slopeeffect.transform.localScale = new Vector3(0f,0.5f,0.5f);
		racer.name = "yourduck";
		script.playername = "YOU";
		script.picture.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		DuckSpriteManagement duckSprite = script.picture.GetComponent<DuckSpriteManagement>();
		if(ScrollByPointer.comefromtown ){
			script.picture.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			Debug.Log("map"+(tournamentlist.currentindex-1));
			Debug.Log("player select"+(TournamentDuckImageMove.duckindex[tournamentlist.currentindex-1]-1));
			// "99" means the duck is taken from the tournament duck list for this map, whose
			// stored value is 1-based, so 1 is subtracted. Any other value uses the selected save
			// index directly, with 2.0 as the second argument instead of 1.0.
			if(DuckManagement.selectSaveIndex=="99"){
			
					Debug.Log("Duck use :"+tournamentlist.currentindex+","+(TournamentDuckImageMove.duckindex[tournamentlist.currentindex-1]-1));
					duckSprite.spriteRefresh(""+(TournamentDuckImageMove.duckindex[tournamentlist.currentindex-1]-1),1.0f,10000);
					duckSprite.saveIndex = ""+(TournamentDuckImageMove.duckindex[tournamentlist.currentindex-1]-1);
				}else{
					duckSprite.spriteRefresh(""+DuckManagement.selectSaveIndex,2.0f,10000);
					duckSprite.saveIndex = DuckManagement.selectSaveIndex;
				}
			DuckSpriteAnimationControl.setPlay(script.picture,DuckSpriteAnimationControl.ActingList.stand,0);
		}
		// saveIndex must parse as an integer index into DuckCreator.duckGroupData, otherwise this
		// throws. If comefromtown was false, it is whatever the picture's DuckSpriteManagement
		// already held.
		string duckName = PlayerPrefs.GetString("duckData"+DuckCreator.duckGroupData[System.Convert.ToInt32(duckSprite.saveIndex)]+"_name");
		AccessData.currentsave = int.Parse(DuckCreator.duckGroupData[int.Parse(duckSprite.saveIndex)].ToString()).ToString();
		racer.name = duckName;

		// Writes the player's stats into duck[0], the player's slot, in place of the map's
		// configured values.
		tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck[0].run  = AccessData.getAttVal(AccessData.typeEXP.expRun);
		tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck[0].jump  = AccessData.getAttVal(AccessData.typeEXP.expJump);
		tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck[0].fly  = AccessData.getAttVal(AccessData.typeEXP.expFly);
		tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck[0].climb  = AccessData.getAttVal(AccessData.typeEXP.expClimb);
		tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck[0].swim  = AccessData.getAttVal(AccessData.typeEXP.expSwim);		
		tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck[0].intel  = AccessData.getAttVal(AccessData.typeEXP.expInt);
		tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck[0].en  = AccessData.getEn();
		racer.transform.position = spawnpos;
		cam.m_look = racer;
		racer.GetComponent<Rigidbody2D>().collisionDetectionMode = CollisionDetectionMode2D.Continuous;
		Debug.Log("Duckcount : "+ tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck.Length);
		// A length of 2, one player and one rival, is labelled "Race"; any other length is
		// labelled "Tournament".
		int len = tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck.Length;
		string raceortournament = "Tournament";
		if(len == 2){
			raceortournament = "Race";
		}
		// The label uses the scene name's sixth character and its last character, so a name
		// shorter than six characters throws. For example, "track2_3" gives "2-3".
		Debug.Log(raceortournament+" "+Application.loadedLevelName[5]+"-"+Application.loadedLevelName[Application.loadedLevelName.Length-1]);
		gameObject.AddComponent<SceneAnalytics>();
		gameObject.GetComponent<SceneAnalytics>().logData =  raceortournament+" "+Application.loadedLevelName[5]+"-"+Application.loadedLevelName[Application.loadedLevelName.Length-1];
		gameObject.GetComponent<SceneAnalytics>().setLog();
		#endregion

		// Starts at 1 because slot 0 is the player. Each NPC spawns 1 unit higher than the one
		// before, so with 6 ducks the NPCs sit at +1 to +5.
		for(int i = 1;i<tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck.Length;i++){
			spawnpos.y+=1f;
			racer = Instantiate(playerPrefab);
			racer.name = "NPC";
			racer.layer = 31;
			script = racer.GetComponent<PlayerClass>();
			script.playername = "NPC";
			script.duckindex = i;
			script.slopeeffect = Instantiate(slopeeffect);
			script.slopeeffect.transform.localScale =  new Vector3(0f,0.5f,0.5f);

			// For the first NPC on a map with fewer than 4 ducks, an existing scene object is
			// reused as the picture: "boss" when raceres.boss is set, or else "DuckMaster" if
			// found. In every other case a new duck is instantiated.
			if(i==1 && tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck.Length<4 && raceres.boss){
				script.picture = GameObject.Find("boss");

			}else if(i==1 && tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck.Length<4 && GameObject.Find("DuckMaster")!=null){
				script.picture = GameObject.Find("DuckMaster");
			}else{
				script.picture = Instantiate(duckPref);
			}
			duckSprite = script.picture.GetComponent<DuckSpriteManagement>();
			script.picture.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			// On maps with 4 or more ducks each NPC gets sprite "9999" with a third argument of
			// 10000-1000*i, giving 9000 for i=1 and 5000 for i=5; the player used 10000.
			if(tournamentducksetting.currentmapdata[tournamentlist.currentindex-1].duck.Length>=4){
				duckSprite.spriteRefresh("9999",1.0f,(10000-(1000*i)));
			}
			DuckSpriteAnimationControl.setPlay(script.picture,DuckSpriteAnimationControl.ActingList.stand,0);
			racer.transform.position = spawnpos;
			racer.GetComponent<Rigidbody2D>().collisionDetectionMode = CollisionDetectionMode2D.Continuous;
		}
		if(GameObject.Find("duck_rotate_able")!=null){
			Destroy (GameObject.Find("duck_rotate_able").transform.parent.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
