/*
 * When a collider tagged player enters, plays the coin sound if the saved audio flag is 1, hides
 * the sprite, adds 1 to 5 coins to the saved total (the upper bound 6 is exclusive) and destroys
 * the coin 0.2 s later.
 */
using UnityEngine;

public class CoinPickup : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "player")
		{
			if(PlayerPrefs.GetInt("IsAudio") == 1)
			{
			audio.Play();
			}
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + Random.Range(1,6));
			Destroy(this.gameObject,0.2f);
		}
	}
}
