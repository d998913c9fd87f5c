/*
 * Keeps one persistent music player across scenes and lets the player toggle it by clicking the
 * SoundController object. Awake registers the first instance and destroys later ones, sets the
 * saved IsAudio flag to on at first launch, and then sets playback and the On/Off icons from that
 * flag. Update switches the volume between 0 and 0.5, saves the choice and records the playback
 * time in a static field.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {
	/// <summary>
	/// The first instance keeps itself as Sound across scenes; later ones destroy themselves.
	/// </summary>
	public static SoundControl Sound;
	public GameObject On;
	public GameObject Off;
	static bool AudioOn;
	static float AudioTime;
	
	void Awake () {
		if(Sound == null)//Adapted from singleton 
		{
			DontDestroyOnLoad(this);
			Sound = this;
		}else if(Sound!= this)
		{
			Destroy(gameObject);
		}
		// A missing FirstLaunch key reads as 0, so audio defaults to on only the first time.
		if(PlayerPrefs.GetInt("FirstLaunch") == 0)
		{
			PlayerPrefs.SetInt("FirstLaunch",1);
			PlayerPrefs.SetInt("IsAudio",1);
		}
		if(PlayerPrefs.GetInt("IsAudio") == 0)
		{
			audio.Stop();
			audio.volume = 0;
			On.SetActive(false);
			Off.SetActive(true);
		}else if(!audio.isPlaying && PlayerPrefs.GetInt("IsAudio") == 1)
		{
			audio.Play ();
			On.SetActive(true);
			Off.SetActive(false);
		}
		if(audio.isPlaying)
		{
			// AudioTime is static and written at the end of each Update, so playback resumes from
			// the last recorded position.
			audio.time = AudioTime;
		}

	}

	Ray ray;
	RaycastHit hit;
	void Update () {
		//Clicking
	    if(Input.GetMouseButtonDown(0))
		   {

				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast (ray, out hit ))//If it hits an object. ANY object.
		   {
			if(hit.transform.name=="SoundController")
				{
				// Any volume above zero counts as on, so a click mutes the music and saves 0.
				// Otherwise the click restores 0.5, saves 1 and starts playback if it had stopped.
				if(audio.volume > 0)
				{
				audio.volume = 0;
					On.SetActive(false);
					Off.SetActive(true);
					PlayerPrefs.SetInt("IsAudio",0);
				}else if(audio.volume == 0 || AudioOn == false)
				{
				audio.volume = 0.5f;
					PlayerPrefs.SetInt("IsAudio",1);
					On.SetActive(true);
					Off.SetActive(false);
						if(!audio.isPlaying)
						{
							audio.Play ();
						}
				}
		    	}
		   }
			}
		AudioTime = audio.time;
	}

}
