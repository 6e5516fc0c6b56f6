// Stand-ins for Unity's time, input, log, saved preferences, application and screen, written from
// the game's scripts.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	/// <summary>
	/// Only these keys exist in this stub, and their numbers differ from Unity's KeyCode, where for
	/// example Backspace is 8.
	/// </summary>
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
		public static bool anyKey { get { return held.Count > 0; } }

		/// <summary>The host presses a key; it stays down until Release.</summary>
		public static void Press(KeyCode key) { held.Add(key); }
		public static void Release(KeyCode key)
		{
			if (held.Remove(key))
				released.Add(key);
		}
		internal static void EndFrame() { released.Clear(); }
		internal static void Clear()
		{
			held.Clear();
			released.Clear();
		}
	}

	/// <summary>Writes to a log file, not to the screen.</summary>
	public static class Debug
	{
		static StreamWriter log;

		public static void Log(object message)
		{
			if (log == null)
				log = new StreamWriter(Environment.GetEnvironmentVariable("UNITY_LOG") ?? "Player.log", true);
			log.WriteLine(message);
		}
		public static void LogWarning(object message) { Log("Warning: " + message); }
		internal static void Flush() { log?.Flush(); }
	}

	/// <summary>Kept in a file, so saved values outlive the game.</summary>
	public static class PlayerPrefs
	{
		static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static string filePath
		{
			get { return path; }
			set
			{
				path = value;
				values = null;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			Read();
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		/// <summary>
		/// Each SetInt here rewrites the whole file at once, while Unity keeps changes in memory
		/// until PlayerPrefs.Save or the application quits.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Read();
			values[key] = value;
			var lines = new List<string>();
			foreach (var pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		static void Read()
		{
			if (values != null)
				return;
			values = new Dictionary<string, int>();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				values[parts[0]] = int.Parse(parts[1]);
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static int levelCount { get { return SceneManager.scenes.Count; } }

		/// <summary>Loads after the current frame.</summary>
		public static void LoadLevel(int index) { Engine.pendingLoad = index; }
		public static void LoadLevel(string name)
		{
			int index = SceneManager.scenes.FindIndex(s => s.name == name);
			if (index < 0)
				Debug.Log("Level '" + name + "' is not in the build");
			else
				LoadLevel(index);
		}
		public static void Quit() { Engine.quit = true; }

		// There is no browser here: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280 by 720 in this stub, while Unity reports the real
		/// window's size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
