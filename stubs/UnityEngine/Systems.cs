// Stand-in for the Unity engine (not Unity's code): time, input, screen, application, device
// information, saved preferences and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's static engine services: frame time, per-frame input, a fixed portrait
	/// screen, level loading and quitting passed to Host, device details read from the running
	/// machine, and preferences kept as tab-separated lines in a file that Host names.
	/// </summary>
	public sealed class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Escape, Space, Return }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Set by the host for one frame; a held mouse button stays held until released.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseHeld, mouseUp;

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		/// <summary>
		/// touchCount is fixed at 0 in this stub and GetTouch always throws, so touch code paths
		/// never run; Unity reports the device's current touches.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index", "no touches on this machine"); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked in this stub, so buttons 1 and 2 always read false; Unity also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static SystemLanguage systemLanguage { get { return Host.language; } }
		public static RuntimePlatform platform { get { return Host.platform; } }

		/// <summary>At the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevel(int index) { Host.pendingLevel = Host.LevelName(index); }
		public static void OpenURL(string url) { Host.Say("OpenURL " + url); }
		public static void Quit() { Host.Say("Application.Quit"); Host.quitRequested = true; }

		// The licence check of the editor: this stand-in holds no licence.
		static bool HasProLicense() { return false; }
	}

	public static class SystemInfo
	{
		/// <summary>This machine's memory in megabytes.</summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return Host.processorType ?? CpuModel(); } }

		static string CpuModel()
		{
			if (File.Exists("/proc/cpuinfo"))
				foreach (string line in File.ReadLines("/proc/cpuinfo"))
					if (line.StartsWith("model name")) return line.Substring(line.IndexOf(':') + 1).Trim();
			return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString();
		}
	}

	/// <summary>Kept in the file the host names, so a second start reads what the first saved.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		/// <summary>A new start reads the file again.</summary>
		internal static void Forget() { values = null; }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != Host.prefsFile) {
					values = new Dictionary<string, string>();
					loadedFrom = Host.prefsFile;
					if (loadedFrom != null && File.Exists(loadedFrom))
						foreach (string line in File.ReadAllLines(loadedFrom)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		/// <summary>
		/// Each Set rewrites the whole file at once in this stub, whereas Unity writes preferences
		/// to disk on Save or when the application quits.
		/// </summary>
		static void Set(string key, string value)
		{
			Values[key] = value;
			if (loadedFrom == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(loadedFrom, lines);
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key)
		{
			string v;
			int i;
			return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : 0;
		}

		public static string GetString(string key)
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : "";
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Log("Error: " + message); }
	}
}
