/*
 * Destroys its GameObject once m_destroyAfter seconds have passed since Start.
 */
using UnityEngine;

public class TimedDestroy : MonoBehaviour
{
	public float m_destroyAfter = 60.0f;
	private float m_dieTime = 0.0f;

	void Start()
	{
		m_dieTime = Time.time + m_destroyAfter;
	}

	void Update()
	{
		if(Time.time > m_dieTime)
		{
			Destroy(gameObject);
		}
	}
}
