// Stand-in for the Unity engine's Time, Application, PlayerPrefs, Screen and Debug. Not the engine;
// only what the game's scripts call. Loads, quits and links are recorded for EngineHost to read. A
// scene loads at the end of the frame that asks for it; an async load takes 10 frames, so that what
// the game shows while it loads (the loading screen) is seen.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		/// <summary>
		/// The frame's step times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1;
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) {
			EngineHost.RequestLoad(EngineHost.Scenes.IndexOf(name), name);
		}

		public static void LoadLevel(int index) {
			EngineHost.RequestLoad(index, index.ToString());
		}

		public static void LoadLevelAsync(string name) {
			EngineHost.RequestLoad(EngineHost.Scenes.IndexOf(name), name, 10);
		}

		public static void LoadLevelAsync(int index) {
			EngineHost.RequestLoad(index, index.ToString(), 10);
		}

		public static void Quit() {
			EngineHost.QuitCalled = true;
		}

		public static void OpenURL(string url) {
			EngineHost.Opened.Add(url);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
	}

	public static class Screen {
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 800;
	}

	public static class Debug {
		public static void Log(object message) {
			Write(Convert.ToString(message));
		}

		public static void LogError(object message) {
			Write("Error: " + message);
		}

		static void Write(string line) {
			EngineHost.Logged.Add(line);
			if (EngineHost.Echo) {
				Console.WriteLine(line);
			}
		}
	}
}
