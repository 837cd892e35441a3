/*
 * Drives the player's train. FixedUpdate turns the cockpit lever into speed, trip distance and
 * energy figures and moves the train toward its current waypoint, LateUpdate eases rotation and
 * advances waypoints, and Update runs station stops, door handling and the finish and fail checks.
 * State is shared through static Global values (speed, power, trip counter, game status) and with
 * the TrackTopology and GuiControlsCockpit found in the scene. Init must supply a road before the
 * train can move, and train-type tuning is applied on the first in-game physics step.
 */
using UnityEngine;

public class TrainControl : MonoBehaviour 
{
    public AudioClip m_doorOpenSound;
    public AudioClip m_doorCloseSound;
    public GameObject m_trainHeadlights;
    public GameObject m_trainHeadlightsShine;
    public GameObject m_trainRain;
	/// <summary>
	/// These defaults stay in use only when Global.trainType matches no case in InitTrain.
	/// </summary>
	float accelerationValue = 0.02f;				  //m/s^2 
    float deaccelerationValue = 0.03f;             //m/s^2 
    float maxSpeedMpS = (160f / 3.6f);			  //160km/h = 44.44m/s
    public float drag = 0.4f;                             // m/s^2
    public float m_slopeMultiplier = 1f;
    /// <summary>
    /// Fraction of braking power credited back as recovered energy.
    /// </summary>
    public float recoveryPercent = 0.5f; //50%
    /// <summary>
    /// Peak power in kW, which GetSpeed reaches at about 5 km/h and above.
    /// </summary>
    float p = 9600;                                        //kW = 9600kW maximum required power
    
    //Physics vars
    AudioSource m_soundbox;
    AudioSource m_brakeaudio;
    /// <summary>
    /// Extra audio pitch from the throttle, 0.04 per unit of positive lever input.
    /// </summary>
    float m_addAccToPitch;
    float m_currentSpeed;
    Vector3 m_lastPosition;
    Quaternion m_lastRotation;
    Vector3 m_distToNextWP;
    float m_energyConsumption;
    float m_energyRecovery;
    float m_curSlope = 0;

    bool m_doorsOpen;
    /// <summary>
    /// Trip distance that must be passed before the next disembark area requires a stop; set 300 m
    /// ahead when the doors close, 0 before any stop.
    /// </summary>
    float m_minNextDisembarkDist;
    bool m_hasToHandlePassengers;
    Road m_road;
    bool initFlag = false;
    
	//m_controls instance
	private AudioSource m_audio;
	private GuiControlsCockpit m_controls;
    private TrackTopology m_topology;
    private Vector3 m_curWaypoint = Vector3.zero;
    /// <summary>
    /// Index of the waypoint the next GetNextWaypoint call will target; it grows by m_waypointStep
    /// and is clamped to the last waypoint.
    /// </summary>
    private int m_curWaypointIndex = 1;
    private int m_waypointStep = 2;
    /// <summary>
    /// Large start value so the first overshoot comparison does not switch targets.
    /// </summary>
    private float m_lastRemainDist = 1337;
    private float m_disembarkDurationLeft = -1;
    private const float c_disembarkDuration = 10;
    public float trainRailOffset = 0.5f;
    public float m_brakeSoundVolume = 0.2f;
    public float m_trainSoundStartPitch = 0.6f;

	void Start () 
    {
        // InitVars runs here and again in Init, so the references are set whichever of the two
        // runs first; it also zeroes the trip counter, speed and power in Global.
        InitVars();
	}

    void InitVars()
    {
        m_controls = GameObject.FindObjectOfType<GuiControlsCockpit>();
        m_topology = GameObject.FindObjectOfType<TrackTopology>();
        m_disembarkDurationLeft = c_disembarkDuration;
        m_audio = GetComponent<AudioSource>();
        // The child objects Soundbox and BrakeSound must exist, since GetComponent is called on
        // the result of Find.
        m_soundbox = transform.Find("Soundbox").GetComponent<AudioSource>();
        m_brakeaudio = transform.Find("BrakeSound").GetComponent<AudioSource>();
        m_audio.pitch = m_trainSoundStartPitch;
        Global.tripCounter = 0;
        Global.currentSpeed = 0;
        Global.currentPower = 0;
    }
    
    //initialization from outside, when tracktopology set in level manager
    public void Init(Road a_road, bool a_isNight, bool a_isRaining)
    {
        // GetNextWaypoint runs right after the road is set, fixing the first target and direction;
        // until then m_distToNextWP is zero and the movement in FixedUpdate adds nothing.
        InitVars();
        m_road = a_road;
        m_trainHeadlights.SetActive(a_isNight);
        m_trainHeadlightsShine.SetActive(a_isNight);
        m_trainRain.SetActive(a_isRaining);
        GetNextWaypoint();
        // Baseline for the slope measurement in GetSpeed.
        m_lastPosition = transform.position;
        m_audio.Play();
    }

    void UpdateWaypointStep()
    {
        // Lower frame rates take larger waypoint steps: below 15 fps 3, below 25 fps 2, otherwise
        // 1.
        float t_framesPerSec = 1f / Time.smoothDeltaTime;
        if (t_framesPerSec < 15f)
        {
            m_waypointStep = 3;
        }
        else if (t_framesPerSec < 25f)
        {
            m_waypointStep = 2;
        }
        else
        {
            m_waypointStep = 1;
        }
    }

	void Update () 
    {
        // Without cockpit controls or outside play, no station, finish or UI update runs.
        if (null == m_controls || Global.gameStatus != Global.eGameStatus.INGAME)
        {
            return;
        }

        UpdateWaypointStep();

        // The disembark countdown runs only while the doors are open.
        if (m_doorsOpen)
        {
            m_disembarkDurationLeft -= Time.deltaTime;
        }

        // Door state passed to the cockpit: -1 outside a required stop, otherwise the 0, 1 or 2
        // from HandleDoors.
        int t_doorState = -1;
        bool t_waitBefehl = false;


        if (m_topology.IsAtDisembarkArea(Global.tripCounter)) 
		{
            // A stop is owed only after passing the distance set when the doors last closed;
            // within that margin the area only reports whether the Befehl prompt should be
            // highlighted.
            if (m_minNextDisembarkDist < Global.tripCounter)
            {
                m_hasToHandlePassengers = true;
                // Doors can be handled only when nearly stopped, below 0.1 m/s.
                if(0.1f > Global.currentSpeed)
                {
                    t_doorState = HandleDoors();
                }
            }
            else
            {
                t_waitBefehl = m_topology.IsWaitingForBefehl();
            }
        }
        else if(m_hasToHandlePassengers || Global.tripCounter > m_topology.GetTrackLength())
        {
            Global.gameStatus = Global.eGameStatus.FAILED_STATION_STOP;
        }
        else if (0.1f > Global.currentSpeed)
        {
            // Finishing requires standing still, below 0.1 m/s, at the end of the track.
            if (m_topology.ReachedEnd(Global.tripCounter))
            {
                Global.gameStatus = Global.eGameStatus.FINISH;
            }
        }

        if (Application.isEditor)
        {
            // In the editor, F forces the finish state.
            if(Input.GetKeyDown(KeyCode.F))
            {
                Global.gameStatus = Global.eGameStatus.FINISH;
            }
        }

        m_controls.HighlightBefehl(t_waitBefehl);
        m_controls.SetDoorState(t_doorState);
	}

    void FixedUpdate()
    {
        if (null != m_controls && Global.gameStatus == Global.eGameStatus.INGAME)
        {
            // Movement and trip distance use the fixed step, so they do not depend on render frame
            // rate.
            float t_deltaTime = Time.fixedDeltaTime;

            if(!initFlag)
            {
                // Train-type tuning runs once, on the first in-game physics step.
                InitTrain();
                initFlag = true;
            }

            // With the doors open GetSpeed is not called, so the train does not move and its speed
            // is held.
            if (!m_doorsOpen)
            {
                float t_curSpeed = GetSpeed(m_controls.GetLeverInput(), t_deltaTime);

                // Pitch is the start pitch plus the throttle bonus plus 0.4 per 41.666 m/s; e.g.
                // 20.833 m/s adds 0.2.
                m_audio.pitch = m_trainSoundStartPitch + (m_addAccToPitch + (t_curSpeed / 41.666f * 0.4f));

                // The trip counter is the distance travelled and feeds the disembark, finish and
                // track-length checks in Update.
                Global.tripCounter += t_curSpeed * t_deltaTime;

                // Movement follows the direction fixed at the last waypoint switch; LateUpdate
                // decides when to switch.
                transform.position += m_distToNextWP.normalized * t_curSpeed * t_deltaTime;
            }
        }
        else if(m_brakeaudio.volume > 0.0f)
        {
            // Brake sound is muted once the game is no longer in play.
            m_brakeaudio.volume = 0.0f;
        }
    }

    void LateUpdate()
    {
        if (Global.gameStatus == Global.eGameStatus.INGAME)
        {
            LookAtNextWaypoint();
        }

        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            // Key 0 toggles time scale between normal and triple speed.
            Time.timeScale = Time.timeScale == 1f ? 3f : 1f;
        }
    }

    /// <summary>
    /// While the countdown is positive it returns 0 until the doors button opens the doors, then 1.
    /// Once the countdown has run out with the doors open it returns 2 until the button closes
    /// them, which resets the countdown, clears the stop duty, sets the next stop at least 300 m
    /// ahead, and advances the next Hp signal by one if it is in state 0 or 2.
    /// </summary>
    int HandleDoors()
    {
        int t_doorState = -1;

        if (m_disembarkDurationLeft > 0)
        {
            t_doorState = 0;

            if (!m_doorsOpen)
            {
                if (m_controls.GetDoorsButton())
                {
                    m_doorsOpen = true;
                    PlaySound(m_doorOpenSound);
                }
            }
            else
            {
                //waiting for passengers to enter/leave the train
                t_doorState = 1;
            }
        }
        else
        {
            if (m_doorsOpen)
            {
                t_doorState = 2;

                if (m_controls.GetDoorsButton())
                {
                    t_doorState = 0;

                    m_doorsOpen = false;
                    m_disembarkDurationLeft = c_disembarkDuration;
                    m_hasToHandlePassengers = false;
                    m_minNextDisembarkDist = Global.tripCounter + 300; //min Aussteigehaltestelle nach 300m

                    TrackSignal t_nextSignal = m_topology.GetNextSignal();
                    if (null != t_nextSignal)
                    {
                        if (eSignal.Hp == t_nextSignal.m_type)
                        {
                            // Only states 0 and 2 advance, to 1 and 3; other states are left
                            // unchanged.
                            if (0 == t_nextSignal.GetState() || 2 == t_nextSignal.GetState())
                            {
                                t_nextSignal.SetState(t_nextSignal.GetState() + 1);
                            }
                        }
                    }
                    PlaySound(m_doorCloseSound);
                }
            }
        }

        return t_doorState;
    }

    void PlaySound(AudioClip ac)
    {
        m_soundbox.clip = ac;
        m_soundbox.Play();
    }

    void InitTrain()
    {
        // Each type scales this base, acceleration by 0.55 to 0.93 and braking by 1.55 to 1.7, and
        // sets its own power and top speed; e.g. the ICE top speed of 69.44 m/s is 250 km/h.
        float t_accBase = 0.019584f;
        switch (Global.trainType)
        {
            case Global.eTrainType.ICE:
                accelerationValue = t_accBase * 0.63f;
                deaccelerationValue = t_accBase * 1.7f;
                p = 4800;
                maxSpeedMpS = 69.44f;
                break;

            case Global.eTrainType.IC:
                accelerationValue = t_accBase * 0.55f;
                deaccelerationValue = t_accBase * 1.65f;
                p = 6400;
                maxSpeedMpS = 55.55f;
                break;

            case Global.eTrainType.RE:
                accelerationValue = t_accBase * 0.79f;
                deaccelerationValue = t_accBase * 1.6f;
                p = 4200;
                maxSpeedMpS = 44.44f;
                break;

            case Global.eTrainType.RB:
                accelerationValue = t_accBase * 0.93f;
                deaccelerationValue = t_accBase * 1.55f;
                p = 2350;
                maxSpeedMpS = 38.88f;
                break;

            // Unknown types keep the field defaults.
            default:
                break;
        }
    }

    float GetSpeed(float userInput, float timeDelta)
    {
        float t_slopeManipulation = 0;
        // The slope term is the height lost since the last step divided by the distance moved,
        // times m_slopeMultiplier, so it is positive downhill; it is skipped for the first 10 m
        // and when the train has not moved.
        Vector3 t_curVec = transform.position - m_lastPosition;
        if (Vector3.zero != t_curVec && Global.tripCounter > 10)
        {
            t_slopeManipulation = m_slopeMultiplier * (m_lastPosition.y - transform.position.y) / t_curVec.magnitude;
        }
        m_lastPosition = transform.position;

        // Acceleration and braking fade linearly with speed and reach zero at 111 m/s; e.g. at
        // 55.5 m/s both are halved.
        float t_normCurSpeed = 1 - m_currentSpeed / 111f;
        float t_deacc = deaccelerationValue * t_normCurSpeed;
        float t_acc = accelerationValue * t_normCurSpeed;

        // An automatic stop overrides the lever with full braking.
        if (Global.automaticTrainStop)
        {
            userInput = -1;
        }
        m_addAccToPitch = userInput > 0 ? userInput * 0.04f : 0;
        // Brake volume scales with how far the lever is pulled, and stays silent at or below 0.1
        // m/s.
        m_brakeaudio.volume = userInput < 0 && m_currentSpeed > 0.1f ? userInput * -m_brakeSoundVolume : 0.0f;

        // Each step, speed changes by the slope term plus the lever term minus drag * timeDelta,
        // so with no input the train slows down on level track.
        float t_totalAcceleration = t_slopeManipulation +  // F = m * a
                                    (-drag * timeDelta); // brakes at standstill
        if (userInput > 0) t_totalAcceleration += (userInput * t_acc);
        else if (userInput < 0) t_totalAcceleration += (userInput * t_deacc);
        m_currentSpeed += t_totalAcceleration;

        // The clamp keeps speed between 0 and the top speed, so braking never reverses the train.
        m_currentSpeed = Mathf.Clamp(m_currentSpeed, 0, maxSpeedMpS);

        Global.currentSpeed = m_currentSpeed;

        // Power ramps from 0 to p over the first 5 km/h along a quarter sine; e.g. 2.5 km/h gives
        // p * sin(45°) ≈ 0.71p.
        float t_normSpeed = Mathf.Clamp((m_currentSpeed * 3.6f) / 5, 0, 1);//from 0km/h - 5km/h = 0 - 1
        float t_calcPower = p * Mathf.Sin((Mathf.PI / 2) * t_normSpeed);
        if (userInput > 0)//consumption by acceleration
        {
            Global.currentPower = userInput * t_calcPower;
            // Dividing kW times seconds by 3600 gives kWh.
            m_energyConsumption += userInput * (t_calcPower * Time.deltaTime / 3600);
        }
        else if (userInput < 0)//recovery by brake
        {
            // Lever input is scaled by 1.5 and clamped, so pulls of -0.67 or harder already give
            // full recovery; e.g. -0.4 gives -0.6.
            float recoveryInput = Mathf.Clamp(userInput * 1.5f, -1, 0);//max recovery at half breaking
            Global.currentPower = recoveryInput * t_calcPower * recoveryPercent;
            m_energyRecovery += -1 * recoveryInput * (t_calcPower * Time.deltaTime / 3600 * recoveryPercent);
        }
        else//no consumption
        {
            Global.currentPower = 0;
        }

        //Update control values
		Global.energyConsumption = m_energyConsumption - m_energyRecovery;
        m_controls.SetEnergyValues(m_energyConsumption, m_energyRecovery);

        return m_currentSpeed;
    }

    void LookAtNextWaypoint()
    {
        // Rotation eases from the pose at the last switch toward the segment direction by the
        // fraction covered, with y zeroed so the train only turns and never pitches.
        float t_remDist = (m_curWaypoint - transform.position).magnitude;
        float t_curDist = m_distToNextWP.magnitude;

        Vector3 t_look = m_distToNextWP;
        t_look.y = 0;
        transform.rotation = Quaternion.Slerp(m_lastRotation,
                                              Quaternion.LookRotation(t_look.normalized),
                                              1f - t_remDist / t_curDist);

        // Switch targets when within 2 units or when the distance grew since the last frame, which
        // means the target was passed.
        if (t_remDist < 2f || m_lastRemainDist < t_remDist)//stop
        {
            GetNextWaypoint();
            m_lastRemainDist = float.PositiveInfinity;
        }
        else
        {
            m_lastRemainDist = t_remDist;
        }
    }

    /// <summary>
    /// Sets the target from the current index first and then advances the index, so the index
    /// always runs one step ahead of the target.
    /// </summary>
    void GetNextWaypoint()
    {
        if (null == m_road)
        {
            return;
        }

        // The rail rotation turned 90 degrees about y points across the track, so the target is
        // shifted sideways by trainRailOffset and raised by 1.2 units.
        Quaternion t_quat = Quaternion.Euler(m_road.m_rotations[m_curWaypointIndex].eulerAngles.x,
                                             m_road.m_rotations[m_curWaypointIndex].eulerAngles.y + 90,
                                             m_road.m_rotations[m_curWaypointIndex].eulerAngles.z);

        m_curWaypoint = m_road.m_waypoints[m_curWaypointIndex] + (t_quat * Vector3.forward) * trainRailOffset + Vector3.up * 1.2f;
        m_lastRotation = transform.rotation;
        m_distToNextWP = m_curWaypoint - transform.position;

        // Clamping to the last waypoint means the train keeps targeting the end point once the
        // list runs out.
        m_curWaypointIndex += m_waypointStep;
        if (m_curWaypointIndex >= m_road.m_waypoints.Count)
        {
            m_curWaypointIndex = m_road.m_waypoints.Count - 1;
        }

        // Slope is the height change from the advanced index to the waypoint after it, and it
        // keeps its old value at the last waypoint.
        if (m_curWaypointIndex + 1 < m_road.m_waypoints.Count)
        {
            m_curSlope = m_road.m_waypoints[m_curWaypointIndex + 1].y - m_road.m_waypoints[m_curWaypointIndex].y;
        }
    }

    public float GetSlope()
    {
        // Value from the last waypoint switch, not from the train's current position.
        return m_curSlope;
    }

    public bool HasToHandlePassengers()
    {
        // True once the trip counter passes the distance set when the doors last closed, which is
        // 0 before any stop.
        return m_minNextDisembarkDist < Global.tripCounter;
    }
}   
