using UnityEngine;

namespace miniGameDuckClimbFour
{
	public class Collectible : MonoBehaviour
	{

		public bool isCoin = true;
		
		void OnCollisionEnter2D (Collision2D collision2) 
		{
			// Removes itself on contact with the object named Character; a coin goes to the pocket.
			if(collision2.gameObject.name == "Character")
			{
				if (isCoin) CoinSystem.coinInPocket += 1;
				Destroy (gameObject);
			}
		}
	}
}
