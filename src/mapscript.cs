/*
 * Drives the world map scene. Start puts the Buy Now canvas in world space, or in screen overlay
 * when static showbuynow was set, then clears that flag. Planets 1 to 6 with no unlockmap<i> key,
 * unless mapbypass is set, get a copy of the lock object and lose their Button. l and r append
 * letters to crack, and only l compares it to a fixed sequence that loads DeveloperMode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System.Timers;
public class mapscript : MonoBehaviour
{
	public bool mapbypass;
	public string crack = "";
	public static bool showbuynow = false;
	public void l()
	{
		crack +="L";
		if (crack == "LLLRRRLRLRRRRLLL") {
			Application.LoadLevel ("DeveloperMode");
		}
	}
	public void r()
	{
		crack +="R";
	}
	public void backclick()
	{
		GameObject.Find ("Buy Now").GetComponent<Canvas> ().renderMode = RenderMode.WorldSpace;
	}
	void Start ()
	{
		GameObject.Find ("Buy Now").GetComponent<Canvas> ().renderMode = RenderMode.WorldSpace;
		if (showbuynow) {
			GameObject.Find ("Buy Now").GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;
		}
		showbuynow = false;
		for (int i = 1; i < 7; i ++) {
			if(PlayerPrefs.HasKey("unlockmap" + (i))||mapbypass)
			{
				Debug.Log("unlock" + (i));
			}else{
				Debug.Log("lock" + (i));
				GameObject lockIcon = Instantiate(GameObject.Find("lock"));
				lockIcon.transform.parent = GameObject.Find("B Planet 0"+ (i)).transform;
				lockIcon.GetComponent<RectTransform > ().anchoredPosition = new Vector2 (0f, 0f);
				lockIcon.GetComponent<RectTransform > ().localScale = new Vector3 (3f,3f,3f);
				Color c = GameObject.Find("B Planet 0"+ (i)).GetComponent<Image>().color;
				GameObject.Find("B Planet 0"+ (i)).GetComponent<Image>().color = c;
				Destroy(GameObject.Find("B Planet 0"+ (i)).GetComponent<Button>());
			}
		}
	}
	void Update ()
	{
	
	}
}
