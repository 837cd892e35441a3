/*
 * Plays the AudioSource on this object each time the component is enabled, if one exists.
 */
using UnityEngine;

public class PlaySoundOnActivation : MonoBehaviour
{
	private void OnEnable()
	{
		AudioSource source = GetComponent<AudioSource>();

		if (null != source)
			source.Play();
	}
}
