/*
 * Moves the player each physics step. Horizontal speed comes from the Horizontal axis, or from
 * move as set externally when isButtonClicked is true. The separate duck object is kept 0.175
 * above the body and flipped with it. While onLadder (set by LadderZone), gravity is off and the
 * body rises at climbSpeed. Otherwise the gravity captured in Awake is restored, and stand or run
 * is chosen from horizontal velocity.
 */
using System;
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class PlayerController : MonoBehaviour
    {
        public float maxSpeed = 10;

        public float move;
        private Rigidbody2D rigid2D;
        private bool facingRight = true;
        public bool isButtonClicked;
        private Collider2D coll;
        private GameObject duck;
        private CameraController cam;

        [NonSerialized]
        public bool onLadder;
        public float climbSpeed;
        public float climbVelocity;
        public float gravityStore;

        private void Awake()
        {
            rigid2D = GetComponent<Rigidbody2D>();
            // Captures the configured gravity before any ladder can zero it, so leaving a ladder
            // restores the original value.
            gravityStore = rigid2D.gravityScale;
            duck = GameObject.Find("DuckMaster");
            coll = GetComponent<Collider2D>();
            cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
            DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.run);
        }

        private void FixedUpdate()
        {
            if (!isButtonClicked) move = Input.GetAxis("Horizontal");
            rigid2D.velocity = new Vector2(move * maxSpeed, rigid2D.velocity.y);
            duck.transform.position = transform.position + Vector3.up * 0.175f;

            if (move > 0 && !facingRight)
            {
                Flip();
            }
            else if (move < 0 && facingRight)
            {
                Flip();
            }

            if(cam.isClimb1 == true)
            {
                // In climb mode the CheckFloorBar object is dragged to 10 units above the player
                // each step, so its spawn trigger rises with the player.
                GameObject.Find("CheckFloorBar").transform.position = transform.position + new Vector3(0, 10, 0);
            }

            // Gravity is switched off on a ladder so the upward velocity is not pulled back down.
            if (onLadder)
            {
                rigid2D.gravityScale = 0;
                climbVelocity = climbSpeed * Input.GetAxisRaw("Vertical");
                rigid2D.velocity = new Vector2(rigid2D.velocity.x, climbSpeed);
                DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.run);
            }
            else if (!onLadder)
            {
                rigid2D.gravityScale = gravityStore;
                if (rigid2D.velocity.x == 0)
                {
                    DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.stand);
                }
                else
                {
                    DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.run);
                }
            }
        }

        /// <summary>
        /// Both the body and the duck object are mirrored by negating their x scale.
        /// </summary>
        private void Flip()
        {
            facingRight = !facingRight;
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
            theScale = duck.transform.localScale;
            theScale.x *= -1;
            duck.transform.localScale = theScale;
        }
    }
}
