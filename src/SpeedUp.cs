/*
 * Adds Speed to the shared ControlStats.SpeedUp when a collider tagged "player" enters this
 * trigger.
 */
using UnityEngine;

public class SpeedUp : MonoBehaviour {

    public float Speed = 1f; 

	void OnTriggerEnter2D(Collider2D col)
	{
        if (col.transform.tag == "player")
        {
            ControlStats.SpeedUp = ControlStats.SpeedUp + Speed;
        }
	}
}
