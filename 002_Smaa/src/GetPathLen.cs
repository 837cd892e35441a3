using UnityEngine;

/// <summary>
/// Logs the summed straight-line distance between consecutive points; fewer than two points gives
/// 0.
/// </summary>
public class GetPathLen : MonoBehaviour {
	public Transform[] points;
	
	// Use this for initialization
	void Start () {
		float pathlen = 0f;
		for (int i=0; i<points.Length-1; i++) {
			pathlen+=(points[i].position-points[i+1].position).magnitude;
		}
		Debug.Log("Length of path = "+pathlen);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
