/*
 * Drives the ball the duck rides. It is pushed toward the current side while rising at speed, and
 * slows inside a matching "Slow L" or "Slow R" trigger. The arrow keys switch sides through Jump.
 * The duck sprite follows and faces the direction of travel. The object destroys itself once above
 * the camera frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Climb3Control : MonoBehaviour
{
	public GameObject duck;
	public float speed;
	public float reduceSpeed;
	public float jumpSpeed;
	private Rigidbody2D rig;
	private int side;
	private Vector3 lastPos;
	private float angle;
	private bool slowdown;
	private float delaySpeed;
	void OnTriggerEnter2D(Collider2D other){
		// Slowdown only starts when the zone matches the side the ball is heading to; leaving
		// either zone clears it.
		if(other.gameObject.name == "Slow L" && side == -1 ){
			slowdown =true;
		}
		else if(other.gameObject.name == "Slow R" && side == 1 ){
			slowdown =true;
		}
	}
	void OnTriggerExit2D(Collider2D other){

		if(other.gameObject.name == "Slow L" ){
			slowdown =false;
			
		}else if(other.gameObject.name == "Slow R" ){
			slowdown =false;
		}
		
	}
	void OnCollisionExit2D(Collision2D coll){
		if(slowdown){
			return;
		}
		// Unless slowed, leaving the wall on the side it is heading to kicks the ball outward with
		// a 30 impulse.
		if(coll.gameObject.name == "R" && side == 1 ){
			rig.AddForce(Vector2.right * 30,ForceMode2D.Impulse);

		}else if (coll.gameObject.name == "L" && side == -1 ){
			rig.AddForce(Vector2.left* 30,ForceMode2D.Impulse);
		}
	}
	// Use this for initialization
	void Start ()
	{
		rig = GetComponent<Rigidbody2D>();
		side = 1;
		lastPos = transform.position;
		angle = 0;
		slowdown = false;
		speed = 2;
		delaySpeed = 2;
		rig.AddForce(Vector2.right * 50);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector2 velocity = rig.velocity;
		if(slowdown){
			velocity.x = side;
			velocity.y = speed*reduceSpeed;
			
		}
		else{
			if (side == 1) {
				rig.AddForce(Vector2.right * 50);
			} else if (side == -1) {
				rig.AddForce(Vector2.left * 50);
			}
			velocity.y = speed;
		}
		rig.velocity = velocity;		
		
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			Jump ("left");
		} else if (Input.GetKeyDown (KeyCode.RightArrow)) {
			Jump ("right");
		}

		duck.transform.position = transform.position;
		float delta_y = lastPos.y - transform.position.y;
		float delta_x = lastPos.x - transform.position.x;
		// Gives the angle of the step from the new position back to the old one, offset by 90 so
		// the sprite faces along its motion. Rotation is skipped for purely vertical or horizontal
		// moves.
		float angle = Mathf.Atan2 (delta_y, delta_x) * 180 / Mathf.PI;
		if(delta_y != 0 && delta_x != 0){
			duck.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle + 90));
		}
		lastPos = transform.position;


		DorvoTra_LiveOnFrame frame = new DorvoTra_LiveOnFrame();
		Bounds bounds = new Bounds ();
		if (GetComponent<CircleCollider2D>()) {
			bounds = GetComponent<CircleCollider2D>().bounds;
		}
		frame.GetPosOnFrame (bounds);

		if (frame.top -1 > GetSizeMinigameCamera.height) {
			Destroy(gameObject);
		}
	}
	public void Jump(string id){

		Vector2 velocity = rig.velocity;
		// Clearing the x velocity makes the jump force start from no sideways motion.
		velocity.x = 0;
		rig.velocity = velocity;		
		slowdown = false;
		if(id == "left"){
			side = -1;
			rig.AddForce(Vector2.left * jumpSpeed);

		}else if(id == "right"){
			side = 1;
			rig.AddForce(Vector2.right * jumpSpeed);

		}
		Vector3 localScale = duck.transform.localScale;
		// The sign of side flips the duck horizontally while keeping its size.
		localScale.x = (Mathf.Abs(localScale.x)) * side;
		duck.transform.localScale = localScale;
	}
}
