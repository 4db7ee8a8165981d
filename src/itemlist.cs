using UnityEngine;

public class itemlist : MonoBehaviour
{
	public static string[] items;
	/// <summary>
	/// Each entry takes the form of the default: item identifier, comma, count.
	/// </summary>
	public string[] item = new string[]{
		"itemiden,count"
	};
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
