using UnityEngine;

public class drawLineAToB : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Needs a LineRenderer with two positions and a DistanceJoint2D that has a connected body.
        LineRenderer lineRenderer = GetComponent<LineRenderer>();
        GameObject connected = GetComponent<DistanceJoint2D>().connectedBody.gameObject;

        lineRenderer.SetPosition(0, transform.position);
        lineRenderer.SetPosition(1, connected.transform.position);
    }
}
