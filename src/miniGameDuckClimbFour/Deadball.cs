/*
 * Ends the minigame when the Character touches this object. The duck plays its fall animation and
 * this collider becomes a trigger. The player is marked game over, so the check fails on later
 * contacts. Experience and coins are saved and the end scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace miniGameDuckClimbFour
{
	public class Deadball : MonoBehaviour
	{
		private GameObject duck;
		// Use this for initialization
		void Start ()
		{
			duck = GameObject.Find("DuckMaster");
		}
		
		void OnCollisionEnter2D (Collision2D collision2) 
		{
			if(collision2.gameObject.name == "Character" && !collision2.gameObject.GetComponent<PlayerController>().isGameOver)
			{
				DuckSpriteAnimationControl.setPlay(duck,DuckSpriteAnimationControl.ActingList.fall,1);
				BoxCollider2D col = GetComponent<BoxCollider2D>();
				col.isTrigger = true;
				collision2.gameObject.GetComponent<PlayerController>().isGameOver = true;

				AccessData.addExp(AccessData.typeEXP.expClimb,MinigameInformationUI.getExp(collision2.gameObject.GetComponent<PlayerController>().score));
				CoinSystem.deposit();

				AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
			}
			
		}
	}
}
