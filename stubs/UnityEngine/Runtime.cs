// Stand-in for the Unity engine's game time, input, saved preferences, application and log.
// The host (Host.cs) advances time and sets the input between frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return 1f / 60; } }
		public static float timeScale { get { return 1; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static List<Touch> touches = new List<Touch>();
		internal static KeyCode? pressed;

		public static Vector3 acceleration { get; internal set; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return pressed == key; }
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static int targetFrameRate;

		// The build folder.
		public static string dataPath { get { return System.AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		// The scene changes at the end of the frame.
		public static void LoadLevel(int index) { Host.pendingLevel = index; }

		public static void Quit() { Host.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = "" + message;
			Host.log.Add(line);
			if (Host.echo) System.Console.WriteLine(line);
		}
	}

	public static class Screen
	{
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}
}
