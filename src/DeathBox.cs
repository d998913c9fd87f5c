/*
 * Any enemy or boss entering the trigger that has a 2D rigidbody gets its velocity set to 15 units
 * per second in the negative x direction.
 */
using UnityEngine;

public class DeathBox : MonoBehaviour {
	

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "enemy" || col.tag == "boss")
		{
			if(col.gameObject.rigidbody2D != null)
			{
				col.gameObject.rigidbody2D.velocity = new Vector2(-15,0);
			}
		}
	}
}
