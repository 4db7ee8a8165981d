/*
 * Stores the main camera's half-height and half-width in static fields, which other scripts such
 * as xLimit read. Each frame it moves tl and br onto the top-left and bottom-right corners of the
 * view.
 */
using UnityEngine;

public class aspectset : MonoBehaviour
{
    public GameObject tl;
    public GameObject br;
    public static float vertExtent;
    public static float horzExtent;
    /// <summary>
    /// Recomputes the static extents on demand, with the same formula as Start.
    /// </summary>
    public static void ReStart()
    {
        vertExtent = Camera.main.GetComponent<Camera>().orthographicSize;
        horzExtent = vertExtent * Screen.width / Screen.height;
        Debug.Log("aspect try");
    }
    void Start()
    {
        vertExtent = Camera.main.GetComponent<Camera>().orthographicSize;
        horzExtent = vertExtent * Screen.width / Screen.height;
        Debug.Log("aspect try");
    }

    // Update is called once per frame
    void Update()
    {
        // Only tl is checked, so br must be assigned whenever tl is.
        if (tl != null)
        {
            tl.transform.position = new Vector2(Camera.main.transform.position.x-horzExtent, Camera.main.transform.position.y+vertExtent);
            br.transform.position = new Vector2(Camera.main.transform.position.x + horzExtent, Camera.main.transform.position.y - vertExtent);
        }
    }
}
