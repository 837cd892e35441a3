/*
 * Debug keys: A shows one of three random score texts, ids 0 to 2, and F2 saves a screenshot at
 * m_sizeMultiplier times the screen resolution, named by the time since startup.
 */
using UnityEngine;

public class TestScript : MonoBehaviour
{
	public LNGText m_txtRandom;
	public int m_sizeMultiplier = 4;

	void Start()
	{
	}

	void Update()
	{
		if( Input.GetKeyDown( KeyCode.A ) )
		{
			int id = Random.Range( 0, 3 );
			m_txtRandom.SetText( LNG.Get( "SCORE_DISPLAY_RND_TXT_"+id ) );
		}

		if( Input.GetKeyDown( KeyCode.F2 ) )
		{
			Application.CaptureScreenshot( "Screenshot_"+Time.time+".png", m_sizeMultiplier );
		}
	}
}
