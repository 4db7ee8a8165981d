/*
 * Tracks whether the right and left arrow keys are held, setting an entry on press and clearing it
 * on release.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeyBoardCtrl : MonoBehaviour
{
	public Dictionary<KeyCode,bool> key ;

	// Use this for initialization
	void Start () {
		// Both keys start false, so reads before any press find an entry instead of throwing.
		key = new Dictionary<KeyCode, bool>();
		key[KeyCode.RightArrow] = false;
		key[KeyCode.LeftArrow] = false;
	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetKeyDown(KeyCode.RightArrow)) key[KeyCode.RightArrow] = true;
		if(Input.GetKeyDown(KeyCode.LeftArrow)) key[KeyCode.LeftArrow] = true;
		
		if(Input.GetKeyUp(KeyCode.RightArrow)) key[KeyCode.RightArrow] = false;
		if(Input.GetKeyUp(KeyCode.LeftArrow)) key[KeyCode.LeftArrow] = false;
	}
}
