using UnityEngine;

public class Climb2Cliff : MonoBehaviour
{
    private float height;
    private float width;

    // Start is called before the first frame update
    void Start()
    {
        height = 2f * Camera.main.orthographicSize;
        width = height * Camera.main.aspect;
    }

    // Update is called once per frame
    void Update()
    {
        DorvoTra_LiveOnFrame ch = new DorvoTra_LiveOnFrame();
        Bounds cb = GetComponent<BoxCollider2D>().bounds;
        ch.GetPosOnFrame(cb);
        // Removed once ch.top minus 1.5 exceeds height, the full view height in world units taken
        // in Start.
        if (ch.top-1.5f > height)
        {
            Destroy(gameObject);

        }
    }
}
