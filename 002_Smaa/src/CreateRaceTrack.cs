/*
 * Builds a random road at startup. It lays empty track points one ahead of another until their
 * summed straight-line spacing reaches m_maxTrackLength. CreateTracks then turns each point into a
 * ZenFulcrum Track piece linked to its predecessor, generates the meshes along the chain and
 * copies each mesh into that piece's collider. All points are children of one "_generatedTrack"
 * object, and the linking follows their child order.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class CreateRaceTrack : MonoBehaviour
{
	public GameObject m_roadPrefab;
	public Material m_roadMaterial;
	
	public int m_rndSeed = 123456789;
	public float m_maxTrackLength = 3000.0f;

	void Start()
	{
		GenerateTrack( m_rndSeed );
	}

	void GenerateTrack( int randomSeed )
	{
		// Seeding from m_rndSeed makes the same layout repeat on every run. It also resets Unity's
		// shared random state for all other callers.
		Random.InitState( m_rndSeed );

		GameObject parent = new GameObject( "_generatedTrack" );
		parent.transform.position = Vector3.zero;

		// The first point sits at the origin with identity rotation, so the road starts heading
		// along world +z.
		Transform curTrackPoint = GenerateTrackPoint( parent.transform, 0, null );
		Transform prevTrackPoint = null;

		float curLength = 0.0f;
		int counter = 0;

		// The test runs only after a segment is added, so the total can overshoot the limit by up
		// to one segment.
		while( curLength < m_maxTrackLength )
		{
			prevTrackPoint = curTrackPoint;
			curTrackPoint = GenerateTrackPoint( parent.transform, ++counter, prevTrackPoint );

			curLength = curLength + ( curTrackPoint.position - prevTrackPoint.position ).magnitude;
		}

		CreateTracks( parent.transform );
	}

	Transform GenerateTrackPoint( Transform a_parent, int a_id, Transform a_prevTrackPoint )
	{
		GameObject go = new GameObject( "trackPoint_" + a_id );
		go.transform.parent = a_parent;
		go.transform.position = Vector3.zero;

		if( null != a_prevTrackPoint )
		{
			// The next point lies 100–200 ahead along the previous point's facing, up to 150 to
			// either side and up to 10 up or down. It then faces along the segment just laid, so
			// turns compound from point to point.
			go.transform.position = a_prevTrackPoint.position + ( a_prevTrackPoint.forward*Random.Range(100.0f,200.0f) + a_prevTrackPoint.right*Random.Range( -150.0f, 150.0f ) + Vector3.up*Random.Range(-10.0f, 10.0f) );
			go.transform.rotation = Quaternion.LookRotation( (go.transform.position - a_prevTrackPoint.position).normalized );
		}

		return go.transform;
	}

	void CreateTracks( Transform a_parent )
	{
		ZenFulcrum.Track.Track firstTrack = null;
		ZenFulcrum.Track.Track prevTrack = null;
		GameObject curObj = null;
		
		// Child order matches creation order, so each piece is linked to the one laid before it.
		for( int i = 0; i < a_parent.childCount; i++ )
		{
			curObj = a_parent.GetChild(i).gameObject;
			curObj.AddComponent<MeshFilter>();
			curObj.AddComponent<MeshCollider>();

			MeshRenderer renderer = curObj.AddComponent<MeshRenderer>();
			renderer.material = m_roadMaterial;
			renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

			ZenFulcrum.Track.Track curTrack = curObj.AddComponent<ZenFulcrum.Track.Track>();
			// Every piece uses the prefab's mesh as its rail mesh, so m_roadPrefab must carry a
			// MeshFilter.
			curTrack.railMesh = m_roadPrefab.GetComponent<MeshFilter>().sharedMesh;
			curTrack.resolution = 0.1f;
			if( null != prevTrack )
			{
				prevTrack.NextTrack = curTrack;
				curTrack.PrevTrack = prevTrack;
				prevTrack.ConnectTo( prevTrack.NextTrack );
			}
			else
			{ firstTrack = curTrack; }
			prevTrack = curTrack;
		}

		// Meshes are generated only after all links exist, walking NextTrack from the first piece
		// until a piece has no successor.
		while( null != firstTrack )
		{
			firstTrack.GenerateMesh();

			// The mesh that GenerateMesh leaves in the MeshFilter also becomes the collision
			// shape, so the collision matches the visible road.
			Mesh mesh = firstTrack.gameObject.GetComponent<MeshFilter>().sharedMesh;
			if( null != mesh )
			{
				MeshCollider mc = firstTrack.gameObject.GetComponent<MeshCollider>();
				if( null != mc )
				{
					mc.sharedMesh = mesh;
				}
			}

			firstTrack = firstTrack.NextTrack;
		}
	}
}
