/*
 * Sets a shared flag when a Ground-tagged collider enters its trigger; FloorGenerator reads and
 * clears it.
 */
using UnityEngine;

namespace miniGameDuckClimbFour
{
	public class CheckFloorBar : MonoBehaviour
	{
		public static bool shouldSpawnNextSet;
		
		void OnTriggerEnter2D(Collider2D coll)
		{
			if (coll.gameObject.tag == "Ground") 
			{
				shouldSpawnNextSet = true;
			}
		}
	}
}
