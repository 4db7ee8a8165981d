/*
 * Lets several UI zones each claim one touch finger. The static touchlist maps a finger id to the
 * zone holding it and is shared by all zones. Each zone keeps its own finger in touchindex. Start
 * on any zone clears the whole map.
 */
using System.Collections.Generic;
using UnityEngine;

public class multitouchzone : MonoBehaviour
{
    //key=finger id ,multitouchzone as point into class of this zone
    public static Dictionary<int, multitouchzone> touchlist = new Dictionary<int, multitouchzone>();
    /// <summary>
    /// -1 means no finger is held; Start sets it.
    /// </summary>
    public int touchindex = 0;
    // Start is called before the first frame update
    void Start()
    {
        touchlist.Clear();
        touchindex = -1;
    }

    // Update is called once per frame
    void Update()
    {
        RectTransform rt = this.gameObject.GetComponent<RectTransform>();
        float scalefloat = 1;

        // Assumes a centred pivot. It is compared with touch positions in screen pixels, so the
        // RectTransform's position must also be in pixels.
        Rect zoneRect = new Rect(scalefloat * (rt.position.x - rt.rect.width / 2), scalefloat * (rt.position.y - rt.rect.height / 2), scalefloat * rt.rect.width, scalefloat * rt.rect.height);

        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                int fingerId = Input.GetTouch(i).fingerId;
                // Releases the zone when a touch ends inside it, when any touch is cancelled, or
                // when its own finger moves out. A touch that ends outside the zone does not
                // release it.
                if ((zoneRect.Contains(Input.GetTouch(i).position) && Input.GetTouch(i).phase == TouchPhase.Ended)
                    || Input.GetTouch(i).phase == TouchPhase.Canceled
                    || (touchindex == fingerId && !zoneRect.Contains(Input.GetTouch(i).position) && Input.GetTouch(i).phase == TouchPhase.Moved)
                    )
                {
                    if (touchlist.ContainsKey(fingerId))
                    {
                        touchlist.Remove(fingerId);
                    }
                    touchindex = -1;
                }
                else if ((zoneRect.Contains(Input.GetTouch(i).position) && touchindex == -1 && Input.GetTouch(i).phase == TouchPhase.Moved)
                    || (zoneRect.Contains(Input.GetTouch(i).position) && touchindex == -1 && Input.GetTouch(i).phase == TouchPhase.Began)
                    )
                {
                    // If another zone already maps this finger, the map entry is kept, but this
                    // zone still records the finger.
                    if (!touchlist.ContainsKey(fingerId))
                    {
                        touchlist[fingerId] = this;
                    }
                    touchindex = fingerId;
                }
            }
        }

    }
}
