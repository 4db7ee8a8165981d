using UnityEngine;

/// <summary>
/// Adds no behaviour, because Start and Update are empty.
/// </summary>
public class CamStopRight : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
