/*
 * Hides every gun at start, then each frame shows the gun at the saved GunLevel index and hides
 * the one just below it.
 */
using UnityEngine;

public class GunSelector : MonoBehaviour {
public GameObject[] Guns;



	void Start () {
		foreach(GameObject i in Guns)
		{
			i.SetActive(false);
		}
	
	}
	

	void Update () {
		// Guns must hold at least GunLevel + 1 entries, or this index fails.
		Guns[PlayerPrefs.GetInt("GunLevel")].SetActive(true);
		if(PlayerPrefs.GetInt("GunLevel") > 0)
		{
			Guns[PlayerPrefs.GetInt("GunLevel")-1].SetActive(false);
		}
	}

}
