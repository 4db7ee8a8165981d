using UnityEngine;

public class BasicAnimationScript : MonoBehaviour {

	public void Play () {
		Animator animator = GetComponent<Animator>();
		animator.speed = 1f;
			
		
	}
	/// <summary>
	/// Speed zero freezes the animator on its current frame.
	/// </summary>
	public void Pause () {
		Animator animator = GetComponent<Animator>();
		animator.speed = 0f;
		
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
