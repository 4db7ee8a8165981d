/*
 * Drives a cliff climber. Arrow keys and on-screen buttons both go through ButtonClick, which sets
 * a vertical speed or moves the body into and out of a cave whose position comes from trigger
 * contacts. Update turns that speed into rigidbody velocity each frame and picks the duck
 * animation. It also stops a descent at the bottom of the frame, and pulls the camera up only
 * while the climber climbs above the camera's centre. Once duckFall makes gravityScale positive,
 * Update and ButtonClick both return at once, so all control ends.
 */
using UnityEngine;

public class Climb2Control : MonoBehaviour
{
    public GameObject duck, cloudGroup;
    private float speed;
    private Rigidbody2D rig;
    private Camera cam;
    /// <summary>
    /// Stays true only while this body overlaps a "cave" trigger; it gates both entering and
    /// leaving the cave.
    /// </summary>
    private bool caveActive;
    private bool incave;
    private Vector3 cavePos;
    private GameObject sys, buttonIn, buttonOut;
    private float lastX;

    private void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.name == "cave")
        {
            caveActive = true;
            // The cave's first child marks the spot where inCave places the climber.
            cavePos = other.gameObject.transform.GetChild(0).transform.position;
        }
        else if (other.gameObject.name == "snow"&&rig.gravityScale==0)
        {
            // Snow ends the game only while gravity is still zero; after duckFall, touching snow
            // does nothing.
            sys.GetComponent<Climb2System>().GameOver();
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == "cave")
        {
            caveActive = false;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        sys = GameObject.Find("EventSystem");
        rig = GetComponent<Rigidbody2D>();
        cam = Camera.main;
        caveActive = false;
        incave = false;
        buttonIn = GameObject.Find("Button In");
        buttonOut = GameObject.Find("Button Out");
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 v = rig.velocity;
        // A positive gravity scale means duckFall has run, so all input and movement handling
        // stops here.
        if (rig.gravityScale > 0)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ButtonClick("in");
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ButtonClick("out");
        }
        // Up and down use GetKey, so their id is sent every frame the key is held. Releasing
        // either key sends "button out", which zeroes speed.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            ButtonClick("up over");
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            ButtonClick("down over");
        }
        if ((Input.GetKeyUp(KeyCode.DownArrow)) || (Input.GetKeyUp(KeyCode.UpArrow)))
        {
            ButtonClick("button out");
        }
        // Moving plays the climb animation. Resting in a cave plays stand. Hanging still holds the
        // climb animation frozen with the animator speed at 0.
        if (speed != 0)
        {
            duck.GetComponent<Animator>().speed = 1;
            DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.climb);
            
        }
        else if(incave)
        {
            duck.GetComponent<Animator>().speed = 1;
            DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.stand);
        }
        else
        {
            DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.climb,1);
            duck.GetComponent<Animator>().speed = 0;
        }

        // Descending stops once frame.bottom is 0 or below.
        if(speed<0 )
        {
            DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame();
            Bounds bounds = GetComponent<BoxCollider2D>().bounds;
            frame.GetPosOnFrame(bounds);
            print("j.bottom = "+frame.bottom);

            if ((frame.bottom <= 0))
            {
                speed = 0;
            }
        }
        // Horizontal velocity is forced to 0 every frame, so the climber only moves vertically, at
        // exactly speed.
        v.x = 0;
        v.y = speed;
        rig.velocity = v;
        Vector3 camPos = cam.transform.position;
        Vector3 pos = transform.position;
        // The camera only follows upward. Each frame the climber is above its centre, it snaps to
        // the climber's y, adds one score step and lowers the cloud group by 0.05.
        if (speed > 0 && pos.y>camPos.y)
        {
            camPos.y = pos.y;
            cam.transform.position = camPos;
            sys.GetComponent<Climb2System>().AddScore();
            Vector3 cloudPos = cloudGroup.transform.position;
            cloudPos.y -= 0.05f;
            cloudGroup.transform.position = cloudPos;
        }
        // Only one cave button shows at a time: "out" while inside a cave, "in" otherwise.
        if (incave)
        {
            buttonIn.SetActive(false);
            buttonOut.SetActive(true);
        }
        else
        {
            buttonIn.SetActive(true);
            buttonOut.SetActive(false);
        }
    }

    /// <summary>
    /// Ids that match no branch are ignored. Up and down do nothing inside a cave, but "button out"
    /// zeroes speed in either state.
    /// </summary>
    public void ButtonClick(string id)
    {
        if (rig.gravityScale > 0)
        {
            return;
        }
        if (id == "in") {
            if (caveActive && !incave)
            {
                inCave();
            }
        }
        if (id == "out")
        {
            if (caveActive && incave)
            {
                outCave();
            }
        }
        if (id == "up over")
        {
            if (!incave)
            {
                speed = 2;
            }
        }
        if (id == "down over")
        {
            if (!incave)
            {
                speed = -2;
            }
        }
        if (id == "button out")
        {
            speed = 0;
        }
    }

    /// <summary>
    /// Stops all motion, makes the collider a trigger and saves the current x in lastX. It then
    /// moves to the cave marker, 0.15 lower; a marker at (2, 5) puts the climber at (2, 4.85).
    /// </summary>
    private void inCave()
    {
        Vector2 v = rig.velocity;
        v.x = 0;
        v.y = 0;
        speed = 0;
        rig.velocity = v;
        GetComponent<BoxCollider2D>().isTrigger = true;
        Vector3 pos = transform.position;
        incave = true;
        lastX = pos.x;
        pos.x = cavePos.x;
        pos.y = cavePos.y - 0.15f;
        transform.position = pos;
    }
    /// <summary>
    /// Only x is restored from lastX, so the climber comes out at the cave's height. The collider
    /// becomes solid again.
    /// </summary>
    private void outCave()
    {
        GetComponent<BoxCollider2D>().isTrigger = false;
        Vector3 pos = transform.position;
        incave = false;
        pos.x = lastX;
        transform.position = pos;
    }

    /// <summary>
    /// Starts the fall: a drift left at -0.5 with gravity 1. The positive gravity scale then locks
    /// out Update and ButtonClick.
    /// </summary>
    public void duckFall()
    {
        Vector2 v = rig.velocity;
        v.x = -0.5f;
        v.y = 0;
        rig.velocity = v;
        rig.gravityScale = 1;
        speed = 0;
        DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.fall,1);
    }
}
