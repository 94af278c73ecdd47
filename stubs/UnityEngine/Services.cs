// Stand-in for the game engine: time, screen, input, saved values, level loading and the log.
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup => time;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600 here, where Unity reports the real window size.
		/// </summary>
		public static int width => 800;
		public static int height => 600;
	}

	public enum KeyCode { LeftArrow, RightArrow }

	public static class Input
	{
		internal static bool mouseDown;
		internal static HashSet<string> keys = new HashSet<string>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(key.ToString().Replace("Arrow", "").ToLower());
		/// <summary>
		/// True for as long as the key is held in this stub, unlike Unity, where GetKeyDown is true
		/// only in the frame of the press.
		/// </summary>
		public static bool GetKeyDown(string name) => keys.Contains(name);
	}

	// One value a key, 0 when unset; kept in the host's file when it names one.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, float> values = new Dictionary<string, float>();
		internal static string file;

		public static float GetFloat(string key) => values.TryGetValue(key, out var v) ? v : 0;
		public static int GetInt(string key) => (int)GetFloat(key);
		public static void SetInt(string key, int value) => SetFloat(key, value);

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}

		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (path != null && File.Exists(path))
				foreach (var line in File.ReadAllLines(path))
				{
					int i = line.LastIndexOf('=');
					values[line[..i]] = float.Parse(line[(i + 1)..], CultureInfo.InvariantCulture);
				}
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Host.pending = name;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
