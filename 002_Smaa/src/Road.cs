/*
 * Turns a chain of generated track meshes into a list of waypoints with rotations, then places
 * transforms along that path by distance. Init walks from m_track through NextTrack, samples one
 * point per mesh section, and sums the segment lengths that GetLength reports and
 * SetTransformOnPosition walks.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenFulcrum.Track;

public class Road : MonoBehaviour
{
	public Track m_track = null;
	int m_vertsPerSection = 116;
	int m_forwardVertOffset = 1;
	int m_sideVertOffset = 3;
	float m_offset = 1.3f;
	float m_length = 0.0f;
	[HideInInspector]
	public List<Vector3> m_waypoints = new List<Vector3>();
	[HideInInspector]
	public List<Quaternion> m_rotations = new List<Quaternion>();

	void Awake()
	{
		Init();
	}

	// Use this for initialization
	public void Init()
	{
		if (null != m_waypoints && 0 < m_waypoints.Count)
			m_waypoints.Clear();

		if (null != m_rotations && 0 < m_rotations.Count)
			m_rotations.Clear();

		for (Track track = m_track; null != track; track = track.NextTrack)
		{
			track.GenerateMesh();

			MeshFilter mf = track.gameObject.GetComponent<MeshFilter>();

			if (null != mf)
			{
				Vector3[] vertices = mf.sharedMesh.vertices;
				int maxVertOffset = m_sideVertOffset > m_forwardVertOffset ? m_sideVertOffset : m_forwardVertOffset;

				// Sections start every 116 vertices. The point is pushed from the section's first
				// vertex past the side vertex (offset 3) by factor 1.3, and its direction points
				// to vertex +1. The length check keeps both neighbour indices inside the array.
				for (int i = 0; i < vertices.Length; i+=m_vertsPerSection)
				{
					if(i+maxVertOffset < vertices.Length)
					{
						Vector3 toAdd = track.transform.position + track.transform.rotation * (vertices[i] + (vertices[i + m_sideVertOffset] - vertices[i]) * m_offset);
						Quaternion rot = track.transform.rotation * Quaternion.LookRotation(vertices[i + m_forwardVertOffset] - vertices[i]);

						m_waypoints.Add(toAdd);
						m_rotations.Add(rot);
					}
				}
			}
		}

		m_length = 0.0f;

		for (int i = 1; i < m_waypoints.Count; i++)
		{
			m_length += (m_waypoints[i - 1] - m_waypoints[i]).magnitude;
		}
	}

	public float GetLength()
	{
		return m_length;
	}

	public bool SetTransformOnPosition(Transform a_transform, float a_trackPos)
	{
		if (null != m_waypoints && 1 < m_waypoints.Count)
		{
			float fullDistance = 0.0f;
			float distance = 0.0f;
			Vector3 prevWaypoint = m_waypoints[0];

			for (int i = 1; i < m_waypoints.Count; i++)
			{
				distance = (m_waypoints[i] - prevWaypoint).magnitude;
				fullDistance += distance;

				if (a_trackPos < fullDistance)
				{
					// Lerp runs from the segment end back toward its start. With segments of 10
					// and 10 and a_trackPos 15, t = (20 - 15) / 10 = 0.5 gives the midpoint.
					// Positions beyond the path return false.
					a_transform.position = Vector3.Lerp(m_waypoints[i], prevWaypoint, (fullDistance - a_trackPos) / distance);
					a_transform.rotation = Quaternion.LookRotation((m_waypoints[i] - prevWaypoint).normalized);
					return true;
				}

				prevWaypoint = m_waypoints[i];
			}
		}

		return false;
	}
}
