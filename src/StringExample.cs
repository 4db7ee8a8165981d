using UnityEngine;

public class StringExample : MonoBehaviour {
	public TextAsset xml;
	
	// Use this for initialization
	void Start () {
		
		// The "tut_climb4" entry must exist with at least three lines, or the next two calls throw
		// or log the not-found message.
		XMLStringTable.Read(xml);
		XMLStringTable.LogAllID();
		Debug.Log(XMLStringTable.getID("tut_climb4").line.Length);
		Debug.Log(XMLStringTable.getLine("tut_climb4", 2));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
