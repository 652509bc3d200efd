// Stand-in for the Unity engine, not Unity: the objects, components and behaviours that the game's
// scripts call, with only the engine work that they rely on. Engine.cs runs scenes and frames.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a prefab with its components, their field values and its children into the
		/// running scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.transform.position = position;
			copy.Tree("OnEnable");
			return copy;
		}

		public static void Destroy(Object obj)
		{
			GameObject g = (GameObject)obj;
			g.Tree("OnDisable");
			if (g.parent == null)
				Engine.roots.Remove(g);
			else
				g.parent.children.Remove(g);
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal readonly GameObject parent;
		internal readonly List<GameObject> children = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		/// <summary>
		/// A new object stands in the running scene, or under its parent.
		/// </summary>
		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			transform = new Transform(this);
			if (parent == null)
				Engine.roots.Add(this);
			else
				parent.children.Add(this);
		}

		/// <summary>
		/// Active in the running scene: itself and all its parents active, and not destroyed.
		/// </summary>
		internal bool Live
		{
			get { return activeSelf && (parent == null ? Engine.roots.Contains(this) : parent.Live); }
		}

		internal GameObject Root
		{
			get { return parent == null ? this : parent.Root; }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			if (!value)
				Tree("OnDisable");
			activeSelf = value;
			if (value)
				Tree("OnEnable");
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T GetComponentInParent<T>() where T : Component
		{
			for (GameObject g = this; g != null; g = g.parent)
				if (g.GetComponent<T>() != null)
					return g.GetComponent<T>();
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.Active())
				if (g.name == name)
					return g;
			return null;
		}

		/// <summary>
		/// Calls the method of that name on each behaviour of this object while it is live.
		/// </summary>
		internal void Send(string method, object argument)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && Live)
					b.Call(method, argument);
		}

		/// <summary>
		/// Sends a message to this object and its active children, once the scene is built.
		/// </summary>
		internal void Tree(string method)
		{
			if (Live && !Engine.building)
				foreach (GameObject g in Engine.Walk(this, new List<GameObject>()))
					g.Send(method, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() where T : Component
		{
			return gameObject.GetComponentInParent<T>();
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void SendMessageUpwards(string methodName, object value)
		{
			for (GameObject g = gameObject; g != null; g = g.parent)
				g.Send(methodName, value);
		}

		public static void print(object message)
		{
			System.Console.WriteLine(message);
		}

		/// <summary>
		/// Calls a message method such as Update, public or not, as the engine does by name.
		/// </summary>
		internal void Call(string method, object argument)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { argument }, null);
		}
	}

	/// <summary>
	/// Position only: the world position is the parent's plus the local offset.
	/// </summary>
	public class Transform
	{
		readonly GameObject owner;
		internal Vector3 localPosition;

		internal Transform(GameObject owner)
		{
			this.owner = owner;
		}

		public Vector3 position
		{
			get { return owner.parent == null ? localPosition : owner.parent.transform.position + localPosition; }
			set { localPosition = owner.parent == null ? value : value - owner.parent.transform.position; }
		}
	}
}
