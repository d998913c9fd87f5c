/*
 * Each gate numbers itself from a static counter when it starts. The counter restarts whenever a
 * gate is created while the score is zero. The player passing through adds one to both Score and
 * Gates.
 */
using UnityEngine;

public class GatePass : MonoBehaviour {
	public static int GateCount;
	public TextMesh Number;

	void Start () {
		if(ControlStats.Score == 0 && GateCount != 0)
		{
			GateCount = 0;
		}
		GateCount++;
		Number.text = ""+GateCount;
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "player")
		{
			ControlStats.Score++;
			ControlStats.Gates++;
			if(PlayerPrefs.GetInt("IsAudio") == 1)
			{
			audio.Play ();
			}
		}
	}
}
