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
