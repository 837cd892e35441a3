/*
 * Scales the two yellow flare children of a signal with camera distance, from 2 at the camera up
 * to 8 at 100 units or more, so they stay visible from far away.
 */
using UnityEngine;

public class VrSignal : MonoBehaviour {
    private GameObject m_flare0;
    private GameObject m_flare1;
	private Transform m_playersCam;
	
	void Start () {
		// Start caches the main camera and both flare children, which Update uses on every frame.
		m_playersCam = Camera.main.transform;
		m_flare0 = transform.Find("flare_yellow0").gameObject;
		m_flare1 = transform.Find("flare_yellow1").gameObject;
	}
	
	void Update () {
		//make it more visible for user:
		float dist = (transform.position - m_playersCam.position).magnitude;
		Vector3 newScale = Vector3.one * (Mathf.Clamp01(dist / 100f) * 6f + 2f);
		m_flare0.transform.localScale = newScale;
		m_flare1.transform.localScale = newScale;
	}
}
