/*
 * While fewer than five clouds are children, adds one per frame: a copy of the object named
 * cloundName plus 1 to 3, placed at a random x within the camera width and cloudY above the
 * camera. cloudY then rises by 0.5 to 5.5.
 */
using UnityEngine;

public class Fly_1_Cloud : MonoBehaviour {
	float cloudY;
	public string cloundName;
	// Use this for initialization
	void Start () {
		cloudY = -2;
		GetSizeMinigameCamera.checkCameraScope ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (transform.childCount < 5){
			string templateName = cloundName + Random.Range(1,4);
			GameObject cloud = Instantiate (GameObject.Find(templateName));
			var vect = cloud.transform.position;
			vect.y = cloudY + Camera.main.transform.position.y;
			vect.x = Random.Range (-(GetSizeMinigameCamera.width / 2), GetSizeMinigameCamera.width / 2);
			cloud.transform.position = vect;
			cloudY += Random.Range (0.5f, 5.5f);
			cloud.transform.parent = transform;
			cloud.AddComponent<Climb2Cliff> ();
		}
	}
}
