/*
 * Keeps three cliff pieces under this object. Each frame with fewer than three children, it adds
 * one centred half a prefab height below bottomY and then lowers bottomY by a full height, so the
 * pieces stack without gaps.
 */
using UnityEngine;

public class Climb5Terrain : MonoBehaviour
{
	public GameObject cliffPref;
	float height;
	float bottomY;
	Bounds myBounds;
	// Use this for initialization
	void Start ()
	{
		GetSizeMinigameCamera.checkCameraScope ();
		myBounds = cliffPref.GetComponent<BoxCollider2D> ().bounds;
		height = myBounds.max.y - myBounds.min.y;
		bottomY = myBounds.min.y;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (transform.childCount < 3) {
			GameObject cliff = Instantiate (cliffPref);
			var pos = cliff.transform.position;
			pos.y = bottomY - height / 2;
			cliff.transform.position = pos;
			bottomY -= height;
			cliff.transform.parent = transform;
			cliff.AddComponent<Climb5Cliff> ();
		}
	}

}
