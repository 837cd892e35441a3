/*
 * Runs a vigilance timer: while the train moves, once each interval has passed the driver must
 * press the SiFa button within the reaction time, or an automatic train stop is set. The timer
 * restarts while the train stands or is already auto-stopped. The warning sound plays at most once
 * per component lifetime and only in levels with id below 2.
 */
using UnityEngine;

public class SiFa : MonoBehaviour 
{
    public float m_intervall = 30.0f; // in seconds
    public float m_reactionTime = 10.0f;
    float m_nextSiFaTime;
    bool m_soundFlag = true;
    bool m_oneShotSound = true;
    GuiControls m_controls;
    LevelManager m_levelMan;
    
    // Use this for initialization
	void Start ()
    {
        m_nextSiFaTime = m_intervall;
        m_controls = FindObjectOfType(typeof(GuiControls)) as GuiControls;
        m_levelMan = FindObjectOfType(typeof(LevelManager)) as LevelManager;
	}
	
	// Update is called once per frame
	void Update ()
    {
        //wait until train is not moving to reset timer:
        if(Global.currentSpeed < 0.01f || Global.automaticTrainStop)
        {
            // Pushing the deadline forward on every stopped frame means the interval counts only
            // trip time since the train last stood still.
            m_nextSiFaTime = Global.tripTime + m_intervall;
            m_soundFlag = true;
        }

        if (Global.tripTime > m_nextSiFaTime)
        {
            // m_oneShotSound stays false after the first play, so later intervals stay silent even
            // though m_soundFlag is set again.
            if(m_soundFlag)
            {
                //play sound:
                if(m_oneShotSound && m_levelMan.GetLevelId() < 2)
                {
                    GetComponent<AudioSource>().Play();
                    m_soundFlag = false;
                    m_oneShotSound = false;
                }
            }

            if (m_controls.GetSifaButton())
            {
                m_nextSiFaTime = Global.tripTime + m_intervall;
                m_soundFlag = true;
            }

            // E.g. with interval 30 and reaction 10: the prompt comes after 30 s of moving trip
            // time and the stop after 40 s without a press.
            if (Global.tripTime > m_nextSiFaTime + m_reactionTime)
            {
                //emergency brake
                Global.automaticTrainStop = true;
                // After a forced stop the next deadline is two intervals away, while the
                // standstill check above keeps pushing it forward as long as the stop holds.
                m_nextSiFaTime = Global.tripTime + m_intervall * 2f;
                m_soundFlag = true;
            }
        }
	}

    public bool IsWaitingForInput()
    {
        // True from the deadline until a button press or forced stop sets a new one.
        return Global.tripTime > m_nextSiFaTime;
    }
}
