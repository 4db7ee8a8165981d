/*
 * Keeps one looping background-music object alive across scene loads and shares it through the
 * static me. Other instances either swap its clip or, with supSound set, hold a separate sound
 * whose Play sets the music to this instance's volume. Update restores full volume afterwards and
 * mutes or unmutes from the stored music setting.
 */
using UnityEngine;

public class SoundBackground : MonoBehaviour {
	public AudioClip sound;
	public bool supSound;
	public float volume;
	public static GameObject me;

	void Start(){
		if (!supSound){

			// Only the first non-sup instance becomes the music object, and DontDestroyOnLoad
			// keeps it and me valid in later scenes.
			if (me == null){
				gameObject.AddComponent<AudioSource>();
				gameObject.GetComponent<AudioSource>().clip = sound;
				gameObject.GetComponent<AudioSource>().loop = true;
				gameObject.GetComponent<AudioSource>().Play();
				
				gameObject.name = "mainMusic";
				me = gameObject;
				DontDestroyOnLoad(gameObject);
			}else if (me.GetComponent<AudioSource>().clip.name != sound.name){
				me.GetComponent<AudioSource>().Stop();
				me.GetComponent<AudioSource>().clip = sound;
				me.GetComponent<AudioSource>().Play();
				me.GetComponent<AudioSource>().volume = 1;
			}

		}else{
			gameObject.AddComponent<AudioSource>();
			gameObject.GetComponent<AudioSource>().clip = sound;
		}
	
		
		
	}

	public void Play(){
		print("play sound");
		me.GetComponent<AudioSource>().volume = volume;
		gameObject.GetComponent<AudioSource>().Play();
	}


	void Update () {
		try
		{
			// When this extra sound has finished and the music still sits at the volume Play set,
			// the music goes back to full volume.
			if (supSound && gameObject.GetComponent<AudioSource>().isPlaying == false && me.GetComponent<AudioSource>().volume == volume){
				me.GetComponent<AudioSource>().volume = 1;
			}

			if (PlayerPrefs.HasKey("setting_sound_music")){

				if (PlayerPrefs.GetString("setting_sound_music") == "false"){
					
					me.GetComponent<AudioSource>().mute = true;

					if (supSound){
						gameObject.GetComponent<AudioSource>().mute = true;
					}
				}else{
					me.GetComponent<AudioSource>().mute = false;
					
					if (supSound){
						gameObject.GetComponent<AudioSource>().mute = false;
					}
				}
				
			}
		}catch(System.Exception e){}



	}
}
