using UnityEngine;

/// <summary>
/// A race's start and finish. delaystart is the start countdown; ducllist holds the racers'
/// pictures in finishing order and is kept into the result scene.
/// </summary>
public class RunChecker : MonoBehaviour {

	public static GameObject[] ducllist;
	public static float delaystart;
}
