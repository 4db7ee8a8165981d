using UnityEngine;

/// <summary>
/// A falling coin that destroys itself once frame.top exceeds the camera height.
/// </summary>
public class Jump1Coins : MonoBehaviour {
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame();
        Bounds bound = new Bounds();
        bound = this.GetComponent<CircleCollider2D>().bounds;
        frame.GetPosOnFrame(bound);
        if (frame.top > GetSizeMinigameCamera.height) {
            Destroy(this.gameObject);
        }
    }
}
