// Stand-in of the Unity engine: values, input, raycasts, time and saved preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Transform transform; }

	public static class Physics
	{
		// Hits the nearest active collider under the ray, the ray looking down the z axis.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// Unlike Unity's Physics.Raycast, which hits only 3D colliders, this one hits
			// Collider2D boxes.
			var c = Object.FindObjectsOfType<Collider2D>().Where(o => Overlap(o.transform.position, o.transform.localScale, ray.origin, new Vector3()))
				.OrderBy(o => o.transform.position.z).FirstOrDefault();
			hit = new RaycastHit { transform = c == null ? null : c.transform };
			return c != null;
		}

		internal static bool Overlap(Vector3 p, Vector3 s, Vector3 q, Vector3 r)
		{
			return Math.Abs(p.x - q.x) * 2 < Math.Abs(s.x) + Math.Abs(r.x) && Math.Abs(p.y - q.y) * 2 < Math.Abs(s.y) + Math.Abs(r.y);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// The result never reaches max, since NextDouble stays below 1, unlike Unity, whose float
		/// Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float timeScale = 1, fixedDeltaTime = 0.02f, deltaTime, unscaledDeltaTime = 1 / 60f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	// The program that runs the frames sets these from the player's actions.
	public static class Input
	{
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
	}

	// Kept as key=value lines in the file that the environment variable PLAYERPREFS names,
	// PlayerPrefs.txt in the working folder when it is unset.
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs()
		{
			var f = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
			if (f != file)
			{
				file = f;
				prefs = File.Exists(f) ? File.ReadAllLines(f).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
			return prefs;
		}

		public static int GetInt(string key)
		{
			int value;
			Prefs().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			// Each SetInt rewrites the whole file at once, whereas Unity writes preferences to
			// disk on quit or on PlayerPrefs.Save.
			Prefs()[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
