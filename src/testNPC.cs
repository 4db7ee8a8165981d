using UnityEngine;

public class testNPC : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Speed 0 freezes the Animator on its current pose.
        gameObject.GetComponent<Animator>().speed = 0;
	}
	
	// Update is called once per frame
	void Update () {

    }
}
