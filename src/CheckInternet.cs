/*
 * Destroys its own game object at start if a blocking request to a fixed web address succeeds; any
 * exception counts as offline.
 */
using UnityEngine;
using System.Net;

public class CheckInternet : MonoBehaviour {

	public bool CheckForInternetConnection()
	{
		try
		{
			using (var client = new WebClient())
			using (client.OpenRead("http://www.google.com"))
			{
				return true;
			}
		}
		catch
		{
			return false;
		}
	}

	void Start () {
		if(CheckForInternetConnection())
		{
			Destroy(this.gameObject);
		}
		else
		{

		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
