using UnityEngine;
using System.Collections;

/// <summary>
/// Loads a scene behind a fade: the screen fades to a colour over fadeOutTime, the scene loads, and
/// it fades back over fadeInTime. A call while a fade runs is ignored.
/// </summary>
public class AutoFade : MonoBehaviour {

	private static AutoFade instance;
	private Color color;
	private float alpha;
	private bool fading;

	public static void LoadLevel(string levelName, float fadeOutTime, float fadeInTime, Color color) {
		if (instance == null) {
			instance = new GameObject("AutoFade").AddComponent<AutoFade>();
			DontDestroyOnLoad(instance.gameObject);
		}
		if (instance.fading) {
			return;
		}
		instance.fading = true;
		instance.color = color;
		instance.StartCoroutine(instance.Fade(levelName, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade(string levelName, float fadeOutTime, float fadeInTime) {
		for (float t = 0; t < fadeOutTime; t += Time.deltaTime) {
			alpha = t / fadeOutTime;
			yield return null;
		}
		alpha = 1;
		Application.LoadLevel(levelName);
		yield return null;
		for (float t = 0; t < fadeInTime; t += Time.deltaTime) {
			alpha = 1 - t / fadeInTime;
			yield return null;
		}
		alpha = 0;
		fading = false;
	}

	void OnGUI() {
		if (fading) {
			GUI.color = new Color(color.r, color.g, color.b, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
		}
	}
}
