/*
 * Fills a tutorial screen. It loads one of two string tables, depending on whether keyboard
 * control is set, and shows up to four lines stored under tutorialName. It then reads a separate
 * table to take the minigame title from the first line under the same ID. The part of tutorialName
 * after its underscore is passed to SceneAnalytics as the logged value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadTutorial : MonoBehaviour {

	public TextAsset xmlMinigameName;

	public TextAsset xml;
	public TextAsset xml2;
	public string tutorialName;

	public GameObject minigameName;
	public GameObject line1;
	public GameObject line2;
	public GameObject line3;
	public GameObject line4;

	// Use this for initialization
	void Start () {
		line1.SetActive (false);
		line2.SetActive (false);
		line3.SetActive (false);
		line4.SetActive (false);

		if (AssignControl.keyboard) {
			XMLStringTable.Read (xml2);
		} else {
			XMLStringTable.Read (xml);
		}
		XMLStringTable.LogAllID();

		Debug.Log ("Length = " + XMLStringTable.getID (tutorialName).line.Length);

		// Only indices 0 to 3 have a text object, so lines after the fourth are not shown; unused
		// objects stay hidden from the start of Start.
		for (int i = 0; i < XMLStringTable.getID (tutorialName).line.Length; i++) {
			if(i == 0)
			{
				line1.SetActive (true);
				line1.GetComponent<Text> ().text = XMLStringTable.getLine (tutorialName, i);
			}
			else if(i == 1)
			{
				line2.SetActive (true);
				line2.GetComponent<Text> ().text = XMLStringTable.getLine (tutorialName, i);
			}
			else if(i == 2)
			{
				line3.SetActive (true);
				line3.GetComponent<Text> ().text = XMLStringTable.getLine (tutorialName, i);
			}
			else if(i == 3)
			{
				line4.SetActive (true);
				line4.GetComponent<Text> ().text = XMLStringTable.getLine (tutorialName, i);
			}
		}

		XMLStringTable.Read (xmlMinigameName);
		XMLStringTable.LogAllID();

		minigameName.GetComponent<Text> ().text = XMLStringTable.getLine (tutorialName, 0);

		// "tut_"[3] is the underscore character, so a name such as tut_swim splits into "tut" and
		// "swim", and index 1 is the part logged.
		string[] parsingData = tutorialName.Split ("tut_"[3]);

		print ("analytic XXXXXX = " + parsingData[1]);

		gameObject.GetComponent<SceneAnalytics> ().logData = parsingData [1];
		gameObject.GetComponent<SceneAnalytics> ().setLog ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
