/*
 * Controls the food item. It starts hidden, with gravity and animation off; Show makes it fall,
 * and landing on "foodStand" parks it there. Landing and FinishEat each call the tutorial's
 * Clicked, and FinishEat then destroys the food.
 */
using UnityEngine;

public class TutorialRaceFood : MonoBehaviour 
{
	TutorialRace system;
	private Animator anim;
	Rigidbody2D rig;
	public GameObject foodStand1;
	public GameObject foodStand2;
	void Start () 
	{
		this.system = GameObject.Find ("EventSystem").GetComponent<TutorialRace> ();
		this.rig = GetComponent<Rigidbody2D> ();
		this.anim = GetComponent<Animator> ();
		anim.speed = 0;
		rig.gravityScale = 0;
		this.gameObject.SetActive (false);
	}
	void Update () 
	{
	}
	
	public void Eat()
	{
		anim.speed = 1;
		anim.Play ("food_tutorialRace");
	}
	public void Show()
	{
		this.gameObject.SetActive (true);
		rig.gravityScale = 1;
	}
	public void FinishEat()
	{
		system.Clicked ();
		Destroy (this.gameObject);
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		print (">>>>>>>><<<<<<<<<<<<<<<<<<" + coll.gameObject.name);
		if (coll.gameObject.name == "foodStand")
		{
			this.GetComponent<Rigidbody2D>().gravityScale = 0;
			// As a trigger, the food now reaches the duck's OnTriggerEnter2D, which checks for the
			// name "food".
			this.GetComponent<BoxCollider2D>().isTrigger = true;
			this.foodStand1.GetComponent<BoxCollider2D>().isTrigger = true;
			system.Clicked();
		}
	}
}
