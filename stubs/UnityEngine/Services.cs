// The Unity engine's stand-in: time, screen, input, logging, PlayerPrefs and Application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
		internal static float fixedTime, fixedStepsDone;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool buttonDown;
		/// <summary>
		/// Only button 0 can read as held here, and only while buttonDown is set; Unity also
		/// reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && buttonDown; }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { EngineHost.Write("Error: " + message); }
	}

	public static class Application
	{
		public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "GameStandIn");
		/// <summary>
		/// OpenURL only logs the address here, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		/// <summary>
		/// Quit only saves PlayerPrefs here and the process keeps running, while a Unity player
		/// would close.
		/// </summary>
		public static void Quit() { PlayerPrefs.Save(); }
	}

	/// <summary>Kept in memory; Save (and quitting) writes them to a file under persistentDataPath, and a new world reads them back.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] kv = line.Split('\t');
				if (kv.Length == 2) values[Uri.UnescapeDataString(kv[0])] = Uri.UnescapeDataString(kv[1]);
			}
		}
	}
}
