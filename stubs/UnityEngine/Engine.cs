// Stand-in for what the Unity player does outside the scripts (not a Unity class): scenes built by
// registered builders, the frame loop, invokes, input, contacts and registered prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static bool makingPrefab;
		internal static bool building;
		internal static double time;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static string nextLevel;

		/// <summary>The scene loaded last.</summary>
		public static string scene { get; private set; }

		public static void Scene(string name, Action build) { scenes[name] = build; }

		public static void Prefab(string name, Func<GameObject> build) { prefabBuilders[name] = build; }

		/// <summary>Drops every object, invoke, saved pref and input: a new run of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			invokes.Clear();
			toDestroy.Clear();
			PlayerPrefs.prefs.Clear();
			Input.Clear();
			time = 0;
			scene = nextLevel = null;
		}

		public static void Key(KeyCode key, bool down) { (down ? Input.keysDown : Input.keysUp).Add(key); }

		public static void Mouse(int button, bool down) { (down ? Input.mouseDown : Input.mouseUp).Add(button); }

		/// <summary>A and B touch (or part) at that relative speed; false when either has no live collider.</summary>
		public static bool Contact(GameObject a, GameObject b, float speed, bool enter)
		{
			// Only enabled colliders are checked; Unity's physics would also need a Rigidbody2D on
			// at least one of the two before it sends collision messages.
			if (!Solid(a) || !Solid(b))
				return false;
			// The speed fills only the x part of relativeVelocity; Unity reports the full
			// two-dimensional velocity between the bodies.
			Collision2D c = new Collision2D { relativeVelocity = new Vector2(speed, 0) };
			string message = enter ? "OnCollisionEnter2D" : "OnCollisionExit2D";
			a.SendMessage(message, c, SendMessageOptions.DontRequireReceiver);
			b.SendMessage(message, c, SendMessageOptions.DontRequireReceiver);
			return true;
		}

		/// <summary>A enters B's trigger; false when either has no live collider or B's is no trigger.</summary>
		public static bool Trigger(GameObject a, GameObject b)
		{
			if (!Solid(a) || !Solid(b) || !b.GetComponent<Collider2D>().isTrigger)
				return false;
			a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
			b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
			return true;
		}

		static bool Solid(GameObject g)
		{
			Collider2D c = g.GetComponent<Collider2D>();
			return c != null && c.enabled;
		}

		/// <summary>One frame: Start where due, FixedUpdate, Update, due invokes, then destroys and a scene load.</summary>
		public static void Frame()
		{
			time += FrameTime;
			foreach (MonoBehaviour b in Scripts())
				Start(b);
			// FixedUpdate runs exactly once per frame, with every frame lasting 0.02 s; the Unity
			// player runs it zero or more times per frame to keep a fixed step against real time.
			foreach (MonoBehaviour b in Scripts())
				Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in Scripts())
			{
				Start(b);
				Call(b, "Update");
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.target.destroyed)
					invokes.Remove(i);
				else if (i.due <= time + 1e-6)
				{
					if (i.rate > 0)
						i.due += i.rate;
					else
						invokes.Remove(i);
					Call(i.target, i.method);
				}
			}
			foreach (Object o in toDestroy.ToArray())
				Kill(o);
			toDestroy.Clear();
			Input.Clear();
			if (nextLevel != null)
			{
				string level = nextLevel;
				nextLevel = null;
				Load(level);
			}
		}

		static MonoBehaviour[] Scripts()
		{
			return objects.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToArray();
		}

		static void Start(MonoBehaviour b)
		{
			if (!b.started && !b.destroyed)
			{
				b.started = true;
				Call(b, "Start");
			}
		}

		static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.root.gameObject.keep)
					Kill(g);
			scene = name;
			int first = objects.Count;
			building = true;
			scenes[name]();
			building = false;
			Awake(objects.GetRange(first, objects.Count - first));
		}

		static void Awake(IEnumerable<GameObject> made)
		{
			foreach (Component c in made.SelectMany(g => g.components).ToArray())
				Call(c, "Awake");
		}

		internal static void Kill(Object o)
		{
			if (o == null)
				return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			foreach (Transform child in g.transform.children.ToArray())
				Kill(child.gameObject);
			if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
			g.destroyed = true;
			objects.Remove(g);
			foreach (Component c in g.components)
				c.destroyed = true;
		}

		internal static GameObject LoadPrefab(string name)
		{
			GameObject g;
			if (!prefabs.TryGetValue(name, out g) && prefabBuilders.ContainsKey(name))
			{
				bool wasBuilding = building;
				makingPrefab = true;
				building = true;
				g = prefabs[name] = prefabBuilders[name]();
				building = wasBuilding;
				makingPrefab = false;
			}
			return g;
		}

		/// <summary>
		/// Copies an object and its children. Public fields are copied, and those that point inside
		/// the original are pointed at the copy's parts.
		/// </summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			int first = objects.Count;
			GameObject copy = CopyTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (f.DeclaringType != typeof(Component) && !f.IsInitOnly)
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			if (!building)
				Awake(objects.GetRange(first, objects.Count - first));
			return copy;
		}

		static GameObject CopyTree(GameObject g, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(g.name);
			map[g] = copy;
			map[g.transform] = copy.transform;
			foreach (Component c in g.components)
				if (!(c is Transform))
					map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in g.transform.children)
				CopyTree(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Array array = value as Array;
			if (o != null && map.ContainsKey(o))
				return map[o];
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		/// <summary>Calls a script's method by name, public or not, with no or one parameter.</summary>
		internal static bool Call(Component c, string name, object value = null)
		{
			if (!(c is MonoBehaviour))
				return false;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null)
				{
					// DoNotWrapExceptions lets a script's exception leave Frame and skip the rest
					// of that frame. The Unity player instead logs it and goes on with the other
					// scripts.
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
					return true;
				}
			}
			return false;
		}
	}
}
