/*
 * While the player overlaps this zone, it sets PlayerController.onLadder and turns the player's
 * collider into a trigger; both are reset on exit. Stay repeats Enter every physics step, which
 * also restores the trigger state if another script cleared it while the player is still inside.
 * The references are fetched in Awake, so they exist before any trigger callback.
 */
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class LadderZone : MonoBehaviour
    {
        private GameObject player;

        private Collider2D col;

        private PlayerController controller;

        private void Awake()
        {
            player = GameObject.FindGameObjectWithTag("Player");
            col = player.GetComponent<Collider2D>();
            controller = player.GetComponent<PlayerController>();
        }

        private void OnTriggerEnter2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Player")
            {
                controller.onLadder = true;
                col.isTrigger = true;
            }
        }

        private void OnTriggerStay2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Player")
            {
                controller.onLadder = true;
                col.isTrigger = true;
            }
        }

        private void OnTriggerExit2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Player")
            {
                controller.onLadder = false;
                col.isTrigger = false;
            }
        }

        private void Update()
        {
        }
    }
}
