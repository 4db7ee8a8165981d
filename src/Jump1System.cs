/*
 * Runs the first jump game. On a timer it clones one of eleven scene templates, box1 to box11, as
 * a falling Jump1Box with a sign above it, and on another timer it drops coins with their own
 * signs. The box interval shrinks once a second, and the camera eases toward newCameraPos, which
 * landed boxes raise. The score grows through AddScore calls from Jump1Control. After GameOver,
 * spawning stops and the end scene loads 1.5 seconds later.
 */
using UnityEngine;

public class Jump1System : MonoBehaviour {
    public float duckSpeed;
    public float duckJump;
    public float delaySpawnBox;
    public float decreaseSpawnTime;
    public float delayBoxFall;
    public float delaySpawnCoin;
    public int chanceSpawnCoins;
    private float delayBox;
    private float delayDecrease;
    private float delayCoin;
    private GameObject boxGroup;
    private GameObject coinPref;
    private int boxCount;
    public float exp;
    private GameObject signPref;
    private GameObject sign2Pref;
    [HideInInspector]
    public float newCameraPos;
    private float score;
    private bool allowGameover;
    private float delayGameOver;
    public GameObject canvas;
    private GameObject ground;
        
    // Use this for initialization
    void Start () {
        this.boxGroup = GameObject.Find("Box Group");
        this.boxCount = 0;
        this.coinPref = GameObject.Find("UI Coin");
        this.signPref = GameObject.Find("Sign Master");
        this.sign2Pref = GameObject.Find("Sign Coin Master");
        this.ground = GameObject.Find("ground");

        this.newCameraPos = 0;
        GetSizeMinigameCamera.checkCameraScope();
        this.delayGameOver = 1.5f;
        this.allowGameover = false;
        this.score = 0;
        this.delayDecrease = 1;
        this.delayCoin = this.delaySpawnCoin;
    }
    
    // Update is called once per frame
    void Update () {
        // Keyboard mode hides the on-screen canvas, and this check runs even while paused.
        if (AssignControl.keyboard) {
            this.canvas.SetActive(false);
        }
        if (Time.timeScale == 0) {
            return;
        }
        MinigameInformationUI.coin = CoinSystem.coinInPocket;
        MinigameInformationUI.score = this.score;

        if (this.allowGameover) {
            // -99 marks the end sequence as done, so experience is added and coins are deposited
            // once even though this branch keeps running every frame.
            if (this.delayGameOver != -99) this.delayGameOver -= Time.deltaTime;
            if (this.delayGameOver < 0 && this.delayGameOver != -99) {
                this.delayGameOver = -99;
                print ("------------------ Game Over------------------");
                AccessData.addExp(AccessData.typeEXP.expJump , MinigameInformationUI.getExp(this.score));
                CoinSystem.deposit();
                AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
            }
            return;
        }

        Vector3 camPos = Camera.main.transform.position;
        
        // delayBox starts at zero, so the first box spawns on the first unpaused frame. Adding the
        // interval instead of resetting it keeps spawns evenly spaced when a frame overshoots.
        this.delayBox -= Time.deltaTime;
        if (this.delayBox < 0) {
            this.delayBox += this.delaySpawnBox;
            this.boxCount ++;

            // Integer Random.Range excludes 12, so templates box1 through box11 can be picked.
            GameObject toCopy = GameObject.Find("box" + Random.Range(1,12));
            GameObject newBox = Instantiate(toCopy);
            newBox.name = "bb" + this.boxCount;
            newBox.AddComponent<Jump1Box>();
            Vector3 newBoxPos = toCopy.transform.position;
            // The copy starts two units below its template.
            newBoxPos.y -= 2;
            newBox.transform.position = newBoxPos;
            newBox.GetComponent<Jump1Box>().delayFall = this.delayBoxFall;
            // The template must carry a Jump1RandomBox, since one of its two images is hidden
            // right after copying.
            newBox.GetComponent<Jump1RandomBox>().RandomImage();

            GameObject newSign = Instantiate(this.signPref);
            Vector3 signPos = newSign.transform.position;
            signPos.x = newBoxPos.x;
            newSign.transform.position = signPos;
            // Linking the sign through own makes it remove itself when its box falls into it.
            newSign.AddComponent<Jump1Sign>().own = newBox;

        }

        // Once per second of play the box interval drops by decreaseSpawnTime and is floored at
        // zero. For example, 2 and 0.1 give 1.9, then 1.8.
        this.delayDecrease -= Time.deltaTime;
        if (this.delayDecrease < 0) {
            this.delayDecrease ++;
            this.delaySpawnBox -= this.decreaseSpawnTime;
            if (this.delaySpawnBox < 0) {
                this.delaySpawnBox = 0;
            }
        }

        float distance = this.newCameraPos - camPos.y;
        // Each frame the camera covers one eighth of the remaining gap. A gap of 8 closes by 1,
        // then by 0.875, so it eases in without overshooting.
        float speedCam = distance / 8;
        camPos.y += speedCam;
        Camera.main.transform.position = camPos;

        this.delayCoin -= Time.deltaTime;
        if (this.delayCoin < 0) {
            this.delayCoin += this.delaySpawnCoin;

            GameObject newCoin = Instantiate(this.coinPref);
            Vector3 cPos = newCoin.transform.position;
            // One unit of margin on each side keeps coins on screen. A width of 10 gives x between
            // -4 and 4.
            float halfScreenW = GetSizeMinigameCamera.width / 2 - 1;
            cPos.x = Random.Range(-halfScreenW, halfScreenW);
            // Coins start five units above the camera centre and fall under gravity scale 1.
            cPos.y = Camera.main.transform.position.y + 5;
            newCoin.GetComponent<Rigidbody2D>().gravityScale = 1;
            newCoin.transform.position = cPos;
            newCoin.AddComponent<Jump1Coins>();

            GameObject newSign2 = Instantiate(this.sign2Pref);
            Vector3 sPos = newSign2.transform.position;
            sPos.x = cPos.x;
            newSign2.transform.position = sPos;
            newSign2.AddComponent<Jump1Sign>().own = newCoin;

        }
    }

    public void GroundUo () {
        Rigidbody2D rig = this.ground.GetComponent<Rigidbody2D>();
        rig.gravityScale = -2f;
    }

    public void GameOver () {
        this.allowGameover = true;
    }

    public void AddScore () {
        this.score += this.exp;
    }
}
