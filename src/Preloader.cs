using UnityEngine;

public class Preloader : MonoBehaviour {

	private float counter;
	private AsyncOperation loadOp;


	
	// Use this for initialization
	void Start () {
		loadOp = Application.LoadLevelAsync("duckMonitor");
	}
	
	
	void OnGUI(){
		string label = "Loading "+ loadOp.progress * 100 +"%";
		// counter counts OnGUI calls, which can run several times per frame.
		counter++;
		label += " ("+counter+")";
		GUILayout.Label(label);
	}
	
	// Update is called once per frame
	void Update () {
	}
	

}
