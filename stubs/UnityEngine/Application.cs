// Stand-in of the Unity engine: scene loading and the frame loop that Unity runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		internal class Timer { internal MonoBehaviour owner; internal string method; internal float time, rate; internal Action act; }
		internal static List<Timer> timers = new List<Timer>();
		static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static int next = -1;

		// The program that does Unity's part registers the scenes that build each level.
		public static Action[] levels = new Action[0];
		public static int loadedLevel;

		public static void LoadLevel(int index) { next = index; }

		// Every object goes, kept ones too, so that the next load starts like a new launch.
		public static void Quit()
		{
			foreach (var g in GameObject.all.ToList())
				Remove(g);
			timers.Clear();
		}

		internal static void Later(MonoBehaviour owner, string method, float time, float rate, Action act)
		{
			timers.Add(new Timer { owner = owner, method = method, time = time, rate = rate, act = act });
		}

		internal static void Remove(Object obj)
		{
			var g = (GameObject)obj;
			if (g.destroyed)
				return;
			foreach (var c in g.transform.children.ToList())
				Remove(c.gameObject);
			g.transform.parent = null;
			g.destroyed = true;
			foreach (var c in g.components)
			{
				c.destroyed = true;
				awoken.Remove(c as MonoBehaviour);
				started.Remove(c as MonoBehaviour);
			}
			GameObject.all.Remove(g);
		}

		// One frame, a sixtieth of a second of game time scaled by Time.timeScale.
		public static void Frame()
		{
			if (next >= 0)
			{
				foreach (var g in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList())
					Remove(g);
				loadedLevel = next;
				next = -1;
				levels[loadedLevel]();
			}
			float dt = Time.deltaTime = Time.timeScale * Time.unscaledDeltaTime;
			foreach (var t in timers)
				t.time -= dt;
			Step(dt);
			Each("Awake", awoken);
			Each("Start", started);
			Each("Update", null);
			timers.RemoveAll(t => t.method != null && t.owner == null);
			foreach (var t in timers.Where(t => t.time <= 0).ToList())
				if (timers.Contains(t))
				{
					t.act();
					if (t.rate > 0)
						t.time += t.rate;
					else
						timers.Remove(t);
				}
		}

		static void Each(string method, HashSet<MonoBehaviour> once)
		{
			foreach (var g in GameObject.all.ToList())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
					if (g.activeInHierarchy && (once == null ? started.Contains(b) : once.Add(b)))
						b.Call(method);
		}

		// Moves the bodies, plays the music on, and tells both objects of each pair of colliders that begin to overlap.
		static void Step(float dt)
		{
			foreach (var r in Object.FindObjectsOfType<Rigidbody2D>())
			{
				r.velocity.y -= 9.81f * r.gravityScale * dt;
				r.transform.position += (Vector3)r.velocity * dt;
			}
			foreach (var a in Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying))
				a.time += Time.unscaledDeltaTime;
			var c = Object.FindObjectsOfType<Collider2D>();
			var p = c.Select(o => o.transform.position).ToArray();
			var s = c.Select(o => o.transform.localScale).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < c.Length; i++)
				for (int j = i + 1; j < c.Length; j++)
					if (Physics.Overlap(p[i], s[i], p[j], s[j]))
						now.Add((c[i], c[j]));
			foreach (var pair in now.Where(n => !touching.Contains(n)).ToList())
			{
				pair.Item1.gameObject.Broadcast("OnTriggerEnter2D", pair.Item2);
				pair.Item2.gameObject.Broadcast("OnTriggerEnter2D", pair.Item1);
			}
			touching = now;
		}
	}
}
