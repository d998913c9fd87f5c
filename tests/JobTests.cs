/*
 * Plays the example through Game.Launch and Game.Do as typed lines would, then asserts on the text
 * that show returns, on saved PlayerPrefs values and on static ControlStats fields. Launch writes
 * its key=value arguments to a new temporary file and points PLAYERPREFS at it, so each test
 * starts from its own saved values; calling Game.Launch directly keeps the current file, which is
 * how tests check what survives a restart. Input, time scale, ControlStats and the engine's object
 * list are static and shared by all tests, so they must not run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the example's scene with its own saved values and plays it through typed lines.
public class JobTests
{
	static void Launch(params string[] prefs)
	{
		// An empty prefs list leaves the file empty, so every GetInt starts at 0; the new path
		// also makes PlayerPrefs reload.
		var file = Path.GetTempFileName();
		File.WriteAllLines(file, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS", file);
		Game.Launch();
	}

	static string Do(params string[] lines) { return string.Concat(lines.Select(Game.Do)); }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Counts active objects with exactly that name; copies keep their prefab's name and the prefab
	/// sits in the inactive Prefabs, so Count("Cube") counts only copies in play.
	/// </summary>
	static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }
	static SpawnCube Spawner() { return Find("Spawner").GetComponent<SpawnCube>(); }

	// PLAY, then a tap that starts the spawners; the player is kept at its height.
	static void Play()
	{
		Do("click PLAY", "wait 0.2", "click PlayZone");
		// The chained assignment zeroes the vertical speed, then the gravity.
		Find("Player").rigidbody2D.gravityScale = Find("Player").rigidbody2D.velocity.y = 0;
	}

	static GameObject Put(GameObject prefab, float ahead)
	{
		return (GameObject)Object.Instantiate(prefab, Find("Player").transform.position + new Vector3(ahead, 0, 0), Quaternion.identity);
	}

	[Fact]
	public void LoadScreenShowsOnFirstStartOnlyAndSoundIsOn()
	{
		Launch();
		Assert.Contains("LoadScreen", Do("show"));
		Assert.Contains("music: on", Do("wait 2.9", "show"));
		// The load screen is there at launch and still 2.9 s later, but gone 0.2 s after that.
		Assert.DoesNotContain("LoadScreen", Do("wait 0.2", "show"));
		// Game.Launch alone keeps the same prefs file, so this second start is not a first launch.
		Game.Launch();
		Assert.DoesNotContain("LoadScreen", Do("show"));
		Assert.Equal(1, Pref("IsAudio"));
	}

	[Fact]
	public void PlaySlidesTheMenuOffAndATapStartsTheSpawners()
	{
		Launch();
		Do("click PLAY");
		Assert.Equal(-30, Find("Menu").rigidbody2D.velocity.x);
		Assert.True(Find("Menu").GetComponent<AudioSource>().isPlaying);
		Assert.False(ControlStats.IsPlaying);
		// 0.12 s is 7 frames (7.2 rounded); the run counts as playing only after them.
		Do("wait 0.12");
		Assert.True(ControlStats.IsPlaying);
		Do("wait 4");
		Assert.Equal(0, Count("Cube"));
		Do("click PlayZone", "wait 2");
		Assert.True(Count("Cube") > 0);
	}

	[Fact]
	public void UpgradeSpendsThePriceUpToMax()
	{
		Launch("Coins=250");
		var shown = Do("click Upgrade", "wait 0.02", "show");
		// 250 coins pay the price of 100, leaving 150, and the next price becomes 200; the second
		// click, 150 against 200, changes nothing.
		Assert.Equal(new[] { 150, 1, 200 }, new[] { Pref("Coins"), Pref("GunLevel"), Pref("Price") });
		Assert.Contains("X200", shown);
		Assert.Contains("A bit more firepower", shown);
		Assert.True(Find("Player").GetComponent<GunSelector>().Guns[1].activeSelf);
		Do("click Upgrade");
		Assert.Equal(new[] { 150, 1, 200 }, new[] { Pref("Coins"), Pref("GunLevel"), Pref("Price") });

		Launch("Coins=1000", "GunLevel=5", "Price=600");
		shown = Do("click Upgrade", "show");
		Assert.Equal(1000, Pref("Coins"));
		Assert.Contains("PriceUp: MAX", shown);
		Assert.DoesNotContain("CoinIcon", shown);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesAndSoundsFollowIsAudio()
	{
		Launch();
		var shown = Do("click SoundController", "show");
		Assert.Contains("music: off", shown);
		Assert.Contains("Off", shown);
		Assert.Equal(0, Pref("IsAudio"));
		Do("click PLAY");
		Assert.False(Find("Menu").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("music: on", Do("click SoundController", "show"));
		Assert.Equal(1, Pref("IsAudio"));
		Launch("FirstLaunch=1", "IsAudio=0");
		Assert.Contains("music: on", Do("click SoundController", "show"));
	}

	[Fact]
	public void OneProTipIsShown()
	{
		Launch();
		// Exactly one show line may start with the pro tip prefix.
		Assert.Single(Do("show").Split('\n'), l => l.StartsWith("ProUp: Pro Tip: "));
	}

	[Fact]
	public void HoldingThePlayZoneWhilePlayingLiftsThePlayer()
	{
		Launch();
		var body = Find("Player").rigidbody2D;
		Do("hold PlayZone 0.3");
		Assert.True(body.velocity.y < 0);
		Do("click PLAY", "wait 0.2", "click PlayZone");
		Assert.Equal(10, body.velocity.x);
		Assert.True(body.velocity.y < 0);
		Do("hold PlayZone 0.3");
		Assert.Equal(5, body.velocity.y);
		// Holding while playing gives an upward speed of 5 over a forward speed of 10; SpeedUp 2
		// raises the forward speed to 12.
		ControlStats.SpeedUp = 2;
		Do("wait 0.02");
		Assert.Equal(12, body.velocity.x);
	}

	[Fact]
	public void SpawnersFollowTheGatesAndStopForTheBossAt60()
	{
		Launch();
		Do("click PLAY", "wait 0.2", "click PlayZone", "wait 4");
		foreach (var name in new[] { "Cube", "BonusFire", "Coin", "Wall" })
			Assert.True(Count(name) > 0, name);
		// Wall counts in 12 s after a 3 s settle: 4, 8 and 16 are 12 divided by 3, by 1.5 and by
		// 0.75, with one either way allowed.
		foreach (var (gates, walls) in new[] { (0, 4), (20, 8), (50, 16) })
		{
			ControlStats.Gates = gates;
			Do("wait 3");
			int before = Count("Wall");
			Do("wait 12");
			Assert.InRange(Count("Wall") - before, walls - 1, walls + 1);
		}
		ControlStats.Gates = 60;
		Do("wait 0.1");
		Assert.Equal(1, Count("Boss"));
		Do("wait 3");
		// Three seconds after the boss appears, no other body lies more than 10 units ahead of the
		// player.
		Assert.DoesNotContain(Object.FindObjectsOfType<Rigidbody2D>(), b => b.name != "Boss" && b.transform.position.x > Find("Player").transform.position.x + 10);
	}

	[Fact]
	public void GatesScoreAndAreNumberedInOrderEachRun()
	{
		Launch();
		Play();
		Put(Spawner().Wall, 2);
		Do("wait 0.3");
		Put(Spawner().Wall, 2);
		Do("wait 0.3");
		Assert.Equal(new[] { 2, 2 }, new[] { ControlStats.Score, ControlStats.Gates });
		Assert.Equal(new[] { "1", "2" }, Object.FindObjectsOfType<GatePass>().Select(g => g.Number.text));
		// A new launch numbers gates from 1 again.
		Game.Launch();
		Put(Spawner().Wall, 2);
		Do("wait 0.1");
		Assert.Equal("1", Object.FindObjectsOfType<GatePass>().Single().Number.text);
	}

	[Fact]
	public void CoinsAddOneToFiveAndGo()
	{
		Launch();
		var coin = Put(Spawner().Coin, 1);
		Do("wait 0.1");
		Assert.InRange(Pref("Coins"), 1, 5);
		Assert.False(coin.GetComponent<SpriteRenderer>().enabled);
		Assert.True(coin.GetComponent<AudioSource>().isPlaying);
		Do("wait 0.2");
		// A destroyed object equals null through the engine's == operator, so this checks that the
		// coin was removed.
		Assert.True(coin == null);
	}

	[Fact]
	public void FiresAddTenAmmo()
	{
		Launch();
		Put(Spawner().BonusFire, 1);
		Do("wait 0.1");
		Assert.Equal(10, ControlStats.Fires);
		Assert.Null(Find("Fire"));
	}

	[Fact]
	public void SpeedUpsAddSpeedKeptWithin12()
	{
		Launch();
		Play();
		var player = Find("Player").transform;
		// From 59, the marker at 60 overlaps once the centres are under 1 apart, which the forward
		// motion gives within three frames.
		player.position = new Vector3(59, 0, 0);
		Do("wait 0.05");
		Assert.Equal(1, ControlStats.SpeedUp);
		ControlStats.SpeedUp = 11.5f;
		player.position = new Vector3(119, 0, 0);
		Do("wait 0.05");
		// 11.5 plus 1 gives 12.5, held to 12.
		Assert.Equal(12, ControlStats.SpeedUp);
	}

	[Fact]
	public void HudShowsScoreBestCoinsAndFires()
	{
		Launch("Coins=7", "Score=30");
		ControlStats.Fires = 10;
		ControlStats.Score = 3;
		var shown = Do("wait 0.02", "show");
		foreach (var text in new[] { "score: 3", "best: 30", "CoinUp: x 7", "FiresUp: x 10" })
			Assert.Contains(text, shown);
	}

	[Fact]
	public void TimeSlowHalvesTimeForCoins()
	{
		Launch("Coins=2");
		Play();
		Do("click TimeSlow");
		Assert.Equal(0.5f, Time.timeScale);
		Do("wait 0.15");
		// A slow-down costs one coin, so 2 become 1; once the coins run out, time is back at 1 and
		// a further click leaves it there.
		Assert.Equal(1, Pref("Coins"));
		Do("click TimeSlow");
		Assert.Equal(1, Time.timeScale);
		Do("click TimeSlow", "wait 0.2");
		Assert.Equal(new[] { 0f, 1f }, new[] { Pref("Coins"), Time.timeScale });
		Do("click TimeSlow");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheGunOfTheLevelShows()
	{
		Launch("GunLevel=2");
		ControlStats.Fires = 10;
		var shown = Do("wait 0.02", "show");
		Assert.Contains("Revolver, Gun2", shown);
		ControlStats.Fires = 0;
		Assert.DoesNotContain("Revolver", Do("wait 0.02", "show"));
		Launch("GunLevel=5");
		ControlStats.Fires = 10;
		shown = Do("wait 0.02", "show");
		Assert.Contains("GodsMind, Gun5", shown);
		Assert.DoesNotContain("Revolver", shown);
	}

	[Fact]
	public void GroundIsReplacedAheadAndEnemiesBehindArePushedOutAndRemoved()
	{
		Launch();
		Do("wait 1");
		Assert.Equal(0, Count("Ground"));
		Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name.StartsWith("Ground") && Math.Abs(t.position.x - 34.13333f) < 0.01f);
		// 9.2 behind the player puts the cube 0.8 from the DeathBox at -10; Overlap needs 0.8 * 2
		// = 1.6 < 1 + 1, so they touch at once.
		var cube = Put(Spawner().Obstacle, -9.2f);
		Do("wait 0.05");
		Assert.Equal(-15, cube.rigidbody2D.velocity.x);
		Do("wait 0.3");
		Assert.True(cube == null);
	}

	[Fact]
	public void HittingACubeEndsOnTheDeathScreenWithScoreRankAndBack()
	{
		// Scores 20 and 21 sit either side of the rank change at index 21.
		foreach (var (score, rank) in new[] { (20, ">\"Rookie "), (21, ">\"Ace ") })
		{
			Launch();
			Play();
			ControlStats.Score = score;
			Put(Spawner().Obstacle, 1);
			var shown = Do("wait 0.5", "show");
			Assert.True(ControlStats.IsDead);
			Assert.Contains("ScoreUp: Your score is 9", shown);
			shown = Do("wait 1.2", "show");
			Assert.Contains("ScoreUp: Your score is " + score, shown);
			Assert.Contains(rank, shown);
			Assert.Null(Find("Back"));
			Do("wait 0.5");
			Assert.NotNull(Find("Back"));
		}
	}

	[Fact]
	public void TheBestScoreIsKeptWhenBeaten()
	{
		Launch("Score=10");
		ControlStats.Score = 12;
		// One frame with 12 saves it as best; the lower 5 afterwards leaves 12.
		Do("wait 0.02");
		ControlStats.Score = 5;
		Do("wait 0.02");
		Game.Launch();
		Assert.Contains("best: 12", Do("wait 0.02", "show"));
	}

	[Fact]
	public void AGunWithAmmoShootsCubesDownAndNoneWithout()
	{
		Launch();
		Play();
		var cube = Put(Spawner().Obstacle, 6);
		cube.rigidbody2D.velocity = new Vector2(10, 0);
		Do("wait 1");
		Assert.Equal(0, Count("Bullet"));
		ControlStats.Fires = 10;
		Do("wait 1");
		Assert.True(cube == null);
		// At the level-0 fire rate of 0.3, one second fires about four single-barrel shots,
		// leaving 5 to 7 of the 10 fires; two shots of damage 1 use up a cube's default health of
		// 2.
		Assert.InRange(ControlStats.Fires, 5, 7);
	}

	[Fact]
	public void GiantsFrom20GatesTakeTwoHitsMore()
	{
		Launch();
		Do("click PLAY", "wait 0.2", "click PlayZone");
		ControlStats.Gates = 20;
		Do("wait 13");
		// A giant's health of 4 is the default 2 plus 2.
		Assert.Contains(Object.FindObjectsOfType<EnemyHealth>(), h => h.Health == 4);
	}

	[Fact]
	public void TheBossShotDownEndsOnTheWinScreen()
	{
		Launch();
		Play();
		ControlStats.Gates = 60;
		ControlStats.Fires = 100;
		ControlStats.Score = 5;
		// Each wait 0.02 is one frame, so at most 600 frames, 10 s of game time.
		for (int frame = 0; frame < 600 && !ControlStats.BossDead; frame++)
			Do("wait 0.02");
		Assert.True(ControlStats.BossDead);
		Assert.False(ControlStats.IsDead);
		Assert.Contains("WinScoreUp: Your score is 5", Do("wait 0.3", "show"));
		Assert.True(Find("BossDeadSound").GetComponent<AudioSource>().isPlaying);
		Assert.Null(Find("Reset"));
		Do("wait 1");
		Assert.NotNull(Find("Reset"));
		Assert.NotNull(Find("ToMenu"));
	}

	static void AtTheMenuAfter(string click)
	{
		Do(click, "wait 0.02");
		Assert.Equal(0, Find("Menu").transform.localPosition.x);
		Assert.False(ControlStats.IsPlaying);
		// A fresh run at the menu: the score is back to 0 and the 40 saved coins are untouched.
		Assert.Equal(new[] { 0, 40 }, new[] { ControlStats.Score, Pref("Coins") });
	}

	[Fact]
	public void InfoShowsTheInfoScreenAndBackReturnsToTheMenu()
	{
		Launch("Coins=40");
		Do("click INFO", "wait 0.12");
		Assert.NotNull(Find("InfoScreen"));
		AtTheMenuAfter("click Back");
	}

	[Fact]
	public void BackAfterADeathAndResetOrToMenuAfterAWinStartAFreshRun()
	{
		foreach (var button in new[] { "Back", "Reset", "ToMenu" })
		{
			Launch("Coins=40");
			Play();
			ControlStats.Score = 3;
			if (button == "Back")
				Put(Spawner().Obstacle, 1);
			else
				ControlStats.BossDead = true;
			Do("wait 2");
			AtTheMenuAfter("click " + button);
		}
	}

	[Fact]
	public void OneMusicPlayerOutlastsLoadsAndTheButtonStillTogglesIt()
	{
		Launch();
		Do("click INFO", "wait 0.2", "click Back", "wait 0.1", "click INFO", "wait 0.2", "click Back", "wait 0.1");
		// Going to the info screen and back twice must still leave a single SoundControl.
		Assert.Single(Object.FindObjectsOfType<SoundControl>());
		Assert.EndsWith("music: on\n", Do("show"));
		Assert.EndsWith("music: off\n", Do("click SoundController", "show"));
		Assert.EndsWith("music: on\n", Do("click SoundController", "show"));
	}
}
