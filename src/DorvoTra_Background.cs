using UnityEngine;

/// <summary>
/// Scrolls its child tiles left by speed each frame; a tile that has left the view on the left goes
/// on behind the row.
/// </summary>
public class DorvoTra_Background : MonoBehaviour {

	public float speed;

	void Update() {
		if (Time.timeScale == 0) {
			return;
		}
		float rowWidth = 0;
		foreach (Transform tile in transform) {
			rowWidth += tile.GetComponent<Renderer>().bounds.size.x;
		}
		foreach (Transform tile in transform) {
			tile.position += Vector3.left * speed;
			Bounds bounds = tile.GetComponent<Renderer>().bounds;
			DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame();
			frame.GetPosOnFrame(bounds);
			if (frame.left < -bounds.size.x) {
				tile.position += Vector3.right * rowWidth;
			}
		}
	}
}
