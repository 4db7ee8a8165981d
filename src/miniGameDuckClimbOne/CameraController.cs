/*
 * Moves the camera in one of three modes, checked in the order isRun1, isRun2, isClimb1. Climb and
 * run-1 modes wait startTime seconds, then scroll vertically by cameraSpeed each physics step, and
 * that speed grows by cameraSpeedIncreaser every step. When the player's last ground height
 * (PlayerData.groundY) nears the screen edge, the camera instead closes 1/scrollSpeed of the gap.
 * The run modes follow the player's x, clamped so the view's edges stay inside fixed limits.
 */
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class CameraController : MonoBehaviour
    {
        public float cameraSpeed = 0.0025f;
        public float cameraSpeedIncreaser = 0.000050f;
        public bool isClimb1 = true;
        public bool isRun1;
        public bool isRun2;
        private Camera camera;
        /// <summary>
        /// Holds the target position; only the fields a mode changes differ from the last position
        /// written.
        /// </summary>
        private Vector3 posCam;
        public float scrollSpeed = 16;
        public float startTime = 3;
        private float timer;
        private GameObject player;
        private void Start()
        {
            camera = GetComponent<Camera>();
            posCam = camera.transform.position;

            GetSizeMinigameCamera.checkCameraScope();
            print(GetSizeMinigameCamera.width + " " + GetSizeMinigameCamera.height);
            // Screens narrower than 1.4:1, such as 4:3 (1.33), get a fixed orthographic size of
            // 3.7.
            if (GetSizeMinigameCamera.width / GetSizeMinigameCamera.height < 1.4f)
            {
                camera.orthographicSize = 3.7f;
            }

            timer = 0;

            player = GameObject.FindGameObjectWithTag("Player");
        }

        private void FixedUpdate()
        {
            if (isRun1)
            {
                isRun2 = false;
                if (timer <= startTime)
                {
                    timer += Time.deltaTime;
                }
                else
                {
                    posCam.y -= cameraSpeed;
                    if (PlayerData.groundY < camera.transform.position.y - aspectset.vertExtent + 0.5f)
                    {
                        // This replaces the scroll step. With the camera at y 10, groundY 4 and
                        // scrollSpeed 16, the target becomes 10 + (4 - 10) / 16 = 9.625.
                        posCam.y = camera.transform.position.y + (PlayerData.groundY - camera.transform.position.y) / scrollSpeed;
                    }

                    cameraSpeed += cameraSpeedIncreaser;
                }

                posCam.x = PlayerData.positionOnScreen;
                // With horzExtent 5 and the player at x -7, the left edge is -12, below -9.975, so
                // the camera x becomes -4.975.
                if (posCam.x - aspectset.horzExtent < -9.975f)
                {
                    posCam.x = -9.975f + aspectset.horzExtent;
                }
                else if (posCam.x + aspectset.horzExtent > 1.25f)
                {
                    posCam.x = 1.25f - aspectset.horzExtent;
                }

                camera.transform.position = posCam;
            }
            else if (isRun2)
            {
                isRun1 = false;
                posCam.x = PlayerData.positionOnScreen;
                if (posCam.x - aspectset.horzExtent < -11.440f)
                {
                    posCam.x = -11.44f + aspectset.horzExtent;
                }
                else if (posCam.x + aspectset.horzExtent > 11.44f)
                {
                    posCam.x = 11.44f - aspectset.horzExtent;
                }

                camera.transform.position = posCam;
            }
            else if (isClimb1)
            {
                isRun1 = false;
                isRun2 = false;
                if (timer <= startTime)
                {
                    timer += Time.deltaTime;
                }
                else
                {
                    posCam.y += cameraSpeed;
                    // Climbing mirrors run 1: once the ground is within 0.75 of the top edge, the
                    // camera closes part of the gap upward.
                    if (PlayerData.groundY > camera.transform.position.y + aspectset.vertExtent - 0.75f)
                    {
                        posCam.y = camera.transform.position.y + (PlayerData.groundY - camera.transform.position.y) / scrollSpeed;
                    }

                    Debug.Log(PlayerData.groundY + " " +
                        (camera.transform.position.y + aspectset.vertExtent - 0.75f));

                    cameraSpeed += cameraSpeedIncreaser;
                }

                camera.transform.position = posCam;
            }
        }
    }
}
