/*
 * On the first trigger entry, activates every assigned object in the list, skipping empty slots,
 * then destroys this GameObject so it fires only once.
 */
using UnityEngine;

public class EnableObjectsTrigger : MonoBehaviour {	
	public GameObject[] objects;

	void OnTriggerEnter () 
	{
		for(int i=0; i<objects.Length; i++)
		{
			if( objects[i] )
			objects[i].SetActive( true );
		}
		Destroy(gameObject);
	}
}
