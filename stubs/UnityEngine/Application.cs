// Stands in for the engine's application, time, screen, saved preferences, resources and logging.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXEditor, Android, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// Fixed to Android and settable here (Engine.Reset sets it back); Unity reports the
		/// platform the player really runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		internal static bool quitRequested;
		public static bool isQuitting { get { return quitRequested; } }

		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation(name);
			if (Engine.HasScene(name)) Engine.loading = op; else Engine.RequestScene(name);
			return op;
		}
		/// <summary>
		/// Only records the call; Unity opens the address in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Records.Add("OpenURL " + url); }
		/// <summary>
		/// Records the request and saves the prefs, but the program goes on running; Unity ends the
		/// player.
		/// </summary>
		public static void Quit() { quitRequested = true; Engine.Records.Add("Quit"); PlayerPrefs.Save(); }
	}

	/// <summary>A scene that loads over some frames, then switches.</summary>
	public class AsyncOperation : YieldInstruction
	{
		readonly string scene;
		public float progress;
		public bool isDone;
		internal AsyncOperation(string scene) { this.scene = scene; }
		internal void Tick()
		{
			if (progress < 0.9f) { progress = Math.Min(0.9f, progress + 0.3f); return; }
			progress = 1f; isDone = true;
			Engine.RequestScene(scene);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
		public static float time { get { return (float)Engine.now; } }
		internal static void ResetClock() { timeScale = 1f; deltaTime = 0f; fixedDeltaTime = 0.02f; frameCount = 0; }
		internal static void Advance(float step)
		{
			frameCount++;
			deltaTime = step * timeScale;
			Engine.now += deltaTime;
		}
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 and writable here; in Unity these are read-only and give the real
		/// screen size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects = true;
	}

	/// <summary>Saved preferences: in memory, written to a file by Save and read back when the path is set.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// <summary>The prefs file; setting it reads what it holds. Null keeps the prefs in memory only.</summary>
		public static string path
		{
			get { return file; }
			set { file = value; values.Clear(); if (file != null && File.Exists(file)) Read(); }
		}
		internal static void Reset() { values.Clear(); file = null; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static IEnumerable<KeyValuePair<string, object>> All() { return new SortedDictionary<string, object>(values); }

		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string kind = kv.Value is int ? "i" : "s";
				string text = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				lines.Add(kind + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(text));
			}
			File.WriteAllLines(file, lines);
		}
		static void Read()
		{
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Uri.UnescapeDataString(p[1]), text = Uri.UnescapeDataString(p[2]);
				if (p[0] == "i") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else values[key] = text;
			}
		}
	}

	/// <summary>Resources that the host registered by path.</summary>
	public static class Resources
	{
		static Dictionary<string, Object> registered = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) { registered[path] = asset; }
		internal static void Clear() { registered.Clear(); }
		public static Object Load(string path) { Object o; return registered.TryGetValue(path, out o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { if (Engine.LogToConsole) Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Engine.Errors.Add(Convert.ToString(message)); Log(message); }
		/// <summary>
		/// These draw nothing; Unity draws the lines in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
