using UnityEngine;

/// <summary>
/// The Fly2 round's settings: sceneSpeed is the speed Fly2Camera scrolls the scene at.
/// </summary>
public class Fly2System : MonoBehaviour {

	public float sceneSpeed;
}
