// Stand-in of the Unity engine's GUI: IMGUI (GUI, GUILayout, GUIUtility) recorded as text for the
// screen, GUIText, GUITexture and UnityEngine.UI.InputField.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIText : Behaviour { public string text = string.Empty; }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public delegate void WindowFunction(int a_id);
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static List<string> s_items = new List<string>(), s_lastItems = new List<string>();
		internal static string s_button, s_text, s_slide;

		internal static void Reset() { s_items.Clear(); s_lastItems.Clear(); s_button = s_text = s_slide = null; matrix = Matrix4x4.identity; }
		internal static void BeginFrame() { s_items = new List<string>(); matrix = Matrix4x4.identity; }
		internal static void EndFrame() { s_lastItems = s_items; s_button = null; }
		internal static void Record(string a_item) { s_items.Add(a_item); }

		public static void DrawTexture(Rect a_rect, Texture a_tex)
		{
			Record("texture " + (null == a_tex ? "none" : a_tex.name) + " at " + a_rect.x.ToString("F0") + "," + a_rect.y.ToString("F0") + " rotation " + matrix.rotationZ.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float a_angle, Vector2 a_pivot) { GUI.matrix = Matrix4x4.RotateZ(a_angle, a_pivot) * GUI.matrix; }
	}

	public static class GUILayout
	{
		public static Rect Window(int a_id, Rect a_rect, GUI.WindowFunction a_func, string a_title, params GUILayoutOption[] a_options)
		{
			GUI.Record("window \"" + a_title + "\"");
			a_func(a_id);
			return a_rect;
		}
		/// <summary>
		/// Returns true only when GUI.s_button equals this label, and then clears it so the press
		/// counts once, rather than on a mouse click as in Unity.
		/// </summary>
		public static bool Button(string a_text, params GUILayoutOption[] a_options)
		{
			GUI.Record("  button [" + a_text + "]");
			if (null != GUI.s_button && GUI.s_button == a_text) { GUI.s_button = null; return true; }
			return false;
		}
		public static void Label(string a_text, params GUILayoutOption[] a_options) { GUI.Record("  label " + a_text); }
		public static void Label(Texture a_tex, params GUILayoutOption[] a_options) { GUI.Record("  texture " + (null == a_tex ? "none" : a_tex.name)); }
		public static string TextField(string a_text, int a_maxLength, params GUILayoutOption[] a_options)
		{
			if (null != GUI.s_text) { a_text = GUI.s_text.Length > a_maxLength ? GUI.s_text.Substring(0, a_maxLength) : GUI.s_text; GUI.s_text = null; }
			GUI.Record("  field [" + a_text + "]");
			return a_text;
		}
		public static float HorizontalSlider(float a_value, float a_min, float a_max, params GUILayoutOption[] a_options)
		{
			if (null != GUI.s_slide) { a_value = Mathf.Clamp(float.Parse(GUI.s_slide, System.Globalization.CultureInfo.InvariantCulture), a_min, a_max); GUI.s_slide = null; }
			GUI.Record("  slider " + a_value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
			return a_value;
		}
		/// <summary>
		/// Space, FlexibleSpace, BeginHorizontal and EndHorizontal do nothing in this stub, and
		/// layout options are ignored, unlike Unity, which arranges controls with them.
		/// </summary>
		public static void Space(float a_pixels) { }
		public static void FlexibleSpace() { }
		public static void BeginHorizontal(params GUILayoutOption[] a_options) { }
		public static void EndHorizontal() { }
		public static GUILayoutOption Width(float a_width) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxWidth(float a_width) { return new GUILayoutOption(); }
	}
}

namespace UnityEngine.UI
{
	public class InputField : MonoBehaviour { public string text = string.Empty; }
}
