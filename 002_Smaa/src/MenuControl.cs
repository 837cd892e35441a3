/*
 * Swings the menu object between two yaw rotations, -30 at the end of the intro and -180 at the
 * end of the outro, over m_aniDur seconds. Escape toggles between them. While a swing runs, the
 * state is not eActive, so IsActive is false, MenuButton clicks are ignored and new swing requests
 * are dropped.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour
{
	private enum eMenuControlState
	{
		eActive,
		eIntro,
		eOutro
	}

	public float m_aniDur = 5.0f;

	private Quaternion m_finalIntroRot = Quaternion.Euler( 0, -30, 0 );
	private Quaternion m_finalOutroRot = Quaternion.Euler( 0, -180, 0 );

	private float m_aniProgress = 0.0f;
	private bool m_ignoreInput = false;
	private eMenuControlState m_state = eMenuControlState.eActive;

	void Start()
	{
	}

	void Update()
	{
		if( eMenuControlState.eActive != m_state )
		{
			m_aniProgress = m_aniProgress + Time.deltaTime;

			// Snapping to the exact final rotation lets the equality test in the Escape branch
			// match.
			if( m_aniProgress >= m_aniDur )
			{
				if( eMenuControlState.eIntro == m_state )
				{ transform.rotation = m_finalIntroRot; }
				else
				{ transform.rotation = m_finalOutroRot; }
				m_aniProgress = 0;
				m_state = eMenuControlState.eActive;
			}
			else if( eMenuControlState.eIntro == m_state )
			{
				// The intro eases out, fast at first and slow at the end. At half time mod is
				// about 0.71.
				float mod = Mathf.Sin( (m_aniProgress/m_aniDur) * Mathf.PI * 0.5f );
				transform.rotation = Quaternion.Slerp( m_finalOutroRot, m_finalIntroRot, mod );
			}
			else
			{
				// Equal to 1 - cos, so the outro eases in, slow at first. At half time mod is
				// about 0.29.
				float mod = 1.0f - Mathf.Sin( (m_aniProgress/m_aniDur) * Mathf.PI * 0.5f + Mathf.PI * 0.5f );
				transform.rotation = Quaternion.Slerp( m_finalIntroRot, m_finalOutroRot, mod );
			}
		}

		if( Input.GetKeyDown( KeyCode.Escape ) && false == m_ignoreInput )
		{
			// Any rotation other than the intro end, including the starting one, makes Escape play
			// the intro.
			if( transform.rotation == m_finalIntroRot )
			{ OutroAnimation(); }
			else
			{ IntroAnimation(); }
		}
	}

	public void IntroAnimation()
	{
		if( eMenuControlState.eActive == m_state )
		{
			m_state = eMenuControlState.eIntro;
		}
	}

	public void OutroAnimation()
	{
		if( eMenuControlState.eActive == m_state )
		{
			m_state = eMenuControlState.eOutro;
		}
	}

	public bool IsActive()
	{
		return eMenuControlState.eActive == m_state;
	}

	public void IgnoreInput( bool i )
	{
		m_ignoreInput = i;
	}

	public void OnMenuButtonDown( int id )
	{
		switch( id )
		{
			case 0:
			{
				break;
			}
		}
	}
}
