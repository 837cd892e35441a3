// Stand-in of the Unity engine's math types (Vector2, Vector3, Quaternion, Mathf, Random, Color,
// Rect, Matrix4x4, Ray) with real results.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float a_x, float a_y) { x = a_x; y = a_y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : zero; } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float a_x, float a_y, float a_z) { x = a_x; y = a_y; z = a_z; }
		public Vector3(float a_x, float a_y) { x = a_x; y = a_y; z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 ClampMagnitude(Vector3 a, float d) { float m = a.magnitude; return m > d ? a * (d / m) : a; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		// Rounding first and adding zero keeps -0.001 from printing as -0.00.
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", Math.Round(x, 2) + 0.0, Math.Round(y, 2) + 0.0, Math.Round(z, 2) + 0.0); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float a_x, float a_y, float a_z, float a_w) { x = a_x; y = a_y; z = a_z; w = a_w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float a_x, float a_y, float a_z)
		{
			float d = Mathf.Deg2Rad * 0.5f;
			Quaternion qx = new Quaternion((float)Math.Sin(a_x * d), 0, 0, (float)Math.Cos(a_x * d));
			Quaternion qy = new Quaternion(0, (float)Math.Sin(a_y * d), 0, (float)Math.Cos(a_y * d));
			Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(a_z * d), (float)Math.Cos(a_z * d));
			return qy * qx * qz;
		}
		public static Quaternion Euler(Vector3 a_euler) { return Euler(a_euler.x, a_euler.y, a_euler.z); }

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
				float ex = (float)Math.Asin(Mathf.Clamp(-m12, -1f, 1f));
				float ey, ez;
				if (Math.Abs(m12) < 0.9999f) { ey = (float)Math.Atan2(m02, m22); ez = (float)Math.Atan2(m10, m11); }
				else { ey = (float)Math.Atan2(-m20, m00); ez = 0; }
				return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
			}
		}
		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

		public static Quaternion LookRotation(Vector3 a_forward) { return LookRotation(a_forward, Vector3.up); }
		public static Quaternion LookRotation(Vector3 a_forward, Vector3 a_up)
		{
			Vector3 f = a_forward.normalized;
			// A zero forward vector gives identity here without any message, where Unity also logs
			// that the viewing vector is zero.
			if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(a_up, f).normalized;
			if (r == Vector3.zero) r = Vector3.Cross(Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			// rotation matrix columns r, u, f
			float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
			float tr = m00 + m11 + m22;
			Quaternion q;
			if (tr > 0) { float s = (float)Math.Sqrt(tr + 1) * 2; q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s); }
			else if (m00 > m11 && m00 > m22) { float s = (float)Math.Sqrt(1 + m00 - m11 - m22) * 2; q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s); }
			else if (m11 > m22) { float s = (float)Math.Sqrt(1 + m11 - m00 - m22) * 2; q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s); }
			else { float s = (float)Math.Sqrt(1 + m22 - m00 - m11) * 2; q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s); }
			return q;
		}

		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float dot = Dot(a, b);
			if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
			float k0, k1;
			if (dot > 0.9995f) { k0 = 1 - t; k1 = t; }
			else
			{
				float th = (float)Math.Acos(dot), s = (float)Math.Sin(th);
				k0 = (float)Math.Sin((1 - t) * th) / s; k1 = (float)Math.Sin(t * th) / s;
			}
			Quaternion q = new Quaternion(a.x * k0 + b.x * k1, a.y * k0 + b.y * k1, a.z * k0 + b.z * k1, a.w * k0 + b.w * k1);
			float m = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
		public override bool Equals(object o) { return o is Quaternion && this == (Quaternion)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }
		/// <summary>
		/// Prints the Euler angles from eulerAngles, unlike Unity, which prints the four x, y, z
		/// and w components.
		/// </summary>
		public override string ToString() { return eulerAngles.ToString(); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		// Improved Perlin noise in two dimensions, scaled to about 0..1.
		static readonly int[] s_perm = BuildPerm();
		static int[] BuildPerm()
		{
			System.Random rng = new System.Random(1337);
			int[] p = new int[512];
			int[] b = new int[256];
			for (int i = 0; i < 256; i++) b[i] = i;
			for (int i = 255; i > 0; i--) { int j = rng.Next(i + 1); int t = b[i]; b[i] = b[j]; b[j] = t; }
			for (int i = 0; i < 512; i++) p[i] = b[i & 255];
			return p;
		}
		static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static float Grad(int h, float x, float y) { h &= 3; return ((h & 1) == 0 ? x : -x) + ((h & 2) == 0 ? y : -y); }
		/// <summary>
		/// Gradients come from a permutation shuffled with a fixed seed, so values differ from
		/// Unity's noise at the same point. The result is clamped to 0..1, while Unity's may fall
		/// slightly outside that range.
		/// </summary>
		public static float PerlinNoise(float a_x, float a_y)
		{
			int xi = (int)Math.Floor(a_x) & 255, yi = (int)Math.Floor(a_y) & 255;
			float xf = a_x - (float)Math.Floor(a_x), yf = a_y - (float)Math.Floor(a_y);
			float u = Fade(xf), v = Fade(yf);
			int aa = s_perm[s_perm[xi] + yi], ab = s_perm[s_perm[xi] + yi + 1], ba = s_perm[s_perm[xi + 1] + yi], bb = s_perm[s_perm[xi + 1] + yi + 1];
			float x1 = Lerp(Grad(aa, xf, yf), Grad(ba, xf - 1, yf), u);
			float x2 = Lerp(Grad(ab, xf, yf - 1), Grad(bb, xf - 1, yf - 1), u);
			return Clamp01((Lerp(x1, x2, v) + 1f) * 0.5f);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run gives the same sequence until InitState is called, unlike
		/// Unity, which seeds from an arbitrary value at startup.
		/// </summary>
		static System.Random s_rng = new System.Random(0);
		public static void InitState(int a_seed) { s_rng = new System.Random(a_seed); }
		public static float value { get { return (float)s_rng.NextDouble(); } }
		/// <summary>
		/// NextDouble never returns 1, so a_max is never reached, whereas Unity's float Range
		/// includes the maximum.
		/// </summary>
		public static float Range(float a_min, float a_max) { return a_min + (a_max - a_min) * (float)s_rng.NextDouble(); }
		public static int Range(int a_min, int a_max) { return a_max <= a_min ? a_min : s_rng.Next(a_min, a_max); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float a_r, float a_g, float a_b, float a_a = 1f) { r = a_r; g = a_g; b = a_b; a = a_a; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float a_x, float a_y, float a_w, float a_h) { x = a_x; y = a_y; width = a_w; height = a_h; }
	}

	public struct Matrix4x4
	{
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;
		public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 }; } }
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			float[] x = a.ToArray(), y = b.ToArray(), r = new float[16];
			for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) for (int k = 0; k < 4; k++) r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
			return FromArray(r);
		}
		float[] ToArray() { return new[] { m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33 }; }
		static Matrix4x4 FromArray(float[] r) { return new Matrix4x4 { m00 = r[0], m01 = r[1], m02 = r[2], m03 = r[3], m10 = r[4], m11 = r[5], m12 = r[6], m13 = r[7], m20 = r[8], m21 = r[9], m22 = r[10], m23 = r[11], m30 = r[12], m31 = r[13], m32 = r[14], m33 = r[15] }; }
		// Rotation about z by a_angle degrees around a_pivot, as GUIUtility.RotateAroundPivot builds it.
		internal static Matrix4x4 RotateZ(float a_angle, Vector2 a_pivot)
		{
			float c = Mathf.Cos(a_angle * Mathf.Deg2Rad), s = Mathf.Sin(a_angle * Mathf.Deg2Rad);
			Matrix4x4 m = identity;
			m.m00 = c; m.m01 = -s; m.m10 = s; m.m11 = c;
			m.m03 = a_pivot.x - c * a_pivot.x + s * a_pivot.y;
			m.m13 = a_pivot.y - s * a_pivot.x - c * a_pivot.y;
			return m;
		}
		internal float rotationZ { get { return (float)Math.Round(Math.Atan2(m10, m00) * Mathf.Rad2Deg, 1); } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 a_origin, Vector3 a_direction) { origin = a_origin; direction = a_direction.normalized; }
	}
}
