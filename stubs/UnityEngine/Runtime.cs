// Stand-in for Unity 4's runtime services and plain components: Time, Input, KeyCode, PlayerPrefs,
// Resources, Application, Debug, Renderer, Camera, ParticleSystem.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Every frame, and so every fixed step, is 0.02 s.</summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	/// <summary>Each state is true for the one frame after the host says the key or button went down or up.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }

		internal static void Clear()
		{
			keysDown.Clear();
			keysUp.Clear();
			mouseDown.Clear();
			mouseUp.Clear();
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { prefs[key] = value; }
	}

	public static class Resources
	{
		/// <summary>The prefab the host registered under that name, or null.</summary>
		public static Object Load(string path) { return Engine.LoadPrefab(path); }
	}

	public static class Application
	{
		/// <summary>Swaps the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.nextLevel = name; }
	}

	/// <summary>The player's log is standard error.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		/// <summary>A fixed 100 screen pixels a world unit.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x / 100, position.y / 100, position.z); }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = new Color(1, 1, 1, 1);
		public float emissionRate = 10;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}
}
