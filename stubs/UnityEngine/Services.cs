// Stand-in of the Unity engine's services: Time, Input, Screen, Application, Debug, PlayerPrefs,
// Resources, JsonUtility and WWW (a real HTTP GET).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Xml.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		/// <summary>
		/// Read-only here and always Engine.c_frameTime; in Unity fixedDeltaTime can also be set.
		/// </summary>
		public static float fixedDeltaTime { get { return Engine.c_frameTime; } }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Space, Escape, Return, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
	}

	public static class Input
	{
		internal static HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_down = new HashSet<KeyCode>();
		internal static bool s_mouseHeld, s_mouseDown;
		internal static GameObject s_pointed;
		public static Vector3 mousePosition { get; internal set; }

		internal static void Reset()
		{
			s_held.Clear(); s_down.Clear(); s_mouseHeld = s_mouseDown = false; s_pointed = null;
			mousePosition = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
		}
		internal static void EndFrame() { s_down.Clear(); s_mouseDown = false; }

		public static KeyCode ParseKey(string a_name)
		{
			string n = a_name.Trim();
			if (1 == n.Length && char.IsDigit(n[0])) n = "Alpha" + n;
			else if ("up" == n || "down" == n || "left" == n || "right" == n) n += "Arrow";
			return (KeyCode)Enum.Parse(typeof(KeyCode), n, true);
		}

		public static bool GetKey(KeyCode a_key) { return s_held.Contains(a_key); }
		public static bool GetKeyDown(KeyCode a_key) { return s_down.Contains(a_key); }
		public static bool GetKeyDown(string a_name) { return GetKeyDown(ParseKey(a_name)); }
		/// <summary>
		/// Only button 0 is tracked in this stub, so any other button number always gives false;
		/// Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int a_button) { return 0 == a_button && s_mouseHeld; }

		/// <summary>
		/// Returns exactly -1, 0 or 1 from the moment a key is held, with no smoothing; Unity's
		/// keyboard axes move toward these values over several frames.
		/// </summary>
		public static float GetAxis(string a_axis)
		{
			if ("Horizontal" == a_axis) return Axis(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow);
			if ("Vertical" == a_axis) return Axis(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow);
			throw new ArgumentException("Input Axis " + a_axis + " is not setup.");
		}
		static float Axis(KeyCode a_pos, KeyCode a_pos2, KeyCode a_neg, KeyCode a_neg2)
		{
			return (GetKey(a_pos) || GetKey(a_pos2) ? 1f : 0f) - (GetKey(a_neg) || GetKey(a_neg2) ? 1f : 0f);
		}

		public static bool GetButton(string a_button)
		{
			if ("Jump" == a_button) return GetKey(KeyCode.Space);
			throw new ArgumentException("Input Button " + a_button + " is not setup.");
		}
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub, whatever the window; Unity gives the current screen
		/// or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsWebPlayer, WebGLPlayer, Android, IPhonePlayer, LinuxEditor }
	public enum SystemLanguage { English, German }

	public static class Application
	{
		public static bool isEditor { get { return Engine.isEditor; } }
		public static bool isWebPlayer { get { return Engine.isWebPlayer; } }
		public static string dataPath { get { return Engine.dataPath; } }
		public static RuntimePlatform platform { get { return Engine.isEditor ? RuntimePlatform.LinuxEditor : Engine.isWebPlayer ? RuntimePlatform.WindowsWebPlayer : RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage { get { return "de" == System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName ? SystemLanguage.German : SystemLanguage.English; } }
		public static void OpenURL(string a_url) { Engine.Print("[url] " + a_url); }
		public static void Quit() { Engine.Print("[quit]"); Engine.quitRequested = true; }
		public static void ExternalCall(string a_function, params object[] a_args) { Engine.Print("[external] " + a_function + "(" + string.Join(", ", a_args) + ")"); }
		/// <summary>
		/// Writes the screen's text instead of an image and ignores a_superSize; Unity saves a PNG.
		/// </summary>
		public static void CaptureScreenshot(string a_file, int a_superSize = 0)
		{
			File.WriteAllText(a_file, Device.ScreenText());
			Engine.Print("[screenshot] " + a_file);
		}
	}

	public static class Debug
	{
		internal static List<string> s_lines = new List<string>(), s_lastLines = new List<string>();
		public static void Log(object a_message) { Engine.Print("[log] " + a_message); }
		public static void DrawLine(Vector3 a_start, Vector3 a_end) { DrawLine(a_start, a_end, Color.white); }
		public static void DrawLine(Vector3 a_start, Vector3 a_end, Color a_color) { s_lines.Add(a_start + " -> " + a_end + " " + a_color); }
		public static void DrawRay(Vector3 a_start, Vector3 a_dir) { DrawLine(a_start, a_start + a_dir); }
		public static void DrawRay(Vector3 a_start, Vector3 a_dir, Color a_color) { DrawLine(a_start, a_start + a_dir, a_color); }
		internal static void EndFrame() { s_lastLines = s_lines; s_lines = new List<string>(); }
	}

	/// <summary>
	/// Kept in one file between starts, as Unity keeps them in the user's config folder on Linux, and
	/// written back after every change; without a file (Open(null)) only in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_prefs = new Dictionary<string, object>();
		static string s_file;

		/// <summary>Starts from the prefs kept in a_file (none yet: empty); null: empty, in memory only.</summary>
		public static void Open(string a_file)
		{
			s_prefs.Clear();
			s_file = a_file;
			if (null == a_file || !File.Exists(a_file)) return;
			foreach (XElement pref in XElement.Load(a_file).Elements("pref"))
			{
				string type = (string)pref.Attribute("type"), name = (string)pref.Attribute("name");
				s_prefs[name] = "int" == type ? (object)(int)pref : "float" == type ? (object)(float)pref : pref.Value;
			}
		}

		static void Set(string a_key, object a_value)
		{
			s_prefs[a_key] = a_value;
			if (null == s_file) return;
			XElement prefs = new XElement("unity_prefs");
			foreach (KeyValuePair<string, object> p in s_prefs)
				prefs.Add(new XElement("pref", new XAttribute("name", p.Key), new XAttribute("type", p.Value is int ? "int" : p.Value is float ? "float" : "string"), p.Value));
			Directory.CreateDirectory(Path.GetDirectoryName(s_file));
			prefs.Save(s_file);
		}

		public static void SetInt(string a_key, int a_value) { Set(a_key, a_value); }
		public static void SetFloat(string a_key, float a_value) { Set(a_key, a_value); }
		public static void SetString(string a_key, string a_value) { Set(a_key, a_value); }
		public static int GetInt(string a_key, int a_default = 0) { object v; return s_prefs.TryGetValue(a_key, out v) && v is int ? (int)v : a_default; }
		public static float GetFloat(string a_key, float a_default = 0f) { object v; return s_prefs.TryGetValue(a_key, out v) && v is float ? (float)v : a_default; }
		public static string GetString(string a_key, string a_default = "") { object v; return s_prefs.TryGetValue(a_key, out v) && v is string ? (string)v : a_default; }
	}

	public static class Resources
	{
		/// <summary>Loads a file under the Resources folder beside the program, by path without extension.</summary>
		public static Object Load(string a_path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", a_path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			// The first matching file always comes back as an AudioClip named after it, whatever
			// the file holds; Unity returns the asset as the type it was imported as.
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
				return new AudioClip(Path.GetFileNameWithoutExtension(f));
			return null;
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> result = new List<T>();
			foreach (GameObject go in Engine.s_objects.ToArray())
				if (!go.m_destroyed) result.AddRange(go.GetComponents<T>());
			return result.ToArray();
		}
	}

	public static class JsonUtility
	{
		static readonly System.Text.Json.JsonSerializerOptions s_options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };
		public static T FromJson<T>(string a_json) { return System.Text.Json.JsonSerializer.Deserialize<T>(a_json, s_options); }
	}

	public class WWW
	{
		static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly System.Threading.Tasks.Task<string> m_task;
		string m_text = string.Empty, m_error;

		// an address that cannot be asked (a folder path, say) ends up in error, as in Unity
		public WWW(string a_url) { m_task = System.Threading.Tasks.Task.Run(() => s_client.GetStringAsync(a_url)); }

		public string text { get { Wait(); return m_text; } }
		public string error { get { Wait(); return m_error; } }

		internal void Wait()
		{
			try { m_text = m_task.GetAwaiter().GetResult(); }
			catch (Exception e) { m_error = e.InnerException != null ? e.InnerException.Message : e.Message; m_text = string.Empty; }
		}

		public static string EscapeURL(string a_s) { return System.Net.WebUtility.UrlEncode(a_s); }
	}
}
