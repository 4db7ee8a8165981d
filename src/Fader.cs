using UnityEngine;

/// <summary>
/// A cover over the screen (a sprite). FadeIn shows it opaque; it then clears over a second, so
/// the scene fades in.
/// </summary>
public class Fader : MonoBehaviour {

	float alpha = 0;

	public void FadeIn () {
		alpha = 1;
		EasyAccessBase.G0_setAlpha(gameObject, alpha);
	}

	void Update () {
		if (alpha > 0) {
			alpha = Mathf.Clamp(alpha - Time.deltaTime, 0, 1);
			EasyAccessBase.G0_setAlpha(gameObject, alpha);
		}
	}
}
