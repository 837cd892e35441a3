/*
 * A track-side signal that keeps an integer state and shows it. Speed signs write the state as
 * text, and other signals activate only the light object at the state's index. A crossing signal
 * in state 1 blinks that light each frame. Start takes the first active light as the initial
 * state.
 */
using UnityEngine;

public enum eSignal
{
    Hp = 0,
    Vr,
    BueRautentafel,
    Bue,
    Lf7,
    Lf6
}

public class TrackSignal : MonoBehaviour
{
    public eSignal m_type;
    public GameObject[] m_lightStates; // strictly alphabetical order (e.g.: hp0, hp1, hp2, ..., vr0, vr1, vr2)
    public float m_position;

    private int m_state;
    private bool m_flash;

    public int GetState()
    {
        return m_state;
    }

    public void SetState(int a_state)
    {
        m_state = a_state;

        // Only a Bue signal in state 1 flashes; any other SetState call stops the flashing.
        m_flash = m_type == eSignal.Bue && 1 == m_state;

        if (m_type == eSignal.Lf7 || m_type == eSignal.Lf6) {
            TextMesh speedText = GetComponentInChildren<TextMesh>();
            if (null != speedText) {
                speedText.text = a_state.ToString();
            }
        } else if (m_lightStates != null) {

            for (int i = 0; i < m_lightStates.Length; i++) {
                if (null != m_lightStates[i]) {
                    bool stateTrigger = (i == a_state);
                    m_lightStates[i].SetActive(stateTrigger);
                }
            }
        }
    }

    void Start()
    {
        if (m_lightStates != null) {
            for (int i = 0; i < m_lightStates.Length; i++) {
                if (null != m_lightStates[i] && m_lightStates[i].activeSelf) {
                    m_state = i;
                    break;
                }
            }
        }
    }

    void Update()
    {
        if (m_flash && m_state < m_lightStates.Length && null != m_lightStates[m_state])
        {
            // (int)(Time.time*2 % 2) is 0 during the first half of each second, so the light is on
            // for 0.5 s and off for 0.5 s.
            bool flashState = 0 == (int)((Time.time * 2) % 2);
            m_lightStates[m_state].SetActive(flashState);
        }
    }
}
