using UnityEngine;

public class Properties : MonoBehaviour {
	/// <summary>
	/// Custom tag string read by EasyAccessG1.G1_GetTag.
	/// </summary>
	public string tagObj;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
