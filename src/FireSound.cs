/*
 * When the player touches it, plays its sound if audio is on, adds ten to ControlStats.Fires,
 * hides Fire and destroys itself one second later.
 */
using UnityEngine;

public class FireSound : MonoBehaviour {
	public GameObject Fire;

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag =="player")
		{
			if(PlayerPrefs.GetInt("IsAudio") == 1)
			{
			audio.Play();
			}
			ControlStats.Fires = ControlStats.Fires + 10;
			Fire.SetActive(false);
			Destroy(this.gameObject,1);

		}
	}
}
