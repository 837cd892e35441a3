using UnityEngine;

/// <summary>
/// Blank placeholder art for the scenes: named materials, textures and clips, and the plainest meshes
/// that the code reading them needs.
/// </summary>
public static class Art
{
	public static Material Mat(string a_name) { return new Material(a_name); }
	public static Texture Tex(string a_name) { return new Texture(a_name); }
	public static AudioClip Clip(string a_name, float a_length = 1f) { return new AudioClip(a_name, a_length); }

	/// <summary>
	/// A rail cross section of 116 vertices, as Road samples it: vertex 1 lies ahead of vertex 0 and
	/// vertex 3 beside it, so that the sampled point is the track's centre line.
	/// </summary>
	public static Mesh RailMesh()
	{
		Vector3[] vertices = new Vector3[116];
		for (int i = 0; i < vertices.Length; i++)
			vertices[i] = new Vector3(-1.3f, 0f, 0f);
		vertices[1] = new Vector3(-1.3f, 0f, 1f);
		vertices[2] = new Vector3(1.3f, 0f, 0f);
		vertices[3] = new Vector3(-0.3f, 0f, 0f);
		Mesh mesh = new Mesh();
		mesh.name = "rail";
		mesh.vertices = vertices;
		mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
		return mesh;
	}

	/// <summary>
	/// A unit sphere of a_rings rings and a_segments segments.
	/// </summary>
	public static Mesh SphereMesh(int a_rings, int a_segments)
	{
		int count = (a_rings + 1) * (a_segments + 1);
		Vector3[] vertices = new Vector3[count];
		Vector2[] uv = new Vector2[count];
		int[] triangles = new int[a_rings * a_segments * 6];
		for (int r = 0, v = 0, t = 0; r <= a_rings; r++)
		{
			for (int s = 0; s <= a_segments; s++, v++)
			{
				float lat = Mathf.PI * r / a_rings, lon = 2f * Mathf.PI * s / a_segments;
				vertices[v] = new Vector3(Mathf.Sin(lat) * Mathf.Cos(lon), Mathf.Cos(lat), Mathf.Sin(lat) * Mathf.Sin(lon));
				uv[v] = new Vector2((float)s / a_segments, (float)r / a_rings);
				if (r < a_rings && s < a_segments)
				{
					int next = v + a_segments + 1;
					triangles[t++] = v; triangles[t++] = next; triangles[t++] = v + 1;
					triangles[t++] = v + 1; triangles[t++] = next; triangles[t++] = next + 1;
				}
			}
		}
		return NamedMesh("sphere", vertices, vertices, uv, triangles);
	}

	/// <summary>
	/// A flat strip of a_edges edges, two vertices an edge, lying in the x-y plane (z is its height).
	/// </summary>
	public static Mesh StripMesh(int a_edges, float a_edgeLength, float a_width)
	{
		Vector3[] vertices = new Vector3[a_edges * 2];
		Vector2[] uv = new Vector2[vertices.Length];
		int[] triangles = new int[(a_edges - 1) * 6];
		for (int e = 0; e < a_edges; e++)
		{
			vertices[e * 2] = new Vector3(-a_width, e * a_edgeLength, 0f);
			vertices[e * 2 + 1] = new Vector3(a_width, e * a_edgeLength, 0f);
			if (e + 1 < a_edges)
			{
				int[] quad = { e * 2, e * 2 + 2, e * 2 + 1, e * 2 + 1, e * 2 + 2, e * 2 + 3 };
				quad.CopyTo(triangles, e * 6);
			}
		}
		return NamedMesh("strip", vertices, new Vector3[vertices.Length], uv, triangles);
	}

	static Mesh NamedMesh(string a_name, Vector3[] a_vertices, Vector3[] a_normals, Vector2[] a_uv, int[] a_triangles)
	{
		Mesh mesh = new Mesh();
		mesh.name = a_name;
		mesh.vertices = a_vertices;
		mesh.normals = a_normals;
		mesh.uv = a_uv;
		mesh.triangles = a_triangles;
		return mesh;
	}
}

/// <summary>
/// Material assets shared by the world scene and the level scenes.
/// </summary>
public static class SharedArt
{
	public static readonly Material AlphaMat = new Material("alpha");
	public static readonly Material AlphaNightMat = new Material("alpha_night");
	public static readonly Material FakeLightMat = new Material("fake_light");
}
