/*
 * Shows short driving-feedback messages during play, each mostly once for the life of the
 * component. Update runs only while INGAME and finds LevelManager and TrackTopology lazily. It
 * then tests Global speed, power, trip counter and time left against track data. Show opens the
 * popup and sets its text and icon row, and Update hides it nine seconds later; a later Show in
 * the same frame overwrites an earlier one.
 */
using UnityEngine;

public class SmileyGUI : MonoBehaviour
{
	public LNGText m_text;
	public Renderer m_bgRenderer;

	/// <summary>
	/// -1 means no hide is pending; the starting value of 0 hides the popup on the first INGAME
	/// frame.
	/// </summary>
	private float m_resetDisplayTime;
	private float m_lastAccelerationTime;
	private bool m_msgGoodAccelerationA;
	private bool m_msgGoodBraking;
	private bool m_msgPostStop;
	private bool m_msgGoodInTime;
	private bool m_msgTooLate;
	/// <summary>
	/// Last announced limit, so a hint repeats only when the upcoming limit value changes.
	/// </summary>
	private float m_curSpeedLimit;
	private LevelManager m_lvlMan;
	private TrackTopology m_topology;

	/// <summary>
	/// Show shifts the texture by 0.25 for each position: warning 0.25, sad 0.5, happy 0.75.
	/// </summary>
	private enum eMsgIcon
	{
		warning,
		sad,
		happy
	}

	private void Update()
	{
		if( Global.gameStatus == Global.eGameStatus.INGAME )
		{
			if( null == m_lvlMan || null == m_topology )
			{
				m_lvlMan = FindObjectOfType<LevelManager>();
				m_topology = FindObjectOfType<TrackTopology>();
			}
			if( null == m_lvlMan || null == m_topology ) return ;

			bool isAtDisembarkArea = m_topology.IsAtDisembarkArea( Global.tripCounter );
			TrackSignal firstSignal = m_topology.GetNextSignal();
			TrackSpeedLimit currentSpeedLimit = m_topology.GetNextSpeedLimit();

			if( 0 < Global.currentPower ) m_lastAccelerationTime = Time.time;

			if( false == m_msgPostStop && false != isAtDisembarkArea && 0.01f > Global.currentSpeed && null != firstSignal && eSignal.Hp == firstSignal.m_type && 0 == firstSignal.GetState() )
			{
				m_msgPostStop = true;
				Show( LNG.Get( "SMILEY_TEXT_POSTSTOP" ), eMsgIcon.happy );
			}
			// The flag is set only in level ids 0, 1, 4 or 7, so in other levels this check keeps
			// running.
			if( false == m_msgGoodAccelerationA && 1200 > Global.tripCounter && 29.0f < Global.currentSpeed && 0 == m_topology.GetTrain().GetSlope() )
			{
				if( 0 == m_lvlMan.GetLevelId() ||  1 == m_lvlMan.GetLevelId() || 4 == m_lvlMan.GetLevelId() || 7 == m_lvlMan.GetLevelId() )
				{
					m_msgGoodAccelerationA = true;
					Show( LNG.Get( "SMILEY_TEXT_ACCELERATE" ), eMsgIcon.happy );
				}
			}
			// The flag is set on the first stop either way; the message needs more than 10 s
			// without power, e.g. last power at 50 s and a stop at 61 s.
			if( false == m_msgGoodBraking && false != isAtDisembarkArea && 0.01f > Global.currentSpeed )
			{
				m_msgGoodBraking = true;
				if( 10f < (Time.time - m_lastAccelerationTime) ) Show( LNG.Get( "SMILEY_TEXT_BRAKE" ), eMsgIcon.happy );
			}
			// This is checked once, at 48–52 % of track length; with a duration of 600,
			// secondsLeft must lie between 282 and 330.
			if( false == m_msgGoodInTime && m_topology.GetTrackLength() * 0.48f < Global.tripCounter && m_topology.GetTrackLength() * 0.52f > Global.tripCounter )
			{
				m_msgGoodInTime = true;
				if( m_topology.GetTrackDuration() * 0.47f < Global.secondsLeft && m_topology.GetTrackDuration() * 0.55f > Global.secondsLeft )
				{
					Show( LNG.Get( "SMILEY_TEXT_TIMING" ), eMsgIcon.happy );
				}

			}
			if( false == m_msgTooLate && -30 > Global.secondsLeft )
			{
				m_msgTooLate = true;
				Show( LNG.Get( "SMILEY_TEXT_TOOLATE" ), eMsgIcon.sad );
			}

			if( 3 > m_lvlMan.GetLevelId() )
			{
				if( null != firstSignal && ( eSignal.Hp != firstSignal.m_type || 0 == firstSignal.GetState() ))
				{
					if( null != currentSpeedLimit && m_curSpeedLimit != currentSpeedLimit.maxSpeed && 1000 < currentSpeedLimit.position && 1000 > (currentSpeedLimit.position-Global.tripCounter) )
					{
						m_curSpeedLimit = currentSpeedLimit.maxSpeed;
						// A position of 2350 gives "2.4", or "2,4" for German when the format
						// produced a period.
						string formatted_pos = (currentSpeedLimit.position / 1000 ).ToString( "0.0" );
						if( "de" == Global.language ) formatted_pos = formatted_pos.Replace( ".", "," );
						// A limit of 80 is shown as 75 km/h, because 80 − 4.999 = 75.001 is
						// truncated to 75.
						string lngstr = LNG.Get( "MENU_INGAME_HINT10" ).Replace( "{1}", formatted_pos ).Replace( "{2}", ((int)(m_curSpeedLimit - 4.999f)) + " km/h" );
						Show( lngstr, eMsgIcon.warning );
					}
				}
			}

			if( -1 != m_resetDisplayTime && Time.time > m_resetDisplayTime )
			{
				m_text.transform.parent.gameObject.SetActive( false );
				m_resetDisplayTime = -1;
			}
		}
	}

	private void Show( string a_text, eMsgIcon a_icon = eMsgIcon.happy )
	{
		m_text.transform.parent.gameObject.SetActive( true );
		m_text.SetText( a_text );
		float offsetY = 0.25f + ((int)a_icon) * 0.25f;
		m_bgRenderer.sharedMaterial.SetTextureOffset( "_MainTex", new Vector2( 0, offsetY ));
		m_resetDisplayTime = Time.time + 9;
	}

}
