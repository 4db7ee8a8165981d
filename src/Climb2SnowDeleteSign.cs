/*
 * Destroys any object that enters this trigger if its name equals signName; Start and Update are
 * empty.
 */
using UnityEngine;

public class Climb2SnowDeleteSign : MonoBehaviour
{
    public string signName;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == signName)
        {
            Destroy(other.gameObject);
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
