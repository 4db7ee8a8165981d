/*
 * Component whose public RemoveSelfEX destroys the object it is attached to.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarpAnimate : MonoBehaviour {
	public void RemoveSelfEX()
	{
		Destroy(this.gameObject);
	}

	void Start () 
	{
	}

	void Update () 
	{	
	}

}
