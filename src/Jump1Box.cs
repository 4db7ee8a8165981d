/*
 * Falling box for the first jump game. It stays kinematic until delayFall runs out, then drops
 * under physics. Landing on the ground or on anything whose name starts with 'b' freezes it and
 * may ask Jump1System to raise the camera. Hitting the player while still falling ends the game.
 */
using UnityEngine;

public class Jump1Box : MonoBehaviour {
    public float delayFall;
    private Rigidbody2D rig;
    private bool stop;
    private Camera cam;

    void OnCollisionEnter2D (Collision2D coll) {
        // Jump1System names spawned boxes 'bb' plus a count, so the first-letter test lets boxes
        // stack on other boxes as well as on the ground.
        if (coll.gameObject.name == "ground" || coll.gameObject.name[0].ToString() == "b") {
            this.rig.isKinematic = true;
            
            Vector3 camPos = cam.transform.position;
            // Only a box that settles above the camera's centre moves newCameraPos to one unit
            // above the current camera y. Jump1System then eases the camera toward that value.
            if (this.transform.position.y > camPos.y) {
                Jump1System js = GameObject.Find("EventSystem").GetComponent<Jump1System>();
                js.newCameraPos = camPos.y + 1;
            }
            
            this.rig.velocity = new Vector2(0 , 0);
        }else if (coll.gameObject.name == "Player" && rig.isKinematic == false) {
            this.rig.freezeRotation = false;
            
            GameObject player = GameObject.Find("Player");
            player.GetComponent<BoxCollider2D>().isTrigger = true;
            GameObject duck = GameObject.Find("DuckMaster");
            // Removing Jump1Control stops player input and score counting before the game-over
            // delay runs.
            Destroy(player.GetComponent<Jump1Control>());

            DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.fall, 1);

            GameObject eventSystem = GameObject.Find("EventSystem");
            eventSystem.GetComponent<Jump1System>().GameOver();
        }
    }

    // Use this for initialization
    void Start () {
        this.rig = this.GetComponent<Rigidbody2D>();
        this.stop = false;

        this.cam = Camera.main;
    }

    // Update is called once per frame
    void Update () {
        // delayFall counts down only while it is zero or above, so physics is switched on a single
        // time, on the frame it first goes negative.
        if (this.delayFall >= 0) {
            this.delayFall -= Time.deltaTime;
            if (this.delayFall < 0) {
                this.rig.isKinematic = false;
            }
        }

        DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame();
        Bounds bound = new Bounds();
        bound = this.GetComponent<BoxCollider2D>().bounds;
        frame.GetPosOnFrame(bound);

        // Solid collision turns on once frame.top is above zero. The box is removed once
        // frame.bottom is below -1.5.
        if (frame.top > 0) {
            this.GetComponent<BoxCollider2D>().isTrigger = false;
        }

        if (frame.bottom < -1.5f) {
            Destroy(this.gameObject);
        }

    }
}
