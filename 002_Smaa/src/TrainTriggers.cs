/*
 * Activates each train in m_trains once the trip passes its paired entry in m_activationDists;
 * nothing happens unless both arrays exist and have equal length.
 */
using UnityEngine;

public class TrainTriggers : MonoBehaviour
{
	public Road m_road = null;
	public float[] m_activationDists = null;
	public OtherTrain[] m_trains = null;
	
	// Update is called once per frame
	void Update ()
	{
	    if(null != m_trains && null != m_activationDists && m_trains.Length == m_activationDists.Length)
	    {
	        for(int i = 0; i < m_activationDists.Length; i++)
	        {
	            if(Global.tripCounter > m_activationDists[i] && !m_trains[i].gameObject.activeSelf)
                    m_trains[i].gameObject.SetActive(true);
	        }
	    }
	}
}
