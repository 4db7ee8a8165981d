using UnityEngine;

/// <summary>
/// Obstacles only disappear once below the line, and they change no count.
/// </summary>
public class Fly_1_Obstacle : MonoBehaviour
{
    private Vector3 removePos;
    private Vector3 myPos;
    private GameObject system;
    private GameObject lineRemove;

    // Start is called before the first frame update
    void Start()
    {
        system = GameObject.Find("EventSystem");
        lineRemove = GameObject.Find("Main Camera/overbox");
    }

    // Update is called once per frame
    void Update()
    {
        // The camera line is re-read every frame because the camera moves upward.
        removePos = lineRemove.transform.position;
        myPos = this.transform.position;
        if (myPos.y < removePos.y)
        {
            _destroy();
        }
    }

    private void _destroy()
    {
        Destroy(this.gameObject);
    }
}
