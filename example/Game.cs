// Does Unity's part for the game: builds its one scene, runs 60 frames a second of game time and
// takes the player's actions from standard input, one a line:
// click NAME, hold NAME SECONDS, wait SECONDS, show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Builds the scene and runs its first frame before any line is read, so the first command already
// finds the menu's buttons.
Game.Launch();
string line;
while ((line = Console.ReadLine()) != null)
	Console.Write(Game.Do(line));
Application.Quit();

public static class Game
{
	public static void Launch()
	{
		// Quit comes first so that a second Launch, as the tests make, starts from an empty world:
		// it removes every object, those kept across loads too, and every pending timer.
		Application.Quit();
		// Build is the only level; LoadLevel merely records index 0, and the level is built at the
		// start of the next Frame.
		Application.levels = new Action[] { Build };
		Application.LoadLevel(0);
		// One frame with no touch: it builds the scene, then runs Awake, Start and Update once for
		// each script on an active object.
		Frames(1, null);
	}

	public static string Do(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// wait is tested before the name check because its second word is a number; any other line
		// with two or more words then answers "no NAME is shown" when no active object has that
		// name.
		if (w.Length == 2 && w[0] == "wait")
			Frames(Seconds(w[1]), null);
		else if (w.Length > 1 && GameObject.Find(w[1]) == null)
			return "no " + w[1] + " is shown\n";
		else if (w.Length == 2 && w[0] == "click")
			Frames(1, w[1]);
		else if (w.Length == 3 && w[0] == "hold")
			Frames(Seconds(w[2]), w[1]);
		else if (line.Trim() == "show")
			return Show();
		else
			return "say click NAME, hold NAME SECONDS, wait SECONDS or show\n";
		return "";
	}

	/// <summary>
	/// Seconds to whole frames at 60 a second, parsed with a dot whatever the locale: "0.3" gives
	/// 18, "0.02" gives 1.2, rounded to 1, and "0.005" gives 0, which runs no frame.
	/// </summary>
	static int Seconds(string s) { return (int)Math.Round(float.Parse(s, CultureInfo.InvariantCulture) * 60); }

	// A finger on the named object: it touches down (a mouse click too) on the first frame and then stays still.
	static void Frames(int count, string name)
	{
		for (int i = 0; i < count; i++)
		{
			// Looked up anew each frame, so if the held object is destroyed or deactivated
			// mid-hold, later frames have no touch and a zero position.
			var o = name == null ? null : GameObject.Find(name);
			// The offset from the camera, which the stub's ScreenPointToRay adds back: an object
			// at (7, 4) seen from a camera at (3, 0) gives (4, 4).
			Input.mousePosition = o == null ? new Vector3() : o.transform.position - Camera.main.transform.position;
			Input.mouseButtonDown = o != null && i == 0;
			Input.touches = o == null ? new Touch[0] : new[] { new Touch { position = Input.mousePosition, phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary } };
			Application.Frame();
		}
	}

	static string Show()
	{
		var cam = Camera.main.transform.position;
		// The view is 18 by 10 around the camera, so an object counts as seen when its box reaches
		// within 9 across and 5 up: the 2-wide TimeSlow button, 7 left of the camera, passes since
		// 7 < 9 + 1.
		Func<Transform, bool> seen = t => Math.Abs(t.position.x - cam.x) < 9 + t.localScale.x / 2 && Math.Abs(t.position.y - cam.y) < 5 + t.localScale.y / 2;
		var s = "";
		// Each text stands twice, Up and its shadow Down.
		foreach (var t in Object.FindObjectsOfType<TextMesh>().Where(t => t.text != "" && seen(t.transform) && !t.name.EndsWith("Down") && !t.name.EndsWith("Dn")))
			s += t.name + ": " + t.text + "\n";
		// Names come in creation order; a disabled renderer, or one on an inactive object, is left
		// out.
		s += "seen: " + string.Join(", ", Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.enabled && seen(r.transform)).Select(r => r.name)) + "\n";
		foreach (var m in Object.FindObjectsOfType<SoundControl>())
			s += "music: " + (m.audio.isPlaying && m.audio.volume > 0 ? "on" : "off") + "\n";
		return s;
	}

	// The scene, with the public fields set as the inspector would; parts: s sprite, c collider, b body, a audio.
	static GameObject Make(string name, GameObject parent, float x, float y, float w = 1, float h = 1, string tag = "Untagged", string parts = "")
	{
		var g = new GameObject(name) { tag = tag };
		// The parent is set before the local position, so x and y are offsets from the parent; a
		// null parent makes a root object.
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(w, h, 1);
		if (parts.Contains('s'))
			g.AddComponent<SpriteRenderer>();
		if (parts.Contains('c'))
			g.AddComponent<Collider2D>();
		if (parts.Contains('b'))
			g.AddComponent<Rigidbody2D>().gravityScale = 0;
		if (parts.Contains('a'))
			g.AddComponent<AudioSource>();
		return g;
	}

	// Buttons lie nearer the camera than the play area.
	static GameObject Button(string name, GameObject parent, float x, float y)
	{
		var b = Make(name, parent, x, y, 2, 1, parts: "sc");
		// z -2 lies in front of the PlayZone at -1, and the stub's Raycast picks the smallest z,
		// so a point over both hits the button.
		b.transform.localPosition = new Vector3(x, y, -2);
		return b;
	}

	// Adds the script with a text of its own for each of its TextMesh fields.
	static T Script<T>(GameObject g, GameObject texts = null) where T : MonoBehaviour, new()
	{
		var s = g.AddComponent<T>();
		// Each public TextMesh field gets a child named after the field, under texts when given,
		// else under g; Show prints that name before the text.
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(TextMesh)))
			f.SetValue(s, Make(f.Name, texts ?? g, 0, 0).AddComponent<TextMesh>());
		return s;
	}

	static void Build()
	{
		// Prefabs stays inactive, so its children get no Update or collisions and Find misses
		// them; Instantiate copies each object's own active flag and leaves the copy without a
		// parent, so copies of them are live.
		var prefabs = Make("Prefabs", null, 0, 0);
		prefabs.SetActive(false);
		var player = Make("Player", null, 0, 0, 1, 1, "player", "scb");
		player.rigidbody2D.gravityScale = 1;
		var controls = player.AddComponent<PlayerControls>();
		controls.Revolver = Make("Revolver", player, 0.7f, 0, parts: "s");
		controls.GodsMind = Make("GodsMind", player, 0.7f, 0, parts: "s");
		var bullet = Make("Bullet", prefabs, 0, 0, 0.3f, 0.2f, parts: "scb");
		bullet.rigidbody2D.velocity = new Vector2(30, 0);
		bullet.AddComponent<Bullet>();
		// Levels 0 to 5, as the shop tells: more firepower, x2 damage, twin cannon, endless ammo, GodsMind.
		var guns = player.AddComponent<GunSelector>().Guns = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			guns[i] = Make("Gun" + i, i < 5 ? controls.Revolver : controls.GodsMind, 0, 0, parts: "s");
			var gun = guns[i].AddComponent<Gun>();
			gun.Bullet = bullet;
			// By index: FireRate 0.3, 0.2, 0.2, 0.2, 0.2, 0.1; Damage 1, 1, 2, 2, 2, 3; Barrels 1,
			// 1, 1, 2, 2, 2; endless ammo only at 4 and 5.
			gun.FireRate = i == 0 ? 0.3f : i < 5 ? 0.2f : 0.1f;
			gun.Damage = i < 2 ? 1 : i < 5 ? 2 : 3;
			gun.Barrels = i < 3 ? 1 : 2;
			gun.EndlessAmmo = i >= 4;
		}

		var cam = Make("Main Camera", player, 0, 0, 1, 1, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<ControlStats>();
		cam.AddComponent<DestroyLoadScreen>().Load = Make("LoadScreen", cam, 0, 0, 18, 10, parts: "s");
		Make("PlayZone", cam, 0, 0, 18, 10, parts: "c").transform.localPosition = new Vector3(0, 0, -1);
		Script<TimeSlow>(Button("TimeSlow", cam, -7, -4));
		Script<Score>(Make("HUD", cam, 0, 4));

		var music = Make("Music", null, 0, 0, parts: "a");
		var sound = music.AddComponent<SoundControl>();
		sound.On = Make("On", music, 7, 4, parts: "s");
		sound.Off = Make("Off", music, 7, 4, parts: "s");
		Button("SoundController", music, 7, 4);

		var menu = Make("Menu", cam, 0, 0, parts: "ba");
		var stuff = Script<MenuStuff>(menu);
		stuff.MenuSpeed = 30;
		stuff.Coin = Make("CoinIcon", menu, -1.5f, 1.5f, 0.5f, 0.5f, parts: "s");
		Button("PLAY", menu, 0, 3);
		Button("Upgrade", menu, -3, 1.5f);
		Button("INFO", menu, 3, 1.5f);
		Script<ProTips>(menu);
		stuff.InfoScr = Make("InfoScreen", cam, 0, 0, 18, 10, parts: "s");
		Make("Info", stuff.InfoScr, 0, 1).AddComponent<TextMesh>().text = "Hold a finger on the screen to fly up. Pass the gates, dodge the cubes, collect fires to shoot.";
		Button("Back", stuff.InfoScr, 0, -3);

		var screens = Make("Screens", cam, 0, 0);
		var death = Make("DeathScr", screens, 0, 0, 18, 10, parts: "s");
		var end = Script<DeathScreen>(screens, death);
		end.DeathScr = death;
		end.WinScr = Make("WinScr", screens, 0, 0, 18, 10, parts: "s");
		// The two win-score texts move under WinScr, so they take its active state rather than
		// that of DeathScr.
		end.WinScoreUp.transform.parent = end.WinScoreDn.transform.parent = end.WinScr.transform;
		// A second Back: the info screen's Back was made first, and Find returns the first active
		// match in creation order.
		end.Back = Button("Back", death, 0, -3);
		end.Reset = Button("Reset", end.WinScr, -3, -3);
		end.ToMenu = Button("ToMenu", end.WinScr, 3, -3);
		Make("BossDeadSound", end.WinScr, 0, 0, parts: "a").AddComponent<PlaySoundBossDead>();
		// 41 ranks: 0 to 20 read "Rookie i" and 21 to 40 "Ace i", so Rank[20] is "Rookie 20" and
		// Rank[21] is "Ace 21".
		end.Rank = Enumerable.Range(0, 41).Select(i => (i < 21 ? "Rookie " : "Ace ") + i).ToArray();

		var spawner = Make("Spawner", cam, 15, 0).AddComponent<SpawnCube>();
		spawner.CubeRate = 2;
		spawner.FlameRate = 4;
		spawner.CoinRate = 2;
		spawner.WallFastRate = 1.5f;
		spawner.WallInsaneRate = 0.75f;
		spawner.Obstacle = Make("Cube", prefabs, 0, 0, 1, 1, "enemy", "scb");
		spawner.Obstacle.AddComponent<EnemyHealth>();
		var fire = spawner.BonusFire = Make("BonusFire", prefabs, 0, 0, 1, 1, parts: "cba");
		fire.AddComponent<FireSound>().Fire = Make("Fire", fire, 0, 0, parts: "s");
		var wall = spawner.Wall = Make("Wall", prefabs, 0, 0, parts: "b");
		// Blocks 10 high centred at 7 and -7 span 2 to 12 and -12 to -2, leaving the 4-high gate
		// from -2 to 2 between them.
		Make("Block", wall, 0, 7, 1, 10, "enemy", "sc").AddComponent<EnemyHealth>();
		Make("Block", wall, 0, -7, 1, 10, "enemy", "sc").AddComponent<EnemyHealth>();
		Script<GatePass>(Make("Gate", wall, 0, 0, 1, 4, parts: "ca"));
		spawner.Coin = Make("Coin", prefabs, 0, 0, 0.5f, 0.5f, parts: "scba");
		spawner.Coin.AddComponent<CoinPickup>();
		spawner.Boss = Make("Boss", prefabs, 0, 0, 3, 3, "boss", "scb");
		spawner.Boss.rigidbody2D.velocity = new Vector2(8, 0);
		spawner.Boss.AddComponent<EnemyHealth>().Health = 25;

		// Things leave the screen behind the player.
		Make("DeathBox", cam, -10, 0, 1, 1000, parts: "c").AddComponent<DeathBox>();
		// All three strips are 1000 high, so they catch things at any height: DeathBox lies 10,
		// WinBox 14 and GroundMover 26 units behind the camera.
		Make("WinBox", cam, -14, 0, 1, 1000, parts: "c").AddComponent<WinBox>();
		var mover = Make("GroundMover", cam, -26, 0, 1, 1000, parts: "c").AddComponent<GroundMover>();
		mover.Ground = Enumerable.Range(0, 4).Select(i => Make("Ground" + i, prefabs, 0, 0, 34.13333f, 1, "Foreground", "sc")).ToArray();
		// The 1-high root ground at y -4.5 fills the bottom of the view at launch, from -5 to -4.
		Make("Ground", null, 0, -4.5f, 34.13333f, 1, "Foreground", "sc");
		for (int i = 1; i <= 5; i++)
			Make("SpeedUp", null, 60 * i, 0, parts: "sc").AddComponent<SpeedUp>();
	}
}
