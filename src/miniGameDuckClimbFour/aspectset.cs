/*
 * Stores the camera's half height and half width in static fields, computed from orthographicSize
 * and the screen aspect. Each frame it places tl at the view's upper-left corner and br at the
 * lower-right; size 5 on a 1920 by 1080 screen gives half extents of 5 and about 8.89.
 */
using UnityEngine;

namespace miniGameDuckClimbFour{
public class aspectset : MonoBehaviour {
	
	public GameObject tl;
	public GameObject br;
	static public float vertExtent;
	static public float horzExtent;

	//------------------------------------------------------------
	public static void ReStart() {
		vertExtent = Camera.main.GetComponent<Camera>().orthographicSize;
		horzExtent = vertExtent * Screen.width / Screen.height;
		Debug.Log("aspect try");
	}

	void Start () {
		vertExtent = Camera.main.GetComponent<Camera>().orthographicSize;
		horzExtent = vertExtent * Screen.width / Screen.height;

			Debug.Log("aspect try");

		
	}
	
	// Update is called once per frame
	void Update () {

		if (tl != null)
		{
			tl.transform.position = new Vector2 (Camera.main.transform.position.x - horzExtent,
				Camera.main.transform.position.y + vertExtent);
			br.transform.position = new Vector2 (Camera.main.transform.position.x + horzExtent, 
				Camera.main.transform.position.y - vertExtent);
		}

	}
}

}
