using UnityEngine;

/// <summary>
/// Where a Bounds lies in the main camera's view: GetPosOnFrame fills the distance from each view
/// edge inward to the bounds, in world units (negative once the bounds pass that edge).
/// </summary>
public class DorvoTra_LiveOnFrame {

	public float top;
	public float bottom;
	public float left;
	public float right;

	public void GetPosOnFrame(Bounds bounds) {
		Camera cam = Camera.main;
		Vector3 c = cam.transform.position;
		float halfHeight = cam.orthographicSize;
		float halfWidth = halfHeight * cam.aspect;
		top = c.y + halfHeight - bounds.max.y;
		bottom = bounds.min.y - (c.y - halfHeight);
		left = bounds.min.x - (c.x - halfWidth);
		right = c.x + halfWidth - bounds.max.x;
	}
}
