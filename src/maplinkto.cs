/*
 * Loads the scene named by linkTo when GO is called, handling special values first. "map" stores
 * the current scene in static backTo so a later "back" returns there; "town4" needs the buyinapp
 * PlayerPrefs key, else on the editor or Android the Buy Now canvas is shown instead; "setting"
 * saves the town scroll position and the return scene before loading.
 */
using UnityEngine;

public class maplinkto : MonoBehaviour
{
	public string linkTo;
	public static string backTo;
	public void GO()
	{
		if (linkTo == "map") {
			backTo = Application.loadedLevelName;
		}
		if (linkTo == "back") {
			ScrollByPointer.LoadLevel(backTo);
			return;
		}


		if (linkTo == "town4") {
			if(SaveConvert.townData.buyInApp)
			{
				PlayerPrefs.SetString ("buyinapp", "ok");
			}
			Debug.Log(PlayerPrefs.HasKey ("buyinapp"));
			if (!PlayerPrefs.HasKey ("buyinapp")) {
				if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.Android) {
					GameObject.Find ("Buy Now").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
					return;
				}
			}
		}
		if (linkTo == "setting") {
			ScrollByPointer.townposition = GameObject.Find ("front layer start at 9000").transform.localPosition;
			setting_control.backScene = Application.loadedLevelName;
			ScrollByPointer.LoadLevel ("UI Setting");
		} else {
			ScrollByPointer.townposition =Vector3.zero;
			
			ScrollByPointer.LoadLevel(linkTo);
		}
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
