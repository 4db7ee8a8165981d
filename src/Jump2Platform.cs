using UnityEngine;

/// <summary>
/// Removes the platform once frame.left drops below minus its width, since bound.min.x - bound.max.x
/// is the negative width.
/// </summary>
public class Jump2Platform : MonoBehaviour {
    private DorvoTra_LiveOnFrame frame;
    // Use this for initialization
    void Start () {
        this.frame = new DorvoTra_LiveOnFrame();
    }
    
    // Update is called once per frame
    void Update () {
        Bounds bound = new Bounds();
        bound = this.GetComponent<MeshRenderer>().bounds;
        frame.GetPosOnFrame(bound);
        
        if (frame.left < bound.min.x - bound.max.x) {
            Destroy(this.gameObject);
        }
    }
}
