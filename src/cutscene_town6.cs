/*
 * Steps through a cutscene. Each downdelay call is ignored while the previous cooldown is still
 * running. Otherwise it destroys the object named by the current frame number, advances the frame
 * and starts a cooldown given in milliseconds, which Update counts down. After the last frame it
 * sets flags and loads the next scene.
 */
using UnityEngine;

public class cutscene_town6 : MonoBehaviour {

	public float delaydown=0;
	private float current = 1;
	public void downdelay(int delay) {
		Debug.Log("cutscene:"+Application.loadedLevelName+current+"::"+delaydown);
		if(delaydown>0) {
			Debug.Log("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX");
			return;
		}
		// For example, a delay of 1500 gives 1.5 seconds before another step is accepted.
		delaydown = (float)delay/1000;
		Destroy(GameObject.Find(""+current));
		current++;
		// current is checked after the increment, so the ending finishes once frame 2 is
		// destroyed, and other scenes once frame 4 is destroyed.
		if(Application.loadedLevelName == "cutscene_ending" && current>2) {
			PlayerPrefs.SetString("EndSinglePlayerMode", "yes");
			Application.LoadLevel("town6");
		}
		else if(Application.loadedLevelName == "cutscene_opening" && current>4) {
			CoinSystem.coinInPocket = 150;
			CoinSystem.deposit2();
			DuckCreation.backScene = "TutorialRace";
			TutorialRace.nextScene = "town1";
			DuckCreation.firstCreate = true;
			DuckCreation.colorToDuck = new Color(255,255,255,255);
			DuckManagement.selectSaveIndex="0";
			Application.LoadLevel("UI Duck Creation");
		}
		else if(current>4) {
			PlayerPrefs.SetString("t6removebg41","true");
			Application.LoadLevel("town6");
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		delaydown-=Time.deltaTime;
	}
}
