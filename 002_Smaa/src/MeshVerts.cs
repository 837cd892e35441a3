/*
 * Draws editor gizmo rays from mesh vertices 1 and 3, green and red, each one unit up.
 */
using UnityEngine;

public class MeshVerts : MonoBehaviour 
{
	void OnDrawGizmos() 
	{
        Mesh m = GetComponent<MeshFilter>().sharedMesh;
        Vector3[] vertices = m.vertices;	
		// Vertex positions are in mesh space and are drawn without the object's transform applied.
		Debug.DrawRay(vertices[1], Vector3.up * 1, Color.green);
		Debug.DrawRay(vertices[3], Vector3.up * 1, Color.red);
    }

	void Update () 
	{
	
	}
}
