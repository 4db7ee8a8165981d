using UnityEngine;

public class NewMouseCursor : MonoBehaviour
{
	public Texture2D cursorTexture;
	public CursorMode cursorMode = CursorMode.Auto;
	public Vector2 hotSpot = Vector2.zero;

	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseEnter()
	{
		// Unity only sends OnMouseEnter and OnMouseExit when this object has a collider.
		Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
	}

	void OnMouseExit()
	{
		// A null texture restores the system default cursor.
		Cursor.SetCursor(null, Vector2.zero, cursorMode);
	}

}
