/*
 * Makes the player's collider a trigger while the player overlaps this bar, and solid again on
 * exit, so the player can pass through. The player's references are looked up once in Start by the
 * Player tag.
 */
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class EndLadderBar : MonoBehaviour
    {
        private GameObject player;

        private Collider2D col;

        private PlayerController controller;

        private void Start()
        {
            player = GameObject.FindGameObjectWithTag("Player");
            col = player.GetComponent<Collider2D>();
            controller = player.GetComponent<PlayerController>();
        }

        /// <summary>
        /// col is the player's own collider, found in Start, not the coll argument; both refer to
        /// the player here.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Player")
            {
                col.isTrigger = true;
            }
        }

        private void OnTriggerExit2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Player")
            {
                col.isTrigger = false;
            }
        }
    }
}
