/*
 * Plays its audio once when created, if the saved audio flag is 1.
 */
using UnityEngine;

public class PlaySoundBossDead : MonoBehaviour {

	void Start () {
		if(PlayerPrefs.GetInt("IsAudio") == 1)
		{
			audio.Play();
		}
	}
	

	void Update () {
	
	}
}
