/*
 * Each frame, places this UI element at the screen point of the target's origin shifted by
 * (shiftX, shiftY). For targets whose name starts with 'p', it keeps the element inside the view's
 * top-right corner, found from aspectset's half extents. If the element would spill past the right
 * edge, x switches to the mirrored offset; if it would spill past the top, y is clamped.
 */
using UnityEngine;

public class uifollow : MonoBehaviour {
	public GameObject target;
	public float shiftX;
	public float shiftY;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void  Update () {

        if (target == null)
            return;

        Vector2 guipos = GetComponent<RectTransform>().position;
        Vector2 uipos = RectTransformUtility.WorldToScreenPoint(Camera.main, target.transform.TransformPoint(Vector3.zero)+new Vector3(shiftX, shiftY));

        // The mirrored offset; only its x is used, as the fallback when the element would cross
        // the right edge.
        Vector2 uiposright = RectTransformUtility.WorldToScreenPoint(Camera.main, target.transform.TransformPoint(Vector3.zero) + new Vector3(-shiftX,- shiftY));
        guipos.x = uipos.x;
        guipos.y = uipos.y;

        if (target.name[0] == 'p')
        {
            var canvas = GameObject.Find("Canvas");

            RectTransform rt = canvas.GetComponent<RectTransform>();
            RectTransform ui = GetComponent<RectTransform>();
            Vector2 viewTopRight = RectTransformUtility.WorldToScreenPoint(Camera.main,new Vector3(Camera.main.transform.position.x+aspectset.horzExtent, Camera.main.transform.position.y + aspectset.vertExtent, Camera.main.transform.position.z));
            
             Debug.Log(ui.rect.width* ui.transform.localScale.x * rt.transform.localScale.x+","+viewTopRight.x+  "," + guipos.x);

            // Width in screen units is the rect width times the element's scale and the canvas
            // scale: 200 × 1 × 0.5 gives 100, so the flip happens once x is past the right edge
            // minus 50.
            var width = ui.rect.width * ui.transform.localScale.x * rt.transform.localScale.x;
            var height= ui.rect.height *ui.transform.localScale.y *rt.transform.localScale.y;
            if (guipos.x + width / 2 > viewTopRight.x)
            {

                guipos.x = uiposright.x;
                

            }

            if (guipos.y + height / 2 > viewTopRight.y)
            {
                // Clamps y so the element's upper half ends at the view's top edge.
                guipos.y = viewTopRight.y - height / 2;
                
            }
        }
        else
        {

        }
        GetComponent<RectTransform>().position = guipos;



    }
}
