/*
 * Shows a main signal's state by switching three child flare objects and scales them with camera
 * distance so they stay visible from far away. Start caches the flares and the main camera, and
 * Update applies the lights only when m_hpState has changed.
 */
using UnityEngine;

public class HpSignal : MonoBehaviour 
{
	private GameObject m_greenLight;
	private GameObject m_redLeftLight;
	private GameObject m_redRightLight;
	private Transform m_playersCam;
	private int m_lastHpState = -1;

	public int m_hpState; //0 = stop, 1 = free

	void Start () 
	{
		m_playersCam = Camera.main.transform;
		m_greenLight = transform.Find("flare_green").gameObject;
		m_redLeftLight = transform.Find("flare_red_l").gameObject;
		m_redRightLight = transform.Find("flare_red_r").gameObject;
	}
	
	void Update () 
	{
		// The -1 start value of m_lastHpState forces the first frame to apply the state, and after
		// that SetActive runs only on changes.
		if(m_lastHpState != m_hpState)
		{
			// Any state other than 0 or 1 turns all three flares off.
			m_greenLight.SetActive(1 == m_hpState);
			m_redLeftLight.SetActive(0 == m_hpState);
			m_redRightLight.SetActive(0 == m_hpState);
			m_lastHpState = m_hpState;
		}

		//make it more visible for user:
		float dist = (transform.position - m_playersCam.position).magnitude;
		// Scale grows linearly from 2 at the camera to 8 at 100 units and beyond; e.g. 50 units
		// gives 0.5 * 6 + 2 = 5.
		Vector3 newScale = Vector3.one * (Mathf.Clamp01(dist / 100f) * 6f + 2f);
		m_greenLight.transform.localScale = newScale;
		m_redLeftLight.transform.localScale = newScale;
		m_redRightLight.transform.localScale = newScale;
	}
}
