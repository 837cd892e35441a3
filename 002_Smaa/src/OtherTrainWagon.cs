/*
 * Moves one wagon of an oncoming train backwards along a Road's waypoint list at constant speed.
 * Start sets the index from roadPercentStart and aims at the first target. Each in-game Update
 * moves the wagon along the current segment, interpolates its height and eases its rotation, and
 * LookAtNextWaypoint picks the next target when the wagon is close or has started moving away. The
 * waypoint step grows when the frame rate drops.
 */
using UnityEngine;

public class OtherTrainWagon : MonoBehaviour 
{
    public Road road;
    public float speed = 20f;
    public float roadPercentStart = 0.5f;
    public float trainRailOffset = 0.5f; //millimeter
    Vector3 m_distToNextWP;
    Vector3 m_curWaypoint;
    int m_curWaypointIndex = 0;
    Quaternion m_lastRotation;
    Vector3 m_lastPosition;

    int m_waypointStep = 2;
    /// <summary>
    /// Large start value so the first overshoot comparison in LookAtNextWaypoint does not switch
    /// targets early.
    /// </summary>
    float m_lastRemainDist = 1337;

    void Start()
    {
        //start at x% of road
        m_curWaypointIndex = (int)(road.m_waypoints.Count * roadPercentStart);

        //find next waypoint to set initial appearance of train:
        GetNextWaypoint();
        transform.rotation = Quaternion.LookRotation(m_distToNextWP);
    }

    void Update()
    {
        if (Global.gameStatus == Global.eGameStatus.INGAME)
        {
            float t_remDist = (m_curWaypoint - transform.position).magnitude;
            float t_curDist = m_distToNextWP.magnitude;
            // Height is interpolated from the position at the last target switch to the target by
            // the fraction of the segment already covered; e.g. 3 of 10 units remaining gives t =
            // 0.7.
            float t_height = Mathf.Lerp(m_lastPosition.y, m_curWaypoint.y, 1f - t_remDist / t_curDist);

            transform.position += m_distToNextWP.normalized * speed * Time.deltaTime;
            // Horizontal movement follows the segment direction fixed at the switch, while y is
            // replaced by the interpolated height.
            transform.position = new Vector3(transform.position.x, t_height, transform.position.z);
                
            LookAtNextWaypoint(t_remDist, t_curDist);
        }

        // Frame rate from the smoothed delta: below 15 fps the step is 4 waypoints, below 25 fps
        // it is 3, otherwise 2, so longer frames need fewer target switches.
        float t_framesPerSec = 1f / Time.smoothDeltaTime;
        if(t_framesPerSec < 15f)
        {
            m_waypointStep = 4;
        }
        else if(t_framesPerSec < 25f)
        {
            m_waypointStep = 3;
        }
        else
        {
            m_waypointStep = 2;
        }
    }

    //restrict rotation speed via Slerp, because train 
    //does not move on spline but in grid from waypoint to waypoint:
    void LookAtNextWaypoint(float rd, float d)
    {
        // A zero direction cannot feed LookRotation, so rotation and target advance are both
        // skipped.
        if (Vector3.zero != m_distToNextWP)
        {
            
            transform.rotation = Quaternion.Slerp(m_lastRotation,
                                                  Quaternion.LookRotation(m_distToNextWP),
                                                  1f - rd / d);

            // Switch targets when within 2 units or when the remaining distance grew since the
            // last frame, which means the target was passed.
            if (rd < 2f || m_lastRemainDist < rd)//never stop, OtherTrainWagon will be destroyed at end of road
            {
                GetNextWaypoint();
                // Infinity resets the overshoot check so the first distance to the new target
                // cannot be read as growing.
                m_lastRemainDist = float.PositiveInfinity;
            }
            else
            {
                m_lastRemainDist = rd;
            }
        }
    }
    
    /// <summary>
    /// Returns a minus b with both points projected onto the horizontal plane.
    /// </summary>
    Vector3 Get2dVector(Vector3 a, Vector3 b)
    { 
        return new Vector3(a.x, 0, a.z) - new Vector3(b.x, 0, b.z);  
    }

    void GetNextWaypoint()
    {
        if (null == road)
        {
            return;
        }

        // Indices run downward, matching the 180 degree turn the spawner applies.
        m_curWaypointIndex -= m_waypointStep;
        if (m_curWaypointIndex < 0)
        {
            m_curWaypointIndex = 0;
            // Past the start of the list the index clamps to 0 and this component is destroyed,
            // which stops the wagon's movement after the current frame.
            Destroy(this);
        }

        Quaternion t_quat = Quaternion.Euler(road.m_rotations[m_curWaypointIndex].eulerAngles.x,
            road.m_rotations[m_curWaypointIndex].eulerAngles.y + 90,
            road.m_rotations[m_curWaypointIndex].eulerAngles.z);

        // The rail rotation turned 90 degrees about y points across the track, so the target is
        // shifted sideways from the rail waypoint by trainRailOffset.
        m_curWaypoint = road.m_waypoints[m_curWaypointIndex] + (t_quat * Vector3.forward) * trainRailOffset;  

        // Pose snapshot at the switch; the height lerp and the rotation Slerp start from these
        // values.
        m_lastPosition = transform.position;
        m_lastRotation = transform.rotation;
        m_distToNextWP = m_curWaypoint - transform.position;
    }
}
