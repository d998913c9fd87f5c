/*
 * Recycles the ground: a Foreground piece entering the trigger is destroyed and replaced by a
 * random one of Ground's first four prefabs, placed 34.13333 units further along x. Enemies and
 * bosses are destroyed.
 */
using UnityEngine;

public class GroundMover : MonoBehaviour {
public GameObject[] Ground;
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.transform.tag=="Foreground")
		{
			Destroy(col.gameObject);
			// The upper bound is exclusive, so this picks 0 to 3 and Ground needs at least four
			// entries.
			int RandomGround = Random.Range(0,4);
			Instantiate (Ground[RandomGround], col.transform.position + new Vector3(34.13333F,0,0), Quaternion.identity);
		}
		if(col.transform.tag == "enemy" || col.tag == "boss")
		{
			Destroy(col.gameObject);
		}
	}


	void Update () {
	
	}
}
