// The commands a player gives: taps, drags, clicks, keys, and the contacts and placings that the
// physics engine would make. Each is said back where it can't be done.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	class Said : Exception
	{
		public Said(string message) : base(message) { }
	}

	public static void Do(string line)
	{
		// Missing words read as empty ones, which are then said to be no name or number.
		string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "", "", "" }).ToArray();
		string scene = Engine.scene;
		try
		{
			if (w[0] != "")
				Command(w);
		}
		catch (Said said)
		{
			Console.WriteLine(said.Message);
		}
		if (Engine.scene != scene)
			Console.WriteLine("scene: " + Engine.scene);
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "frames":
				Frames((int)Number(w[1]));
				break;
			case "tap":
				Tap(Find(w[1]));
				break;
			case "drag":
				Drag(Find(w[1]), Number(w[2]));
				break;
			case "click":
				Engine.Mouse(0, true);
				Engine.Frame();
				Engine.Mouse(0, false);
				Engine.Frame();
				break;
			case "down":
			case "up":
				KeyCode key;
				if (!Enum.TryParse(w[1], out key))
					throw new Said("unknown key " + w[1]);
				Engine.Key(key, w[0] == "down");
				Engine.Frame();
				break;
			case "hit":
			case "leave":
				if (!Engine.Contact(Find(w[1]), Find(w[2]), w[0] == "hit" ? Number(w[3]) : 0, w[0] == "hit"))
					throw new Said("no contact: both need a collider that is on");
				break;
			case "enter":
				if (!Engine.Trigger(Find(w[1]), Find(w[2])))
					throw new Said("no contact: both need a collider that is on, and B a trigger");
				break;
			case "move":
				Transform t = Find(w[1]).transform;
				t.position = new Vector3(Number(w[2]), Number(w[3]), t.position.z);
				break;
			case "print":
				Print(Find(w[1]));
				break;
			default:
				throw new Said("unknown command " + w[0]);
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	static float Number(string word)
	{
		float number;
		if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			throw new Said("not a number: " + word);
		return number;
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null)
			throw new Said("no object " + name);
		return g;
	}

	/// <summary>Press, a frame, release over the item, a frame.</summary>
	static void Tap(GameObject g)
	{
		tk2dUIItem item = g.GetComponent<tk2dUIItem>();
		tk2dButton button = g.GetComponent<tk2dButton>();
		if (item == null && button == null)
			throw new Said(g.name + " is not a button");
		if (item != null)
			item.Press();
		if (button != null)
			button.Press();
		Engine.Frame();
		if (item != null)
			item.Release(true);
		Engine.Frame();
	}

	/// <summary>Press, move the touch DY world units over five frames, release, a frame.</summary>
	static void Drag(GameObject g, float dy)
	{
		tk2dUIItem item = g.GetComponent<tk2dUIItem>();
		if (item == null)
			throw new Said(g.name + " can't be dragged");
		item.Touch.position = new Vector2(0, 0);
		item.Press();
		Engine.Frame();
		for (int i = 1; i <= 5; i++)
		{
			item.Touch.position = new Vector2(0, dy * 100 * i / 5);
			Engine.Frame();
		}
		item.Release(false);
		Engine.Frame();
	}

	static void Print(GameObject g)
	{
		Console.WriteLine(g.name + " at " + g.transform.position + ", turned " + g.transform.rotation + ", scale " + g.transform.localScale);
		foreach (Component c in g.components.Where(c => !(c is Transform)))
			Console.WriteLine("  " + c.GetType().Name + ": " + Fields(c));
	}

	static string Fields(object o)
	{
		return string.Join(", ", o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
			.Where(f => f.DeclaringType != typeof(Component)).Select(f => f.Name + "=" + Show(f.GetValue(o))));
	}

	/// <summary>An object by its name, a list in brackets, a plain struct or class by its fields.</summary>
	static string Show(object value)
	{
		UnityEngine.Object o = value as UnityEngine.Object;
		if (o is object)
			return o ? o.name ?? o.GetType().Name : "null";
		if (value is Array)
			return "[" + string.Join(" ", ((Array)value).Cast<object>().Select(Show)) + "]";
		string text = value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
		return text == value?.GetType().ToString() ? "{" + Fields(value) + "}" : text.Replace("\n", "\\n");
	}
}
