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
        DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame();
        Bounds bounds = GetComponent<BoxCollider2D>().bounds;
        frame.GetPosOnFrame(bounds);
        // Removed once frame.top minus 1.5 exceeds height, the full view height in world units taken
        // in Start.
        if (frame.top-1.5f > height)
        {
            Destroy(gameObject);

        }
    }
}
