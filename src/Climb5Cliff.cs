using UnityEngine;

public class Climb5Cliff : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame ();
		Bounds bounds = GetComponent<BoxCollider2D> ().bounds;
		frame.GetPosOnFrame (bounds);
		// The cliff is removed once frame.bottom exceeds GetSizeMinigameCamera.height, and
		// Climb5Terrain then spawns another one below.
		if (frame.bottom > GetSizeMinigameCamera.height) {
			Destroy (gameObject);
		}
	}
}
