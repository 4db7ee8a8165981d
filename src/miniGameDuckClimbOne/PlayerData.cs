/*
 * Tracks the player's run data and publishes it through statics. groundY is refreshed on landing
 * on "ground" or while touching a ladder, and positionOnScreen every step; CameraController reads
 * both. score grows by scoreIncreaseRate per physics step, so 100 steps at 0.075 add 7.5. Coins
 * are counted both locally and in CoinSystem.coinInPocket, and that count is copied to the HUD
 * each step.
 */
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class PlayerData : MonoBehaviour
    {
        public int coin;
        private float score;
        public float totalScore;
        public float scoreIncreaseRate = 0.075f;
        public static float groundY;
        public static float positionOnScreen;

        private void Start()
        {
            groundY = transform.position.y;
            positionOnScreen = transform.position.x;
        }

        private void FixedUpdate()
        {
            positionOnScreen = transform.position.x;
            score += scoreIncreaseRate;
            totalScore = score;

            MinigameInformationUI.coin = CoinSystem.coinInPocket;
            MinigameInformationUI.score = score;

        }

        private void OnCollisionEnter2D(Collision2D coll)
        {
            if (coll.gameObject.name == "ground")
            {
                groundY = transform.position.y;
            }
        }

        private void OnTriggerEnter2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Coin")
            {
                coin += 1;
                CoinSystem.coinInPocket += 1;
            }
            else if (coll.gameObject.tag == "Ladder")
            {
                groundY = transform.position.y;
            }
        }

        private void OnTriggerStay2D(Collider2D coll)
        {
            if (coll.gameObject.tag == "Ladder")
            {
                groundY = transform.position.y;
            }
        }
    }
}
