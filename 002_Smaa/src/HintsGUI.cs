/*
 * Picks one hint text per frame during play and shows it in a box with a background. On the first
 * INGAME frame it finds the level, track, controls, train and contest objects once. UpdateHints
 * then chooses by a fixed priority: forced-brake messages, a blocked-drive warning, a
 * waiting-at-signal hint, the contest intro, and otherwise situational tips, once the previous
 * text has been held for 8 seconds. SetInfoBox shows or hides the box and starts that hold.
 * GetHintOnce records keys so those hints appear at most once per instance. Outside play the box
 * is cleared every frame.
 */
using UnityEngine;

public class HintsGUI : MonoBehaviour
{
	public LNGText m_text;
	public GameObject m_bg;

	public GameObject m_contestInfoIcon;
	public Material m_contestInfoMat;

	private Material m_stdInfoMat;
	private Renderer m_txtRenderer;

	/// <summary>
	/// Starting with a value unlike any real text makes the first SetInfoBox call, even an empty
	/// one, apply visibility.
	/// </summary>
	private string m_lastText = "unset";
	private bool m_inited = false;
	private LevelManager m_lvlMan;
	private TrackTopology m_topology;
	private GuiControlsCockpit m_controls;
	private TrainControl m_train;

	private Contests m_contests;

	private float m_nextPossibleTextChangeTime = 0.0f;
	private float m_lastForcedBrakeTime = 0.0f;

	/// <summary>
	/// Keys already shown, each followed by ';'. The check is a substring test, so once
	/// ENERGY_SAVING_HINT_8b is used, ENERGY_SAVING_HINT_8 also counts as used.
	/// </summary>
	private string m_usedHints = string.Empty;
	[HideInInspector()]
	public bool m_tutorialBrakeNowHintFlag = false;

	void Start()
	{
		m_txtRenderer = m_text.gameObject.GetComponent<Renderer>();
		m_stdInfoMat = m_txtRenderer.material;
	}
	
	void Update()
	{
		if( Global.gameStatus == Global.eGameStatus.INGAME )
		{
			if( false == m_inited )
			{
				m_lvlMan = FindObjectOfType<LevelManager>();
				m_topology = FindObjectOfType<TrackTopology>();
				m_controls = FindObjectOfType<GuiControlsCockpit>();
				m_train = FindObjectOfType<TrainControl>();

				m_contests = (Contests)FindObjectOfType(typeof(Contests));

				m_inited = true;
			}

			UpdateHints();
		}
		else
		{
			SetInfoBox();
		}
	}

	void UpdateHints()
	{
		TrackSignal nextSignal = m_topology.GetNextSignal();
		TrackSpecial curStop = m_topology.IsAtStation( Global.tripCounter );
		// With no next signal the distance is 99999, so every distance test below fails.
		float distance = null != nextSignal ? (nextSignal.m_position - Global.tripCounter) : 99999.0f;
		// tutorial holds for level ids 1 and 2, and hints for ids below 7.
		bool tutorial = 3 >  m_lvlMan.GetLevelId()
				&& 0 <  m_lvlMan.GetLevelId();
		bool hints = 7 > m_lvlMan.GetLevelId();

		if( Global.automaticTrainStop )
		{
			if( 0.1f > Global.currentSpeed )
			{
				SetInfoBox( LNG.Get( "MENU_INGAME_HINT7" ) );
			}
			else
			{
				SetInfoBox( LNG.Get( "MENU_HINT_FORCED_BRAKE" ) );
			}
			// Refreshed every frame of a forced stop, so the waiting hint below stays suppressed
			// until 10 s after the stop ends.
			m_lastForcedBrakeTime = Time.time;
		}
		else if( 0.0f < m_controls.GetLeverDriveInput() && 0.0f == m_controls.GetLeverBrakeInput() && m_controls.DriveIsBlocked() )
		{
			SetInfoBox( LNG.Get( "MENU_INGAME_HINT6" ) );
		}
		else if( 0.1f > Global.currentSpeed && null == curStop && Global.tripCounter > 100f
				&& !m_topology.ReachedEnd( Global.tripCounter ) && Time.time > m_lastForcedBrakeTime+10.0f
				&& null != nextSignal && eSignal.Hp == nextSignal.m_type &&
				1 != nextSignal.GetState() && distance < 240 )
		{
			// Requires all of the following: stopped, away from a station, more than 100 along,
			// not at the end, and the next signal of type Hp, not in state 1, and under 240 away.
			SetInfoBox( LNG.Get( "MENU_INGAME_HINT3" ) );
		}
		else if( Global.tripCounter < 1.0f && string.Empty != Global.contestId && m_lvlMan.GetLevelId() == m_contests.GetLevelIndex() )
		{
			SetInfoBox( m_contests.GetIntroText(), true );
		}
		else if( Time.time > m_nextPossibleTextChangeTime )
		{
			// Reached only after the hold expires. An empty result clears the box without starting
			// a new hold, so the choice is made again next frame.
			string txt = string.Empty;

			if( hints )
			{
				// Rough braking estimate of 100 + v²/2. For example, speed 20 gives 300.
				float brakeDist = 100.0f + Global.currentSpeed*Global.currentSpeed*0.5f;

				if( null != nextSignal )
				{
					if( 0.1f > Global.currentSpeed )
					{
						if( null != curStop )
						{
							if( curStop.behaviour == 1 )
							{
								txt = GetHintOnce( "MENU_INGAME_HINT9" );
							}
							else if( nextSignal.GetState() == 1 )
							{
								if( 0.0f < m_controls.GetLeverBrakeInput() )
								{
									txt = GetHintOnce( "MENU_INGAME_HINT6" );
								}
								// Falls back to the repeatable energy hint when the brake is not
								// applied or HINT6 was already used.
								if( string.Empty == txt )
								{
									txt = LNG.Get( "ENERGY_SAVING_HINT_0" );
								}
							}
							else if( m_train.HasToHandlePassengers() )
							{
								txt = LNG.Get( "MENU_INGAME_HINT4" );
							}
						}
					}
					else if( eSignal.Hp == nextSignal.m_type && 3 == nextSignal.GetState() && !m_train.HasToHandlePassengers() && 100.0f > distance )
					{
						txt = LNG.Get( "MENU_INGAME_HINT5" );
					}
					else if( eSignal.Hp == nextSignal.m_type && 1 != nextSignal.GetState() && brakeDist > distance && 0 < m_topology.GetStopStationCount() )
					{
						txt = GetHintOnce( "MENU_INGAME_HINT2" );
					}
					else if( eSignal.Vr == nextSignal.m_type && nextSignal.GetState() == 0 && 120.0f > distance && tutorial )
					{
						txt = LNG.Get( "ENERGY_SAVING_HINT_1" );
					}
				}

				if( string.Empty == txt )
				{
					if( 0.1f < m_train.GetSlope() && 0.0f < m_controls.GetLeverDriveInput() && 20.0f < Global.currentSpeed )
					{
						txt = GetHintOnce( "ENERGY_SAVING_HINT_5" );
					}
					else if( brakeDist > (m_topology.GetTrackLength()-Global.tripCounter) )
					{
						if( tutorial )
						{
							// The "b" variant is chosen when the estimate exceeds 250, that is,
							// above a speed of about 17.3.
							txt = GetHintOnce( "ENERGY_SAVING_HINT_8"+(250.0f < brakeDist?"b":string.Empty) );
						}
						m_tutorialBrakeNowHintFlag = true;
					}
					else if( Global.tripCounter > 100.0f && tutorial )
					{
						txt = GetHintOnce( "ENERGY_SAVING_HINT_0" );
					}
					else if( Global.tripCounter < 1.0f && 3 == m_lvlMan.GetLevelId() )
					{
						txt = GetHintOnce( "HINT_NO_MORE_SPEED_HINTS" );
					}
				}
			}

			SetInfoBox( txt );
		}

		// Ends the hold early once a text's condition is over: HINT7 after the forced stop ends,
		// ENERGY_SAVING_HINT_1 when the Wachsam button is pressed, and HINT6 once drive is
		// unblocked.
		if( false == Global.automaticTrainStop && m_lastText == LNG.Get( "MENU_INGAME_HINT7" ) )
		{
			m_nextPossibleTextChangeTime = 0.0f;
		}
		else if( m_controls.GetWachsamButton()
				 && m_lastText == LNG.Get( "ENERGY_SAVING_HINT_1" ) )
		{
			m_nextPossibleTextChangeTime = 0.0f;
		}
		else if( false == m_controls.DriveIsBlocked()
				 && m_lastText == LNG.Get( "MENU_INGAME_HINT6" ) )
		{
			m_nextPossibleTextChangeTime = 0.0f;
		}
	}

	void SetInfoBox( string a_txt = "", bool a_contestIntro = false )
	{
		// Each pair of spaces becomes one, so longer runs are only shortened.
		a_txt = a_txt.Replace( "  ", " " );

		// The icon and material are applied on every call, even when the text is unchanged.
		m_contestInfoIcon.SetActive( a_contestIntro );
		m_txtRenderer.material = a_contestIntro? m_contestInfoMat : m_stdInfoMat;

		// The hold starts only on a change, so repeating the same text each frame does not extend
		// it.
		if( m_lastText != a_txt )
		{
			m_lastText = a_txt;
			m_text.gameObject.SetActive( string.Empty != a_txt );
			m_bg.SetActive( string.Empty != a_txt );
			m_text.SetText( a_txt );
			if( string.Empty != a_txt )
			{
				m_nextPossibleTextChangeTime = Time.time + 8.0f;
			}
		}
	}

	/// <summary>
	/// Returns the localized text on the first call for a key and an empty string after that.
	/// </summary>
	private string GetHintOnce( string a_lngHint )
	{
		string result = string.Empty;

		if( false == m_usedHints.Contains( a_lngHint ) )
		{
			m_usedHints += a_lngHint+";";
			result = LNG.Get( a_lngHint );
		}

		return result;
	}
}
