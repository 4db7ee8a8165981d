/*
 * Raises the static shouldSpawnNextSet flag when a Ground-tagged object enters this trigger;
 * FloorGenerator consumes and clears it.
 */
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class CheckFloorBar : MonoBehaviour
    {
        public static bool shouldSpawnNextSet;
        private void OnTriggerEnter2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Ground")
            {
                shouldSpawnNextSet = true;
            }
        }
    }
}
