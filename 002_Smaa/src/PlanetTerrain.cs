/*
 * Roughens a mesh once at startup by applying m_bumps bumps. Each bump picks a random vertex,
 * scales it outward or inward by up to m_randomFactor, and scales nearby vertices by a share that
 * falls off linearly with distance. The result goes into a new mesh assigned as the shared mesh,
 * with normals, UVs and triangles copied unchanged.
 */
using UnityEngine;

public class PlanetTerrain : MonoBehaviour
{
	public float m_randomFactor = 0.01f;
	public int m_bumps = 1000;
	public float m_minInfluenceDist = 3.0f;
	public float m_maxInfluenceDist = 9.0f;

	public float m_minRndInfluenceDistPercent = 0.33f;
	public float m_maxRndInfluenceDistPercent = 2.0f;

	void Start()
	{
		MeshFilter meshFilter = GetComponent<MeshFilter>();

		Vector3[] vertices = meshFilter.sharedMesh.vertices;
		Vector3[] normals = meshFilter.sharedMesh.normals;
		int[] triangles = meshFilter.sharedMesh.triangles;
		Vector2[] uv = meshFilter.sharedMesh.uv;
		int bumpCenterIndex = 0;
		float randomFactor = 0.0f;
		float mag = 0.0f;
		float farDist = 0.0f;

		for( int i = 0; i < m_bumps; i++ )
		{
			bumpCenterIndex = Random.Range(0, vertices.Length );
			randomFactor = Random.Range( -m_randomFactor, m_randomFactor );
			// The influence radius grows with bump size. With a factor of 0.01 it lies between
			// 0.03 and 0.09.
			farDist = Random.Range( Mathf.Abs(randomFactor)*m_minInfluenceDist, Mathf.Abs(randomFactor)*m_maxInfluenceDist );

			// Scaling a position moves it along its line from the local origin, so every bump is
			// radial about that origin.
			vertices[ bumpCenterIndex ] = vertices[ bumpCenterIndex ] * ( 1.0f + randomFactor );
			for( int vn = 0; vn < vertices.Length; vn++ )
			{
				// Each vertex draws its own radius, between 0.33 and 2 times farDist by default,
				// which gives the bumps ragged edges.
				float a = farDist * Random.Range( m_minRndInfluenceDistPercent, m_maxRndInfluenceDistPercent );
				mag = ( vertices[ bumpCenterIndex ] - vertices[ vn ] ).sqrMagnitude;
				if( 0 < mag && mag < a*a )
				{
					// The centre vertex has mag 0 and was moved above. Displacement falls from the
					// full randomFactor at the centre to zero at radius a.
					vertices[ vn ] = vertices[ vn ] * ( 1.0f + ( 1.0f - Mathf.Sqrt( mag ) / a ) * randomFactor );
				}
			}
		}

		Mesh newMesh = new Mesh();
		newMesh.Clear();
		newMesh.vertices = vertices;
		newMesh.normals = normals;
		newMesh.uv = uv;
		newMesh.triangles = triangles;

		// The vertices array was a copy, so only the new mesh carries the bumps.
		meshFilter.sharedMesh = newMesh;
	}
}
