using UnityEngine;

public class area6_endhit : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
	if (other.gameObject == GameObject.Find ("player")) {
			Debug.Log("Finish");
		// The finish of the final stage ends the single-player story with its cutscene.
		Application.LoadLevel("cutscene_ending");
		}
	} 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
