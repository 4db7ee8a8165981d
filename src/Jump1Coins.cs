using UnityEngine;

/// <summary>
/// A falling coin that destroys itself once TLOF.top exceeds the camera height.
/// </summary>
public class Jump1Coins : MonoBehaviour {
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        DorvoTra_LiveOnFrame TLOF = new DorvoTra_LiveOnFrame();
        Bounds bound = new Bounds();
        bound = this.GetComponent<CircleCollider2D>().bounds;
        TLOF.GetPosOnFrame(bound);
        if (TLOF.top > GetSizeMinigameCamera.height) {
            Destroy(this.gameObject);
        }
    }
}
