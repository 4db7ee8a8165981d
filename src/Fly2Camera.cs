using UnityEngine;

public class Fly2Camera : MonoBehaviour {
	float speed; // scene speed
	Fly2System systemClass; // make class to gain scene speed
	Rigidbody2D rig; // use rigidbody for forward the velocity

	// Use this for initialization
	void Start () {
		systemClass = GameObject.Find ("EventSystem").GetComponent<Fly2System> (); // get class Fly2system
		rig = GetComponent <Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame only x velocity is set, to sceneSpeed, while y keeps whatever the body has.
		speed = systemClass.sceneSpeed; // gain sceneSpeed from game system
		Vector2 temp = rig.velocity; // velocity is preSet
		temp.x = speed;
		rig.velocity = temp; // forward scene
	}
}
