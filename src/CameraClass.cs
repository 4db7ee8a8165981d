/*
 * Moves this object, used as a camera, toward a target in FixedUpdate. The target is m_look's x,
 * or the midpoint between m_look and m_look2, and half a unit below m_look's y. The view edges are
 * then clamped inside two limit objects, and the camera covers one eighth of the remaining
 * distance each step. Start computes the half-extents of the view and fills unassigned references
 * with fallbacks, which turns clamping off.
 */
using UnityEngine;

public class CameraClass : MonoBehaviour
{
    public GameObject m_look; //วัตถุ look
    public GameObject limitBottomRight;
    public GameObject limitTopLeft;
    public float vertExtent;
    public float horzExtent;
    public GameObject m_look2;//if exist get Xaverage with m_look
    // Start is called before the first frame update
    void Start()
    {
        Screen.orientation = ScreenOrientation.Landscape;
        vertExtent = Camera.main.GetComponent<Camera>().orthographicSize;
        // Half the visible width in world units, e.g. orthographic size 5 on a 1920x1080 screen
        // gives 5*1920/1080 ≈ 8.89.
        horzExtent = vertExtent * Screen.width / Screen.height;
        // Reading the transform of an unassigned field throws UnassignedReferenceException, so the
        // catch works as the "not set" test and falls back to this object.
        try
        {
            Vector3 tmpt = m_look.transform.position;
        }
        catch(UnassignedReferenceException)
        {
            m_look = this.gameObject;
        }
        try
        {
            Vector3 tmpt = limitTopLeft.transform.position;
        }
        catch (UnassignedReferenceException)
        {
            // A limit that equals m_look fails the checks below, so that side is never clamped.
            limitTopLeft = m_look;
        }
        try
        {
            Vector3 tmpt = limitBottomRight.transform.position;
        }
        catch (UnassignedReferenceException)
        {
            limitBottomRight = m_look;
        }
    }

    void FixedUpdate()
    {
        float tmpx, tmpy;
        tmpx = m_look.transform.position.x;
        if (m_look2 != null)
        {
            tmpx = (m_look.transform.position.x+ m_look2.transform.position.x)/2;
        }
        tmpy = m_look.transform.position.y-0.5f;
        if(limitTopLeft!=m_look)
        {
            // Keeps the view's left edge (center minus horzExtent) at or right of limitTopLeft,
            // and its top edge at or below it.
            if(tmpx < limitTopLeft.transform.position.x + horzExtent)
            {
                tmpx = limitTopLeft.transform.position.x + horzExtent;
            }
            if(tmpy > limitTopLeft.transform.position.y - vertExtent)
            {
                tmpy = limitTopLeft.transform.position.y - vertExtent;
            }
        }
        if(limitBottomRight!=m_look)
        {
            if(tmpx > limitBottomRight.transform.position.x - horzExtent)
            {
                tmpx = limitBottomRight.transform.position.x - horzExtent;
            }
            if(tmpy<limitBottomRight.transform.position.y + vertExtent)
            {
                tmpy = limitBottomRight.transform.position.y + vertExtent;
            }
        }
        // Eases toward the target, e.g. camera x 0 and target 8 gives 1, then 1.875, and z is left
        // unchanged.
        transform.position = new Vector3(transform.position.x + ((tmpx - transform.position.x) / 8), transform.position.y + ((tmpy - transform.position.y) / 8), transform.position.z);
    }
}
