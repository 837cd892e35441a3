/*
 * Plays spoken announcements as a chain of clips: a welcome once the trip passes 100, and a
 * next-station or end-station announcement when an Hp signal not in state 1 comes within 800 of
 * the train. Announce only sets the type and resets the step. ProgressAudio then plays one clip
 * per step once the previous clip has stopped and 0.5 s have passed since it started, and ends the
 * chain at the first step with no clip.
 */
using UnityEngine;

public class TrainAnnouncement : MonoBehaviour
{
    public enum eType
	{
		eWelcome = 0,
		eNextStation = 1,
		eEndStation = 2
	}
	private eType m_announcementType;
	/// <summary>
	/// Current step of the clip chain; -1 means no announcement is running.
	/// </summary>
	private int m_announcementProgress = -1;
	/// <summary>
	/// Index into the topology's station names, advanced once per next-station announcement.
	/// </summary>
	private int m_curStation = 0;
	private float m_ignoreAnnouncementDistance = 0.0f;
	private bool m_doneWelcomeAnnouncement = false;
	private float m_waitWithNextAudioTime;

	public AudioClip[] m_welcomeClip = null;
	public AudioClip[] m_nextStationStartClip = null;
	public AudioClip[] m_nextStationEndClip = null;
	public AudioClip[] m_finalStationStartClip = null;
	public AudioClip[] m_finalStationEndClip = null;
	private AudioSource m_audio = null;
	private TrackTopology m_topology = null;

	private const float c_announcementDistance = 800.0f;

	// Use this for initialization
	void Start()
	{
		m_audio = GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update()
	{
		if (Global.gameStatus == Global.eGameStatus.INGAME)
		{
			if (null == m_topology)
				m_topology = FindObjectOfType<TrackTopology>();

			if (100 < Global.tripCounter && !m_doneWelcomeAnnouncement)
			{
				m_doneWelcomeAnnouncement = true;
				Announce(eType.eWelcome);
			}

			TrackSignal nextSignal = m_topology.GetNextSignal();

			if (null != nextSignal && eSignal.Hp == nextSignal.m_type && 1 != nextSignal.GetState() && Global.tripCounter > m_ignoreAnnouncementDistance)
			{
				if (c_announcementDistance > nextSignal.m_position - Global.tripCounter)
				{
					// Blocks further announcements until 900 past the current position; for
					// example, at tripCounter 2000 with the signal at 2700 the next check is
					// possible after 2900.
					m_ignoreAnnouncementDistance = Global.tripCounter + c_announcementDistance + 100.0f;

					// A signal within 100 of the track length counts as the end station.
					if (100.0f > Mathf.Abs(nextSignal.m_position - m_topology.GetTrackLength()))
						Announce(eType.eEndStation);
					else
						Announce(eType.eNextStation);

				}
			}

			ProgressAudio();
		}
	}

	void ProgressAudio()
	{
		if (-1 < m_announcementProgress && !m_audio.isPlaying && m_waitWithNextAudioTime < Time.time)
		{
			int lngIdx = GetLngIndex();
			AudioClip clipToPlay = null;

			if (eType.eWelcome == m_announcementType)
			{
				if (0 == m_announcementProgress)
				{
					clipToPlay = m_welcomeClip[lngIdx];
				}
				else if (1 == m_announcementProgress)
				{
					if (null != m_topology.m_stationNames && 0 < m_topology.m_stationNames.Length)
					{
						clipToPlay = GetStationAudioClip(m_topology.m_stationNames[m_topology.m_stationNames.Length - 1]);
					}
				}
			}
			else if (eType.eEndStation == m_announcementType)
			{
				if (0 == m_announcementProgress)
				{
					clipToPlay = m_finalStationStartClip[lngIdx];
				}
				else if (1 == m_announcementProgress)
				{
					if (null != m_topology.m_stationNames && 0 < m_topology.m_stationNames.Length)
					{
						clipToPlay = GetStationAudioClip(m_topology.m_stationNames[m_topology.m_stationNames.Length - 1]);
					}
				}
				else if (2 == m_announcementProgress)
				{
					clipToPlay = m_finalStationEndClip[lngIdx];
				}
			}
			else
			{
				if (0 == m_announcementProgress)
				{
					clipToPlay = m_nextStationStartClip[lngIdx];
				}
				else if (1 == m_announcementProgress)
				{
					if (null != m_topology.m_stationNames && m_curStation < m_topology.m_stationNames.Length)
					{
						clipToPlay = GetStationAudioClip(m_topology.m_stationNames[m_curStation]);
						m_curStation++;
					}
				}
				else if (2 == m_announcementProgress)
				{
					clipToPlay = m_nextStationEndClip[lngIdx];
				}
			}

			// Steps past the end of a sequence, or a station clip that failed to load, leave
			// clipToPlay null and stop the chain; with a missing station clip the closing clip is
			// therefore not played.
			m_announcementProgress++;

			if (null != clipToPlay)
			{
				m_audio.clip = clipToPlay;
				m_audio.Play();
				m_waitWithNextAudioTime = Time.time + 0.5f;
			}
			else
				m_announcementProgress = -1;
		}
	}

    int GetLngIndex()
    {
        // The clip arrays use index 1 for "de" and index 0 for every other language.
        return "de" == Global.language ? 1 : 0;
    }

	AudioClip GetStationAudioClip(string a_stationName)
	{
		// Loads from Resources under sounds/<station>_<language>; a missing clip is logged and
		// returned as null.
		string path = "sounds/" + a_stationName + "_" + Global.language;
		AudioClip clip = (AudioClip)Resources.Load(path);
		
		if(null==clip)
		{
			Debug.Log("Couldn't find " + path);
		}

		return clip;
	}

	public void Announce(eType a_type)
	{
		m_announcementType = a_type;
		m_announcementProgress = 0;
	}
}
