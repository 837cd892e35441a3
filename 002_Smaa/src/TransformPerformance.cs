/*
 * A benchmark that sets the position 200000 times per frame, either through a cached Transform or
 * through the transform property as goodperformance selects, so the two costs can be compared.
 */
using UnityEngine;

public class TransformPerformance : MonoBehaviour
{
	public bool goodperformance;
	private Transform myTrans;

	void Start()
	{
		myTrans = transform;
	}

	void Update()
	{
		for( int n = 0; n < 200000; n++ )
		{
			if( goodperformance )
			{
				myTrans.position = myTrans.up * n * 0.001f;
			}
			else
			{
				transform.position = transform.up * n * 0.001f;
			}
		}
	}
}
