/*
 * Food pickup that removes itself when it drops below the "overbox" marker under the main camera,
 * or when a collider typed "player" touches it and it first adds its speed through DuckMaster's
 * Fly_1_Contro. Both paths end in _destroy.
 */
using UnityEngine;

public class Fly_1_Food : MonoBehaviour
{
    private Vector3 removePos;
    private Vector3 myPos;
    private GameObject system;
    private GameObject lineRemove;
    private GameObject duck;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        system = GameObject.Find("EventSystem");
        lineRemove = GameObject.Find("Main Camera/overbox");
        duck = GameObject.Find("DuckMaster");
    }

    // Update is called once per frame
    void Update()
    {
        removePos = lineRemove.transform.position;
        myPos = this.transform.position;
        // Only height is compared, so horizontal position never triggers removal.
        if (myPos.y < removePos.y)
        {
            _destroy();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        string type = other.gameObject.GetComponent<Fly_1_Properties>().type;
        if (type == "player")
        {
            duck.GetComponent<Fly_1_Contro>().addSpeed(this.speed);
            _destroy();
        }
    }

    private void _destroy()
    {
        // Shared by both removal paths, so every removed food lowers the EventSystem's food count
        // once.
        system.GetComponent<Fly_1_GameSystem>().reduceCountFood();
        Destroy(this.gameObject);
    }
}
