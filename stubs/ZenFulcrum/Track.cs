// Replacement of the third-party track asset class ZenFulcrum.Track.Track: only the members the
// game calls. A piece runs as a curve from its own position and heading to the next piece's; its
// mesh holds one copy of the rail mesh per step along that curve.
using System.Collections.Generic;
using UnityEngine;

namespace ZenFulcrum.Track
{
	public class Track : MonoBehaviour
	{
		public Mesh railMesh;
		/// <summary>
		/// Steps per metre of curve.
		/// </summary>
		public float resolution = 0.1f;
		public Track NextTrack;
		public Track PrevTrack;

		public void ConnectTo(Track a_next)
		{
			NextTrack = a_next;
			a_next.PrevTrack = this;
		}

		public void GenerateMesh()
		{
			MeshFilter mf = GetComponent<MeshFilter>();
			if (null == mf)
				mf = gameObject.AddComponent<MeshFilter>();

			List<Vector3> vertices = new List<Vector3>();
			List<int> triangles = new List<int>();
			if (null != NextTrack && null != railMesh)
			{
				Vector3 p0 = transform.position;
				Vector3 p3 = NextTrack.transform.position;
				float handle = (p3 - p0).magnitude / 3f;
				Vector3 p1 = p0 + transform.forward * handle;
				Vector3 p2 = p3 - NextTrack.transform.forward * handle;
				int steps = Mathf.Max(1, (int)Mathf.Round((p3 - p0).magnitude * resolution));
				Vector3[] rail = railMesh.vertices;
				int[] railTriangles = railMesh.triangles;
				Quaternion toLocal = Quaternion.Inverse(transform.rotation);

				for (int step = 0; step < steps; step++)
				{
					float t = (float)step / steps;
					float u = 1f - t;
					Vector3 point = u * u * u * p0 + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * p3;
					Vector3 tangent = 3f * u * u * (p1 - p0) + 6f * u * t * (p2 - p1) + 3f * t * t * (p3 - p2);
					Quaternion rot = Quaternion.LookRotation(tangent);
					ListExtensions.EnsureSpace(vertices, rail.Length);
					foreach (int index in railTriangles)
						triangles.Add(vertices.Count + index);
					foreach (Vector3 v in rail)
						vertices.Add(toLocal * (point + rot * v - p0));
				}
			}

			Mesh mesh = new Mesh();
			mesh.vertices = vertices.ToArray();
			mesh.triangles = triangles.ToArray();
			mf.sharedMesh = mesh;
		}
	}
}
