/*
 * Destroys any object that enters its trigger or collides with it.
 */
using UnityEngine;

namespace miniGameDuckClimbFour
{
	public class Destroyer : MonoBehaviour
	{
		void OnTriggerEnter2D(Collider2D coll)
		{
			Destroy (coll.gameObject);
		}
		
		void OnCollisionEnter2D (Collision2D coll) 
		{
			
			Destroy (coll.gameObject);
		}
	}
}
