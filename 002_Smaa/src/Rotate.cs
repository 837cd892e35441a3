using UnityEngine;

public class Rotate : MonoBehaviour {
    public Vector3 m_rotationPerSec = Vector3.up * 180.0f;
    public float m_randomizePercent = 0.1f;
	// Use this for initialization
	void Start () {
        // Spreads speed by ±half the percent, e.g. 0.1 gives 0.95..1.05 times.
        m_rotationPerSec *= Random.Range(1.0f-m_randomizePercent*0.5f, 1.0f+m_randomizePercent*0.5f);
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(m_rotationPerSec*Time.deltaTime);
	}
}
