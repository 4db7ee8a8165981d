using UnityEngine;

public class Climb3Cliff : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame();
		Bounds bounds = GetComponent<BoxCollider2D>().bounds;
		frame.GetPosOnFrame (bounds);

		// Removed once frame.top exceeds the camera height.
		if (frame.top > GetSizeMinigameCamera.height) {
			Destroy(gameObject);
		}
	}
}
