using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	public int Health = 2;

	// Sent by bullets, and with -2 to giants, which makes them two hits tougher.
	void TakeDamage(int Damage)
	{
		Health -= Damage;
		if(Health <= 0)
		{
			if(gameObject.tag == "boss")
			{
				ControlStats.BossDead = true;
			}
			Destroy(gameObject);
		}
	}
}
