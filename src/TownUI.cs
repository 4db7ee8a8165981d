/*
 * Sets up a town scene when it loads, then fades out the key notice. Start copies inspector values
 * into statics (_levelBlock, sexpmultipier), records the town number from the scene name as an
 * unlocked map, writes minigame unlock flags to PlayerPrefs, destroys ducks left in
 * RunChecker.ducklist and instantiates the town canvas from Resources. If raceres.presentkey holds
 * a key number, Start slides the keybg2 banner into view and shows only the matching key icon.
 * Update then waits getkeypresent seconds, eases the key icons and text toward transparent, and
 * once the text alpha drops under 0.05 moves the banner off screen and resets presentkey to "-1".
 */
using UnityEngine;
using UnityEngine.UI;

public class TownUI : MonoBehaviour
{
	/// <summary>
	/// Static copy of expmultipier, assigned in Start so it can be read without a reference to this
	/// component.
	/// </summary>
	public static float sexpmultipier;
	/// <summary>
	/// Static copy of levelBlock assigned in Start; selecttrain uses it as the training level cap.
	/// It stays 999 until a TownUI has started.
	/// </summary>
	static public float _levelBlock = 999;
	/// <summary>
	/// When set, Start deletes each minigame0 to minigame49 key before reapplying minigameunlock,
	/// so only slots flagged in the inspector stay unlocked.
	/// </summary>
	public bool relockAllMinigame;
	public float levelBlock = 20;
	/// <summary>
	/// Seconds the key notice stays fully visible before Update starts fading it; it counts down
	/// each frame and is clamped at 0.
	/// </summary>
	public float getkeypresent = 3;
	public float expmultipier = 0.1f;
	public int unlock = 1;
	/// <summary>
	/// Index 0 is an empty string, so slot 0 has no scene name.
	/// </summary>
	public string[] MiniGameIndexReadOnly = new string[]{ "",//Kart
																"minigamerun1",//MapRun1
																"minigamerun2",//MapRun2
																"minigamerun3",//MapRun3
																"minigamerun4",//MapRun4
                                                                "minigamerun5",//MapRun5

																"swim_8", //MapSwim1
																"swim_7", //MapSwim2
																"swim_6", //MapSwim3
																"swim4",//MapSwim4
                                                                "swim5",//MapSwim5

                                                                "fly_1", //MapFly1
                                                                "fly_2",  //MapFly2
																"fly3",//MapFly3
																"fly4",//MapFly4
                                                                "fly5",//MapFly5

                                                                "climbing_1", //MapClimb1
																"climb2", //MapClimb2
																"climbing_3", //MapClimb3
																"climb4", //MapClimb4

                                                                "jumping_1",//MapJump1
                                                                "jump2",//MapJump2
																"minigamejump3",//MapJump3

                                                                "int_1", //MapInt1
																"int_2", //MapInt2
	};
	/// <summary>
	/// Inspector flags for minigame slots 0 to 49; Start writes minigame&lt;i&gt; = 1 for each true
	/// entry and leaves keys of false entries alone unless relockAllMinigame is set.
	/// </summary>
	public bool[] minigameunlock = new bool[50];
	// Use this for initialization
	void Start ()
	{
		_levelBlock = levelBlock;
		// A boss race left before its result (back at the duck select, quit or out of energy)
		// returns to a town, and the next race here is no boss race.
		raceres.boss = false;
		// The fifth character of the scene name is the town digit, e.g. a scene named town3 gives
		// unlock = 3 and key unlockmap3. A shorter name or a non-digit there makes this line
		// throw.
		unlock = System.Convert.ToInt32 (""+Application.loadedLevelName [4]);
		PlayerPrefs.SetInt ("unlockmap" + unlock, 1);
		Debug.Log (Application.loadedLevelName);
		Debug.Log ("unlockmap" + unlock);



		// Within one index the delete runs before the set, so a flagged slot survives a relock.
		for (int i = 0; i < 50; i ++) {
			if(relockAllMinigame && PlayerPrefs.HasKey ("minigame" + i))
			{
				PlayerPrefs.DeleteKey ("minigame" + i);
			}
			if (minigameunlock [i]) {
				PlayerPrefs.SetInt ("minigame" + i, 1);
			}


		}
		sexpmultipier = expmultipier;


		// Ducks kept in RunChecker across scenes are destroyed and their slots nulled, so later
		// checks see null instead of destroyed objects.
		if (RunChecker.ducklist != null) {
			for (int i = 0; i < RunChecker.ducklist.Length; i ++) {
				if(RunChecker.ducklist [i]!=null)
				{
					Destroy (RunChecker.ducklist [i]);
					RunChecker.ducklist [i] = null;
				}
			}
		}

		// Renamed after instantiation so lookups by the name "Canvas" find it rather than the
		// "(Clone)" name Unity gives.
		GameObject canvasPrefab = Resources.Load ("town prf/Canvas")as GameObject;
		var canvas = Instantiate (canvasPrefab);
		canvas.name = "Canvas";

		// "-1" means no key to present. Otherwise the banner moves to y = 0, its background goes
		// to half alpha and the icons and text to full alpha, undoing any earlier fade.
		if (raceres.presentkey != "-1") {
			Vector2 v = GameObject.Find ("keybg2").GetComponent<RectTransform> ().anchoredPosition;
			v.y = 0;
			GameObject.Find ("keybg2").GetComponent<RectTransform> ().anchoredPosition = v;
	
	
			Color tm = GameObject.Find ("keybg2").GetComponent<Image> ().color;
			tm.a = 0.5f;
			GameObject.Find ("keybg2").GetComponent<Image> ().color = tm;
	
			tm = GameObject.Find ("key1").GetComponent<SVGImporter.SVGImage> ().color;
			tm.a = 1;
	
			GameObject.Find ("key1").GetComponent<SVGImporter.SVGImage> ().color = tm;
			tm = GameObject.Find ("key2").GetComponent<SVGImporter.SVGImage> ().color;
			tm.a = 1;
			GameObject.Find ("key2").GetComponent<SVGImporter.SVGImage> ().color = tm;
			tm = GameObject.Find ("key3").GetComponent<SVGImporter.SVGImage> ().color;
			tm.a = 1;
			GameObject.Find ("key3").GetComponent<SVGImporter.SVGImage> ().color = tm;
	
			tm = GameObject.Find ("keytext").GetComponent<Text> ().color;
			tm.a = 1;
			GameObject.Find ("keytext").GetComponent<Text> ().color = tm;
	
	
			
			
			// All three icons are hidden, then only key<presentkey> is shown, e.g. "2" enables
			// key2; a value other than 1 to 3 makes Find return null.
			GameObject.Find ("key1").GetComponent<SVGImporter.SVGImage> ().enabled = false;
			GameObject.Find ("key2").GetComponent<SVGImporter.SVGImage> ().enabled = false;
			GameObject.Find ("key3").GetComponent<SVGImporter.SVGImage> ().enabled = false;
	
			GameObject.Find ("key" + raceres.presentkey).GetComponent<SVGImporter.SVGImage> ().enabled = true;
		}
	}

	/// <summary>
	/// Hides the keybg panel by setting its anchored y to 800.
	/// </summary>
	public void hidekey()
	{
		Vector2 v = GameObject.Find ("keybg").GetComponent<RectTransform>().anchoredPosition;
		v.y = 800; 
		GameObject.Find ("keybg").GetComponent<RectTransform>().anchoredPosition = v;
		
	}
	
	void Update(){
	
		getkeypresent -= Time.deltaTime;
		if (getkeypresent <= 0) {
			getkeypresent =0;	
			Color c = GameObject.Find ("key1").GetComponent<SVGImporter.SVGImage> ().color;
			// Alpha moves one eighth of the way to 0 each frame, e.g. 1 → 0.875 → 0.766, so the
			// fade speed depends on frame rate and never reaches exactly 0.
			c.a = c.a + (0 - c.a) / 8;
			GameObject.Find ("key1").GetComponent<SVGImporter.SVGImage> ().color = c;
			
			c = GameObject.Find ("key2").GetComponent<SVGImporter.SVGImage> ().color;
			c.a = c.a + (0 - c.a) / 8;
			GameObject.Find ("key2").GetComponent<SVGImporter.SVGImage> ().color = c;
			
			
			c = GameObject.Find ("key3").GetComponent<SVGImporter.SVGImage> ().color;
			c.a = c.a + (0 - c.a) / 8;
			GameObject.Find ("key3").GetComponent<SVGImporter.SVGImage> ().color = c;
			
			
			
			
			
			c = GameObject.Find ("keytext").GetComponent<Text> ().color;
			c.a = c.a + (0 - c.a) / 8;
			GameObject.Find ("keytext").GetComponent<Text> ().color = c;
			
			// Only the text alpha is tested; from 1 it falls under 0.05 after 23 frames. Resetting
			// presentkey keeps the next Start from showing the notice again.
			if(c.a <0.05)
			{
				Vector2 v = GameObject.Find ("keybg2").GetComponent<RectTransform>().anchoredPosition;
				v.y = 800; 
				GameObject.Find ("keybg2").GetComponent<RectTransform>().anchoredPosition = v;
				raceres.presentkey = "-1";
		
			}
		}
	}


}
