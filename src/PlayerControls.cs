/*
 * Moves the player at a constant horizontal speed of Speed plus ControlStats.SpeedUp, and sets an
 * upward velocity of JumpForce while a touch rests or moves on the PlayZone object during play. It
 * shows the GodsMind weapon at saved gun level 5; otherwise the Revolver is shown only while fires
 * remain. Touching an enemy or boss trigger sets ControlStats.IsDead.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour {
	public float JumpForce = 5;
	public float Speed = 10;
	private Vector2 Pvel;
	public GameObject Revolver;
	public GameObject GodsMind;
	Ray ray;
	RaycastHit hit;

	void Start () {
		if(PlayerPrefs.GetInt("GunLevel") != 5)
		{
			Revolver.SetActive(false);
			GodsMind.SetActive(false);
		}else if(PlayerPrefs.GetInt("GunLevel") == 5)
		{
			Revolver.SetActive(false);
			GodsMind.SetActive(true);
		}
		gameObject.rigidbody2D.velocity = new Vector2 (Speed + ControlStats.SpeedUp,0);
	}
	

	void Update () {

		Pvel = gameObject.rigidbody2D.velocity;
		// Only x is overwritten each frame, so gravity and jumps still shape y, while changes to
		// SpeedUp take effect at once.
		Pvel.x = Speed + ControlStats.SpeedUp;
		gameObject.rigidbody2D.velocity = Pvel;

		if(PlayerPrefs.GetInt("GunLevel") == 5)
		{
			GodsMind.SetActive(true);
		}

		// At level 5 with fires left, neither branch changes the Revolver, so it stays hidden as
		// Start left it.
		if(ControlStats.Fires >= 1 && PlayerPrefs.GetInt("GunLevel") != 5)
		{
			Revolver.SetActive(true);
		}else if(ControlStats.Fires < 1)
		{
			Revolver.SetActive(false);
		}
		//MOVEMENT
		
		if(Input.touchCount>0 && ControlStats.IsPlaying == true)
		{
			foreach (Touch Fin in Input.touches) {
				ray = Camera.main.ScreenPointToRay(Fin.position);
				if(Physics.Raycast (ray, out hit ))//If it hits an object. ANY object.
				{
					if(hit.transform.name=="PlayZone" && (Fin.phase == TouchPhase.Stationary || Fin.phase == TouchPhase.Moved))
					{





						// Velocity is set rather than added, so holding the touch keeps the player
						// rising at JumpForce instead of accelerating.
						gameObject.rigidbody2D.velocity = new Vector2(Speed + ControlStats.SpeedUp,JumpForce);
						
						
					}
				}
			}
			
		}
		//MOVEMENT

		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "enemy" || col.tag == "boss")
		{
			ControlStats.IsDead = true;
		}
	}
}
