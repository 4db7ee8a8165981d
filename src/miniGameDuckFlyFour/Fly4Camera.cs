/*
 * Builds and drives the flying game's course. addOne places either a coin or one of the first five
 * obstacle prefabs under ObsGroup at the running startPos, then advances it by obsDiff. Start
 * queues eight items, and Fly4Destroyer calls addOne whenever it shrinks an item, which keeps the
 * course topped up. After startTime seconds the group moves left at obsSpeed, which grows by
 * obsSPS per second. The background speed is kept at one hundredth of obsSpeed.
 */
using UnityEngine;

namespace miniGameDuckFlyFour {
    public class Fly4Camera : MonoBehaviour {
        private Camera camera;
        private float timer;
        private Vector3 posCam;
        public GameObject[] objs;
        private GameObject player;
        public GameObject coin;

        public float startTime = 1f;
        public float startPos = 10f;
        public float obsDiff = 4f;
        public float obsSpeed = 3f;
        public float obsSPS = 0.1f;

        public float coinRespawnPercent = 10f;
        public float coinDiff = 2f;


        private void Awake () {
            this.camera = base.GetComponent<Camera>();
            this.posCam = this.camera.transform.position;

            GetSizeMinigameCamera.checkCameraScope();

            // Screens narrower than 1.4 to 1 get a smaller orthographic size, which zooms the view
            // in.
            if (GetSizeMinigameCamera.width / GetSizeMinigameCamera.height < 1.4f) {
                this.camera.orthographicSize = 3.7f;
            }

            this.timer = 0;
            this.player = GameObject.Find("Character");
            var background = GameObject.Find("town 3 minigame background");
            background.GetComponent<DorvoTra_Background>().speed = this.obsSpeed / 100;
        }

        // Use this for initialization
        void Start () {
            this.addOne();
            this.addOne();
            this.addOne();
            this.addOne();
            this.addOne();
            this.addOne();
            this.addOne();
            this.addOne();
        }

        public void addOne() {
            // This is true with the chance given by coinRespawnPercent, so the default 10 makes
            // about one addition in ten a coin.
            if (Random.value > 1 - this.coinRespawnPercent * 0.01) {
                GameObject newCoin = Instantiate(this.coin);
                newCoin.transform.SetParent(GameObject.Find("ObsGroup").transform);
                // The coin sits obsDiff back from startPos plus coinDiff. With the defaults 10, 4
                // and 2 it lands at 8, two units past the previous slot at 6.
                var diff = this.startPos - this.obsDiff + this.coinDiff;
                var Pos= Vector3.zero + (Vector3.right * diff);
                Pos.y = Random.Range(-2.25f, 3f);
                newCoin.transform.localPosition = Pos;
                this.startPos += this.obsDiff;
            } else {
                // Integer Random.Range excludes 5, so only objs[0] to objs[4] are used, whatever
                // the array length.
                var i = Random.Range(0, 5);
                GameObject newObs = Instantiate(this.objs[i]);
                newObs.transform.SetParent(GameObject.Find("ObsGroup").transform);
                var Pos= Vector3.zero + (Vector3.right  * this.startPos);
                // An obstacle keeps its prefab's y, used as its local y under ObsGroup.
                Pos.y = this.objs[i].transform.position.y;
                newObs.transform.localPosition = Pos;
                // AutoRemove destroys the obstacle once Fly4Destroyer has set its scale to zero.
                newObs.AddComponent<AutoRemove>();
                this.startPos += this.obsDiff;
            }
        }

        // Update is called once per frame
        void Update () {
            if (this.timer <= this.startTime) {
                this.timer += Time.deltaTime;
            } else {
                // Speed grows linearly with time. Starting at 3 with 0.1, it reaches 4 after ten
                // seconds of movement.
                this.obsSpeed = this.obsSpeed + this.obsSPS * Time.deltaTime;
                var obsGroup = GameObject.Find("ObsGroup");
                obsGroup.GetComponent<Rigidbody2D>().velocity = Vector2.left * obsSpeed;
                var background = GameObject.Find("town 3 minigame background");
                background.GetComponent<DorvoTra_Background>().speed = this.obsSpeed / 100;
            }
        }

        public class AutoRemove : MonoBehaviour {
            void Update() {
                if (this.gameObject.transform.localScale == Vector3.zero) {
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
