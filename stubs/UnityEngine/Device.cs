// Stand-in of the input device and the renderer: reads device commands (one per line), runs the
// player loop and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Reads device commands from a TextReader, one per line. Each command either runs Engine.Frame
	/// or sets Input or GUI state for the next frame to read. click sets the mouse down, runs one
	/// frame and then lets go, while press leaves the mouse held until release. key holds a key for
	/// a single frame. wait turns seconds into frames at c_frameTime, so "wait 0.5" runs 0.5 / 0.02
	/// = 25 frames. screen prints active text, the names of clickable colliders, the last GUI items
	/// and the debug lines.
	/// </summary>
	public static class Device
	{
		/// <summary>Runs commands until quit or the end of input.</summary>
		public static void Run(TextReader a_input)
		{
			string line;
			while (!Engine.quitRequested && null != (line = a_input.ReadLine()))
			{
				line = line.Trim();
				if (0 == line.Length || line.StartsWith("#")) continue;
				if ("quit" == line) break;
				Command(line);
			}
		}

		public static void Command(string a_line)
		{
			string[] words = a_line.Split(new[] { ' ' }, 2);
			string cmd = words[0], rest = words.Length > 1 ? words[1].Trim() : string.Empty;
			GameObject go;
			switch (cmd)
			{
				case "wait":
					int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.c_frameTime);
					for (int i = 0; i < frames && !Engine.quitRequested; i++) Engine.Frame();
					break;
				case "click":
					if (null == (go = Point(rest, 0.5f))) break;
					Input.s_mouseHeld = Input.s_mouseDown = true;
					Engine.Frame();
					Input.s_mouseHeld = false;
					break;
				case "press":
					string[] pa = rest.Split(' ');
					float y = pa.Length > 1 ? float.Parse(pa[1], CultureInfo.InvariantCulture) : 0.5f;
					if (null == Point(pa[0], y)) break;
					Input.s_mouseHeld = Input.s_mouseDown = true;
					break;
				case "release":
					Input.s_mouseHeld = false;
					break;
				case "key":
					KeyCode k = Input.ParseKey(rest);
					Input.s_down.Add(k); Input.s_held.Add(k);
					Engine.Frame();
					Input.s_held.Remove(k);
					break;
				case "hold":
					Input.s_held.Add(Input.ParseKey(rest));
					break;
				case "up":
					Input.s_held.Remove(Input.ParseKey(rest));
					break;
				case "type":
					string[] ta = rest.Split(new[] { ' ' }, 2);
					go = Engine.FindActive(ta[0]);
					UnityEngine.UI.InputField field = null == go ? null : go.GetComponent<UnityEngine.UI.InputField>();
					if (null == field) Engine.Print("[device] no input field " + ta[0]);
					else field.text = ta.Length > 1 ? ta[1] : string.Empty;
					break;
				case "text": GUI.s_text = rest; break;
				case "slide": GUI.s_slide = rest; break;
				case "button": GUI.s_button = rest; break;
				case "send":
					string[] sa = rest.Split(new[] { ' ' }, 3);
					go = Engine.FindAny(sa[0]);
					if (null == go) Engine.Print("[device] no object " + sa[0]);
					else go.SendMessage(sa[1], sa.Length > 2 ? sa[2] : null);
					break;
				case "screen": Engine.Out.Write(ScreenText()); Engine.Out.Flush(); break;
				case "find": Engine.Print(FindText(rest)); break;
				default: Engine.Print("[device] unknown command " + cmd); break;
			}
		}

		static GameObject Point(string a_name, float a_y)
		{
			GameObject go = Engine.FindActive(a_name);
			if (null == go) { Engine.Print("[device] no active object " + a_name); return null; }
			Input.s_pointed = go;
			Input.mousePosition = new Vector3(Screen.width * 0.5f, Screen.height * a_y, 0);
			return go;
		}

		static string MaterialText(Material a_mat)
		{
			StringBuilder sb = new StringBuilder(a_mat.name);
			foreach (KeyValuePair<string, float> f in a_mat.m_floats) sb.Append(" " + f.Key + "=" + f.Value.ToString("0.00", CultureInfo.InvariantCulture));
			return sb.ToString();
		}

		static string Flat(string a_text) { return (a_text ?? string.Empty).Replace("\n", "\\n"); }

		public static string ScreenText()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("== screen " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s, ambient " + RenderSettings.ambientLight + ", fog " + (RenderSettings.fog ? RenderSettings.fogDensity.ToString("0.000", CultureInfo.InvariantCulture) : "off") + " ==");
			List<string> clickable = new List<string>();
			foreach (GameObject go in Engine.s_objects.ToArray())
			{
				if (go.m_destroyed || null == go.m_scene || !go.activeInHierarchy) continue;
				TextMesh tm = go.GetComponent<TextMesh>();
				if (null != tm && !string.IsNullOrEmpty(tm.text)) sb.AppendLine(go.name + ": " + Flat(tm.text));
				GUIText gt = go.GetComponent<GUIText>();
				if (null != gt && gt.enabled && !string.IsNullOrEmpty(gt.text)) sb.AppendLine(go.name + ": " + Flat(gt.text));
				Collider c = go.GetComponent<Collider>();
				if (null != c && c.enabled && !(c is CharacterController)) clickable.Add(go.name);
			}
			sb.AppendLine("clickable: " + string.Join(", ", clickable));
			foreach (string item in GUI.s_lastItems) sb.AppendLine("gui " + Flat(item));
			foreach (string l in Debug.s_lastLines) sb.AppendLine("line " + l);
			return sb.ToString();
		}

		static string FindText(string a_name)
		{
			// "parent/child" names a child of the object called parent
			string[] path = a_name.Split(new[] { '/' }, 2);
			GameObject go = Engine.FindAny(path[0]);
			if (null != go && path.Length > 1) go = null == go.transform.Find(path[1]) ? null : go.transform.Find(path[1]).gameObject;
			if (null == go) return "[find] " + a_name + ": none";
			Transform t = go.transform;
			StringBuilder sb = new StringBuilder("[find] " + go.name + " active " + go.activeInHierarchy + " position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale + " components");
			foreach (Component c in go.m_components) if (!(c is Transform)) sb.Append(" " + c.GetType().Name);
			MeshFilter mf = go.GetComponent<MeshFilter>();
			if (null != mf && null != mf.sharedMesh)
			{
				float extent = 0f;
				foreach (Vector3 v in mf.sharedMesh.vertices) extent = Mathf.Max(extent, v.magnitude);
				sb.Append(" mesh " + mf.sharedMesh.name + " vertices " + mf.sharedMesh.vertexCount + " extent " + extent.ToString("0.000", CultureInfo.InvariantCulture));
			}
			Renderer r = go.GetComponent<Renderer>();
			if (null != r && null != r.sharedMaterial) sb.Append(" material " + MaterialText(r.sharedMaterial));
			Skybox sky = go.GetComponent<Skybox>();
			if (null != sky && null != sky.material) sb.Append(" skybox " + MaterialText(sky.material));
			GUITexture gtex = go.GetComponent<GUITexture>();
			if (null != gtex) sb.Append(" texture " + (null == gtex.texture ? "none" : gtex.texture.name) + " enabled " + gtex.enabled + " inset " + gtex.pixelInset.y.ToString("0.0", CultureInfo.InvariantCulture));
			Light light = go.GetComponent<Light>();
			if (null != light) sb.Append(" intensity " + light.intensity.ToString(CultureInfo.InvariantCulture) + " mask " + light.cullingMask);
			TextMesh tm = go.GetComponent<TextMesh>();
			if (null != tm) sb.Append(" text \"" + Flat(tm.text) + "\"");
			GUIText gt = go.GetComponent<GUIText>();
			if (null != gt) sb.Append(" text \"" + Flat(gt.text) + "\"");
			UnityEngine.UI.InputField f = go.GetComponent<UnityEngine.UI.InputField>();
			if (null != f) sb.Append(" text \"" + Flat(f.text) + "\"");
			return sb.ToString();
		}
	}
}
