using UnityEngine;

public class Climb3AlphaObj : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Transparent black hides the sprite while the object stays active.
		GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
