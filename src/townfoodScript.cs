/*
 * Controls one piece of food in the town. When it enters the foodStand trigger, it drops its
 * Rigidbody2D and becomes ready. From then on Update looks through ducks p0 to p5 and assigns the
 * first one waiting for food as its eater, then resumes the Animator. EatFinish gives the eater 30
 * energy experience and shows the "EN Lv Up" badge when the level rises. Remove hands the duck
 * back to waiting and destroys the food. Update also fades the badge every frame.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class townfoodScript : MonoBehaviour {
	public static GameObject havefood=null;
	public GameObject eater;
	public bool ready;
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject == GameObject.Find("foodStand")) {
			// Only the first entry with a body stops the food, so later entries do nothing.
			if(gameObject.GetComponents<Rigidbody2D>().Length>0){
		
			gameObject.GetComponent<Rigidbody2D>().velocity=Vector2.zero;
			Destroy(gameObject.GetComponent<Rigidbody2D>());
			ready=true;
			}
		}
		 
		
	}
	
	public void Pause(){
		
		Animator anim =GetComponent<Animator> ();

		anim.speed = 0;
	}
	
	public void Play(){
		
		Animator anim =GetComponent<Animator> ();
		
		anim.speed = 1;
	}

	public void EatFinish(){
		Debug.Log("Eater name :"+eater);
		GameObject image = eater.GetComponent<AttachImage>().image;
		DuckSpriteManagement dsm = image.GetComponent<DuckSpriteManagement>();
		string n =PlayerPrefs.GetString("duckData"+DuckCreator.duckGroupData[Convert.ToInt32(dsm.saveIndex)]+"_name");
		// currentsave must be set before the exp calls so that they read and write this duck's
		// data.
		AccessData.currentsave = int.Parse(DuckCreator.duckGroupData[int.Parse(dsm.saveIndex)].ToString()).ToString();
		
	
		int levelBefore = AccessData.ExptoLevel (AccessData.getExp (AccessData.typeEXP.expEN));
		AccessData.addExp(AccessData.typeEXP.expEN,30);

		if (AccessData.ExptoLevel (AccessData.getExp (AccessData.typeEXP.expEN)) > levelBefore) {
			GameObject g = GameObject.Find("EN Lv Up");
			g.transform.localScale = new Vector3(1,1,1);  
			// The badge is a UI element, so the duck's world position is converted to screen
			// space.
			Vector3 temps = Camera.main.WorldToScreenPoint(eater.transform.position);
			g.transform.position = temps;
			
			Color color = g.GetComponent<Image>().color;
			Color textcolor = g.transform.Find("Text").gameObject.GetComponent<Text>().color;
			color.a=1;
			textcolor.a=1;
			g.transform.Find("Text").gameObject.GetComponent<Text>().color =textcolor;
			g.GetComponent<Image>().color =color;
			
			
		}

		GameObject go = GameObject.Find("Duck Status Popup");

		
		Text t;
		t=go.transform.Find("Energy").Find("Number").GetComponent<Text>();
		t.text=""+AccessData.ExptoLevel( AccessData.getExp(AccessData.typeEXP.expEN));

		// Only the sprite is hidden; the object stays until Remove destroys it.
		gameObject.GetComponent<SpriteRenderer>().enabled = false;

		havefood = null;
	}

	public void Remove(){
		// Setting waitfood again with eat cleared makes townDuckAI hold the duck still in the
		// stand animation.
		eater.GetComponent<townDuckAI>().waitfood=true;
		eater.GetComponent<townDuckAI>().eat=null;

		Destroy(gameObject);
	}
	// Use this for initialization
	void Start () {
		eater = null;

		GameObject g = GameObject.Find("EN Lv Up");

		Vector3 temps = g.transform.position;
		// Hides the badge at zero scale, far above the screen, until a level-up shows it.
		temps.y = 100000;
		g.transform.localScale = new Vector3(0,0,0);  
		
		g.transform.position = temps;
	}
	
	// Update is called once per frame
	void Update () {
		GameObject g = GameObject.Find("EN Lv Up");
		if(g==null)return;
		Vector3 temps = g.transform.position;
		temps.y+=1;
		g.transform.position = temps;

		Color color =g.GetComponent<Image>().color;
		Color textcolor = g.transform.Find("Text").gameObject.GetComponent<Text>().color;
		// The badge rises 1 unit per frame and loses 0.25 alpha per second, so it fades from full
		// to clear in 4 seconds.
		color.a-=0.25f*Time.deltaTime;
		textcolor.a = color.a;
		g.transform.Find("Text").gameObject.GetComponent<Text>().color =textcolor;
		g.GetComponent<Image>().color =color;

			if(ready){
						// The scan stops at the first missing "p" name. The eater==null check
						// means only one duck is chosen.
						for (int i =0;i<6;	i++ ){
								GameObject d =GameObject.Find ("p"+i);
								 
								 if(d==null){
									break;
								 }								if(d.GetComponent<townDuckAI>().waitfood&&eater==null&&d.GetComponent<townDuckAI>().eat==null){
									 eater=d;
									 d.GetComponent<townDuckAI>().eat=gameObject;

									 Play();
								 }
							
						}

			}
	}
}
