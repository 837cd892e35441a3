// Stand-in of the Unity engine's player: the player loop, scene loading, messages, coroutines,
// Invoke, Instantiate and deferred Destroy. It is the host's side, so its members are public for the
// start program, which plays the part of the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Scenes are registered as build actions and built while s_buildingScene is set. While it is
	/// set, Live is false, so added behaviours wait and are then woken in one Awake and OnEnable
	/// pass. Frame advances time and runs the phases in a fixed order. Destroys and scene loads
	/// queued during a frame take effect only at its end, after OnGUI.
	/// </summary>
	public static class Engine
	{
		public const float c_frameTime = 0.02f;
		public static TextWriter Out = Console.Out;
		public static bool isEditor;
		public static bool isWebPlayer;
		public static string dataPath = AppContext.BaseDirectory;
		public static bool quitRequested;

		internal class SceneData { public string m_name; public bool m_loaded = true; }
		internal class InvokeEntry { public MonoBehaviour m_owner; public string m_method; public float m_time; }
		class SceneEntry { public int m_index; public string m_name; public Action m_build; }

		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<Behaviour> s_behaviours = new List<Behaviour>();
		internal static List<Object> s_toDestroy = new List<Object>();
		internal static List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static List<Coroutine> s_coroutines = new List<Coroutine>();
		static List<SceneEntry> s_registry = new List<SceneEntry>();
		internal static List<SceneData> s_loadedScenes = new List<SceneData>();
		internal static SceneData s_activeScene, s_buildingScene;
		static List<Action> s_pendingLoads = new List<Action>();
		static int s_suspend;
		static double s_time, s_fixedAccum;
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

		public static void Print(string a_line) { Out.WriteLine(a_line); Out.Flush(); }

		/// <summary>Empties the world: objects, scenes, time, input, prefs and screen.</summary>
		public static void Reset()
		{
			s_objects.Clear(); s_behaviours.Clear(); s_toDestroy.Clear(); s_invokes.Clear(); s_coroutines.Clear();
			s_registry.Clear(); s_loadedScenes.Clear(); s_pendingLoads.Clear();
			s_activeScene = s_buildingScene = null; s_suspend = 0; s_time = s_fixedAccum = 0;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1;
			isEditor = isWebPlayer = quitRequested = false; dataPath = AppContext.BaseDirectory;
			Input.Reset(); PlayerPrefs.Open(null); GUI.Reset(); Debug.s_lines.Clear(); Debug.s_lastLines.Clear();
			RenderSettings.ambientLight = Color.black; RenderSettings.fog = false; RenderSettings.fogDensity = 0;
			Physics.s_inside.Clear();
		}

		// ---- scenes ----
		public static void RegisterScene(int a_index, string a_name, Action a_build)
		{
			s_registry.Add(new SceneEntry { m_index = a_index, m_name = a_name, m_build = a_build });
		}

		/// <summary>Loads a scene now, replacing all others, as the player does with its first scene.</summary>
		public static void LoadFirstScene(string a_key)
		{
			DestroyScenes();
			s_activeScene = Build(Find(a_key));
		}

		/// <summary>Takes a GameObject (and its children) out of every scene: it becomes a prefab asset.</summary>
		public static GameObject MakePrefab(GameObject a_go)
		{
			SetScene(a_go, null);
			return a_go;
		}

		static SceneEntry Find(string a_key)
		{
			foreach (SceneEntry e in s_registry) if (e.m_name == a_key || e.m_index.ToString() == a_key) return e;
			throw new ArgumentException("no scene " + a_key);
		}

		internal static void QueueLoad(string a_key, bool a_additive, AsyncOperation a_op)
		{
			SceneEntry entry = Find(a_key);
			s_pendingLoads.Add(delegate
			{
				if (!a_additive) DestroyScenes();
				SceneData sd = Build(entry);
				if (!a_additive) s_activeScene = sd;
				if (null != a_op) a_op.isDone = true;
			});
		}

		internal static void QueueUnload(SceneData a_scene, AsyncOperation a_op)
		{
			a_scene.m_loaded = false;
			s_loadedScenes.Remove(a_scene);
			foreach (GameObject go in s_objects.ToArray()) if (go.m_scene == a_scene && null == go.transform.m_parent) s_toDestroy.Add(go);
			// isDone is set at once, and the scene's root objects are destroyed at the end of this
			// frame, whereas Unity's asynchronous unload finishes over later frames.
			a_op.isDone = true;
		}

		static void DestroyScenes()
		{
			foreach (GameObject go in s_objects.ToArray()) if (null != go.m_scene) Kill(go);
			s_loadedScenes.Clear();
		}

		static SceneData Build(SceneEntry a_entry)
		{
			SceneData sd = new SceneData { m_name = a_entry.m_name };
			s_loadedScenes.Add(sd);
			SceneData outer = s_buildingScene;
			s_buildingScene = sd;
			try { a_entry.m_build(); }
			finally { s_buildingScene = outer; }
			List<GameObject> gos = s_objects.FindAll(g => g.m_scene == sd);
			Activate(gos);
			return sd;
		}

		static void Activate(List<GameObject> a_gos)
		{
			List<Behaviour> behaviours = new List<Behaviour>();
			foreach (GameObject go in a_gos) if (!go.m_destroyed) behaviours.AddRange(go.GetComponents<Behaviour>());
			Refresh(behaviours);
		}

		/// <summary>
		/// Awake for each behaviour that is active in the hierarchy for the first time, then OnEnable or
		/// OnDisable for each whose active-and-enabled state differs from the last call.
		/// </summary>
		static void Refresh(IList<Behaviour> a_behaviours)
		{
			foreach (Behaviour b in a_behaviours)
				if (!b.m_destroyed && b.gameObject.activeInHierarchy && !b.m_awoken) { b.m_awoken = true; Call(b, "Awake", null); }
			foreach (Behaviour b in a_behaviours)
			{
				bool now = b.isActiveAndEnabled;
				if (!b.m_destroyed && now != b.m_enabledCalled) { b.m_enabledCalled = now; Call(b, now ? "OnEnable" : "OnDisable", null); }
			}
		}

		internal static void SetScene(GameObject a_go, SceneData a_scene)
		{
			a_go.m_scene = a_scene;
			foreach (Transform t in a_go.transform.m_children) SetScene(t.gameObject, a_scene);
		}

		static bool Live(GameObject a_go) { return null != a_go.m_scene && null == s_buildingScene && 0 == s_suspend; }

		internal static void ComponentAdded(Component a_c)
		{
			if (!(a_c is Behaviour)) return;
			s_behaviours.Add((Behaviour)a_c);
			if (Live(a_c.gameObject) && a_c.gameObject.activeInHierarchy) Activate(new List<GameObject> { a_c.gameObject });
		}

		internal static void NotifyActivation(GameObject a_go)
		{
			if (Live(a_go)) Refresh(a_go.GetComponentsInChildren<Behaviour>(true));
		}

		public static GameObject FindActive(string a_name)
		{
			foreach (GameObject go in s_objects) if (!go.m_destroyed && null != go.m_scene && go.name == a_name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindAny(string a_name)
		{
			GameObject found = FindActive(a_name);
			if (null == found) foreach (GameObject go in s_objects) if (!go.m_destroyed && null != go.m_scene && go.name == a_name) return go;
			return found;
		}

		// ---- messages ----
		public static bool Call(object a_target, string a_method, object a_arg)
		{
			Type type = a_target.GetType();
			string key = type.FullName + ":" + a_method;
			MethodInfo mi;
			if (!s_methods.TryGetValue(key, out mi))
			{
				for (Type t = type; null != t && null == mi; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == a_method && m.GetParameters().Length <= 1) { mi = m; break; }
				s_methods[key] = mi;
			}
			if (null == mi) return false;
			object[] args = null;
			ParameterInfo[] ps = mi.GetParameters();
			if (1 == ps.Length)
			{
				object arg = a_arg;
				if (arg is string && ps[0].ParameterType != typeof(string) && ps[0].ParameterType.IsPrimitive)
					arg = Convert.ChangeType(arg, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
				args = new object[] { arg };
			}
			try { mi.Invoke(a_target, args); }
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Print("[exception] " + type.Name + "." + a_method + ": " + inner.GetType().Name + ": " + inner.Message + " " + FirstFrame(inner));
			}
			return true;
		}

		static string FirstFrame(Exception a_e)
		{
			string st = a_e.StackTrace ?? string.Empty;
			int end = st.IndexOf('\n');
			return (end < 0 ? st : st.Substring(0, end)).Trim();
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour a_owner, IEnumerator a_routine)
		{
			Coroutine co = new Coroutine { m_owner = a_owner, m_routine = a_routine };
			if (Step(co)) s_coroutines.Add(co);
			return co;
		}

		static bool Step(Coroutine a_co)
		{
			try
			{
				if (!a_co.m_routine.MoveNext()) return false;
				a_co.m_waitFor = a_co.m_routine.Current;
				return true;
			}
			catch (Exception e)
			{
				Print("[exception] " + a_co.m_owner.GetType().Name + " coroutine: " + e.GetType().Name + ": " + e.Message + " " + FirstFrame(e));
				return false;
			}
		}

		static void RunCoroutines(List<Coroutine> a_list)
		{
			foreach (Coroutine co in a_list)
			{
				if (!co.m_owner || !co.m_owner.gameObject.activeInHierarchy) { s_coroutines.Remove(co); continue; }
				if (co.m_waitFor is WWW) ((WWW)co.m_waitFor).Wait();
				// Any other yielded value, a WaitForSeconds included, resumes on the next frame,
				// unlike Unity, which waits the given time.
				if (co.m_waitFor is AsyncOperation && !((AsyncOperation)co.m_waitFor).isDone) continue;
				if (!Step(co)) s_coroutines.Remove(co);
			}
		}

		// ---- the player loop ----
		public static void Frame()
		{
			// Every frame lasts exactly c_frameTime scaled by timeScale, unlike Unity, whose
			// deltaTime follows real time; at timeScale 0.5 a frame adds 0.01 s.
			float dt = c_frameTime * Time.timeScale;
			s_time += dt;
			Time.time = (float)s_time;
			Time.deltaTime = Time.smoothDeltaTime = dt;
			List<Coroutine> resumable = new List<Coroutine>(s_coroutines);
			RunStarts();
			if (Input.s_mouseDown && null != Input.s_pointed && Input.s_pointed.activeInHierarchy && Input.s_pointed.GetComponent<Collider>())
				Input.s_pointed.SendMessage("OnMouseDown");
			s_fixedAccum += dt;
			while (s_fixedAccum >= Time.fixedDeltaTime - 1e-6)
			{
				s_fixedAccum -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Phase("FixedUpdate");
			}
			Time.deltaTime = dt;
			RunStarts();
			Phase("Update");
			Physics.CheckTriggers();
			ParticleEmitter.UpdateAll();
			RunCoroutines(resumable);
			foreach (InvokeEntry inv in s_invokes.ToArray())
			{
				if (!inv.m_owner) s_invokes.Remove(inv);
				else if (Time.time >= inv.m_time) { s_invokes.Remove(inv); Call(inv.m_owner, inv.m_method, null); }
			}
			RunStarts();
			Phase("LateUpdate");
			GUI.BeginFrame();
			Phase("OnGUI");
			if (isEditor) Phase("OnDrawGizmos");
			GUI.EndFrame();
			EndOfFrame();
			Input.EndFrame();
			Debug.EndFrame();
		}

		static void RunStarts()
		{
			for (bool again = true; again;)
			{
				again = false;
				foreach (Behaviour b in s_behaviours.ToArray())
					if (!b.m_started && b is MonoBehaviour && b.isActiveAndEnabled && null != b.gameObject.m_scene)
					{
						b.m_started = again = true;
						Call(b, "Start", null);
					}
			}
		}

		static void Phase(string a_method)
		{
			foreach (Behaviour b in s_behaviours.ToArray())
				if (b.m_started && b.isActiveAndEnabled && null != b.gameObject.m_scene) Call(b, a_method, null);
		}

		static void EndOfFrame()
		{
			while (s_toDestroy.Count > 0)
			{
				Object[] list = s_toDestroy.ToArray();
				s_toDestroy.Clear();
				foreach (Object o in list)
				{
					if (!o) continue;
					if (o is GameObject) Kill((GameObject)o);
					else if (o is Component) KillComponent((Component)o);
					else o.m_destroyed = true;
				}
			}
			Action[] loads = s_pendingLoads.ToArray();
			s_pendingLoads.Clear();
			foreach (Action load in loads) load();
		}

		static void Kill(GameObject a_go)
		{
			if (a_go.m_destroyed) return;
			foreach (Transform child in a_go.transform.m_children.ToArray()) Kill(child.gameObject);
			foreach (Component c in a_go.m_components.ToArray()) KillComponent(c);
			a_go.m_destroyed = true;
			if (null != a_go.transform.m_parent) a_go.transform.m_parent.m_children.Remove(a_go.transform);
			s_objects.Remove(a_go);
		}

		static void KillComponent(Component a_c)
		{
			if (a_c.m_destroyed) return;
			// Only OnDisable is sent here; OnDestroy is never called, unlike Unity.
			if (a_c is Behaviour && ((Behaviour)a_c).m_enabledCalled) Call(a_c, "OnDisable", null);
			a_c.m_destroyed = true;
			if (!(a_c is Transform)) a_c.gameObject.m_components.Remove(a_c);
			if (a_c is Behaviour) s_behaviours.Remove((Behaviour)a_c);
		}

		// ---- Instantiate: a deep copy whose inner references point into the copy ----
		internal static Object Instantiate(Object a_original, Vector3? a_pos, Quaternion? a_rot)
		{
			GameObject src = a_original is GameObject ? (GameObject)a_original : ((Component)a_original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			SceneData scene = s_buildingScene ?? s_activeScene;
			s_suspend++;
			GameObject copy;
			try
			{
				copy = CloneGo(src, map);
				copy.name = src.name + "(Clone)";
				foreach (Object o in map.Values) if (o is Component && !(o is Transform)) Remap(o, map);
				copy.transform.localScale = src.transform.lossyScale;
				copy.transform.position = a_pos ?? src.transform.position;
				copy.transform.rotation = a_rot ?? src.transform.rotation;
				SetScene(copy, scene);
			}
			finally { s_suspend--; }
			if (null != scene && null == s_buildingScene)
			{
				List<GameObject> gos = new List<GameObject>();
				foreach (Object o in map.Values) if (o is GameObject) gos.Add((GameObject)o);
				Activate(gos);
			}
			return map[a_original];
		}

		static GameObject CloneGo(GameObject a_src, Dictionary<Object, Object> a_map)
		{
			GameObject go = new GameObject(a_src.name);
			go.m_activeSelf = a_src.m_activeSelf;
			go.tag = a_src.tag;
			a_map[a_src] = go;
			a_map[a_src.transform] = go.transform;
			go.transform.localPosition = a_src.transform.localPosition;
			go.transform.localRotation = a_src.transform.localRotation;
			go.transform.localScale = a_src.transform.localScale;
			foreach (Component c in a_src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component cc = c.CloneComponent();
				cc.m_gameObject = go;
				if (cc is Behaviour) { Behaviour b = (Behaviour)cc; b.m_awoken = b.m_started = b.m_enabledCalled = false; }
				go.m_components.Add(cc);
				if (cc is Behaviour) s_behaviours.Add((Behaviour)cc);
				a_map[c] = cc;
			}
			foreach (Transform child in a_src.transform.m_children)
			{
				GameObject cg = CloneGo(child.gameObject, a_map);
				cg.transform.m_parent = go.transform;
				go.transform.m_children.Add(cg.transform);
			}
			return go;
		}

		static void Remap(Object a_obj, Dictionary<Object, Object> a_map)
		{
			for (Type t = a_obj.GetType(); null != t && typeof(Component) != t; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(a_obj);
					if (v is Object && a_map.ContainsKey((Object)v)) f.SetValue(a_obj, a_map[(Object)v]);
					else if (v is Array)
					{
						Array arr = (Array)((Array)v).Clone();
						for (int i = 0; i < arr.Length; i++)
						{
							object e = arr.GetValue(i);
							if (e is Object && a_map.ContainsKey((Object)e)) arr.SetValue(a_map[(Object)e], i);
						}
						f.SetValue(a_obj, arr);
					}
					else if (v is IList && v.GetType().IsGenericType) f.SetValue(a_obj, Activator.CreateInstance(v.GetType(), v));
				}
			}
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal Engine.SceneData m_data;
		internal Scene(Engine.SceneData a_data) { m_data = a_data; }
		public string name { get { return null == m_data ? null : m_data.m_name; } }
		public bool isLoaded { get { return null != m_data && m_data.m_loaded; } }
		public bool IsValid() { return null != m_data; }
	}

	public static class SceneManager
	{
		public static void LoadScene(int a_index) { Engine.QueueLoad(a_index.ToString(), false, null); }
		public static void LoadScene(string a_name) { Engine.QueueLoad(a_name, false, null); }
		public static AsyncOperation LoadSceneAsync(int a_index, LoadSceneMode a_mode) { return LoadSceneAsync(a_index.ToString(), a_mode); }
		public static AsyncOperation LoadSceneAsync(string a_name, LoadSceneMode a_mode)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.QueueLoad(a_name, LoadSceneMode.Additive == a_mode, op);
			return op;
		}
		public static Scene GetSceneByName(string a_name)
		{
			foreach (Engine.SceneData sd in Engine.s_loadedScenes) if (sd.m_name == a_name) return new Scene(sd);
			return new Scene(null);
		}
		public static AsyncOperation UnloadSceneAsync(Scene a_scene)
		{
			AsyncOperation op = new AsyncOperation();
			if (a_scene.IsValid()) Engine.QueueUnload(a_scene.m_data, op);
			return op;
		}
	}
}
