using UnityEngine;

public class a6fcheckpoint : MonoBehaviour {
	public static GameObject checkpoint;

	void OnCollisionEnter2D (Collision2D other) {
		// Matches only the object named "player"; the lookup runs on every hit.
		if (other.gameObject == GameObject.Find ("player")) {
						Debug.Log ("checkpoint");
						checkpoint = gameObject;

						// Index 12 needs a name of at least 13 characters, or this throws.
						Debug.Log("Reach >> Check Point" +gameObject.name[12]);
						// The analytics log is added only while no SceneAnalytics is on this
						// object yet, so each checkpoint is reported once.
						if(gameObject.GetComponents<SceneAnalytics>().Length<1)
						{
						gameObject.AddComponent<SceneAnalytics>().logData = "Reach >> Check Point " +gameObject.name[12];
						gameObject.GetComponent<SceneAnalytics>().setLog();
						}
				}

	}
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject == GameObject.Find ("player")) {
			Debug.Log ("checkpoint");
			checkpoint = gameObject;
			
			Debug.Log("Reach >> Check Point" +gameObject.name[12]);
			if(gameObject.GetComponents<SceneAnalytics>().Length<1)
			{
				gameObject.AddComponent<SceneAnalytics>().logData = "Reach >> Check Point " +gameObject.name[12];
				gameObject.GetComponent<SceneAnalytics>().setLog();
			}
		}
		
	}
	// Use this for initialization
	void Start () {
		// Every checkpoint clears the shared value on start, so no checkpoint is remembered from a
		// previous load.
		checkpoint = null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
