/*
 * Shows the current score, the saved best score, the saved coin total and the fire count in paired
 * text meshes each frame, and saves a new best score.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public TextMesh CurrentUp;
	public TextMesh CurrentDown;
	public TextMesh BestUp;
	public TextMesh BestDown;
	public TextMesh CoinUp;
	public TextMesh CoinDown;
	public TextMesh FiresUp;
	public TextMesh FiresDown;
	
	void Update () {
		CurrentUp.text = "score: " + ControlStats.Score;
		CurrentDown.text = "score: " + ControlStats.Score;
		BestUp.text = "best: " + PlayerPrefs.GetInt("Score");
		BestDown.text = "best: " + PlayerPrefs.GetInt("Score");
		CoinUp.text = "x " + PlayerPrefs.GetInt("Coins");
		CoinDown.text = "x " + PlayerPrefs.GetInt("Coins");
		FiresUp.text = "x " + ControlStats.Fires;
		FiresDown.text = "x " + ControlStats.Fires;
		// The best score is saved the moment the current score passes it, not at the end of the
		// run.
		if(ControlStats.Score > PlayerPrefs.GetInt("Score"))
		{
			PlayerPrefs.SetInt("Score",ControlStats.Score);
		}



	}


}
