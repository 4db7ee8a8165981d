using UnityEngine;

/// <summary>
/// The full view of the main camera in world units, for the mini-games: checkCameraScope fills
/// height (2 x orthographicSize) and width (height x aspect).
/// </summary>
public static class GetSizeMinigameCamera {

	public static float height;
	public static float width;

	public static void checkCameraScope() {
		height = 2f * Camera.main.orthographicSize;
		width = height * Camera.main.aspect;
	}
}
