/*
 * Has empty Start and Update methods, so it does nothing on its own.
 */
using UnityEngine;

public class Shop : MonoBehaviour {
	
	void Start () {
	
	}
	

	void Update () {
	
	}
}
