/*
 * Loads the track scene for a level and, once a TrackTopology is passed to TrackReady, adapts
 * skybox, sun light, ambient light, roadside materials and the storm object to night or rain.
 * Start records the initial ambient light, light intensity and culling mask so day tracks can
 * restore them. The level id set by InitTrack also selects the day skybox and the stops and
 * distance used for the energy reference value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
	public Light m_dirLight = null;
	public Material m_skyboxNight = null;
	public Material m_skyboxRain = null;
	public Material[] m_skyboxesDay = null;
	public Material m_alphaMat = null;
	public Material m_alphaNightMat = null;
	public Material m_fakeLightMat = null;
	public GameObject m_stormSim = null;
	public float m_skyboxRotSpeed = 0.1f;
	public Color m_nightLight = Color.black;
	public float[] m_trackDistances;
	public int[] m_trackStops;
	Color m_startAmbientLight = Color.black;
	float m_startLightIntensity = 1.0f;
	int m_startCullingMask = -1;
	int m_levelId = -1;
	TrackTopology m_curTopology = null;
	private const float c_iceKwhMultip = 57.06f;
	private const float c_icKwhMultip = 93.23f;
	private const float c_rbKwhMultip = 14.7f;
	private const float c_reKwhMultip = 34.22f;
	Skybox m_skybox = null;
	/// <summary>
	/// Skybox rotation in degrees, wrapped into 0..360 and written to the material's _Rotation each
	/// frame once TrackReady has set m_skybox.
	/// </summary>
	float m_skyboxRot = 0.0f;

	public void Start()
	{
		m_startAmbientLight = RenderSettings.ambientLight;
		// The classic menu keeps a LevelManager without a light, only for the reference values.
		if (null != m_dirLight)
		{
			m_startLightIntensity = m_dirLight.intensity;
			m_startCullingMask = m_dirLight.cullingMask;
		}
	}

	void Update()
	{
		if (null != m_skybox)
		{
			m_skyboxRot += Time.deltaTime * m_skyboxRotSpeed;

			if (m_skyboxRot > 360.0f)
				m_skyboxRot -= 360.0f;

			m_skybox.material.SetFloat("_Rotation", m_skyboxRot);
		}
	}

	public void InitTrack(int a_id)
	{
		// Only a change of id has an effect. Scenes are named levels_0 to levels_N-1, with N the
		// length of m_trackDistances: the chosen one is loaded additively and every other loaded
		// one is unloaded, so an id outside that range unloads them all.
		if (m_levelId != a_id)
		{
			m_levelId = a_id;

			for (int i = 0; i < m_trackDistances.Length; i++)
			{
				if (i == a_id)
				{
					SceneManager.LoadSceneAsync("levels_" + i.ToString(), LoadSceneMode.Additive);
				}
				else
				{
					Scene scene = SceneManager.GetSceneByName("levels_" + i.ToString());

					if (scene.IsValid() && scene.isLoaded)
						SceneManager.UnloadSceneAsync(scene);
				}
			}
		}
	}

	public void TrackReady(TrackTopology a_topology)
	{
		m_curTopology = a_topology;

		if (null != m_curTopology)
		{
			bool isNight = m_curTopology.m_isNight;
			bool isRaining = m_curTopology.m_isRaining;

			// change skybox and sunlight
			m_skybox = Camera.main.GetComponent<Skybox>();

			if (null != m_skybox)
			{
				if (isNight)
				{
					m_skybox.material = m_skyboxNight;
					// At night, LineRenderer components whose object name contains "tree" are
					// destroyed.
					LineRenderer[] linerenderers = m_curTopology.gameObject.GetComponentsInChildren<LineRenderer>();

					if (null != linerenderers)
					{
						for (int i = 0; i < linerenderers.Length; i++)
						{
							if (linerenderers[i].name.Contains("tree"))
								Destroy(linerenderers[i]);
						}
					}

					m_dirLight.intensity = 0.4f;
				}
				else if (isRaining)
				{
					m_skybox.material = m_skyboxRain;
					m_dirLight.intensity = 0.8f;
				}
				else
				{
					// Day skyboxes cycle by level id; for example level 5 with three day skyboxes
					// uses index 2.
					m_skybox.material = m_skyboxesDay[m_levelId % m_skyboxesDay.Length];
					m_dirLight.intensity = m_startLightIntensity;
				}
			}

			// change wayside objects
			Renderer[] renderers = m_curTopology.GetComponentsInChildren<Renderer>();

			for (int i = 0; i < renderers.Length; i++)
			{
				// Night swaps renderers using the alpha material to its night variant; on other
				// tracks, objects using the fake light material are destroyed.
				if (isNight)
				{
					if (m_alphaMat == renderers[i].sharedMaterial)
						renderers[i].material = m_alphaNightMat;
				}
				else
				{
					if (m_fakeLightMat == renderers[i].sharedMaterial)
						Destroy(renderers[i].gameObject);
				}
			}

			// set ambient light
			RenderSettings.ambientLight = isNight ? m_nightLight : m_startAmbientLight;

			// turn of weather particle systems if necessary
			if (isNight)
				m_dirLight.cullingMask = 1 << 12;
			else
				m_dirLight.cullingMask = m_startCullingMask;

			m_stormSim.SetActive(isRaining);
		}
	}

	public float GetMaxEnergyWaste(Global.eTrainType a_traintype)
	{
		return GetMaxEnergyWaste(a_traintype, m_levelId);
	}

	/// <summary>
	/// Returns maximum energy wastefulness in kWh. This is a reference value determined by the number of stops and the total travel distance.
	/// </summary>
	/// <param name="a_traintype">Train type.</param>
	/// <param name="a_levelId">Track id.</param>
	public float GetMaxEnergyWaste(Global.eTrainType a_traintype, int a_levelId)
	{
		// Train types other than IC, RB and RE keep this value. Example for RB (14.7) with 3 stops
		// and 10000 m: 11.025 + 33.075 + 14.7 = 58.8, times 1.5 gives 88.2.
		float kwhMultip = c_iceKwhMultip;
		float result = 0.0f;

		if (a_traintype == Global.eTrainType.IC)
		{
			kwhMultip = c_icKwhMultip;
		}
		else if (a_traintype == Global.eTrainType.RB)
		{
			kwhMultip = c_rbKwhMultip;
		}
		else if (a_traintype == Global.eTrainType.RE)
		{
			kwhMultip = c_reKwhMultip;
		}

		// waste = (start waste + waste per stop + 0.01% per meter travel distance) * 150%
		result = ( 0.75f * kwhMultip + 0.75f * kwhMultip * GetStops(a_levelId) + kwhMultip * 0.0001f * GetTrackLength(a_levelId) ) * 1.5f;

		return result;
	}

	private float GetTrackLength(int a_levelId)
	{
		// An id outside the arrays yields length 0 here and 0 stops in GetStops, so the reference
		// value falls back to 0.75 × multiplier × 1.5.
		return -1 < a_levelId && a_levelId < m_trackDistances.Length ? m_trackDistances[a_levelId] : 0.0f;
	}

	private int GetStops(int a_levelId)
	{
		return -1 < a_levelId && a_levelId < m_trackStops.Length ? m_trackStops[a_levelId] : 0;
	}

	public int GetLevelId()
	{
		return m_levelId;
	}

	public TrackTopology GetCurrentTopology()
	{
		return m_curTopology;
	}
}
