/*
 * Removes this item when the player touches it, by trigger or by collision, or when it collides
 * with an object named "ground". Coin counting happens in PlayerData.
 */
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class Collectible : MonoBehaviour
    {
        private void OnTriggerEnter2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Player")
            {
                Destroy(gameObject);
            }
        }

        private void OnCollisionEnter2D(Collision2D coll)
        {
            if (coll.gameObject.tag == "Player")
            {
                Destroy(gameObject);
            }
            else if (coll.gameObject.name == "ground")
            {
                Destroy(gameObject);
            }
        }
    }
}
