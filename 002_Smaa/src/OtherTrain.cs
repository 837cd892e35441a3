/*
 * Spawns an oncoming train on the player's rail once the game is in play and the trip counter
 * passes m_starterDist. Update polls until then, and m_inited makes the spawn happen once. Init
 * places this object at a fraction of the rail's waypoint list, turned to face against the rail,
 * instantiates the train prefab, and gives each child wagon its own OtherTrainWagon mover and a
 * sound object. At night, headlights are attached to the first wagon.
 */
using UnityEngine;

public class OtherTrain : MonoBehaviour 
{
    public GameObject m_prefab;
	public GameObject m_headlightsPrefab;
	public GameObject m_soundPrefab;
    public float m_speed = 20f;
    public float m_roadPercentStart = 0.5f;
    public float m_trainRailOffset = 0.5f; //millimeter
    public float m_starterDist = 500f;
    private TrackTopology m_topology;
    bool m_inited = false;

    void Update()
    {
        if (Global.gameStatus == Global.eGameStatus.INGAME)
            if (!m_inited)
            if (m_starterDist < Global.tripCounter)
            {
                // The flag is set before the topology search, so if no TrackTopology exists the
                // train is never spawned on a later frame.
                m_inited = true;
                m_topology = GameObject.FindObjectOfType<TrackTopology>();
                if (null != m_topology)
                {
                    Init();
                }
            }
    }

    void Init()
    {
        // The start index is the waypoint count times the fraction, truncated; e.g. 200 waypoints
        // at 0.5 gives index 100.
        int t_startIndex = (int)(m_topology.m_rail.m_waypoints.Count * m_roadPercentStart);

        Vector3 t_startRotation = m_topology.m_rail.m_rotations[t_startIndex].eulerAngles;
        // Adding 180 degrees to the yaw faces the train against the rail direction, matching
        // wagons that walk the waypoint indices downward.
        t_startRotation.y += 180;
        transform.position = m_topology.m_rail.m_waypoints[t_startIndex];
        transform.rotation = Quaternion.Euler(t_startRotation);
        GameObject t_train = Instantiate(m_prefab, transform.position, transform.rotation);
        t_train.transform.parent = transform;

        Transform t_wagon = null;

        //prepare wagons:
        for (int i = 0; i < t_train.transform.childCount; i++)
        {
            t_wagon = t_train.transform.GetChild(i);
            // Each wagon gets its own mover with the same settings, so wagons follow the rail
            // independently rather than being pulled by the train root.
            OtherTrainWagon t_script = t_wagon.gameObject.AddComponent<OtherTrainWagon>();
            t_script.roadPercentStart = m_roadPercentStart;
            t_script.road = m_topology.m_rail;
            t_script.speed = m_speed;
            t_script.trainRailOffset = m_trainRailOffset;

			Transform t_sound = Instantiate(m_soundPrefab, t_wagon.position, Quaternion.identity).transform;
			t_sound.parent = t_wagon;
        }

		//headlights at last wagon:
		if(null != m_headlightsPrefab && m_topology.m_isNight)
		{
			Transform t_headlights = Instantiate(m_headlightsPrefab, transform.position, transform.rotation).transform;
            // The headlights spawn at the train root's pose but are parented to child 0.
            t_headlights.parent = t_train.transform.GetChild(0);
		}
    }
}
