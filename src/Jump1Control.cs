/*
 * Reads arrow and space keys each frame to drive the player's Rigidbody2D in the first jump game,
 * using the speed and jump force held by Jump1System. Held keys set left and right flags, which
 * become a side of -1, 0 or 1. That side scales horizontal velocity and flips the duck sprite. A
 * jump is allowed when vertical speed is zero or after the player passes above an 'allow jump'
 * trigger. Each frame also adds to the score, and the game ends once frame.top, less 0.5, exceeds
 * the camera height.
 */
using UnityEngine;

public class Jump1Control : MonoBehaviour {
    private Rigidbody2D rig;
    private int side;
    private float speed;
    private bool rightSpeed;
    private bool leftSpeed;
    private Jump1System systemClass;
    private DuckSpriteAnimationControl AnimControl;
    private GameObject duck;
    private bool allowJump;

    void OnTriggerEnter2D (Collider2D other) {
        if (other.gameObject.name == "allow jump") {
            Vector3 bPos = other.gameObject.transform.position;
            // The jump is granted only when the player is above the trigger's centre, so touching
            // it from below does not re-enable jumping.
            if (this.transform.position.y > bPos.y) {
                this.allowJump = true;
            }
        }
    }

    // Use this for initialization
    void Start () {
        this.systemClass = GameObject.Find("EventSystem").GetComponent<Jump1System>();
        this.duck = GameObject.Find("DuckMaster");
        this.AnimControl = duck.GetComponent<DuckSpriteAnimationControl>();

        this.rig = this.GetComponent<Rigidbody2D>();
        this.side = 0;
        this.speed = 0;
        this.rightSpeed = false;
        this.leftSpeed = false;
        this.speed = systemClass.duckSpeed;
        this.allowJump = true;
    }

    // Update is called once per frame
    void Update () {
        // While time scale is zero nothing below runs, so the score does not grow and keys are
        // ignored.
        if (Time.timeScale == 0) {
            return;
        }
        systemClass.AddScore();
        if (Input.GetKeyDown(KeyCode.LeftArrow)) {
            this.MoveLeft();
        }else if (Input.GetKeyUp(KeyCode.LeftArrow)) {
            this.MoveOutLeft();
        }

        if (Input.GetKeyDown(KeyCode.RightArrow)) {
            this.MoveRight(); 
        }else if (Input.GetKeyUp(KeyCode.RightArrow)) {
            this.MoveOutRight();
        }
        
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.UpArrow)) {
            this.Jump();
        }

        // When both keys are held, right wins, because rightSpeed is checked first and gives side
        // 1.
        if (this.rightSpeed) {
            this.side = 1;
        }else if (this.leftSpeed) {
            this.side = -1;
        }else if (this.rightSpeed == false && this.leftSpeed == false ){
            this.side = 0;
        }
        // Horizontal velocity is replaced, not added to. With speed 5 and side -1 the x velocity
        // becomes -5, and releasing both keys sets it to 0 at once.
        this.AddVelocity("x", speed);
        // The wing animation plays only while moving vertically with no jump credit left.
        // Otherwise running or standing is chosen from side.
        if (this.rig.velocity.y != 0 && !this.allowJump) {
            DuckSpriteAnimationControl.setPlay(this.duck, DuckSpriteAnimationControl.ActingList.jumpWing, 1);
        }else if (this.side != 0) {
            DuckSpriteAnimationControl.setPlay(this.duck, DuckSpriteAnimationControl.ActingList.run, 0);
        }else {
            DuckSpriteAnimationControl.setPlay(this.duck, DuckSpriteAnimationControl.ActingList.stand, 1);
        }

        if (this.side != 0) {
            Vector3 duckSide = this.duck.transform.localScale;
            // Abs keeps the scale's size, and the sign from side picks the facing. With side 0
            // this block is skipped, so the last facing is kept.
            duckSide.x = Mathf.Abs(duckSide.x) * this.side;
            this.duck.transform.localScale = duckSide;
        }
        


        DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame();
        Bounds bound = new Bounds();
        // Without a CircleCollider2D, bound stays a default zero-size Bounds at the origin.
        if (this.GetComponent<CircleCollider2D>()) {
            bound = this.GetComponent<CircleCollider2D>().bounds;
        }
        frame.GetPosOnFrame(bound);
        
        if (frame.top -0.5f > GetSizeMinigameCamera.height) {
            // Destroying this component stops further updates, so GameOver is requested from here
            // only once.
            Destroy(this.GetComponent<Jump1Control>());
            systemClass.GameOver();
        }
    }

    public void MoveLeft () {
        this.leftSpeed = true;
    }

    public void MoveRight () {
        this.rightSpeed = true;
    }

    public void MoveOutRight () {
        this.rightSpeed = false;
    }

    public void MoveOutLeft () {
        this.leftSpeed = false;
    }

    public void Jump () {
        // Vertical velocity is zeroed before the force is added, so a mid-air jump granted by
        // allowJump starts from rest vertically instead of fighting a fall.
        if (this.rig.velocity.y == 0 || this.allowJump) {
            this.AddVelocity("y", 0);
            this.allowJump = false;
            this.rig.AddForce(Vector2.up * systemClass.duckJump);
        }
    }

    void AddVelocity (string axis, float num) {
        Vector2 RigVelocity = this.rig.velocity;
        if (axis == "x") {
            // For "x" the number is multiplied by side and for "y" it is used as given. Any other
            // axis leaves the velocity unchanged.
            RigVelocity.x = num * this.side;
        }else if (axis == "y") {
            RigVelocity.y = num;
        }
        this.rig.velocity = RigVelocity;
    }
}
