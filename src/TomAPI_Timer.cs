using UnityEngine;

/// <summary>
/// A round timer: StartTimer runs it for roundTime seconds of game time, TimerOver tells when they
/// have passed, StopTime stops it.
/// </summary>
public class TomAPI_Timer : MonoBehaviour {

	public float roundTime = 60;
	public bool isActive;
	private float timeLeft;

	public void StartTimer() {
		timeLeft = roundTime;
		isActive = true;
	}

	public bool TimerOver() {
		return isActive && timeLeft <= 0;
	}

	public void StopTime() {
		isActive = false;
	}

	void Update() {
		if (isActive) {
			timeLeft -= Time.deltaTime;
		}
	}
}
