/*
 * Builds the climbing tower procedurally. Start places two pairs of side fences, a base ground,
 * maximumFloor - 1 further floors and an end bar. Later, whenever CheckFloorBar.shouldSpawnNextSet
 * is raised, FixedUpdate builds maximumFloor more floors and another end bar, and raises
 * shouldSpawnNextBG. Each floor adds a fence pair, a ground piece floorGap above the last, a
 * ladder at a random x and, at CoinRespawnPercent odds, a coin. The heights y, fenceY and ladderY
 * advance in place, so each batch continues where the last one stopped.
 */
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class FloorGenerator : MonoBehaviour
    {
        public static bool shouldSpawnNextBG;
        public float x;
        public GameObject groundPrefab;
        public GameObject coinPrefab;
        public GameObject fencePrefab;
        public GameObject endBarPrefab;
        public GameObject ladderPrefab;
        public GameObject groundholder;
        public GameObject itemHolder;
        private int floorCounter;
        public float fenceY;
        private int[] nextFloor;
        public float y = 2.75f;
        public int maximumFloor = 5;
        private int lastFloorBlankSpace;
        private int currentFloorBlankSpace;
        private float lastLadderPos;
        private float currentLadderPos;
        public float floorGap = 3.5f;
        public float fenceGap = 10.9f;
        public float ladderRangeStart = -3.5f;
        public float ladderRangeEnd = 3.5f;
        public int hasCoinEveryNFloor = 3;
        public float CoinRespawnPercent = 10;
        public float leftFencePos = -10.85f;
        public float rightFencePos = 1.95f;
        public float ladderY = -1.9f;
        /// <summary>
        /// A one-slot holder reused for every spawned object, only to parent and name it right
        /// after Instantiate.
        /// </summary>
        GameObject[] parentSetter;

        private void Start()
        {
            parentSetter = new GameObject[1];
            floorCounter = 0;
            floorCounter++;
            parentSetter[0] = Instantiate(fencePrefab, new Vector2(leftFencePos, fenceY), Quaternion.Euler(new Vector3(0, 0, 270)));
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);
            parentSetter[0] = Instantiate(fencePrefab, new Vector2(rightFencePos, fenceY), Quaternion.Euler(new Vector3(0, 0, 90)));
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);

            parentSetter[0] = Instantiate(fencePrefab, new Vector2(leftFencePos, fenceY + fenceGap), Quaternion.Euler(new Vector3(0, 0, 270)));
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);
            parentSetter[0] = Instantiate(fencePrefab, new Vector2(rightFencePos, fenceY + fenceGap), Quaternion.Euler(new Vector3(0, 0, 90)));
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);
            // Start places fences at fenceY and fenceY + fenceGap, then advances by two gaps so
            // generateFence continues above them.
            fenceY += 2 * fenceGap;
            currentLadderPos = 0;
            parentSetter[0] = Instantiate(groundPrefab, new Vector2(x, y), Quaternion.identity);
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);
            // The "ground" name is what PlayerData and Collectible match on.
            parentSetter[0].gameObject.name = "ground";
            for (var i = 0; i < maximumFloor - 1; i++)
            {
                generateNextFloor();
            }

            // The end bar sits one gap above the top floor. With the defaults (y 2.75, floorGap
            // 3.5, maximumFloor 5), Start adds 4 floors, reaching y 16.75, and puts the bar at
            // 20.25.
            parentSetter[0] = Instantiate(endBarPrefab, new Vector2(0, y + floorGap), Quaternion.identity);
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);
        }

        private void FixedUpdate()
        {
            if (CheckFloorBar.shouldSpawnNextSet)
            {
                shouldSpawnNextBG = true;
                generateFloor();
                // The flag is cleared after building, so each raise produces exactly one batch.
                CheckFloorBar.shouldSpawnNextSet = false;
            }
        }

        private void generateFloor()
        {
            for (var i = 0; i < maximumFloor; i++)
            {
                generateNextFloor();
            }

            // Continuing the defaults, the next batch adds 5 floors, from 16.75 up to 34.25, with
            // its bar at 37.75.
            parentSetter[0] = Instantiate(endBarPrefab, new Vector2(0, y + floorGap), Quaternion.identity);
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);
        }

        private void generateNextFloor()
        {
            floorCounter++;
            generateFence();

            y += floorGap;
            parentSetter[0] = Instantiate(groundPrefab, new Vector2(x, y), Quaternion.identity);
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);
            parentSetter[0].gameObject.name = "ground";
            randomSpawnLadder();
            // The coin x uses a fixed -3.5 to 3.5 range, not the ladder range fields.
            var currentCoinX = Random.Range(-3.5f, 3.5f);

            // Random.value lies in 0 to 1; with CoinRespawnPercent 10, values above 0.9 spawn a
            // coin, about one floor in ten.
            if (Random.value > 1-(CoinRespawnPercent*0.01))
            {
                parentSetter[0] = Instantiate(coinPrefab, new Vector2(currentCoinX, y + 0.875f), Quaternion.identity);
                parentSetter[0].gameObject.transform.SetParent(itemHolder.transform);
            }
        }

        private void generateFence()
        {
            // The right fence is rotated 90 degrees and the left 270, matching the pairs placed in
            // Start.
            parentSetter[0] = Instantiate(fencePrefab, new Vector2(rightFencePos, fenceY), Quaternion.Euler(new Vector3(0, 0, 90)));
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);
            parentSetter[0] = Instantiate(fencePrefab, new Vector2(leftFencePos, fenceY), Quaternion.Euler(new Vector3(0, 0, 270)));
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);

            fenceY += fenceGap;
        }

        private void randomSpawnLadder()
        {
            lastLadderPos = currentLadderPos;
            var currentLadderX = Random.Range(ladderRangeStart, ladderRangeEnd);
            parentSetter[0] = Instantiate(ladderPrefab,
                new Vector3(currentLadderX, ladderY, 0.015f), Quaternion.identity);
            parentSetter[0].gameObject.transform.SetParent(groundholder.transform);
            parentSetter[0].gameObject.name = "ladder";
            // ladderY rises by floorGap for each floor, like y, so each ladder keeps the same
            // vertical offset from its floor.
            ladderY += floorGap;
        }
    }
}
