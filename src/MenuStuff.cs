/*
 * Runs the main menu. It shows the next gun upgrade's coin price and a description of the current
 * gun level, and it handles clicks found by raycasting from the mouse. PLAY and INFO both slide
 * the menu away by setting its rigidbody velocity to -MenuSpeed and play the click sound if audio
 * is on. After 0.1 s, PLAY marks the game as playing and INFO shows the info screen. Upgrade
 * spends coins to raise the saved GunLevel, which is capped at 5.
 */
using UnityEngine;

public class MenuStuff : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public float MenuSpeed;
	public GameObject Coin;
	public TextMesh PriceUp;
	public TextMesh PriceDown;
	public TextMesh DescriptionUp;
	public TextMesh DescriptionDown;
	public GameObject InfoScr;

	void Start () {
		InfoScr.SetActive(false);
		// A missing Price key reads as 0, so this guarantees the first upgrade costs at least 100.
		if(PlayerPrefs.GetInt("Price") < 100)
		{
			PlayerPrefs.SetInt("Price",100);
		}
	}

	void Update () {
		// Below level 5 the stored price is shown. At exactly 5 the price reads MAX and the coin
		// icon is hidden.
		if(PlayerPrefs.GetInt("GunLevel") < 5)//Price
		{
 		PriceUp.text = "X" + PlayerPrefs.GetInt("Price");
		PriceDown.text = "X" + PlayerPrefs.GetInt("Price");
		}else if(PlayerPrefs.GetInt("GunLevel") == 5)
		{
			PriceUp.text = "MAX";
			PriceDown.text = "MAX";
			Coin.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("GunLevel") == 0)//Descriptions
		{
			DescriptionUp.text = "< Better than nothing.";
			DescriptionDown.text = "< Better than nothing.";
		}
		if(PlayerPrefs.GetInt("GunLevel") == 1)
		{
			DescriptionUp.text = "< A bit more firepower.";
			DescriptionDown.text = "< A bit more firepower.";
		}
		if(PlayerPrefs.GetInt("GunLevel") == 2)
		{
			DescriptionUp.text = "< x2 Damage";
			DescriptionDown.text = "< x2 Damage";
		}
		if(PlayerPrefs.GetInt("GunLevel") == 3)
		{
			DescriptionUp.text = "< Twin cannon.";
			DescriptionDown.text = "< Twin cannon.";
		}
		if(PlayerPrefs.GetInt("GunLevel") == 4)
		{
			DescriptionUp.text = "< What can be better than endless ammo?";
			DescriptionDown.text = "< What can be better than endless ammo?";
		}
		if(PlayerPrefs.GetInt("GunLevel") == 5)
		{
			DescriptionUp.text = "< Endless power";
			DescriptionDown.text = "< Endless power";
		}
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name=="PLAY")
				{
			Invoke("Play",0.1f);
			gameObject.rigidbody2D.velocity = new Vector2(-MenuSpeed,0);
			if(PlayerPrefs.GetInt("IsAudio") == 1)
			{
			audio.Play();
			}
				}
				// Needs enough coins and a level under 5. For example, 250 coins at price 100 and
				// level 2 becomes 150 coins, level 3 and a next price of 200.
				if(hit.transform.name=="Upgrade" && PlayerPrefs.GetInt("Coins") >= PlayerPrefs.GetInt("Price") && PlayerPrefs.GetInt("GunLevel") < 5)//Upgrade
				{
					PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - PlayerPrefs.GetInt("Price"));
					PlayerPrefs.SetInt("GunLevel",PlayerPrefs.GetInt("GunLevel") + 1);//Gun upgrade
					PlayerPrefs.SetInt("Price",PlayerPrefs.GetInt("Price") + 100);//Upgrade
					if(PlayerPrefs.GetInt("IsAudio") == 1)
					{
						audio.Play();
					}

				}

				if(hit.transform.name=="INFO")
				{

				
				// Info shows the info screen once the menu has slid off.
				Invoke("Info",0.1f);
				gameObject.rigidbody2D.velocity = new Vector2(-MenuSpeed,0);
				if(PlayerPrefs.GetInt("IsAudio") == 1)
				{
					audio.Play();
				}
				
				}
			}
		}

	}

	void Play()
	{

		// The player's touch controls and the spawner both wait for this flag.
		ControlStats.IsPlaying = true;
	}

	void Info()
	{
		InfoScr.SetActive(true);
	}




}
