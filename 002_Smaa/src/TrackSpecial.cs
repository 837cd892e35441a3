/// <summary>
/// A special object along the track, such as a station, tunnel or bridge, placed at a trip
/// distance.
/// </summary>
[System.Serializable]
public class TrackSpecial
{
	public string prefabName = string.Empty;
	public float position;
	/// <summary>
	/// 1 means the train passes through without a stop.
	/// </summary>
	public int behaviour;

	public bool IsStation()
	{
		return prefabName.StartsWith("s_bhf");
	}
}
