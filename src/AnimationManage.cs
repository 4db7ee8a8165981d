using UnityEngine;

/// <summary>
/// Optionally freezes this object's Animator on its first frame.
/// </summary>
public class AnimationManage : MonoBehaviour {
	public bool stopFirstFrame = true;

	// Use this for initialization
	void Start () {
	if (stopFirstFrame) {
			
// This needs an Animator on the same object, or the call throws.
gameObject.GetComponent<Animator>().speed = 0f;

		}
		
	}
	
	// Update is called once per frame
	void Update () {


	}
}
