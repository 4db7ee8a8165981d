/*
 * Each frame, sets this object's x to lookat's x, clamped so a view of half-width
 * aspectset.horzExtent stays between the two limit objects. y and z are kept.
 */
using UnityEngine;

public class xLimit : MonoBehaviour
{
    public GameObject leftlimit;
    public GameObject rightlimit;
    public GameObject lookat;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        pos.x = lookat.transform.position.x;
        // When the limits are closer than one view width, the object is centred between them, e.g.
        // limits 0 and 10 with horzExtent 8 give x = 5.
        if (rightlimit.transform.position.x - leftlimit.transform.position.x < aspectset.horzExtent * 2)
        {
            pos.x = (leftlimit.transform.position.x + rightlimit.transform.position.x) / 2;
        }
        else
        {
            // The left bound is checked first, and the right bound is applied only when the left
            // one did not clamp.
            if (leftlimit.transform.position.x > pos.x - aspectset.horzExtent)
            {
                pos.x = leftlimit.transform.position.x + aspectset.horzExtent;
            }
            else if (rightlimit.transform.position.x < pos.x + aspectset.horzExtent)
            {
                pos.x = rightlimit.transform.position.x - aspectset.horzExtent;
            }
        }
        transform.position = pos;
    }
}
