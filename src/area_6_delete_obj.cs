using UnityEngine;

public class area_6_delete_obj:MonoBehaviour {
	
	 void OnTriggerEnter2D (Collider2D other) {
		// Removes hazards by the name the spawner gives them.
		if (other.gameObject.transform.name=="killplayer") {
			Destroy(other.gameObject);
			}
		} 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
