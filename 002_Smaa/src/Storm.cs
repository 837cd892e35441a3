/*
 * Triggers lightning as the trip passes each distance in m_thunderDists, or on T in the editor. A
 * flash briefly changes the light's culling mask, a second flash follows 0.1 to 0.2 s after the
 * first ends, and thunder plays 0.1 to 1 s after the trigger at a random volume.
 */
using UnityEngine;

public class Storm : MonoBehaviour
{
	public Light m_dirLight = null;
	public float[] m_thunderDists;
	int m_curThunderIndex = 0;
	/// <summary>
	/// These time fields use -1 for nothing scheduled.
	/// </summary>
	float m_resetLightTime = -1.0f;
	float m_audioTime = -1.0f;
	int m_lightStartMask = 0;
	float m_secondFlashTime = -1.0f;
	bool m_secondFlashPlayed = false;
	AudioSource m_audio = null;

	void Start()
	{
		m_lightStartMask = m_dirLight.cullingMask;
		m_audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only the current index is checked, so the distances are consumed in array order, at most
		// one per frame.
		if ((m_curThunderIndex < m_thunderDists.Length && Global.tripCounter > m_thunderDists[m_curThunderIndex]) || (Application.isEditor && Input.GetKeyDown( KeyCode.T)))
		{
			m_curThunderIndex++;
			LightFlash();
			m_secondFlashPlayed = false;

			m_audioTime = Time.time + Random.Range(0.1f, 1.0f);
		}

		if(-1.0f != m_audioTime && Time.time > m_audioTime)
		{
			m_audioTime = -1.0f;
			m_audio.volume = Random.Range(0.5f, 1.0f);
			m_audio.Play();
		}

		if (-1.0f != m_resetLightTime && Time.time > m_resetLightTime)
		{
			m_resetLightTime = -1.0f;
			m_dirLight.cullingMask = m_lightStartMask;

			if(!m_secondFlashPlayed)
			{
				m_secondFlashPlayed = true;
				m_secondFlashTime = Time.time + Random.Range(0.1f, 0.2f);
			}
		}

		if(-1.0f != m_secondFlashTime && Time.time > m_secondFlashTime)
		{
			m_secondFlashTime = -1.0f;
			LightFlash();
		}
	}

	void LightFlash()
	{
		m_dirLight.cullingMask = 0xFFFFFF;
		m_resetLightTime = Time.time + Random.Range(0.1f, 0.2f);
	}
}
