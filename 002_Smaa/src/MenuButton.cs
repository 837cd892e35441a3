/*
 * A clickable menu button that reports its id to the MenuControl on its direct parent. It then
 * plays a push that moves it along its forward axis and back over m_aniDur, and menu input is
 * ignored until the push ends.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{
	public int m_buttonID;
	private MenuControl m_mainMenu;
	private float m_curAniTime;
	private float m_aniDur = 0.2f;
	private float m_aniDist = 0.6f;
	private Vector3 m_startPos;

	void Start()
	{
		m_mainMenu = transform.parent.GetComponent<MenuControl>();
		m_startPos = transform.position;
	}

	void OnMouseDown()
	{
		if( true == m_mainMenu.IsActive() )
		{
			m_mainMenu.OnMenuButtonDown( m_buttonID );
			// Any value above 0 starts the animation in Update, and 0 means idle.
			m_curAniTime = 0.0001f;
			m_mainMenu.IgnoreInput( true );
		}
	}

	void Update ()
	{
		if( 0.0f < m_curAniTime )
		{
			m_curAniTime = m_curAniTime + Time.deltaTime;

			bool done = false;
			if( m_curAniTime > m_aniDur )
			{
				m_curAniTime = m_aniDur;
				done = true;
			}

			// A half sine runs from 0 up to 0.6 at mid-time and back to 0, so the button ends at
			// m_startPos.
			float mod = m_aniDist * Mathf.Sin( m_curAniTime / m_aniDur * Mathf.PI );
			transform.position = m_startPos + ( transform.forward * mod );

			if( true == done )
			{
				m_curAniTime = 0;
				m_mainMenu.IgnoreInput( false );
			}
		}
	}
}
