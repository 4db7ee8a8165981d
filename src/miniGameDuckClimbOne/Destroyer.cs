/*
 * Destroys any object that enters its trigger or collides with it, with no tag or name check.
 */
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class Destroyer : MonoBehaviour
    {
        private void OnTriggerEnter2D(Collider2D coll)
        {
            Destroy(coll.gameObject);
        }

        private void OnCollisionEnter2D(Collision2D coll)
        {
            Destroy(coll.gameObject);
        }
    }
}
