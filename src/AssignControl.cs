/*
 * Sets the static keyboard flag from a PlayerPrefs string, writing a platform default the first
 * time so later starts reuse it.
 */
using UnityEngine;

public class AssignControl : MonoBehaviour {
	
	public static bool keyboard = false;
	
	// Use this for initialization
	void Start () {
		
		if (!PlayerPrefs.HasKey("useKeyboardControl")) {

			print ("No useKeyboardControl");
			
			// Android and iPhone default to false; every other platform defaults to true.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				
				keyboard = false;
				PlayerPrefs.SetString("useKeyboardControl", "false");
				
			}

			else {
				
				keyboard = true;
				PlayerPrefs.SetString("useKeyboardControl", "true");
				
			}
			
		}

		else {
			
			print ("Yes useKeyboardControl");
			
			print ("get useKeyboardControl = " + PlayerPrefs.GetString("useKeyboardControl"));
			
			// Any stored value other than exactly "true" means false.
			if (PlayerPrefs.GetString("useKeyboardControl") == "true") {
				
				print ("useKeyboardControl > true");
				
				keyboard = true;

			}

			else {
				
				print ("useKeyboardControl > false");
				
				keyboard = false;
				
			}
		
		} // has value
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
