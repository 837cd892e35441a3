/*
 * In edit and play mode, draws a 1000-unit vertical debug line at up to 20 mesh vertices, picked
 * at indices m_offset + i × m_multiplier; the vertices are cached on first use.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class ShowVertices : MonoBehaviour
{
	public int m_multiplier = 96;
	public int m_offset = 0;
	Vector3[] m_roadVertices = null;

	// Update is called once per frame
	void Update()
	{
		if (null == m_roadVertices)
			m_roadVertices = GetComponent<MeshFilter>().sharedMesh.vertices;

		if (null != m_roadVertices)
		{
			for(int i = 0; i < 20; i++)
			{
				if(i*m_multiplier + m_offset < m_roadVertices.Length)
				{
					Vector3 pos = transform.position + transform.rotation*m_roadVertices[i*m_multiplier + m_offset];
					Debug.DrawLine(pos, pos + Vector3.up*1000.0f);
				}
			}
		}
	}
}
