/*
 * Keeps a marker at the top edge of the camera view every frame. It removes itself when its own
 * object enters its trigger.
 */
using UnityEngine;

public class Jump1Sign : MonoBehaviour {
    public GameObject own;

    void OnTriggerEnter2D (Collider2D other) {
        if (other.gameObject == own) {
            Destroy(this.gameObject);
        }
    }
    
    // Update is called once per frame
    void Update () {
        Vector3 camPos = Camera.main.transform.position;
        Vector3 myPos = this.transform.position;
        myPos.y = camPos.y + GetSizeMinigameCamera.height / 2;
        this.transform.position = myPos;
    }
}
