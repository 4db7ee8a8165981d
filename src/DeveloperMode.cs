/*
 * Handles a code-entry screen. active() compares the text of the "code" object with two fixed
 * phrases. The first unlocks all six maps in PlayerPrefs, sets the coin count to 1000 and sets
 * expmul to 50. The second keeps map 1 unlocked and deletes the keys for maps 2 to 6. back() loads
 * the Map scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeveloperMode : MonoBehaviour {
	/// <summary>
	/// Static and not written to PlayerPrefs, so a value of 50 lasts only for the running session.
	/// </summary>
	public static float expmul = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void back() {
		Application.LoadLevel("Map");
	}
	public void active() {
		if(GameObject.Find("code").GetComponent<Text>().text == "Teemo Poppy Tristana") {
			GameObject.Find("Out").GetComponent<Text>().text = "Ok, Yordle!";
			PlayerPrefs.SetString("unlockmap1","true");
			PlayerPrefs.SetString("unlockmap2","true");
			PlayerPrefs.SetString("unlockmap3","true");
			PlayerPrefs.SetString("unlockmap4","true");
			PlayerPrefs.SetString("unlockmap5","true");
			PlayerPrefs.SetString("unlockmap6","true");
			CoinSystem.coinInPocket = 1000;
			CoinSystem.deposit2();
			DeveloperMode.expmul = 50;
		}
		else if(GameObject.Find("code").GetComponent<Text>().text == "Lulu Sona Taric") {
			GameObject.Find("Out").GetComponent<Text>().text = "Ok, support!";
			PlayerPrefs.SetString("unlockmap1","true");
			PlayerPrefs.DeleteKey("unlockmap2");
			PlayerPrefs.DeleteKey("unlockmap3");
			PlayerPrefs.DeleteKey("unlockmap4");
			PlayerPrefs.DeleteKey("unlockmap5");
			PlayerPrefs.DeleteKey("unlockmap6");
		}
	}
}
