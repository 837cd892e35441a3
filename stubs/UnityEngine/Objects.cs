// Stand-in of the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform with a real parent hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		string m_name = string.Empty;
		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static implicit operator bool(Object a_o) { return !ReferenceEquals(a_o, null) && !a_o.m_destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object a_obj) { if (a_obj) Engine.s_toDestroy.Add(a_obj); }

		public static T Instantiate<T>(T a_original) where T : Object { return (T)Engine.Instantiate(a_original, null, null); }
		public static T Instantiate<T>(T a_original, Vector3 a_position, Quaternion a_rotation) where T : Object { return (T)Engine.Instantiate(a_original, a_position, a_rotation); }
		public static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation) { return Engine.Instantiate(a_original, a_position, a_rotation); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type a_type)
		{
			foreach (GameObject go in Engine.s_objects.ToArray())
			{
				if (!go.m_destroyed && null != go.m_scene && go.activeInHierarchy)
				{
					Component c = go.GetComponent(a_type);
					if (c) return c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Engine.SceneData m_scene;
		internal bool m_activeSelf = true;
		/// <summary>
		/// A plain field that accepts any string, unlike Unity, where assigning a tag not defined
		/// in the project throws.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string a_name)
		{
			name = a_name;
			m_components.Add(new Transform { m_gameObject = this });
			m_scene = Engine.s_buildingScene ?? Engine.s_activeScene;
			Engine.s_objects.Add(this);
		}

		public Transform transform { get { return (Transform)m_components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy { get { return m_activeSelf && (null == transform.m_parent || transform.m_parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool a_value)
		{
			if (a_value == m_activeSelf) return;
			m_activeSelf = a_value;
			Engine.NotifyActivation(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type a_type)
		{
			foreach (RequireComponent rc in a_type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!GetComponent(rc.m_type)) AddComponent(rc.m_type);
			}
			Component c = (Component)Activator.CreateInstance(a_type);
			c.m_gameObject = this;
			m_components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type a_type)
		{
			foreach (Component c in m_components) if (!c.m_destroyed && a_type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> result = new List<T>();
			foreach (Component c in m_components) if (!c.m_destroyed && c is T) result.Add((T)(object)c);
			return result.ToArray();
		}
		public T GetComponentInChildren<T>() { T[] all = GetComponentsInChildren<T>(); return all.Length > 0 ? all[0] : default(T); }
		public T[] GetComponentsInChildren<T>(bool a_includeInactive = false)
		{
			List<T> result = new List<T>();
			Collect(transform, a_includeInactive, result);
			return result.ToArray();
		}
		static void Collect<T>(Transform a_t, bool a_includeInactive, List<T> a_result)
		{
			if (!a_includeInactive && !a_t.gameObject.activeInHierarchy) return;
			a_result.AddRange(a_t.gameObject.GetComponents<T>());
			foreach (Transform child in a_t.m_children.ToArray()) Collect(child, a_includeInactive, a_result);
		}

		public void SendMessage(string a_method) { SendMessage(a_method, null); }
		public void SendMessage(string a_method, object a_value)
		{
			foreach (Component c in m_components.ToArray()) if (c is MonoBehaviour && !c.m_destroyed) Engine.Call(c, a_method, a_value);
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type a_type) { return m_gameObject.GetComponent(a_type); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool a_includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(a_includeInactive); }
		public void SendMessage(string a_method, object a_value = null) { m_gameObject.SendMessage(a_method, a_value); }
		internal virtual Component CloneComponent() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		internal bool m_awoken, m_started, m_enabledCalled;
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (value == m_enabled) return;
				m_enabled = value;
				Engine.NotifyActivation(gameObject);
			}
		}
		public bool isActiveAndEnabled { get { return m_enabled && !m_destroyed && m_gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator a_routine) { return Engine.StartCoroutine(this, a_routine); }
		public void Invoke(string a_method, float a_time) { Engine.s_invokes.Add(new Engine.InvokeEntry { m_owner = this, m_method = a_method, m_time = Time.time + a_time }); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal object m_waitFor;
	}

	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return null == m_parent ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = null == m_parent ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return null == m_parent ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = null == m_parent ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 lossyScale { get { return null == m_parent ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 a_p) { return position + rotation * Vector3.Scale(lossyScale, a_p); }
		public Vector3 InverseTransformPoint(Vector3 a_p)
		{
			Vector3 s = lossyScale;
			Vector3 l = Quaternion.Inverse(rotation) * (a_p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 a_d) { return rotation * a_d; }
		public void Rotate(Vector3 a_eulers) { localRotation = localRotation * Quaternion.Euler(a_eulers); }

		public Transform parent { get { return m_parent; } set { SetParent(value); } }
		/// <summary>
		/// Only world position and rotation are restored after reparenting, and localScale is left
		/// as it was. Unity's SetParent also adjusts scale so that world scale stays the same.
		/// </summary>
		public void SetParent(Transform a_parent)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (null != m_parent) m_parent.m_children.Remove(this);
			m_parent = a_parent;
			if (null != a_parent)
			{
				a_parent.m_children.Add(this);
				Engine.SetScene(gameObject, a_parent.gameObject.m_scene);
			}
			position = pos;
			rotation = rot;
			Engine.NotifyActivation(gameObject);
		}

		public int childCount { get { return m_children.Count; } }
		public Transform GetChild(int a_index) { return m_children[a_index]; }
		public Transform Find(string a_name)
		{
			Transform cur = this;
			foreach (string part in a_name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in cur.m_children) if (!c.m_destroyed && c.name == part) { next = c; break; }
				if (null == next) return null;
				cur = next;
			}
			return cur;
		}
		public Transform FindChild(string a_name) { return Find(a_name); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_type;
		public RequireComponent(Type a_type) { m_type = a_type; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
