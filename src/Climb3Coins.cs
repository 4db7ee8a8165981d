using UnityEngine;

public class Climb3Coins : MonoBehaviour {
	public int totalCoins;

	// Use this for initialization
	void Start () {
		totalCoins = 0;
		// Counts children named c1 up to c(childCount-1); missing numbers are not counted.
		for (int k = 1; k < transform.childCount; k++)
		{
			if(transform.Find("c"+k) != null)
			{
				totalCoins ++;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
