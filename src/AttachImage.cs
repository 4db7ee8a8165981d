using UnityEngine;

/// <summary>
/// Keeps the image offset by shiftX/shiftY. If the image is gone or unset, this object destroys
/// itself.
/// </summary>
public class AttachImage : MonoBehaviour
{
    public GameObject image;
    public float shiftX;
    public float shiftY;
    public bool dmode;
    // Start is called before the first frame update
    void Start()
    {
        EasyAccessBase.G0_setAlpha(this.gameObject, 0);
    }
    // Update is called once per frame
    void Update()
    {
        try
        {
            image.transform.position = transform.position + new Vector3(shiftX,shiftY);
        }
        catch
        {
            Destroy(gameObject);
        }
    }
}
