// Stand-in for the Unity engine (UnityEngine): Application, Time, Input, Screen, PlayerPrefs,
// Debug, Cursor, SystemInfo, JsonUtility, GUI, GUILayout and the enums the scripts use. What the
// host sets or reads (platform, keys, touches, opened URLs, drawn labels) is marked "host".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer = 1, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum LogType { Error = 0, Log = 3, Exception = 4 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>Host: the platform the game believes it runs on (the editor by default).</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		public static int targetFrameRate { get; set; }
		/// <summary>Host may point it elsewhere; by default a folder of its own under the temp folder,
		/// empty after Engine.Reset (a fresh device).</summary>
		public static string persistentDataPath { get; set; }
		/// <summary>Host: the URLs the game opened, and whether it asked to quit.</summary>
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested { get; private set; }

		internal static void Reset()
		{
			loadedLevelName = "";
			platform = RuntimePlatform.WindowsEditor;
			openedURLs.Clear();
			quitRequested = false;
			persistentDataPath = Path.Combine(Path.GetTempPath(), "standin-" + Environment.ProcessId);
			if (Directory.Exists(persistentDataPath)) Directory.Delete(persistentDataPath, true);
			Directory.CreateDirectory(persistentDataPath);
			Resources.Reset();
		}

		static Application() { Reset(); }

		/// <summary>Loads the scene at the end of the frame; an empty name is refused with an error.</summary>
		public static void LoadLevel(string name)
		{
			if (string.IsNullOrEmpty(name)) Debug.LogError("A scene with no name cannot be loaded.");
			else Engine.pendingScene = name;
		}
		public static AsyncOperation LoadLevelAsync(string levelName) => Engine.pendingAsync = new AsyncOperation(levelName);
		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void Quit() { quitRequested = true; }

		internal static void Log(string message, string stack, LogType type)
		{
			Console.WriteLine(message);
			logMessageReceived?.Invoke(message, stack, type);
		}
	}

	/// <summary>A scene load that runs over a few frames: progress climbs to 0.9, then the scene loads.</summary>
	public class AsyncOperation : YieldInstruction
	{
		readonly string scene;
		internal AsyncOperation(string scene) { this.scene = scene; }
		public float progress { get; private set; }
		public bool isDone { get; private set; }

		internal bool Advance()
		{
			if (progress < 0.9f) { progress = Math.Min(0.9f, progress + 0.25f); return false; }
			progress = 1f;
			isDone = true;
			Engine.pendingScene = scene;
			return true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = Engine.Step;
		public static float timeScale { get; set; } = 1f;
		public static float time { get; internal set; }
		internal static void Reset() { timeScale = 1f; time = 0; deltaTime = Engine.Step; }
	}

	public enum KeyCode { Return = 13, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>Host: the touches of this frame.</summary>
		public static readonly List<Touch> touches = new List<Touch>();
		/// <summary>Host: the pointer, in screen pixels.</summary>
		public static Vector3 mousePosition { get; set; }

		/// <summary>Host: the key goes down now and stays held until ReleaseKey.</summary>
		public static void PressKey(KeyCode k) { if (held.Add(k)) down.Add(k); }
		public static void ReleaseKey(KeyCode k) { if (held.Remove(k)) up.Add(k); }
		/// <summary>Host: sets an input axis ("Horizontal", "Vertical").</summary>
		public static void SetAxis(string name, float value) { axes[name] = value; }

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetKeyDown(string name) => GetKeyDown(KeyByName(name));
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
		public static float GetAxisRaw(string axisName) => Math.Sign(GetAxis(axisName));
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];

		static KeyCode KeyByName(string name)
		{
			switch (name)
			{
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "space": return KeyCode.Space;
				case "return": return KeyCode.Return;
				default: throw new ArgumentException("Input Key named: " + name + " is unknown");
			}
		}

		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); EndFrame(); axes.Clear(); touches.Clear(); mousePosition = Vector3.zero; }
	}

	public enum ScreenOrientation { Portrait = 1, Landscape = 3 }

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Landscape;
	}

	/// <summary>Saved preferences, kept in memory. Each key holds one type, as in Unity: reading it
	/// as another type gives the default.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) => Application.Log(message?.ToString() ?? "Null", "", LogType.Log);
		public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
		public static void LogError(object message) => Application.Log(message?.ToString() ?? "Null", "", LogType.Error);
		public static void LogException(Exception e) => Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
	}

	public enum CursorMode { Auto = 0 }

	public static class Cursor
	{
		/// <summary>Host: the cursor texture set last (null: the default cursor).</summary>
		public static Texture2D current;
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { current = texture; }
	}

	public static class SystemInfo
	{
		public static string deviceModel => "Stand-in device";
		public static string operatingSystem => Environment.OSVersion.ToString();
	}

	/// <summary>Serialises public fields, not properties, as Unity's JsonUtility does; like Unity it
	/// writes no nulls: a missing string is "", a missing object or array is written empty.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj)
		{
			var text = new MemoryStream();
			using (var w = new Utf8JsonWriter(text)) Write(w, obj, obj.GetType());
			return System.Text.Encoding.UTF8.GetString(text.ToArray());
		}

		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

		static void Write(Utf8JsonWriter w, object v, Type t)
		{
			if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
			else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
			else if (t == typeof(float)) w.WriteNumberValue((float)v);
			else if (t == typeof(double)) w.WriteNumberValue((double)v);
			else if (t.IsPrimitive || t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
			else if (typeof(System.Collections.IList).IsAssignableFrom(t))
			{
				Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				w.WriteStartArray();
				if (v != null) foreach (object item in (System.Collections.IList)v) Write(w, item, e);
				w.WriteEndArray();
			}
			else
			{
				v = v ?? Activator.CreateInstance(t);
				w.WriteStartObject();
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsNotSerialized))
				{
					w.WritePropertyName(f.Name);
					Write(w, f.GetValue(v), f.FieldType);
				}
				w.WriteEndObject();
			}
		}
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		/// <summary>Host: the labels drawn in this frame's OnGUI.</summary>
		public static readonly List<string> labels = new List<string>();
		public static void Label(string text, params GUILayoutOption[] options) { labels.Add(text); }
	}

	/// <summary>Immediate-mode drawing: nothing is drawn.</summary>
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
	}

	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
}
