/*
 * Plays the object's AudioSource whenever the lever has moved far enough from where it last
 * sounded.
 */
using UnityEngine;

public class Leversound : MonoBehaviour {
    private AudioSource m_audio;
    private Vector3 m_lastSoundPos = Vector3.zero;
    public float m_threshold = 0.4f;
    // Use this for initialization
    private void Start () {
        m_audio = GetComponent<AudioSource>();
        m_lastSoundPos = transform.localPosition;
    }

    private void FixedUpdate () {
        if(null != m_audio)
        {
            // Compares squared distance, so the default 0.4 means a move of about 0.63 units; Stop
            // then Play restarts the clip.
            if(m_threshold < (transform.localPosition - m_lastSoundPos).sqrMagnitude)
            {
                m_lastSoundPos = transform.localPosition;
                m_audio.Stop();
                m_audio.Play();
            }
        }
    }
}
