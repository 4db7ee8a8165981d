/*
 * Plays one of six effect clips on an AudioSource that Start adds, so Start must run before Play.
 * Play picks the clip by number, and an unmatched number or a null clip leaves the previous clip
 * in place.
 */
using UnityEngine;


public class SoundEff : MonoBehaviour 
{
	
	public AudioClip soundEff1;
	public AudioClip soundEff2;
	public AudioClip soundEff3;
	public AudioClip soundEff4;
	public AudioClip soundEff5;
	public AudioClip soundEff6;


	// Use this for initialization
	void Start () 
	{
		gameObject.AddComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	public void Play(int soundNumber)
	{
		if (soundNumber == 1 && soundEff1 != null)
		{
			gameObject.GetComponent<AudioSource>().clip = soundEff1;
			
		} else if (soundNumber == 2 && soundEff2 != null)
		{
			gameObject.GetComponent<AudioSource>().clip = soundEff2;
			
		} else if (soundNumber == 3 && soundEff3 != null)
		{
			gameObject.GetComponent<AudioSource>().clip = soundEff3;
			
		} else if (soundNumber == 4 && soundEff4 != null)
		{
			gameObject.GetComponent<AudioSource>().clip = soundEff4;
			
		} else if (soundNumber == 5 && soundEff5 != null)
		{
			gameObject.GetComponent<AudioSource>().clip = soundEff5;
			
		} else if (soundNumber == 6 && soundEff6 != null)
		{
			gameObject.GetComponent<AudioSource>().clip = soundEff6;
			
		}
		

		
		// Plays only when the stored effects setting is the string "true"; on first use the key is
		// missing, so it is saved as "true" and the sound plays.
		if (PlayerPrefs.HasKey("setting_sound_effects")){
			if (PlayerPrefs.GetString("setting_sound_effects") == "true"){
				gameObject.GetComponent<AudioSource>().Play();
			}
			
		}else{
			PlayerPrefs.SetString("setting_sound_effects", "true");
			gameObject.GetComponent<AudioSource>().Play();
		}
		
		
	}
	
}
