/*
 * Stores the main camera's half-height (orthographicSize) and half-width in statics that
 * CameraController reads; ReStart repeats the Start calculation on demand. For example, size 5 on
 * a 1920 x 1080 screen gives horzExtent 5 * 1920 / 1080 ≈ 8.89. Update pins the tl and br markers
 * to the view's top-left and bottom-right corners each frame, but only when tl is set.
 */
using UnityEngine;

namespace miniGameDuckClimbOne
{
    public class aspectset : MonoBehaviour
    {
        public GameObject tl;
        public GameObject br;
        public static float vertExtent;
        public static float horzExtent;

        public static void ReStart()
        {
            var cam = Camera.main.GetComponent<Camera>();
            vertExtent = cam.orthographicSize;
            horzExtent = vertExtent * Screen.width / Screen.height;
            Debug.Log("aspect try");
        }

        private void Start()
        {
            var cam = Camera.main.GetComponent<Camera>();
            vertExtent = cam.orthographicSize;
            horzExtent = vertExtent * Screen.width / Screen.height;
            Debug.Log("aspect try");
        }

        private void Update()
        {
            if (tl != null)
            {
                tl.transform.position = new Vector2((Camera.main.transform.position.x - horzExtent),
                    (Camera.main.transform.position.y + vertExtent));
                br.transform.position = new Vector2((Camera.main.transform.position.x + horzExtent),
                    (Camera.main.transform.position.y - vertExtent));
            }
        }
    }
}
