using UnityEngine;

public class area6_endhit : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
	if (other.gameObject == GameObject.Find ("player")) {
			Debug.Log("Finish");
		// Loads the final scene by name, so that scene must be in the build.
		Application.LoadLevel("area_6_final");
		}
	} 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
