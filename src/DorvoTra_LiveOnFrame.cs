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
		Vector3 camPos = cam.transform.position;
		float halfHeight = cam.orthographicSize;
		float halfWidth = halfHeight * cam.aspect;
		top = camPos.y + halfHeight - bounds.max.y;
		bottom = bounds.min.y - (camPos.y - halfHeight);
		left = bounds.min.x - (camPos.x - halfWidth);
		right = camPos.x + halfWidth - bounds.max.x;
	}
}
