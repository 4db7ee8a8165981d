/*
 * Manages quest markers and unlock popups in a town scene, plus a conversion of older save data.
 * Start hides the five quest<i> icons by zeroing alpha, and Update fades them in after
 * delayiconquest seconds. Start also binds each icon's uifollow to the race, tournament or final
 * race object it marks and shrinks to zero any icon whose quest key already exists. hidecw steps
 * through three popups, one per call, tracked by popupstep. OldVersionConvertSave rewrites the
 * unlock, quest and ticket keys from SaveConvert.townData.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Timers;
public class questdetector : MonoBehaviour
{
	/// <summary>
	/// Seconds before the quest icons start fading in; static, so Start resets it to 1 instead of
	/// keeping the value left by a previous scene.
	/// </summary>
	public static float delayiconquest = 1;
	/// <summary>
	/// Which popup hidecw handles next: 0 crown, 1 improved trainer, 2 arcade; from 3 on a call
	/// changes nothing.
	/// </summary>
	public int popupstep = 0;
	public static void OldVersionConvertSave()
	{
		// First clears town<i>Quest<j> for i 0 to 6 and j 0 to 4, and ticket<i> for each i.
		for (int i = 0; i < 7; i ++) {
			for (int j = 0; j < 5; j ++) {
				if (PlayerPrefs.HasKey ("town" + i + "Quest" + j )) {
					PlayerPrefs.DeleteKey ("town" + i + "Quest" + j);
				}
				if (PlayerPrefs.HasKey ("ticket" + i )) {
					PlayerPrefs.DeleteKey ("ticket" + i);
				}
			}
		}

		Debug.Log ("################################################# " + SaveConvert.townData.town1Town);


		// Each townNTown flag becomes key unlockmapN with string "true"; mapscript tests these
		// keys only with HasKey, so the stored type does not matter there.
		if (SaveConvert.townData.town1Town) {
			PlayerPrefs.SetString ("unlockmap" + 1, "true");
		}
		if (SaveConvert.townData.town2Town) {
			PlayerPrefs.SetString ("unlockmap" + 2, "true");
		}
		if (SaveConvert.townData.town3Town) {
			PlayerPrefs.SetString ("unlockmap" + 3, "true");
		}
		if (SaveConvert.townData.town4Town) {
			PlayerPrefs.SetString ("unlockmap" + 4, "true");
		}
		if (SaveConvert.townData.town5Town) {
			PlayerPrefs.SetString ("unlockmap" + 5, "true");
		}
		if (SaveConvert.townData.town6Town) {
			PlayerPrefs.SetString ("unlockmap" + 6, "true");
		}

		if (SaveConvert.townData.finalStageUnlock) {
		}
		if (SaveConvert.townData.arcadeUnlock) {
		}






		Debug.Log (SaveConvert.townData.town1quest1.ToString ());
		Debug.Log (SaveConvert.townData.town1quest2.ToString ());
		Debug.Log (SaveConvert.townData.town1tournament.ToString ());

		// Values are written as ToString text; town1 Quest3 is forced to "False" and Quest4 to
		// "True", and Quest4 of towns 2 to 6 to "False".
		PlayerPrefs.SetString ("town1Quest1", SaveConvert.townData.town1quest1.ToString ());
		PlayerPrefs.SetString ("town1Quest2", SaveConvert.townData.town1quest2.ToString ());
		PlayerPrefs.SetString ("town1Quest3", "False" );
		PlayerPrefs.SetString ("town1Quest4", "True");
		PlayerPrefs.SetString ("ticket1", SaveConvert.townData.town1tournament.ToString ());

		PlayerPrefs.SetString ("town2Quest1", SaveConvert.townData.town2quest1.ToString ());
		PlayerPrefs.SetString ("town2Quest2", SaveConvert.townData.town2quest2.ToString ());
		PlayerPrefs.SetString ("town2Quest3", SaveConvert.townData.town2quest3.ToString ());
		PlayerPrefs.SetString ("town2Quest4", "False");
		PlayerPrefs.SetString ("ticket2", SaveConvert.townData.town2tournament.ToString ());

		PlayerPrefs.SetString ("town3Quest1", SaveConvert.townData.town3quest1.ToString ());
		PlayerPrefs.SetString ("town3Quest2", SaveConvert.townData.town3quest2.ToString ());
		PlayerPrefs.SetString ("town3Quest3", SaveConvert.townData.town3quest3.ToString ());
		PlayerPrefs.SetString ("town3Quest4", "False");
		PlayerPrefs.SetString ("ticket3", SaveConvert.townData.town3tournament.ToString ());

		PlayerPrefs.SetString ("town4Quest1", SaveConvert.townData.town4quest1.ToString ());
		PlayerPrefs.SetString ("town4Quest2", SaveConvert.townData.town4quest2.ToString ());
		PlayerPrefs.SetString ("town4Quest3", SaveConvert.townData.town4quest3.ToString ());
		PlayerPrefs.SetString ("town4Quest4", "False");
		PlayerPrefs.SetString ("ticket4", SaveConvert.townData.town4tournament.ToString ());

		PlayerPrefs.SetString ("town5Quest1", SaveConvert.townData.town5quest1.ToString ());
		PlayerPrefs.SetString ("town5Quest2", SaveConvert.townData.town5quest2.ToString ());
		PlayerPrefs.SetString ("town5Quest3", SaveConvert.townData.town5quest3.ToString ());
		PlayerPrefs.SetString ("town5Quest4", "False");
		PlayerPrefs.SetString ("ticket5", SaveConvert.townData.town5tournament.ToString ());

		PlayerPrefs.SetString ("town6Quest1", SaveConvert.townData.town6quest1.ToString ());
		PlayerPrefs.SetString ("town6Quest2", SaveConvert.townData.town6quest2.ToString ());
		PlayerPrefs.SetString ("town6Quest3", SaveConvert.townData.town6quest3.ToString ());
		PlayerPrefs.SetString ("town6Quest4", "False");
		PlayerPrefs.SetString ("ticket6", SaveConvert.townData.town6tournament.ToString ());

		// Deletes each quest and ticket key whose value is "False", so the mere presence of a key
		// marks a done quest or a held ticket, which is what Start tests with HasKey.
		for (int i = 0; i < 7; i ++) {
			for (int j = 0; j < 5; j ++) {
				if (PlayerPrefs.HasKey ("town" + i + "Quest" + j )) 
				{
					if(PlayerPrefs.GetString ("town" + i + "Quest" + j )=="False")
					{
						PlayerPrefs.DeleteKey ("town" + i + "Quest" + j );
					}
				}
				if (PlayerPrefs.HasKey ("ticket" + i )) 
				{
					if(PlayerPrefs.GetString ("ticket" + i )=="False")
					{
						PlayerPrefs.DeleteKey ("ticket" + i );
					}
				}
			}
		}
	}
	public void hideself(string oname)
	{
		Debug.Log (gameObject.name);
		// Moves the named object 800 units up from where it is; a second call moves it another
		// 800.
		GameObject.Find (oname).GetComponent<RectTransform>().anchoredPosition =GameObject.Find (oname).GetComponent<RectTransform>().anchoredPosition +  Vector2.up*800; 
	}

	public void hidecw()
	{
		Debug.Log (gameObject.name);
		// Each step sets the current popup's y to 800 and centres the next at (0,0); step 0 also
		// stores EndSinglePlayerMode as "true".
		if (popupstep == 0) {
			Vector2 v4 = GameObject.Find ("Unlocked Crown").GetComponent<RectTransform>().anchoredPosition;
			v4.y = 800; 
			GameObject.Find ("Unlocked Crown").GetComponent<RectTransform>().anchoredPosition = v4;

			PlayerPrefs.SetString ("EndSinglePlayerMode", "true" );

			GameObject o = GameObject.Find ("Unlocked Improved Trainer");
			v4 = o.GetComponent<RectTransform>().anchoredPosition;
			v4.x =0; 
			v4.y =0; 
			o.GetComponent<RectTransform>().anchoredPosition = v4;
		}
		if (popupstep == 1) {
			Vector2 v4 = GameObject.Find ("Unlocked Improved Trainer").GetComponent<RectTransform>().anchoredPosition;
			v4.y = 800; 
			GameObject.Find ("Unlocked Improved Trainer").GetComponent<RectTransform>().anchoredPosition = v4;

			GameObject o = GameObject.Find ("Unlocked Arcade");
			v4 = o.GetComponent<RectTransform>().anchoredPosition;
			v4.x =0; 
			v4.y =0; 
			o.GetComponent<RectTransform>().anchoredPosition = v4;
		}
		if (popupstep == 2) {
			Vector2 v4 = GameObject.Find ("Unlocked Arcade").GetComponent<RectTransform>().anchoredPosition;
			v4.y = 800; 
			GameObject.Find ("Unlocked Arcade").GetComponent<RectTransform>().anchoredPosition = v4;
		}

		popupstep ++;
	}
	public void hidekey()
	{
		Vector2 v = GameObject.Find ("keybg").GetComponent<RectTransform>().anchoredPosition;
		v.y = 800; 
		GameObject.Find ("keybg").GetComponent<RectTransform>().anchoredPosition = v;
		
	}
	void Start ()
	{
			// Icons quest1 to quest5 must exist; a null Find makes GetComponent throw.
			delayiconquest = 1;
			for (int i = 1; i < 6; i ++) {
				GameObject d = GameObject.Find ("quest" + (i));
				UnityEngine.UI.Image icon = d.GetComponent<UnityEngine.UI.Image>();
				Color color = icon.color;
				Debug.Log(color.a);
				color.a = 0;
				icon.color = color;
				
			}		

		// The crown popup is shown only when the stored value is exactly "yes".
		if (PlayerPrefs.HasKey ("EndSinglePlayerMode") && PlayerPrefs.GetString ("EndSinglePlayerMode")=="yes") {
			GameObject o = GameObject.Find ("Unlocked Crown");
			Vector3 v5 = o.GetComponent<RectTransform> ().anchoredPosition;
			v5.x = 0; 
			v5.y = 0;
			o.GetComponent<RectTransform> ().anchoredPosition = v5;
		}


		// Each child named race is tied to the icon numbered by the last character of its
		// tournamentlist runlist[0], e.g. an entry ending in 2 drives quest2, hidden when <scene
		// name>Quest2 exists.
		GameObject trg = GameObject.Find ("front layer start at 9000");
		for (int i = 0; i <trg.transform.childCount; i ++) {
			if (trg.transform.GetChild (i).name == "race") {
				string Mapname =trg.transform.GetChild (i).gameObject.GetComponent<tournamentlist>().runlist[0];
			
				Mapname = "" + Mapname [Mapname.Length - 1];

				GameObject o = GameObject.Find ("quest" + Mapname);
				o.GetComponent<uifollow> ().target = trg.transform.GetChild (i).gameObject;

				if( PlayerPrefs.HasKey (Application.loadedLevelName + "Quest" + Mapname))
				{
					o.transform.localScale = Vector3.zero;
				}
			}
		}

		// The tournament icon is quest4; it stays hidden when Quest4 is done or when no
		// ticket<digit> key exists, the digit being the fifth scene-name character as in TownUI.
		GameObject trg2 = GameObject.Find ("tournament");
		if (trg2 != null) {
			GameObject o = GameObject.Find ("quest" + 4);
			o.GetComponent<uifollow> ().target = trg2;
			Debug.Log ("ticket"+Application.loadedLevelName [4]);
			if(PlayerPrefs.HasKey (Application.loadedLevelName + "Quest4") ||!PlayerPrefs.HasKey ("ticket"+Application.loadedLevelName [4]) )
			{
				o.transform.localScale = Vector3.zero;
			}

		}

		// quest5 marks the final race and is hidden once Quest5 is recorded or once
		// EndSinglePlayerMode exists with any value.
		GameObject trgx = GameObject.Find ("finalrace");
		if (trgx != null) {


			GameObject o = GameObject.Find ("quest" + 5);
			o.GetComponent<uifollow> ().target = trgx;
			if( PlayerPrefs.HasKey (Application.loadedLevelName + "Quest5"))
			{
				
				o.transform.localScale = Vector3.zero;
			}
			if( PlayerPrefs.HasKey ("EndSinglePlayerMode" ))
			{
				
				o.transform.localScale = Vector3.zero;
			}
		}
	}
	void Update ()
	{
		// After the delay, alpha grows by half the frame time each frame, so an icon goes from 0
		// to 1 in about two seconds, capped at 1.
		delayiconquest -=Time.deltaTime;
		if (delayiconquest <= 0) 
		{
			for (int i = 1; i < 6; i ++) {
				GameObject d = GameObject.Find ("quest" + (i));
				UnityEngine.UI.Image icon = d.GetComponent<UnityEngine.UI.Image>();
				Color color = icon.color;
				color.a += Time.deltaTime/2;
				if(color.a>1)
				{
					
						color.a=1;
					
				}
				icon.color = color;
				
			}
		}
	}
}
