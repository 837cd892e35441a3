// Stand-in of the Unity engine's rendering, audio, particle and physics objects, kept as plain
// data: materials, meshes, renderers, lights, cameras, audio sources, the legacy particle emitter,
// colliders and the character controller.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps rendering, audio, particle and physics objects as plain data that Device reads back as
	/// text. Physics is reduced to a ground plane, the object the device points at, and
	/// point-in-box triggers.
	/// </summary>
	public class Texture : Object
	{
		public int width = 64, height = 64;
		public Texture(string a_name) { name = a_name; }
	}

	public class GUISkin : Object { }

	public class Material : Object
	{
		internal Dictionary<string, float> m_floats = new Dictionary<string, float>();
		internal Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();
		public Material(string a_name) { name = a_name; }
		public Material(Material a_source)
		{
			name = a_source.name + " (Instance)";
			m_floats = new Dictionary<string, float>(a_source.m_floats);
			m_offsets = new Dictionary<string, Vector2>(a_source.m_offsets);
		}
		public void SetFloat(string a_prop, float a_value) { m_floats[a_prop] = a_value; }
		public void SetTextureOffset(string a_prop, Vector2 a_offset) { m_offsets[a_prop] = a_offset; }
	}

	public class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0], m_normals = new Vector3[0];
		Vector2[] m_uv = new Vector2[0];
		int[] m_triangles = new int[0];
		public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])m_normals.Clone(); } set { m_normals = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])m_uv.Clone(); } set { m_uv = (Vector2[])value.Clone(); } }
		public int[] triangles { get { return (int[])m_triangles.Clone(); } set { m_triangles = (int[])value.Clone(); } }
		public int vertexCount { get { return m_vertices.Length; } }
		public void Clear() { m_vertices = new Vector3[0]; m_normals = new Vector3[0]; m_uv = new Vector2[0]; m_triangles = new int[0]; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool m_instanced;
		public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
		/// <summary>Gives this renderer its own copy of the shared material, as Unity does.</summary>
		public Material material
		{
			get
			{
				if (!m_instanced && null != sharedMaterial) { sharedMaterial = new Material(sharedMaterial); m_instanced = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; m_instanced = false; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		internal Vector3[] m_positions = new Vector3[0];
		public int numPositions { get { return m_positions.Length; } set { System.Array.Resize(ref m_positions, value); } }
		public void SetPosition(int a_index, Vector3 a_pos) { m_positions[a_index] = a_pos; }
	}

	public class TextMesh : Component { public string text = string.Empty; }

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public int cullingMask = -1;
	}

	public class Skybox : Behaviour { public Material material; }

	public static class RenderSettings
	{
		public static Color ambientLight = Color.black;
		public static bool fog;
		public static float fogDensity;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Camera c in Resources.FindObjectsOfTypeAll<Camera>())
					if ("MainCamera" == c.tag && c.isActiveAndEnabled && null != c.gameObject.m_scene) return c;
				return null;
			}
		}
		public Ray ScreenPointToRay(Vector3 a_screenPos)
		{
			// Unlike Unity, this uses no field of view or projection: the screen point's offset
			// from the centre is turned by the camera's rotation.
			Vector3 dir = new Vector3(a_screenPos.x / Screen.width - 0.5f, a_screenPos.y / Screen.height - 0.5f, 1f);
			return new Ray(transform.position, transform.rotation * dir);
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip(string a_name, float a_length = 1f) { name = a_name; length = a_length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		float m_endTime = -1f;
		public bool isPlaying { get { return m_endTime >= 0 && (loop || Time.time < m_endTime); } }
		public void Play()
		{
			if (null == clip) return;
			m_endTime = Time.time + clip.length;
			// No sound is played here; isPlaying only compares Time.time with the clip length, or
			// stays true while loop is set.
			Engine.Print("[audio] " + name + ": " + clip.name);
		}
		public void Stop() { m_endTime = -1f; }
	}

	public struct Particle
	{
		public Vector3 position, velocity;
		public float energy, startEnergy, size;
		public Color color;
	}

	/// <summary>The legacy particle emitter: emits particles whose energy runs down with time.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission = 10f, maxEmission = 10f, minEnergy = 1f, maxEnergy = 1f;
		public Vector3 localVelocity = Vector3.zero, ellipsoid = Vector3.zero;
		List<Particle> m_particles = new List<Particle>();
		float m_toEmit;

		public Particle[] particles { get { return m_particles.ToArray(); } set { m_particles = new List<Particle>(value); } }
		public int particleCount { get { return m_particles.Count; } }

		internal static void UpdateAll()
		{
			foreach (ParticleEmitter pe in Resources.FindObjectsOfTypeAll<ParticleEmitter>())
				if (null != pe.gameObject.m_scene && pe.gameObject.activeInHierarchy) pe.Simulate(Time.deltaTime);
		}

		void Simulate(float a_dt)
		{
			for (int i = m_particles.Count - 1; i >= 0; i--)
			{
				Particle p = m_particles[i];
				p.energy -= a_dt;
				p.position += p.velocity * a_dt;
				if (p.energy <= 0) m_particles.RemoveAt(i);
				else m_particles[i] = p;
			}
			if (!emit) return;
			m_toEmit += Random.Range(minEmission, maxEmission) * a_dt;
			for (; m_toEmit >= 1f; m_toEmit -= 1f)
			{
				Vector3 offset = new Vector3(Random.Range(-ellipsoid.x, ellipsoid.x), Random.Range(-ellipsoid.y, ellipsoid.y), Random.Range(-ellipsoid.z, ellipsoid.z));
				float energy = Random.Range(minEnergy, maxEnergy);
				m_particles.Add(new Particle { position = transform.position + offset, velocity = transform.rotation * localVelocity, energy = energy, startEnergy = energy, size = 1f, color = Color.white });
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal bool Contains(Vector3 a_point)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			Vector3 d = a_point - c;
			return Mathf.Abs(d.x) <= Mathf.Abs(half.x) && Mathf.Abs(d.y) <= Mathf.Abs(half.y) && Mathf.Abs(d.z) <= Mathf.Abs(half.z);
		}
	}

	public class MeshCollider : Collider { public Mesh sharedMesh; }

	[System.Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	/// <summary>Moves freely and stops on the ground plane y = 0.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		public CollisionFlags Move(Vector3 a_motion)
		{
			Vector3 pos = transform.position + a_motion;
			CollisionFlags flags = CollisionFlags.None;
			// Other colliders never block the motion, unlike Unity's controller, so Sides and
			// Above are never returned.
			if (pos.y <= 0f) { pos.y = 0f; flags = CollisionFlags.Below; }
			transform.position = pos;
			isGrounded = CollisionFlags.Below == flags;
			return flags;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return null == collider ? null : collider.transform; } }
	}

	public static class Physics
	{
		internal static HashSet<string> s_inside = new HashSet<string>();

		/// <summary>Hits the collider of the object that the device points at.</summary>
		public static bool Raycast(Ray a_ray, out RaycastHit a_hit)
		{
			a_hit = new RaycastHit();
			// The ray's direction is ignored: the hit is the object the device last pointed at,
			// placed at that object's position, unlike Unity, which casts the ray against
			// colliders.
			GameObject target = Input.s_pointed;
			if (!target || !target.activeInHierarchy || null == target.m_scene) return false;
			Collider c = target.GetComponent<Collider>();
			if (!c || !c.enabled) return false;
			a_hit.collider = c;
			a_hit.point = target.transform.position;
			a_hit.distance = (a_hit.point - a_ray.origin).magnitude;
			return true;
		}

		/// <summary>Sends OnTriggerEnter when a collider's position enters a trigger box.</summary>
		internal static void CheckTriggers()
		{
			Collider[] all = Resources.FindObjectsOfTypeAll<Collider>();
			foreach (Collider t in all)
			{
				BoxCollider box = t as BoxCollider;
				if (null == box || !box.isTrigger || !box.enabled || null == box.gameObject.m_scene || !box.gameObject.activeInHierarchy) continue;
				foreach (Collider other in all)
				{
					if (other == t || other.isTrigger || null == other.gameObject.m_scene || !other.gameObject.activeInHierarchy) continue;
					string key = t.GetHashCode() + ":" + other.GetHashCode();
					bool inside = box.Contains(other.transform.position);
					// Only box triggers count, the other object is tested by its position alone,
					// and only OnTriggerEnter is ever sent; Unity tests collider volumes and also
					// sends OnTriggerExit.
					if (inside && s_inside.Add(key))
					{
						t.gameObject.SendMessage("OnTriggerEnter", other);
						other.gameObject.SendMessage("OnTriggerEnter", t);
					}
					else if (!inside) s_inside.Remove(key);
				}
			}
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On }
}
