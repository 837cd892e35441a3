/*
 * When m_refresh is set, also in the editor, the ground mesh is shaped to follow a road. The
 * road's waypoints are walked, starting at the first one within 500 units of this object. Each
 * time the walked distance passes a spacing mark, the height of one vertex pair is set from that
 * waypoint. A new mesh is then built from the edited arrays, and the flag is cleared.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TerraformGround : MonoBehaviour {
    public bool m_refresh;
    public Road m_road;
    public float m_borderOffset;
    public float m_yOffset = 0.42f;

	void Update () {
        if (m_refresh && null != m_road) {
            float distance = 0;
            int edgeIndex = 1;
            // Edge k is placed once the walked distance exceeds k * 62.5 + m_borderOffset, e.g. at
            // 62.5 and 125 when the offset is 0.
            float maxEdgeDistance = 62.5f;
            Vector3 prevWp = m_road.m_waypoints[0];
            MeshFilter mf = GetComponent<MeshFilter>();
            

            Vector3[] vertices = mf.sharedMesh.vertices;
            Vector3[] normals = mf.sharedMesh.normals;
            int[] triangles = mf.sharedMesh.triangles;
            Vector2[] uv = mf.sharedMesh.uv;

            // -1 means no waypoint has yet come within 500 units (compared squared); distance only
            // accumulates after that.
            int vertIndex = -1;
            for (int wpIndex = 1; wpIndex < m_road.m_waypoints.Count; wpIndex++) {
                if (vertIndex == -1) {
                    float mag = (m_road.m_waypoints[wpIndex] - transform.position).sqrMagnitude;
                    if (mag < (500 * 500)) {
                        vertIndex = 0;
                    }
                } else {
                    vertIndex = edgeIndex * 2;
                    if (vertices.Length > vertIndex + 1)
                    {
                        distance += (m_road.m_waypoints[wpIndex] - prevWp).magnitude;
                        if (edgeIndex * maxEdgeDistance + m_borderOffset < distance) {
                            if (edgeIndex == 1) {
                                // The first edge writes vertices 0 and 3; later edges write
                                // edgeIndex*2 and the next one, e.g. 4 and 5 for edge 2.
                                vertices[0].z = m_road.m_waypoints[wpIndex].y + m_yOffset - transform.parent.localPosition.y;
                                vertices[3].z = m_road.m_waypoints[wpIndex].y + m_yOffset - transform.parent.localPosition.y;
                            } else {

                                vertices[vertIndex].z = m_road.m_waypoints[wpIndex].y + m_yOffset - transform.parent.localPosition.y;
                                vertices[vertIndex+1].z = m_road.m_waypoints[wpIndex].y + m_yOffset - transform.parent.localPosition.y;
                            }
                            edgeIndex++;
                        }
                    } else
                        break;
                }
                prevWp = m_road.m_waypoints[wpIndex];
            }

            // The shared mesh is replaced, and clearing m_refresh makes the rebuild run once per
            // request.
            Mesh msh = new Mesh();
            msh.Clear();
            msh.vertices = vertices;
            msh.normals = normals;
            msh.uv = uv;
            msh.triangles = triangles;
            mf.sharedMesh = msh;

            m_refresh = false;
        }
    }
}
