// Stand-in of the Unity engine: objects, their components and messages, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// The clone keeps the original's name, unlike Unity, which appends "(Clone)"; the
			// rotation argument is ignored here, while Unity applies it.
			var clone = ((GameObject)original).Clone(null, map);
			foreach (var c in map.Values.OfType<Component>())
				c.Relink(map);
			clone.transform.position = position;
			return clone;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		/// <summary>
		/// Destroying a component rather than a GameObject fails in this stub, as Remove casts to
		/// GameObject, unlike Unity, which removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t) { Application.Later(null, null, t, 0, () => Application.Remove(obj)); }

		public static void DontDestroyOnLoad(Object target)
		{
			var c = target as Component;
			(c != null ? c.gameObject : (GameObject)target).kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			// Only whole names match here, unlike Unity, where a name containing '/' is followed
			// as a path through the hierarchy.
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value)
		{
			if (Broadcast(methodName, value) == 0)
				Console.Error.WriteLine("SendMessage " + methodName + ": no script on " + name + " has it");
		}

		internal int Broadcast(string methodName, object value)
		{
			return components.OfType<MonoBehaviour>().ToList().Count(b => b.Call(methodName, value));
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(name) { tag = tag, active = active };
			map[this] = go;
			map[transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			foreach (var c in components.Skip(1))
			{
				var copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in transform.children.ToList())
				child.gameObject.Clone(go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal Component Copy() { return (Component)MemberwiseClone(); }

		// Points the copy's links to parts of the original at the same parts of the clone.
		internal void Relink(Dictionary<Object, Object> map)
		{
			for (var t = GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(this);
					Object n;
					if (v is Object && map.TryGetValue((Object)v, out n))
						f.SetValue(this, n);
					if (v is Object[])
					{
						var a = (Object[])((Object[])v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a[i] is Object && map.TryGetValue(a[i], out n))
								a[i] = n;
						f.SetValue(this, a);
					}
				}
		}
	}

	public class MonoBehaviour : Component
	{
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		// Calls the script's method of that name, private or not, as Unity does; false when it has none.
		internal bool Call(string method, params object[] args)
		{
			var key = Tuple.Create(GetType(), method);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length)
				return false;
			try { m.Invoke(this, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
			return true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Application.Later(this, methodName, time, repeatRate, () =>
			{
				if (!Call(methodName))
					Console.Error.WriteLine("Invoke: " + GetType().Name + " has no method " + methodName);
			});
		}

		public void CancelInvoke() { Application.timers.RemoveAll(t => t.owner == this); }
		public void CancelInvoke(string methodName) { Application.timers.RemoveAll(t => t.owner == this && t.method == methodName); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// World position is the parent's plus the local offset, ignoring the parent's scale,
			// unlike Unity, where a parent's scale and rotation also apply.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		// Children move with their parent.
		public Transform parent
		{
			get { return up; }
			set
			{
				var p = position;
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (value != null)
					value.children.Add(this);
				position = p;
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1, angularVelocity;
		public void AddTorque(float torque) { angularVelocity += torque; }
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public float time, volume = 1;
		public void Play() { isPlaying = true; time = 0; }
		public void Stop() { isPlaying = false; time = 0; }
	}

	public class SpriteRenderer : Component { public bool enabled = true; }
	public class TextMesh : Component { public string text = ""; }

	// A 2D box the size of its object's scale.
	public class Collider2D : Component { }

	public class Camera : Component
	{
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }

		// Screen points here are world units from the camera's position.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = transform.position + new Vector3(position.x, position.y, 0), direction = new Vector3(0, 0, 1) };
		}
	}
}
