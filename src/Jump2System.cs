/*
 * Runs the second jump game from FixedUpdate. Each physics step it scrolls the camera right by
 * speedScene and keeps the Platform parent stocked with at least three platforms. It also
 * periodically spawns coins just past the right edge. The gap between platforms widens by
 * increaseDistance with each new one. The score rises every step until GameOver, after which
 * experience and coins are banked once and the end scene loads 1.5 seconds later.
 */
using UnityEngine;

public class Jump2System : MonoBehaviour {
    public float speedScene;
    public float platformDistance;
    public float increaseDistance;
    public float rotationSpeed;
    public float jumpPower;
    public GameObject platformPref;
    public GameObject coinsPref;
    public int timeSpawnCoins;
    private float newX;
    private float platformSize;
    private GameObject platform;
    private Camera cam;
    private int pCount;
    public float exp;
    private float score;
    private bool allowGameover;
    private float delayGameOver;
    public GameObject canvas;
    private float delayCoins;

    // Use this for initialization
    void Start () {
        this.delayCoins = this.timeSpawnCoins;
        this.delayGameOver = 1.5f;
        this.allowGameover = false;

        GetSizeMinigameCamera.checkCameraScope();

        this.cam = Camera.main;

        this.platform = GameObject.Find("Platform");

        Bounds bound = platformPref.GetComponent<MeshRenderer>().bounds;
        // Width comes from the prefab's renderer bounds. newX starts at the prefab's right edge
        // and afterwards holds the right edge of the last platform placed.
        this.platformSize = bound.max.x - bound.min.x;
        
        this.newX = bound.max.x;

        this.pCount = 0;

        GameObject wall = GameObject.Find("wall1");
        Vector3 wPos = wall.transform.position;
        // The walls are moved to the screen edges at start, so a width of 10 puts them at -5 and
        // 5.
        wPos.x = -(GetSizeMinigameCamera.width / 2);
        wall.transform.position = wPos;

        wall = GameObject.Find("wall2");
        wPos = wall.transform.position;
        wPos.x = GetSizeMinigameCamera.width / 2;
        wall.transform.position = wPos;

    }

    // Update is called once per frame
    void FixedUpdate () {
        if (AssignControl.keyboard) {
            this.canvas.SetActive(false);
        }
        MinigameInformationUI.coin = CoinSystem.coinInPocket;
        MinigameInformationUI.score = this.score;

        // The HUD values above are updated even while paused.
        if (Time.timeScale == 0) {
            return;
        }

        if (this.allowGameover) {
            // -99 marks the end sequence as done, so it runs once even though this branch repeats
            // every step.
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

        Vector3 camPos = this.cam.transform.position;
        // The scroll is per physics step and is not scaled by time.
        camPos.x += this.speedScene;
        this.cam.transform.position = camPos;

        // At most one platform is added per step. Jump2Platform destroys platforms that scroll
        // off, which lowers the child count and triggers the next spawn.
        if (this.platform.transform.childCount < 3) {
            this.pCount++;
            GameObject newPlat = Instantiate(this.platformPref);
            Vector3 pPos = newPlat.transform.position;
            // The centre goes half a width past the previous right edge plus the gap. For example,
            // newX 2, size 4 and distance 3 put it at 7, spanning 5 to 9.
            pPos.x = this.newX + this.platformSize / 2 + this.platformDistance;
            newPlat.transform.position = pPos;
            newPlat.name = "p" + this.pCount;

            Bounds bound = newPlat.GetComponent<MeshRenderer>().bounds;
            this.newX = bound.max.x;
            newPlat.transform.parent = this.platform.transform;
            newPlat.AddComponent<Jump2Platform>();
            // Each later gap is wider, so a distance of 3 with an increase of 0.5 gives gaps of 3,
            // 3.5 and 4.
            this.platformDistance += this.increaseDistance;
        }

        this.delayCoins -= Time.deltaTime;
        if (this.delayCoins < 0) {
            // The timer is reset rather than carried over, so coin waves are at least
            // timeSpawnCoins seconds apart.
            this.delayCoins = this.timeSpawnCoins;
            GameObject newCoins = Instantiate(this.coinsPref);

            Vector3 cPos = newCoins.transform.position;
            // camPos already includes this step's scroll, and one unit past half the width starts
            // coins just off the right edge.
            cPos.x = camPos.x + GetSizeMinigameCamera.width / 2 + 1;
            float yRange = GetSizeMinigameCamera.height / 2 - 1;
            // With height 10, yRange is 4, so y falls between camera y - 3.3 and camera y + 3.6.
            cPos.y = camPos.y + Random.Range(-yRange + 0.7f, yRange - 0.4f);
            newCoins.transform.position = cPos;
        }
        this.AddScore();
    }

    public void GameOver () {
        this.allowGameover = true;
    }

    public void AddScore () {
        this.score += this.exp;
    }
}
