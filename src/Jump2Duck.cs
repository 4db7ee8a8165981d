/*
 * Controls the duck in the second jump game. Left and right keys tilt it, and every ground contact
 * launches it along the current tilt with Jump2System's jump power. Tilting too far, or dropping
 * below the lower screen edge, calls GameOver and stops further rotation. The angle field follows
 * the rotation applied, starting at 90, so an upright duck is launched straight up.
 */
using UnityEngine;

public class Jump2Duck : MonoBehaviour {
    private float rotSpeed;
    private Rigidbody2D rig;
    private float angle;
    private bool allowRotRight;
    private bool allowRotLeft;
    private Jump2System system;
    private bool allow;

    void OnCollisionEnter2D (Collision2D coll) {
        print("rot = " + this.transform.rotation.eulerAngles + " ,  " + this.transform.rotation);
        // rotation.z is the raw quaternion component, not degrees. Beyond ±0.6, about 74 degrees
        // of tilt, the duck counts as fallen over and is pushed away.
        if (this.transform.rotation.z < -0.6f) {
            this.allow = false;
            this.system.GameOver();
            this.rig.AddForce(Vector2.right * 200);
        }else if (this.transform.rotation.z > 0.6f) {
            this.allow = false;
            this.system.GameOver();
            this.rig.AddForce(Vector2.left * 200);
        }else if (coll.gameObject.name == "wall1") {
            rig.AddForce(Vector2.right * 200);
        }else if (coll.gameObject.name == "wall2") {
            rig.AddForce(Vector2.left * 200);
        }else {
            foreach (ContactPoint2D point in coll.contacts) {
                // The direction does not depend on the point, so a landing with two contacts gets
                // twice the push.
                Vector3 dir = Quaternion.AngleAxis(angle, Vector3.forward) * Vector3.right;
                rig.AddForce(dir * this.system.jumpPower);
            }
        }
    }

    // Use this for initialization
    void Start () {
        this.system = GameObject.Find("EventSystem").GetComponent<Jump2System>();
        this.allow = true;
        this.rotSpeed = this.system.rotationSpeed;
        this.angle = 90;
        this.allowRotRight = false;
        this.allowRotLeft = false;
        this.rig = this.GetComponent<Rigidbody2D>();
    }
    
    // Update is called once per frame
    void Update () {
        // This check repeats every frame while the duck is below the screen. Jump2System only sets
        // a flag, so the repeated calls are harmless.
        if (this.transform.position.y < -(GetSizeMinigameCamera.height / 2)) {
            this.allow = false;
            this.system.GameOver();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow)) {
            this.ButtonDown("r");
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
            this.ButtonDown("l");
        }
        
        if (Input.GetKeyUp(KeyCode.RightArrow)) {
            this.ButtonUp("r");
        }
        else if (Input.GetKeyUp(KeyCode.LeftArrow)) {
            this.ButtonUp("l");
        }

        // Tilt is capped at ±0.7 of the quaternion z, a little past the 0.6 game-over limit. angle
        // changes by the same rotSpeed, so the launch direction follows the sprite.
        if (this.allowRotRight && allow && this.transform.rotation.z > -0.7f) {
            angle -= rotSpeed;
            this.transform.Rotate(Vector3.forward * (-rotSpeed));
        }
        else if (this.allowRotLeft && allow) {
            if (this.transform.rotation.z < 0.7f) {
                angle += rotSpeed;
                this.transform.Rotate(Vector3.forward * (rotSpeed));
            }
        }
    }

    public void ButtonDown (string id) {
        if (id == "r") {
            this.allowRotRight = true;
        }else if (id == "l") {
            this.allowRotLeft = true;
        }
    }

    public void ButtonUp (string id) {
        if (id == "r") {
            this.allowRotRight = false;
        }else if (id == "l") {
            this.allowRotLeft = false;
        }
    }
}
