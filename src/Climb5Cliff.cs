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
		DorvoTra_LiveOnFrame cal_Pos = new DorvoTra_LiveOnFrame ();
		Bounds box = GetComponent<BoxCollider2D> ().bounds;
		cal_Pos.GetPosOnFrame (box);
		// The cliff is removed once cal_Pos.bottom exceeds GetSizeMinigameCamera.height, and
		// Climb5Terrain then spawns another one below.
		if (cal_Pos.bottom > GetSizeMinigameCamera.height) {
			Destroy (gameObject);
		}
	}
}
