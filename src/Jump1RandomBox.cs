/*
 * Hides one of two images at random, so each box shows only the other one.
 */
using UnityEngine;

public class Jump1RandomBox : MonoBehaviour {
    public GameObject b1;
    public GameObject b2;

    public void RandomImage () {
        if (Random.Range(1, 100) > 50) {
            this.b1.SetActive(false);
        }else {
            this.b2.SetActive(false);
        }
    }
}
