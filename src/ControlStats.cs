/*
 * Keeps shared game state in static fields: flags reset in Awake, counters and SpeedUp zeroed in
 * Start, and each frame SpeedUp is clamped and slow time disabled after death.
 */
using UnityEngine;

public class ControlStats : MonoBehaviour {

    public static float SpeedUp = 1f;

    public static int Score;
    public static int Fires;
    public static int Gates;

    public static bool IsPlaying;
    public static bool TimeSlowable;
    public static bool IsDead;
    public static bool Boss;
    public static bool BossDead;

    void Awake()
    {
        Boss = false;
        TimeSlowable = false;
        IsPlaying = false;
        IsDead = false;
        BossDead = false;
    }
    // Use this for initialization
    void Start () {
        SpeedUp = 0f;
        Score = 0;
        Fires = 0;
        Gates = 0;
    }
	
	// Update is called once per frame
	void Update () {
        // Clamps to 0..12 by the next frame, so pickups adding past 12 (e.g. 11 + 2) end at 12.
        if (SpeedUp >= 12f)
        {
            SpeedUp = 12f;
        }

        if (SpeedUp <= 0f)
        {
            SpeedUp = 0f;
        }

        if (IsDead)
        {
            TimeSlowable = false;
        }
	}
}
