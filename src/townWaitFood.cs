using UnityEngine;

/// <summary>
/// Trigger handler for 2D colliders; contacts from objects tagged "Player" are singled out but
/// nothing is done with them.
/// </summary>
public class townWaitFood : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Player") {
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
