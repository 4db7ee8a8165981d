/*
 * Holds the camera still for startTime seconds, then raises it each fixed step by a speed that
 * itself grows each step.
 */
using UnityEngine;

namespace miniGameDuckClimbFour
{
	public class CameraController : MonoBehaviour
	{
		
		private Camera camera;
		private Vector3 posCam;
		public float cameraSpeed = 0.0025f;
		public float cameraSpeedIncreaser = 0.00005f;
		public float scrollSpeed = 16f;
		private float timer;
		public float startTime = 3f;
		private GameObject player;
		
		// Use this for initialization
		void Start ()
		{
			camera = GetComponent<Camera>();
			posCam = camera.transform.position;
			GetSizeMinigameCamera.checkCameraScope ();
			print(GetSizeMinigameCamera.width+" "+GetSizeMinigameCamera.height);
			// Screens narrower than 1.4 to 1 get orthographic size 3.7.
			if(GetSizeMinigameCamera.width / GetSizeMinigameCamera.height < 1.4f){
						camera.orthographicSize = 3.7f;
			}
			timer = 0;
			player = GameObject.FindGameObjectWithTag("Player");
		}
		
		
		
		void FixedUpdate ()
		{
			if (timer <= startTime) 
			{
				timer += Time.deltaTime;
			}	else{
				posCam.y += cameraSpeed;
				cameraSpeed += cameraSpeedIncreaser;
			}
			// The position is written every step, so any other move of this transform is
			// overwritten.
			camera.transform.position = posCam;	

		}
	}
}
