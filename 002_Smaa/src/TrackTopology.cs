/*
 * Runs the rules of one trip on a track. On enable it finds the train, cockpit controls, menu,
 * storm and level manager, sets up the train on the rail, measures the track and sets a time
 * budget. In each in-game frame it counts the clock down, passes signals in array order, checks
 * speed limits and rain cover, and handles the Wachsam and Frei prompts. Most rule breaks set
 * Global.automaticTrainStop, and the Frei button clears it once the train has nearly stopped.
 * Getters expose the next signal, the limits, the stations and the track end.
 */
using UnityEngine;

public class TrackTopology : MonoBehaviour
{
    public bool m_isNight;
    public bool m_isRaining;
    public TrackSignal[] m_signals;
    public TrackSpecial[] m_specials;
    public TrackSpeedLimit[] m_speedLimits;
    public string[] m_stationNames;

    [HideInInspector]
    public Road m_rail;

    private GuiControlsCockpit m_controls;
    private TrainControl m_ownTrain;
    private LevelManager m_lvlMan;
    private int m_nextSignalIndex;
    private int m_nextSpeedLimitIndex;
    private float m_curSpeedLimit;
    private float m_upcomingSpeedLimit;
    private float m_waitForVigilantTime; // vigiliant yes -> opposite of PZB
    private float m_trackLength;
    private float m_switchBueTime;
    private TrackSignal m_bueToSwitch;
    private bool m_waitForBefehl;
    private bool m_waitForFrei;
    private float m_signalMaxSpeedEndPos;
    private const float c_secureCrossingDuration = 5f;
    private const float c_vigilantMaxDuration = 4f;
    /// <summary>
    /// 45.833 equals 165 divided by 3.6, the conversion HandleSpeed applies to km/h values.
    /// </summary>
    private const float c_maxPZBspeed = 45.833f;
    /// <summary>
    /// 45 km/h under the same /3.6 conversion, 12.5.
    /// </summary>
    private const float c_maxBefehlSpeed = 45000f / 3600f;
    /// <summary>
    /// The large default leaves the current limit unchanged when the two are combined with Min.
    /// </summary>
    private float m_signalMaxSpeed = 10000f;
    private GuiMenu m_guiMenu;

    private float m_timeLeft;
    private float m_trackDuration;

    private Storm m_storm;

    void OnEnable()
    {
        m_ownTrain = FindObjectOfType<TrainControl>();
        m_controls = FindObjectOfType<GuiControlsCockpit>();
        m_guiMenu = FindObjectOfType<GuiMenu>();
        // FindObjectsOfTypeAll also returns inactive objects, so the storm is found while switched
        // off; the first result is used.
        m_storm = Resources.FindObjectsOfTypeAll<Storm>()[0];

        m_lvlMan = FindObjectOfType<LevelManager>();
        // HandleSpeed runs once here so a marker at the start applies at once; any stop it
        // triggers is cleared at the end of OnEnable.
        m_curSpeedLimit = c_maxPZBspeed;
        HandleSpeed();
        if (null != m_ownTrain)
        {
            m_ownTrain.Init(m_rail, m_isNight, m_isRaining);
        }
        // The length must be known before the time budget below is computed.
        CalculateTrackLength();
        m_lvlMan.TrackReady(this);

        // The budget is 60 s, plus 0.033 per length unit, plus 70 per stop, truncated to tens and
        // scaled by 10.001. E.g. length 3000 with 2 stops gives 299, which becomes 29, then
        // 290.029.
        m_timeLeft = m_trackDuration = (int)((60 + m_trackLength * 0.033f + GetStopStationCount() * 70) / 10.0f) * 10.001f;
        UpdateClock();

        Global.automaticTrainStop = false;
    }

    private void UpdateClock()
    {
        // The count uses frame delta and can go negative; the menu and Global.secondsLeft get the
        // same value.
        m_timeLeft -= Time.deltaTime;
        m_guiMenu.SetClock(m_timeLeft);
        Global.secondsLeft = m_timeLeft;
    }

    void Update()
    {
        if (Global.gameStatus == Global.eGameStatus.INGAME)
        {
            // The clock only runs once the trip counter exceeds 1, so no time is charged before
            // the train has moved.
            if (1 < Global.tripCounter)
            {
                UpdateClock();
            }

            HandleSignals();
            HandleSpeed();

            if (m_isRaining)
            {
                HandleRain();
            }

            // m_waitForVigilantTime is a Time.time deadline, and 0 means no prompt. Pressing
            // Wachsam clears it. A missed deadline stops the train, except in level 0.
            if (0 < m_waitForVigilantTime)
            {
                if (m_controls.GetWachsamButton())
                {
                    m_waitForVigilantTime = 0;
                }
                else if (Time.time > m_waitForVigilantTime)
                {
                    if (m_lvlMan.GetLevelId() != 0)
                    {
                        Global.automaticTrainStop = true;
                    }
                    m_waitForVigilantTime = 0;
                }
            }
            m_controls.HighlightWachsam(0 < m_waitForVigilantTime);

            // A deferred crossing switch set by a BueRautentafel: after the deadline the chosen
            // Bue goes to state 1, which makes it flash.
            if (0 < m_switchBueTime && Time.time > m_switchBueTime)
            {
                if (null != m_bueToSwitch)
                {
                    m_bueToSwitch.SetState(1);
                    m_bueToSwitch = null;
                }
                m_switchBueTime = 0;
            }

            // Frei is requested while speed is under 0.1 and a stop is active; pressing it
            // releases the stop.
            m_waitForFrei = false;
            if (0.1f > Global.currentSpeed && Global.automaticTrainStop)
            {
                if (m_controls.GetFreiButton())
                {
                    Global.automaticTrainStop = false;
                }
                else
                {
                    m_waitForFrei = true;
                }
            }
            m_controls.HighlightFrei(m_waitForFrei);
        }
    }

    private void CalculateTrackLength()
    {
        // Scans backwards for the last Hp signal and uses its position as the length. Index 0 is
        // not checked, and with no match the length is left as it was.
        for (int i = m_signals.Length - 1; i > 0; i--)
        {
            if (null != m_signals[i] && eSignal.Hp == m_signals[i].m_type)
            {
                m_trackLength = m_signals[i].m_position;
                return;
            }
        }
    }

    private void HandleSignals()
    {
        // Signals are handled in array order, so m_signals must be sorted by position; only one
        // signal is passed per frame. Empty entries are skipped.
        while (m_nextSignalIndex < m_signals.Length && null == m_signals[m_nextSignalIndex])
        {
            m_nextSignalIndex++;
        }
        if (m_nextSignalIndex < m_signals.Length)
        {
            // The Befehl prompt is shown when the next signal is an Hp in state 3, within 40 units
            // ahead, with the train moving and Befehl not pressed.
            m_waitForBefehl = (eSignal.Hp == m_signals[m_nextSignalIndex].m_type && 3 == m_signals[m_nextSignalIndex].GetState() && Global.tripCounter > (m_signals[m_nextSignalIndex].m_position - 40) && false == m_controls.GetBefehlButton() && 0.1f < Global.currentSpeed);

            if (Global.tripCounter > m_signals[m_nextSignalIndex].m_position)
            {
                switch (m_signals[m_nextSignalIndex].m_type)
                {
                    case eSignal.Hp:
                        // Passing an Hp in state 0, 2 or 3 stops the train unless Befehl is held
                        // and speed is at most c_maxBefehlSpeed; state 1 passes.
                        if (0 == m_signals[m_nextSignalIndex].GetState() || 2 == m_signals[m_nextSignalIndex].GetState() || 3 == m_signals[m_nextSignalIndex].GetState())
                        {
                            if (false == m_controls.GetBefehlButton() || Global.currentSpeed > c_maxBefehlSpeed)
                            {
                                Global.automaticTrainStop = true;
                            }
                        }
                        break;
                    case eSignal.Vr:
                        // A Vr in state 0 opens a Wachsam window of c_vigilantMaxDuration seconds.
                        if (0 == m_signals[m_nextSignalIndex].GetState())
                        {
                            m_waitForVigilantTime = Time.time + GetMaxVigilantDur();
                        }
                        break;
                    case eSignal.BueRautentafel:
                        // After 5 seconds the next crossing signal in the array is switched to
                        // state 1.
                        m_switchBueTime = Time.time + c_secureCrossingDuration;
                        // Only the first Bue after this board is chosen; if there is none, the
                        // timer still runs and nothing switches.
                        for (int i = m_nextSignalIndex + 1; i < m_signals.Length; i++)
                        {
                            if (null != m_signals[i] && eSignal.Bue == m_signals[i].m_type)
                            {
                                m_bueToSwitch = m_signals[i];
                                break;
                            }
                        }
                        break;
                    case eSignal.Bue:
                        // A Bue passed in state 0 also opens a Wachsam window.
                        if (0 == m_signals[m_nextSignalIndex].GetState())
                        {
                            m_waitForVigilantTime = Time.time + GetMaxVigilantDur();
                        }
                        break;
                    default:
                        break;
                }
                // The index moves past the signal, so each signal acts once even while the train
                // stays beyond it.
                m_nextSignalIndex++;
            }
        }
    }

    private void HandleSpeed()
    {
        // Starting from the current limit lets the final check run even when no marker is due.
        float newSpeedLimit = m_curSpeedLimit;


        // Markers are used in array order, at most one per frame; a marker with maxSpeed 0 or less
        // is passed over without changing the limit.
        if (null != m_speedLimits && m_nextSpeedLimitIndex < m_speedLimits.Length && null != m_speedLimits[m_nextSpeedLimitIndex])
        {
            if (Global.tripCounter >= m_speedLimits[m_nextSpeedLimitIndex].position)
            {
                if (0 < m_speedLimits[m_nextSpeedLimitIndex].maxSpeed)
                {
                    // maxSpeed is divided by 3.6 and capped at c_maxPZBspeed, e.g. 80 gives 22.2.
                    newSpeedLimit = Mathf.Min(c_maxPZBspeed, (m_speedLimits[m_nextSpeedLimitIndex].maxSpeed / 3.6f));
                    m_curSpeedLimit = newSpeedLimit;
                }
                m_nextSpeedLimitIndex++;
            }

            // Looks 250 units ahead for the value returned by GetUpcomingSpeedLimit; the old value
            // stays when no marker is in range.
            if (m_nextSpeedLimitIndex < m_speedLimits.Length && Global.tripCounter + 250 >= m_speedLimits[m_nextSpeedLimitIndex].position && 0 < m_speedLimits[m_nextSpeedLimitIndex].maxSpeed)
            {
                 m_upcomingSpeedLimit = Mathf.Min(c_maxPZBspeed, (m_speedLimits[m_nextSpeedLimitIndex].maxSpeed / 3.6f));
            }
        }

        // Until m_signalMaxSpeedEndPos is passed, the lower of the signal cap and the current
        // limit applies.
        if (Global.tripCounter < m_signalMaxSpeedEndPos)
        {
            newSpeedLimit = Mathf.Min(m_signalMaxSpeed, m_curSpeedLimit);
        }

        // Any excess over the limit triggers an automatic stop.
        if (newSpeedLimit < Global.currentSpeed)
        {
            Global.automaticTrainStop = true;
        }
    }

    private void HandleRain()
    {
        // Rain is hidden for 200 units past a tunnel special and 15 past a bridge, matched by
        // prefab name prefix; the first match ends the scan.
        bool displayState = true;
        for (int i = 0; i < m_specials.Length; i++)
        {
            if (null == m_specials[i])
                continue;
            if (m_specials[i].prefabName.StartsWith("s_tnl_200m") && Global.tripCounter > m_specials[i].position && Global.tripCounter < m_specials[i].position + 200)
            {
                displayState = false;
                break;
            }
            else if (m_specials[i].prefabName.StartsWith("s_brdg") && Global.tripCounter > m_specials[i].position && Global.tripCounter < m_specials[i].position + 15)
            {
                displayState = false;
                break;
            }
        }
        m_storm.gameObject.SetActive(displayState);
        m_ownTrain.m_trainRain.SetActive(displayState);
    }

    private float GetMaxVigilantDur()
    {
        return c_vigilantMaxDuration;
    }

    public int GetLevelId()
    {
        return m_lvlMan.GetLevelId();
    }

    public float GetSpeedLimit()
    {
        return m_curSpeedLimit;
    }

    public float GetUpcomingSpeedLimit()
    {
        return m_upcomingSpeedLimit;
    }

    public int GetStopStationCount()
    {
        // start point excluded
        int result = -1;

        for (int i = 0; i < m_specials.Length; i++)
        {
            if (null != m_specials[i] && m_specials[i].IsStation() && 1 != m_specials[i].behaviour)
            {
                result++;
            }
        }
        
        return result;
    }

    public TrainControl GetTrain()
    {
        return m_ownTrain;
    }

    public bool IsWaitingForBefehl()
    {
        return m_waitForBefehl;
    }

    public bool IsWaitingForFrei()
    {
        return m_waitForFrei;
    }

    public bool IsWaitingForWachsam()
    {
        return 0 < m_waitForVigilantTime;
    }

    public TrackSignal GetNextSignal()
    {
        return null != m_signals && m_nextSignalIndex < m_signals.Length ? m_signals[m_nextSignalIndex] : null;
    }

    public TrackSpeedLimit GetNextSpeedLimit()
    {
        return null != m_speedLimits && m_nextSpeedLimitIndex < m_speedLimits.Length ? m_speedLimits[m_nextSpeedLimitIndex] : null;
    }

    public bool IsAtDisembarkArea(float a_pos)
    {
        // Behaviour 1 is excluded here, as in GetStopStationCount.
        TrackSpecial special = IsAtStation(a_pos);
        if (null != special)
        {
            return (1 != special.behaviour);
        }
        return false;
    }

    public TrackSpecial IsAtStation(float a_pos)
    {
        if (null != m_specials)
        {
            for (int i = 0; i < m_specials.Length; i++)
            {
                if (null == m_specials[i])
                    continue;

                // A station matches when a_pos lies 50 to 123 units past its position and the
                // track runs at least 240 units beyond it; the first match in array order is
                // returned.
                if (m_specials[i].IsStation() && m_trackLength > (m_specials[i].position + 240) && a_pos > (m_specials[i].position + 50) && a_pos < (m_specials[i].position + 123))
                {
                    return m_specials[i];
                }
            }
        }
        return null;
    }

    public bool ReachedEnd(float a_pos)
    {
        // The end counts as reached 70 units before the last Hp signal's position.
        return (a_pos > (m_trackLength - 70));
    }

    public float GetTrackLength()
    {
        // Computes the length here if it is still 0, e.g. when asked before OnEnable has run.
        if (0 == m_trackLength)
        {
            CalculateTrackLength();
        }
        return m_trackLength;
    }

    public float GetTrackDuration()
    {
        return m_trackDuration;
    }
}
