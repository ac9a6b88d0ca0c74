// Only the engine's stand-in has this: the host's handle to step frames, set the screen and pointer, and start a fresh world.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Every line the game logged since the world started.</summary>
		public static readonly List<string> Log = new List<string>();
		public static bool Echo = true;

		internal static void Write(string line)
		{
			Log.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		public static void Step(float seconds = 1f / 30f) { World.Frame(seconds); }

		/// <summary>Runs frames of frameLength until the given seconds have passed.</summary>
		public static void Run(float seconds, float frameLength = 1f / 30f)
		{
			float end = Time.time + seconds - 1e-4f;
			while (Time.time < end) World.Frame(Math.Min(frameLength, Math.Max(end + 1e-4f - Time.time, 1e-4f)));
		}

		/// <summary>Quits the current world as Unity does (PlayerPrefs saved), then starts an empty one at time 0, on a 1280x720 screen, that reads
		/// PlayerPrefs back, from dataPath when one is given.</summary>
		public static void NewWorld(string dataPath = null)
		{
			PlayerPrefs.Save();
			World.Clear();
			Resources.loaded.Clear();
			Time.time = Time.deltaTime = Time.fixedTime = Time.fixedStepsDone = 0;
			AudioListener.volume = 1f;
			SetScreen(1280, 720);
			Input.mousePosition = Vector3.zero;
			Input.buttonDown = false;
			Log.Clear();
			if (dataPath != null) Application.persistentDataPath = dataPath;
			PlayerPrefs.Load();
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		public static void SetPointer(Vector3 position, bool down) { Input.mousePosition = position; Input.buttonDown = down; }
	}
}
