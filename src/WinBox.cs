/*
 * Destroys any enemy or boss that enters its trigger.
 */
using UnityEngine;

public class WinBox : MonoBehaviour {
	

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "enemy" || col.tag == "boss")
		{
			Destroy(col.gameObject);
		}
	}
}
