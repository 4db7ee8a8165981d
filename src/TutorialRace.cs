/*
 * Runs a scripted race tutorial as a numbered sequence of steps: each Clicked call raises
 * countStep by one and applies that step's show/hide and reset actions. The duck and food scripts
 * call Clicked when the duck reaches a fall or win trigger, when the food lands on its stand and
 * when eating ends, so those events move the sequence on. Update starts a race: once the countdown
 * animation finishes, it lets the energy animator play and makes the duck run.
 */
using UnityEngine;
using System.Collections;

public class TutorialRace : MonoBehaviour 
{
	public GameObject txt1;
	public GameObject txt2;
	public GameObject txt3;
	public GameObject txt4;
	public GameObject board;
	public GameObject button;

	public GameObject duck;

	public GameObject countDown;

	public GameObject food;
	public GameObject enegy;
	public Fader fader;

	/// <summary>
	/// Playback speed given to the energy animator when a race starts: 0.7 for the first race, 0.3
	/// for the second.
	/// </summary>
	float enegySpeed;

	public GameObject DragButton;

	public static string nextScene;

	/// <summary>
	/// Starts at 1, so the first Clicked call runs step 2. Calls after step 10 match no branch and
	/// do nothing.
	/// </summary>
	int countStep;
	DuckSpriteAnimationControl duckAnim;
	void Start () 
	{
		enegy.GetComponent<Animator> ().speed = 0;
	    DragButton.SetActive(false);
		countDown.SetActive (false);
		txt2.SetActive (false);
		txt3.SetActive (false);
		txt4.SetActive (false);
		countStep = 1;
	}
	
	void Update () 
	{
		if (countDown.activeSelf == true)
		{
			// normalizedTime passes 1 once the countdown clip has played through once. The energy
			// animator stays frozen at speed 0 until then.
			if (countDown.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime > 1)
			{
				enegy.GetComponent<Animator> ().speed = enegySpeed;
				countDown.SetActive(false);
				duck.GetComponent<TutorialRaceDuck> ().Run ();
			}
		}
	}

	public void Clicked()
	{
		countStep ++;
		print ("countStep = " + countStep);
		if (countStep == 2) 
		{
			enegySpeed = 0.7f;
			countDown.SetActive(true);
			countDown.GetComponent<Animator>().Play("countDown_start_obj_SVG");
			txt1.SetActive(false);
			board.SetActive(false);
			button.SetActive(false);
		}
		else if (countStep == 3)
		{
			// After the duck falls, waits 2 seconds and then calls Clicked again, so step 4
			// follows on its own.
			StartCoroutine(Wait(2));
		}
		else if (countStep == 4)
		{
			fader.FadeIn();
			// Rewinds the energy clip to time 0 and freezes it, ready for the next race.
			enegy.GetComponent<Animator> ().Play ("enegy anim", 0, 0);
			enegy.GetComponent<Animator> ().speed = 0;
			button.SetActive(true);
			board.SetActive(true);
			txt2.SetActive(true);
			duck.GetComponent<TutorialRaceDuck>().SetStart();

		}
		else if (countStep == 5)
		{
			txt2.SetActive(false);
			board.SetActive(false);
			button.SetActive(false);
			food.GetComponent<TutorialRaceFood>().Show();
		}
		else if (countStep == 6)
		{
			board.SetActive(true);
			txt3.SetActive(true);
			DragButton.SetActive(true);
		}
		else if (countStep == 7)
		{
			fader.FadeIn();
			button.SetActive(true);
			txt3.SetActive(false);
			board.SetActive(false);
			duck.GetComponent<TutorialRaceDuck>().SetStart();
		}
		else if (countStep == 8)
		{
			enegySpeed = 0.3f;

			button.SetActive(false);
			countDown.SetActive(true);
			countDown.GetComponent<Animator> ().Play ("countDown_start_obj_SVG");
		}
		else if (countStep == 9)
		{
			enegy.GetComponent<Animator> ().speed = 0;
			txt4.SetActive(true);
			board.SetActive(true);
			button.SetActive(true);
		}
		else if (countStep == 10)
		{
			print ("Close Tutorial");
			// The scene loads only when nextScene is neither null nor empty; otherwise the last
			// step does nothing.
			if(nextScene != null && nextScene != string.Empty)
			{
				Application.LoadLevel(nextScene);
			}
		}
	}
	IEnumerator Wait(int sec)
	{
		yield return new WaitForSeconds (sec);
		Clicked ();
	}
}
