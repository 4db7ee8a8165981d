using UnityEngine;

namespace miniGameDuckClimbFour
{
	public class Collectible : MonoBehaviour
	{

		public bool isCoin = true;
		
		void OnCollisionEnter2D (Collision2D collision2) 
		{
			// Removes itself on contact with the object named Character.
			if(collision2.gameObject.name == "Character")
			{
				Destroy (gameObject);
			}
		}
	}
}
