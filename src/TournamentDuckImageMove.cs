/*
 * Lets the player drag a duck image onto one of three slots named "select0" to "select2" and
 * records the pick for each slot. Drag moves the image with the mouse, and DropOn tests it against
 * every slot, puts a copy of duckM in each slot it overlaps, then snaps the image back. The static
 * raceDuck and duckindex arrays are shared by all instances, and each instance's Start clears
 * them. Once all three slots are filled, the "B Start" object's x scale is set to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class TournamentDuckImageMove : MonoBehaviour {

    public static GameObject[] raceDuck = new GameObject[3];
    /// <summary>
    /// Holds -1 for an empty slot, otherwise the last digit of the chosen texture's name plus one;
    /// a name ending in "2" gives 3.
    /// </summary>
    public static int[] duckindex=new int[3];
    public GameObject duckM;
    float startx;
    float starty;
	// Use this for initialization
	void Start ()
	{
	    // Saves the starting local position so DropOn can put the image back after every drop.
	    startx = transform.localPosition.x;
        starty = transform.localPosition.y;
	    raceDuck[0] = null;
        raceDuck[1] = null;
        raceDuck[2] = null;

        duckindex[0] = -1;
        duckindex[1] = -1;
        duckindex[2] = -1;
    }

    public void Down()
    {

    }
    public void Drag()
    {
        Vector3 v=transform.position;
        // Copies the mouse's screen coordinates straight into the world position and keeps z
        // unchanged.
        v.x = Input.mousePosition.x;
        v.y = Input.mousePosition.y;
        transform.position=v;
    }


    public void DropOn()
    {
        for (int i = 0; i < 3; i++)
        {      
            GameObject select = GameObject.Find("select" + i);
            Debug.Log(" = select" + i);
            Image slotImage = select.GetComponent<Image>();
            RawImage drag = GetComponent<RawImage>();
            // Adds rect.x, the rect's offset from its pivot, to the slot's position; a centred
            // 80x80 slot at (100,0) gives a rect from (60,-40) that is 80 by 80.
            Rect r1 = new Rect(slotImage.rectTransform.localPosition.x + slotImage.rectTransform.rect.x, slotImage.rectTransform.localPosition.y + slotImage.rectTransform.rect.y, slotImage.rectTransform.rect.width, slotImage.rectTransform.rect.height);
            // A 1x1 rect at the dragged image's position, so the overlap test works like a
            // point-in-slot check.
            Rect r2 = new Rect(drag.rectTransform.localPosition.x, drag.rectTransform.localPosition.y, 1, 1);


           
                if (r1.Overlaps(r2))
                {

                    // Removes the slot's previous duck, so each slot holds at most one copy.
                    if (raceDuck[i] != null)
                    {
                        GameObject.Destroy(raceDuck[i]);
                    }


                    GameObject newDuckM = GameObject.Instantiate(duckM);
                    // Puts the copy under duckM's parent, then moves it to the slot's local
                    // position.
                    newDuckM.transform.parent = duckM.transform.parent;
                    newDuckM.transform.localPosition = slotImage.transform.localPosition;
                    newDuckM.transform.localScale = duckM.transform.localScale;
                    RectTransform trans = newDuckM.GetComponent<RectTransform>();
                trans.sizeDelta = new Vector2(125, 125);
                    raceDuck[i] = newDuckM;

                    // Convert.ToInt32 throws a FormatException if the texture name does not end in
                    // a digit.
                    duckindex[i] = System.Convert.ToInt32(newDuckM.GetComponent<RawImage>().texture.name[newDuckM.GetComponent<RawImage>().texture.name.Length - 1].ToString())+1;
                    Debug.Log(duckindex[i]);
                }
           
        }
        if ((raceDuck[0] != null && raceDuck[1] != null && raceDuck[2] != null))
            {
                Vector3 p = GameObject.Find("B Start").transform.localScale;
                p.x = 1;
                GameObject.Find("B Start").transform.localScale = p;
            }

        // Snaps back whether or not a slot was hit.
        Vector3 v=transform.localPosition;
        v.x=startx;
        v.y=starty;
        transform.localPosition=v;

    }

    // Update is called once per frame
    void Update()
    {

        // Hides the shadow sprite of each focus point from 1 to 6 that has no child; nothing here
        // turns it back on.
        for (int i = 1; i < 7; i++)
        {
            GameObject focusPoint = GameObject.Find("Camera Focus Duck " + i);
            if (focusPoint.transform.childCount == 0)
            {
                GameObject.Find("BG_Duck_Available_Shadow" + i).GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }
}
