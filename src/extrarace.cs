/*
 * After a 0.1 second delay, sets static state for a boss race and loads the duck selection scene.
 */
using UnityEngine;

public class extrarace : MonoBehaviour {
	private float countdown = 0.1f;
	// Use this for initialization
	void Start () {
		countdown = 0.1f;
	}
	
// Update is called once per frame
	void Update () {
		countdown -= Time.deltaTime;
		if(countdown  < 0 ){
			ScrollByPointer.comefromtown = true;
			DuckManagement.selectSaveIndex = "99";
			DuckManagement.backScene  = "town5";
			// applylist and applydata run before the run-list reads below.
			gameObject.GetComponent<tournamentlist>().applylist();
			gameObject.GetComponent<tournamentducksetting>().applydata();
			Debug.Log(tournamentlist.readrunlist.Length);
			DuckManagement.nextScene =  tournamentlist.getnextrace();
			DuckManagement.sceneEvent = DuckManagement.eventList.select_duck;
			raceres.town = Application.loadedLevelName ;
			string index = gameObject.GetComponent<tournamentlist>().runlist[0]  ;
			// Keeps only the last character of the first run-list entry, e.g. "race3" becomes "3".
			index = index[index.Length-1]+"";
			raceres.index = index ;
			raceres.boss = true;
			itemlist.items = gameObject.GetComponent<itemlist>().item  ;
			Application.LoadLevel("UI Duck Select") ;
		}
	}
}
