/*
 * Moves the flying game's character toward the last pointer position while Down has been called
 * and Up has not, and adds to the score each frame. The duck sprite object is moved onto the
 * character every frame, even after isOver stops movement and scoring.
 */
using UnityEngine;

namespace miniGameDuckFlyFour {
    public class Fly4Player : MonoBehaviour {
        private GameObject player ;
        private GameObject duck;
        private Rigidbody2D rig;
        public float score;
        public float totalScore;
        public float scoreIncreaseRate = 5f;
        public float flySpeed = 3f;
        public bool isOver;
        private Vector3 desPos;
        public bool down;

        // Use this for initialization
        void Awake () {
            this.player = GameObject.Find("Character");
            this.duck = GameObject.Find("DuckMaster");
            this.rig = this.GetComponent<Rigidbody2D>();
            this.desPos = this.transform.position;
            this.down = false;
        }

        // Update is called once per frame
        void Update () {
            // Time.deltaTime is zero while paused, so the player neither moves nor scores then.
            if (!this.isOver && Time.deltaTime > 0) {
                if (this.down) {
                    this.desPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // While steering, the body is pushed back up to y -2.5 if it is lower.
                    if (this.rig.position.y < -2.5f) {
                        this.rig.position = new Vector2(this.rig.position.x, -2.5f);
                    }
                }
                // Each frame covers an eighth of the remaining distance, so a gap of 8 shrinks to
                // 7, then to 6.125. With down false, desPos stays at the last target.
                rig.MovePosition(this.transform.position + (this.desPos - this.transform.position) / 8);

                // The score grows per frame, not per second, and totalScore mirrors it for the
                // experience Fly4Destroyer awards.
                this.score += this.scoreIncreaseRate;
                this.totalScore = this.score;
                MinigameInformationUI.coin = CoinSystem.coinInPocket;
                MinigameInformationUI.score = this.score;
            }

            this.duck.transform.position = this.transform.position; // sync pos

        }

        public void Down () {
            this.down = true;
        }

        public void Up() {
            this.down = false;
        }
    }
}
