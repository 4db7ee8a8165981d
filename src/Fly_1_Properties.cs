using UnityEngine;

public class Fly_1_Properties : MonoBehaviour
{
    /// <summary>
    /// The food compares this with "player" to decide the duck touched it.
    /// </summary>
    public string type;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
