/*
 * Lets the player drag a target object with the pointer while this object follows the target.
 * Clicked turns dragging on, Move puts the target at the pointer's world position with gravity
 * off, and Drop turns dragging off and sets gravity scale back to 1.
 */
using UnityEngine;

public class TutorialRaceClicked : MonoBehaviour 
{
	public GameObject target;
	bool allowMove;
	// Use this for initialization
	void Start () 
	{
		allowMove = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 pos1 = target.transform.position;
		Vector3 pos2 = this.transform.position;
		// Copies only x and y, so this object keeps its own z.
		pos2.x = pos1.x;
		pos2.y = pos1.y;
		this.transform.position = pos2;
	}
	public void Move()
	{
		if (allowMove)
		{
			target.GetComponent<Rigidbody2D>().gravityScale = 0;
			Vector2 globalMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector3 pos = target.transform.position;
			pos.x = globalMousePos.x;
			pos.y = globalMousePos.y;
			target.transform.position = pos;
		}
	}
	public void Clicked()
	{
		allowMove = true;
	}
	public void Drop()
	{
		allowMove = false;
		target.GetComponent<Rigidbody2D>().gravityScale = 1;
	}
}
