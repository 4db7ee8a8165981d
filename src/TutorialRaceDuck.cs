/*
 * Controls the tutorial duck. Once started it runs right at a fixed speed. It stops at the fall
 * and win triggers, and when it touches the food it is placed next to it. Each of these triggers
 * reports back to the TutorialRace found on "EventSystem" through Clicked. After touching the
 * food, the duck eats as soon as it comes to rest, which starts the food's eat animation.
 */
using UnityEngine;

public class TutorialRaceDuck : MonoBehaviour 
{
	Rigidbody2D rig;
	float xSpeed;
	Vector3 startPos;
	TutorialRace system;
	public GameObject buttonDrag;
	TutorialRaceFood food;
	bool allowEat;
	public GameObject foodStand;
	void Start () 
	{
		xSpeed = 0;
		// SetStart moves the duck back to this scene-start position.
		startPos = this.transform.position;
		system = GameObject.Find ("EventSystem").GetComponent<TutorialRace> ();
		food = GameObject.Find ("food").GetComponent<TutorialRaceFood> ();
	}
	
	void Update () 
	{
		rig = this.GetComponent<Rigidbody2D> ();
		Vector2 vel = rig.velocity;
		// Horizontal speed is forced to xSpeed every frame; vertical speed is left to physics.
		vel.x = xSpeed;
		rig.velocity = vel;

		// Eating waits until both velocity components are exactly zero. Clearing allowEat first
		// means each food touch gives one Eat call.
		if (rig.velocity.x == 0) 
		{
			if(rig.velocity.y == 0)
			{
				if(allowEat)
				{
					this.allowEat = false;
					food.Eat();
					DuckSpriteAnimationControl.setPlay(this.gameObject, DuckSpriteAnimationControl.ActingList.eat, 1);
				}
			}
		}
	}
	public void Run()
	{
		xSpeed = 1.5f;
		DuckSpriteAnimationControl.setPlay (this.gameObject, DuckSpriteAnimationControl.ActingList.run, 0);
	}
	public void SetStart()
	{
		print ("Set Start");
		Vector3 scl = this.transform.localScale;
		// Taking the absolute value undoes any flip made in the food branch, so the duck faces its
		// normal way again.
		scl.x = Mathf.Abs(scl.x);
		this.transform.localScale = scl;
		this.transform.position = startPos;
		DuckSpriteAnimationControl.setPlay (this.gameObject, DuckSpriteAnimationControl.ActingList.stand, 0);
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name == "fall trigger")
		{
			// Destroying the trigger stops it from firing a second Clicked.
			Destroy (other.gameObject);
			xSpeed = 0;
			DuckSpriteAnimationControl.setPlay (this.gameObject, DuckSpriteAnimationControl.ActingList.fall, 1);
			system.Clicked();
		}
		else if(other.gameObject.name == "food")
		{
			// Makes the stand's box collider solid rather than a trigger, and ends any drag in
			// progress.
			this.foodStand.GetComponent<BoxCollider2D>().isTrigger = false;
			this.buttonDrag.GetComponent<TutorialRaceClicked>().Drop();
			this.buttonDrag.SetActive(false);
			Vector3 pos = this.transform.position;
			Vector3 foodPos = other.gameObject.transform.position;
			Vector3 scl = this.transform.localScale;
			// Places the duck 1 unit from the food on the side it came from. For example, duck at
			// x 3 and food at x 5 gives x 4 with no flip; duck at x 7 gives x 6 with scale x
			// negated.
			if (pos.x < foodPos.x)
			{
				pos.x = foodPos.x - 1;
			}
			else
			{
				scl.x = -scl.x;
				pos.x = foodPos.x + 1;
			}
			this.transform.localScale = scl;
			this.transform.position = pos;
			this.allowEat = true;
		}
		else if(other.gameObject.name == "win trigger")
		{
			Destroy (other.gameObject);
			xSpeed = 0;
			DuckSpriteAnimationControl.setPlay (this.gameObject, DuckSpriteAnimationControl.ActingList.stand, 1);
			system.Clicked();
		}
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		// Touching the ground always ends dragging. Touching the stand ends it only while the drag
		// button is active.
		if (coll.gameObject.name == "foodStand" && buttonDrag.activeSelf == true)
		{
			buttonDrag.GetComponent<TutorialRaceClicked>().Drop();
		}
		else if (coll.gameObject.name == "Ground")
		{
			print("HIT Ground");
			buttonDrag.GetComponent<TutorialRaceClicked>().Drop();
		}
	}
}
