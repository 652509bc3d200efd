// Stand-in for the Unity engine, not Unity: the scene loading and the frame loop that the console
// host in play/ drives, and the Application, SceneManager and Time calls of the game's scripts.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// One builder per scene name; it makes the scene's objects as the scene file holds them.
		/// </summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static string scene;
		internal static string next;
		internal static bool building;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// A prefab: an object kept out of the scene, to be copied by Instantiate.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name);
			roots.Remove(g);
			return g;
		}

		/// <summary>
		/// The scene's active objects, each parent before its children.
		/// </summary>
		public static List<GameObject> Active()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in roots.ToArray())
				if (g.activeSelf)
					Walk(g, list);
			return list;
		}

		internal static List<GameObject> Walk(GameObject g, List<GameObject> list)
		{
			list.Add(g);
			foreach (GameObject child in g.children)
				if (child.activeSelf)
					Walk(child, list);
			return list;
		}

		internal static GameObject Copy(GameObject original, GameObject parent)
		{
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name, parent);
			copy.transform.localPosition = original.transform.localPosition;
			foreach (Component c in original.components)
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (GameObject child in original.children)
				Copy(child, copy);
			return copy;
		}

		/// <summary>
		/// Replaces the scene at once: the old behaviours get OnDisable, the builder runs, then the
		/// new active behaviours get OnEnable.
		/// </summary>
		public static void Load(string name)
		{
			foreach (GameObject g in roots.ToArray())
				g.Tree("OnDisable");
			roots.Clear();
			touching.Clear();
			scene = name;
			Console.WriteLine("scene: " + name);
			building = true;
			Scenes[name]();
			building = false;
			foreach (GameObject g in roots.ToArray())
				g.Tree("OnEnable");
		}

		/// <summary>
		/// One frame of Time.deltaTime; a scene load asked for during it takes effect at its end.
		/// </summary>
		public static void Frame()
		{
			Run(null);
			Run("FixedUpdate");
			Contacts();
			Run("Update");
			foreach (GameObject g in Active())
				if (g.GetComponent<Animator>() != null)
					g.GetComponent<Animator>().Advance();
			Run("LateUpdate");
			if (next != null)
			{
				string name = next;
				next = null;
				Load(name);
			}
		}

		static void Run(string method)
		{
			foreach (GameObject g in Active())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour b && g.Live)
					{
						if (!b.started)
						{
							b.started = true;
							b.Call("Start", null);
						}
						if (method != null && g.Live)
							b.Call(method, null);
					}
		}

		/// <summary>
		/// Sends OnTriggerEnter2D both ways for each pair of colliders on different roots that
		/// have just started to overlap.
		/// </summary>
		static void Contacts()
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject g in Active())
				foreach (Component c in g.components)
					if (c is Collider2D col)
						colliders.Add(col);
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					float reach = a.radius + b.radius;
					if (a.gameObject.Root == b.gameObject.Root || d.x * d.x + d.y * d.y > reach * reach)
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
						entered.Add((a, b));
				}
			touching = now;
			foreach ((Collider2D a, Collider2D b) in entered)
			{
				a.gameObject.Send("OnTriggerEnter2D", b);
				b.gameObject.Send("OnTriggerEnter2D", a);
			}
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.next = name;
		}

		public static string loadedLevelName
		{
			get { return Engine.scene; }
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float deltaTime
		{
			get { return 0.02f; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name)
		{
			Application.LoadLevel(name);
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = Application.loadedLevelName };
		}
	}

	public struct Scene
	{
		public string name;
	}
}
