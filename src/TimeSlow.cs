/*
 * Lets the player halve game speed by touching the TimeSlow object during play while holding
 * coins, draining about six coins per real second while slowed. The slow ends when the coins run
 * out, when the object is touched again or on death. Physics steps are scaled along with time.
 */
using UnityEngine;

public class TimeSlow : MonoBehaviour {

	Ray ray;
	RaycastHit hit;
	float OriginalFixed;
	float CoinCounter;
	void Start () {
		CoinCounter = 0;
		Time.timeScale = 1f;
		// Each scene starts at normal speed with a 0.02 s physics step, which is then kept as the
		// baseline.
		Time.fixedDeltaTime = .02f;
		OriginalFixed = Time.fixedDeltaTime;
	}
	

	void Update () {
		//START SLOW
		if(Input.touchCount>0)
		{
			foreach (Touch Fin in Input.touches) {
				ray = Camera.main.ScreenPointToRay(Fin.position);
				if(Fin.phase == TouchPhase.Began)
				{
					if(Physics.Raycast (ray, out hit ))//If it hits an object. ANY object.
					{
						if(hit.transform.name=="TimeSlow" && ControlStats.IsPlaying == true && PlayerPrefs.GetInt("Coins") > 0)
						{

							// Each new touch on the object toggles the slow on or off. The shared
							// flag is in ControlStats.
							ControlStats.TimeSlowable = !ControlStats.TimeSlowable;
		
		
	
							if(ControlStats.TimeSlowable == true)
							{
								// Lerp with t = 1 returns its end value, so this sets 0.5. The
								// physics step is halved to 0.01 so steps stay as frequent in real
								// time.
								Time.timeScale= Mathf.Lerp(1f,0.5f,1);//0.5
								Time.fixedDeltaTime = OriginalFixed*.5f;//0.5
							}
							if(ControlStats.TimeSlowable != true)
							{
								Time.timeScale= Mathf.Lerp(0.5f,1f,1);
								Time.fixedDeltaTime = OriginalFixed;
							}
						
						
						}
					}
				}
			}
		}
		//END OF SLOW

		//Coinball
		
		if(ControlStats.TimeSlowable == true)
		{
			// Unscaled time makes the drain run in real time. At 60 fps it adds 0.1 per frame and
			// takes one coin about every ten frames. Any remainder is dropped when the counter
			// resets.
			CoinCounter += 6*Time.unscaledDeltaTime;//6 coins a second
			if(CoinCounter >=1)
			{
			CoinCounter=0;
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")-1);
			}
		}
		// Once the coins reach zero, the slow switches off and normal speed returns.
		if(Time.timeScale < 1 && PlayerPrefs.GetInt("Coins") <= 0 && ControlStats.TimeSlowable == true)
		{
			ControlStats.TimeSlowable = false;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = OriginalFixed*Time.timeScale;
		}
		//Coinball
		if(ControlStats.IsDead == true)
		{
			// Death always restores normal speed, whether or not the slow was on.
			Time.timeScale = 1f;
			Time.fixedDeltaTime = OriginalFixed*Time.timeScale;
		}
	}
}
