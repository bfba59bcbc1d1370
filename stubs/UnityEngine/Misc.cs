// Stand-in for the Unity engine's services (UnityEngine): Input, Application, Screen, Debug, GUI, PlayerPrefs, Resources, WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine {
	public enum KeyCode { None, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		internal static int fingers;
		static readonly List<Touch> list = new List<Touch>();
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKeyDown(KeyCode k) => keys.Contains(k);
		public static int touchCount => list.Count;
		public static Touch[] touches => list.ToArray();

		internal static void Advance(bool fixedStep) {
			if (fixedStep) {
				keys.UnionWith(pendingKeys);
				pendingKeys.Clear();
			}
			list.RemoveAll(t => t.phase == TouchPhase.Ended);
			// New touches always sit at the screen center and never move, unlike real touches,
			// which follow the fingers.
			for (int i = 0; i < list.Count; i++) list[i] = new Touch { fingerId = i, position = list[i].position, phase = i < fingers ? TouchPhase.Stationary : TouchPhase.Ended };
			while (list.Count < fingers) list.Add(new Touch { fingerId = list.Count, position = new Vector2(Screen.width / 2, Screen.height / 2), phase = TouchPhase.Began });
		}
		internal static void EndFrame() => keys.Clear();
		internal static void Reset() {
			pendingKeys.Clear();
			keys.Clear();
			list.Clear();
			fingers = 0;
			acceleration = Vector3.zero;
		}
	}

	public enum SystemLanguage { English = 10, Turkish = 37 }

	public static class Application {
		public static int targetFrameRate = -1, loadedLevel;
		public static string loadedLevelName;
		/// <summary>
		/// Only Turkish or English can result here, taken from LC_ALL, LANG or the current culture;
		/// Unity reports the device language from many more values.
		/// </summary>
		public static SystemLanguage systemLanguage {
			get {
				var lang = Environment.GetEnvironmentVariable("LC_ALL") is string l && l != "" ? l : Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("tr") || CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "tr" ? SystemLanguage.Turkish : SystemLanguage.English;
			}
		}
		/// <summary>
		/// Prints the URL instead of opening it in a browser as Unity does.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
		public static void LoadLevel(int index) => Engine.LoadLevel(index);
		public static void LoadLevel(string name) => Engine.LoadLevel(name);
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1, SystemSetting = -2;
	}
	public static class Screen {
		/// <summary>
		/// The screen is a fixed 1280 by 720 whatever the display, while Unity reports the real
		/// size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
		public static void Break() => Console.WriteLine("Debug.Break");
	}

	public static class GUI {
		internal static readonly List<string> pending = new List<string>();
		static readonly List<string> pass = new List<string>();
		internal static float? slider;
		internal static void BeginPass() {
			pass.AddRange(pending);
			pending.Clear();
		}
		internal static void EndPass() => pass.Clear();
		public static bool Button(Rect r, string text) => pass.Remove(text);
		public static float HorizontalSlider(Rect r, float value, float left, float right) {
			var v = slider ?? value;
			slider = null;
			return Mathf.Clamp(v, left, right);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live in a JSON file that every set or delete writes at once; Unity keeps them in
		/// platform storage and writes them on Save or quit.
		/// </summary>
		static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		internal static Dictionary<string, string> cache;
		public static string FilePath {
			get => path;
			set => (path, cache) = (value, null);
		}
		static Dictionary<string, string> Prefs => cache ??= File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		static string Get(string key) => Prefs.TryGetValue(key, out var v) ? v : null;
		static void Set(string key, string v) {
			Prefs[key] = v;
			Save();
		}
		public static int GetInt(string key, int def = 0) => int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : def;
		public static float GetFloat(string key, float def = 0) => float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : def;
		public static string GetString(string key, string def = "") => Get(key) ?? def;
		public static void SetInt(string key, int v) => Set(key, v.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float v) => Set(key, v.ToString("R", CultureInfo.InvariantCulture));
		public static void SetString(string key, string v) => Set(key, v);
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) {
			Prefs.Remove(key);
			Save();
		}
		public static void DeleteAll() {
			Prefs.Clear();
			Save();
		}
		public static void Save() => File.WriteAllText(path, JsonSerializer.Serialize(Prefs));
	}

	public static class Resources {
		public static Object Load(string path) {
			var b = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			var f = new[] { ".wav", ".ogg", ".mp3", ".txt" }.Select(e => b + e).FirstOrDefault(File.Exists);
			if (f == null) return null;
			var name = Path.GetFileNameWithoutExtension(f);
			return f.EndsWith(".txt") ? new TextAsset(File.ReadAllText(f)) { name = name } : new AudioClip(name);
		}
	}

	public class WWW {
		static readonly HttpClient http = new HttpClient();
		public readonly string url;
		public string text = "", error;
		volatile bool done;
		public bool isDone => done;
		public WWW(string url) {
			this.url = url;
			http.GetStringAsync(url).ContinueWith(t => {
				if (t.IsFaulted) error = t.Exception.GetBaseException().Message;
				else text = t.Result;
				done = true;
			});
		}
	}
}
