/// <summary>
/// A speed limit marker: from position on, the train may go at most maxSpeed km/h.
/// </summary>
[System.Serializable]
public class TrackSpeedLimit
{
	public float position;
	public float maxSpeed;
}
