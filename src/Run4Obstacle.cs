/*
 * Destroys its obstacle once the collider bounds, passed through DorvoTra_LiveOnFrame, give a
 * right value beyond the view width plus 2. The width is taken once, at Start, from the main
 * orthographic camera.
 */
using UnityEngine;

public class Run4Obstacle : MonoBehaviour {


	float height;
	float width;
	// Use this for initialization
	void Start () {
		height = 2f * Camera.main.orthographicSize;
		width = height * Camera.main.aspect;

	}
	
	// Update is called once per frame
	void Update () {
		DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame ();
		Bounds obsBound = new Bounds();
		if (GetComponent<BoxCollider2D> ()) {
			obsBound = GetComponent<BoxCollider2D> ().bounds;
		} else if (GetComponent<PolygonCollider2D> ()) {
			obsBound = GetComponent<PolygonCollider2D> ().bounds;			
		}
		frame.GetPosOnFrame(obsBound);
		if (frame.right > width+2) {
			Destroy (gameObject);
		}
	}
}
