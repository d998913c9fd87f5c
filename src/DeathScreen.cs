/*
 * Drives the end-of-run panels from the static ControlStats flags. Start hides both panels and
 * their buttons and picks one random low rank index (0–20) and one high rank index (21–40), so
 * Rank must hold at least 41 entries. While IsDead is set, Update counts the shown score up toward
 * ControlStats.Score, shows a rank picked by score, and reveals Back a second after the count
 * catches up. While BossDead is set, the win panel does the same and reveals Reset and ToMenu
 * instead. A click raycast on any of those buttons reloads the current scene.
 */
using UnityEngine;

public class DeathScreen : MonoBehaviour {
	public TextMesh ScoreUp;
	public TextMesh ScoreDown;
	public GameObject DeathScr;
	public GameObject Back;
	float ScoreCount;
	public TextMesh RankUp;
	public TextMesh RankDown;
	public string[] Rank;
	int BadRank;
	int GoodRank;
	public GameObject WinScr;
	public GameObject Reset;
	public GameObject ToMenu;
	public TextMesh WinScoreUp;
	public TextMesh WinScoreDn;
	float WinScoreCount;
	Ray ray;
	RaycastHit hit;
	

	void Start () {
		DeathScr.SetActive(false);
		WinScr.SetActive(false);
		Back.SetActive(false);
		ToMenu.SetActive(false);
		Reset.SetActive(false);
		BadRank = Random.Range(0,21);
		GoodRank = Random.Range(21,41);

	}
	

	void Update () {
		//Death screen
		if(ControlStats.IsDead)
		{
		DeathScr.SetActive(true);
		if(ScoreCount < ControlStats.Score)
		{
			// The expression reduces to 0.3 per frame. For example, a score of 10 takes about 34
			// frames to count up. With a score of 0 the guard is false, so the division by zero is
			// never reached.
			ScoreCount += ControlStats.Score*0.3f/ControlStats.Score;
		}
		ScoreUp.text = "Your score is " + Mathf.RoundToInt(ScoreCount);
		ScoreDown.text = "Your score is " + Mathf.RoundToInt(ScoreCount);

		// Scores up to 20 show the low rank and scores from 21 show the high rank, so exactly one
		// branch applies to any integer score.
		if(ControlStats.Score <= 20)
		{
			RankUp.text = ">" + '"'+Rank[BadRank]+'"';
			RankDown.text = ">" + '"'+Rank[BadRank]+'"';
		}
		if(ControlStats.Score >= 21)
		{
			RankUp.text = ">" + '"'+Rank[GoodRank]+'"';
			RankDown.text = ">" + '"'+Rank[GoodRank]+'"';
		}
			// The count only needs to come within one point. With a score of 0 this holds at once,
			// so Back appears after one second.
			if(ScoreCount > (ControlStats.Score - 1))
			{
				Invoke("BackActive",1f);

			}
		}

		//Death screen
		
		//Win screen
		if(ControlStats.BossDead)
		{
			WinScr.SetActive(true);
			if(WinScoreCount < ControlStats.Score)
			{
				// The win count climbs at 0.4 per frame, which is faster than the death count.
				WinScoreCount += ControlStats.Score*0.4f/ControlStats.Score;
			}
			WinScoreUp.text = "Your score is " + Mathf.RoundToInt(WinScoreCount);
			WinScoreDn.text = "Your score is " + Mathf.RoundToInt(WinScoreCount);
			
			if(WinScoreCount > (ControlStats.Score - 1))
			{
				Invoke("WinBackActive",1f);

			}
		}
		//Win screen

		// Back, Reset and ToMenu start a fresh run from the menu.
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name=="Back" || hit.transform.name=="Reset" || hit.transform.name=="ToMenu")
				{
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
	}

	void BackActive()
	{
		Back.SetActive(true);
	}

	void WinBackActive()
	{
		Reset.SetActive(true);
		ToMenu.SetActive(true);
	}
}
