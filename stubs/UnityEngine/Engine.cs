// A stand-in for Unity's engine-wide classes, not Unity: the host sets time, input and stream
// progress, builds the scene that LoadLevel names, and PlayerPrefs keeps its values in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<string> buttonsHeld = new HashSet<string>();

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
		public static bool GetButton(string buttonName) => buttonsHeld.Contains(buttonName);
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }
		public static float streamProgress = 1;

		public static void LoadLevel(int index) => loadedLevel = index;
		/// <summary>
		/// levelIndex is ignored here; Unity reports the progress of that level.
		/// </summary>
		public static float GetStreamProgressForLevel(int levelIndex) => streamProgress;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}
}
