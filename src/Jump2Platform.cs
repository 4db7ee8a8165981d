using UnityEngine;

/// <summary>
/// Removes the platform once TLOF.left drops below minus its width, since bound.min.x - bound.max.x
/// is the negative width.
/// </summary>
public class Jump2Platform : MonoBehaviour {
    private DorvoTra_LiveOnFrame j;
    // Use this for initialization
    void Start () {
        this.j = new DorvoTra_LiveOnFrame();
    }
    
    // Update is called once per frame
    void Update () {
        Bounds bound = new Bounds();
        bound = this.GetComponent<MeshRenderer>().bounds;
        j.GetPosOnFrame(bound);
        
        if (j.left < bound.min.x - bound.max.x) {
            Destroy(this.gameObject);
        }
    }
}
