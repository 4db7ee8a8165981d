/*
 * Destroys its object once its timer, advanced by Time.deltaTime in each FixedUpdate, reaches
 * limitTime seconds.
 */
using UnityEngine;
namespace miniGameDuckClimbFour{
public class shower : MonoBehaviour {
	private float timer;
	public float limitTime = 1.25f;
	// Use this for initialization
	void Start () {
		timer = 0.0f;
	}

	void FixedUpdate () {

		if (timer < limitTime) {
			timer += Time.deltaTime;

		} else {
			Destroy(gameObject);
		}
	

	}
}
}
