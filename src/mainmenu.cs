/*
 * Button handlers for the main menu. They start or resume play, clear all saved data, open the
 * Facebook and Twitter pages, and open a prefilled support email. They also go to the settings
 * scene while recording which scene to return to.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {

	public float startcoin;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void stopanimation()
	{
		// Speed 0 holds the Animator on its current frame.
		GetComponent<Animator> ().speed = 0;
	}

	public void deleteAllSave()
	{
		PlayerPrefs.DeleteAll();
	}

	public void playClick(){
		DuckCreator.loadData();
		Debug.Log("Have Duck : "+DuckCreator.hasIndexSave(0));

		// A saved duck at index 0 means an existing game: the stored town scene loads, or town1
		// when none is stored; otherwise the opening cutscene plays.
		if (DuckCreator.hasIndexSave(0)) {
			if(PlayerPrefs.HasKey("town"))
			{
				Application.LoadLevel (PlayerPrefs.GetString ("town"));
			}
			else
			{
				Application.LoadLevel ("town1");
			}
		}
		else
		{
			Application.LoadLevel ("cutscene_opening");
		}
	}

	public void facebook()
	{
		Application.OpenURL("https://www.facebook.com/ducklifeapp");
	}

	public void twitter()
	{
		Application.OpenURL("https://twitter.com/duck_life_app");
	}

	public void emailUS(){

		string email = "support@ducklife.example";
		string subject = MyEscapeURL("DuckLifeSpace Report");
		
		// The body carries the device model and OS so that each report arrives with them filled
		// in.
		string body = MyEscapeURL("Please Enter your message here\n\n\n\n________\n\nPlease Do Not Modify This\n\nModel: " + SystemInfo.deviceModel
		                          + "\n\nOS: " + SystemInfo.operatingSystem + "\n\n________");
		
		
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	private string MyEscapeURL (string url)
	{
		// EscapeURL turns spaces into '+', which a mailto link does not read as a space, so each
		// '+' is replaced with %20.
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	public void settingClick()
	{
		// Recorded before the scene switch, so it still names this scene once the settings scene
		// has loaded.
		setting_control.backScene = Application.loadedLevelName;

		Application.LoadLevel ("UI Setting");
	}

}
