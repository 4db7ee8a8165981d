/*
 * Keeps three cliff pieces under this object, stacking each new copy of cliffPref so its bottom
 * meets the previous piece's top.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Climb2Terrain : MonoBehaviour
{
	public GameObject cliffPref;
	private int count;
	private float posY;
	private float cliffHeight;
	// Use this for initialization
	void Start ()
	{
		Bounds bounds = cliffPref.GetComponent<BoxCollider2D> ().bounds;
		cliffHeight = bounds.max.y - bounds.min.y;
		posY = bounds.max.y;
		count = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (transform.childCount < 3) {
			count++;
			GameObject clone = Instantiate (cliffPref);
			clone.name = "terrain"+count;
			Vector3 pos = clone.transform.position;
			// With height 4 and posY 2, the center goes to 4, and the top, read back as the next
			// posY, is 6.
			pos.y = posY + cliffHeight / 2f;
			clone.transform.position = pos;
			Bounds bounds = clone.GetComponent<BoxCollider2D> ().bounds;
			posY = bounds.max.y;
			clone.transform.parent = transform;

			clone.AddComponent<Climb2Cliff>();
		}
	}
}
