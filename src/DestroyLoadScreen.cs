/*
 * Shows the Load object for three seconds only while the saved LoadScreen key is 0 or missing,
 * then sets it to 1; otherwise it hides the object.
 */
using UnityEngine;

public class DestroyLoadScreen : MonoBehaviour {
	public GameObject Load;

	void Start () {
		if(PlayerPrefs.GetInt("LoadScreen") == 0)
		{
			PlayerPrefs.SetInt("LoadScreen",1);
			Load.SetActive(true);
			Destroy(Load,3);
		}else
		{
			Load.SetActive(false);
		}


	}


}
