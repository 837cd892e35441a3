/*
 * Animates a figure made of six separate transforms (head, body, two arms and two legs) by adding
 * offsets each frame to positions captured at startup. Start layers the parts in depth around the
 * body and then records every part's base position. Update dispatches on an animation state, and
 * only the run state moves anything. The run cycle is driven by m_progress, a phase in [0,1)
 * advanced by frame time.
 */
using UnityEngine;

public class AnimationBucket : MonoBehaviour
{
	private enum eAnimation
	{
		eNone = 0,
		eIdle,
		eRun,
		eAttack,
		ePush,
		ePull,
		eDie
	}
	
	public Transform m_head;
	public Transform m_body;
	public Transform m_arm_l;
	public Transform m_arm_r;
	public Transform m_leg_l;
	public Transform m_leg_r;
	public float m_animSpeed = 2.0f;

	private eAnimation m_animState = eAnimation.eIdle;

	private Vector3 m_head_initialPos;
	private Vector3 m_body_initialPos;
	private Vector3 m_arm_l_initialPos;
	private Vector3 m_arm_r_initialPos;
	private Vector3 m_leg_l_initialPos;
	private Vector3 m_leg_r_initialPos;

	/// <summary>
	/// Values 0 and 2 select the animated branch of RunAnim. Any other value leaves every part
	/// where it is.
	/// </summary>
	private int m_direction;
	/// <summary>
	/// Run-cycle phase, kept in [0,1) by subtracting 1 after each step that takes it past 1.
	/// </summary>
	private float m_progress;

	void Start()
	{
		// Overrides the eIdle field initializer, so the figure runs from the first frame.
		m_animState = eAnimation.eRun;

		// The head is placed 0.2 in z from the body, the arms 0.1 and the legs -0.1. This happens
		// before the base positions are captured, so the bases include the layering.
		m_head.position = new Vector3( m_head.position.x, m_head.position.y, m_body.position.z + 0.2f );
		m_arm_l.position = new Vector3( m_arm_l.position.x, m_arm_l.position.y, m_body.position.z + 0.1f );
		m_leg_l.position = new Vector3( m_leg_l.position.x, m_leg_l.position.y, m_body.position.z - 0.1f );
		m_arm_r.position = new Vector3( m_arm_r.position.x, m_arm_r.position.y, m_body.position.z + 0.1f );
		m_leg_r.position = new Vector3( m_leg_r.position.x, m_leg_r.position.y, m_body.position.z - 0.1f );

		// RunAnim adds its offsets to these bases instead of to the current positions, so the
		// motion never drifts.
		m_head_initialPos = m_head.position;
		m_body_initialPos = m_body.position;
		m_arm_l_initialPos = m_arm_l.position;
		m_arm_r_initialPos = m_arm_r.position;
		m_leg_l_initialPos = m_leg_l.position;
		m_leg_r_initialPos = m_leg_r.position;
	}

	void Update()
	{
		switch( m_animState )
		{
			case eAnimation.eNone:
			{
				
				break;
			}
			case eAnimation.eIdle:
			{
				break;
			}
			case eAnimation.eRun:
			{
				RunAnim();
				break;
			}
			case eAnimation.eAttack:
			{

				break;
			}
			case eAnimation.ePush:
			{

				break;
			}
			case eAnimation.ePull:
			{

				break;
			}
			case eAnimation.eDie:
			{

				break;
			}
			default:
			{
				break;
			}
		}
	}

	void RunAnim()
	{
		float param;
		if( m_direction == 0 || m_direction == 2 )
		{
			float maxLegOffset = 0.6f;
			float maxBodyOffset = 0.3f;
			float maxArmOffset = 0.2f;
			float legAngle = 10.0f;

			// Maps the phase to a sine between 0 and 1. Progress 0 gives 0.5, 0.25 gives 1 and
			// 0.75 gives 0.
			param = (Mathf.Sin( m_progress*Mathf.PI*2.0f ) + 1.0f) * 0.5f;
			// The head uses the phase from 0.1 earlier, wrapped into [0,1), so it lags the body.
			// For example, progress 0.05 gives a = 0.95.
			float a = m_progress-0.1f;
			if( a < 0.0f )
			{ a = a + 1.0f; }
			float param2 = (Mathf.Sin( a*Mathf.PI*2.0f ) + 1.0f) * 0.5f;

			// The legs move in opposition. At param 1 the left leg is 0.6 up and the right leg
			// sits at its base. Each arm mirrors the leg on its side, scaled to 0.2.
			m_leg_l.position = m_leg_l_initialPos + ( Vector3.up * (param*maxLegOffset) );
			m_leg_r.position = m_leg_r_initialPos + ( Vector3.up * ((1.0f-param)*maxLegOffset) );

			m_arm_l.position = m_arm_l_initialPos + ( Vector3.up * ((1.0f-param)*maxArmOffset) );
			m_arm_r.position = m_arm_r_initialPos + ( Vector3.up * (param*maxArmOffset) );

			// Tilt about z is set absolutely: up to 10 degrees for the left arm as param falls,
			// and down to -10 for the right arm as param rises.
			m_arm_l.rotation = Quaternion.Euler( 0, 0, (1.0f-param)*legAngle );
			m_arm_r.rotation = Quaternion.Euler( 0, 0, param*legAngle*-1 );
			
			// |0.5 - param| peaks at both ends of the stride, so the body bobs twice per cycle, by
			// at most 0.15 (0.5 × 0.3). At param 0.5 it sits at its base.
			m_body.position = m_body_initialPos + ( Vector3.up * ((Mathf.Abs(0.5f-param))*maxBodyOffset) );
			m_head.position = m_head_initialPos + ( Vector3.up * ((Mathf.Abs(0.5f-param2))*maxBodyOffset) );

			// m_animSpeed is cycles per second, so with 2.0 one stride takes 0.5 s. Subtracting 1
			// keeps the fractional overshoot, which keeps the phase continuous.
			m_progress += Time.deltaTime * m_animSpeed;
			if( m_progress > 1.0f )
			{ m_progress -= 1.0f; }
		}
		else
		{

		}
	}
}
