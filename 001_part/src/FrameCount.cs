/*
 * Shows a smoothed frames-per-second count in this object's GUIText, refreshed once per
 * updateFrequency seconds while show is on. P toggles it and clears the text.
 */
using System;
using UnityEngine;

[Serializable]
public class FrameCount : MonoBehaviour
{
	public float updateFrequency;
	public bool show;
	private GUIText fpsGui;
	private float nextUpdate;
	public FrameCount()
	{
		this.updateFrequency = 1f;
		this.nextUpdate = 3f;
	}

	public virtual void Start()
	{
		this.fpsGui = this.GetComponent(typeof(GUIText)) as GUIText;
	}

	public virtual void Update()
	{
		if (Time.time > this.nextUpdate && this.show)
		{
			// At a smoothed delta of 0.02 s, this shows 50.
			this.fpsGui.text = Mathf.RoundToInt(1f / Time.smoothDeltaTime).ToString();
			this.nextUpdate = Time.time + this.updateFrequency;
		}
		if (Input.GetKeyDown("p"))
		{
			this.show = !this.show;
			this.fpsGui.text = string.Empty;
		}
	}
}
