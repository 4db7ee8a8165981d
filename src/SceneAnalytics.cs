using UnityEngine;

public class SceneAnalytics : MonoBehaviour {
	private GameObject analyObj;
	public string logData = "";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setLog(){
		analyObj = GameObject.Find ("analytics");
		if (analyObj != null) {
		}else {
			// Logs when no object named analytics exists in the scene.
			print ("can't find analytic object");
		}
	}
}
