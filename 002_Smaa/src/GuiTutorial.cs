/*
 * Drives the scripted tutorial on level 0. Each in-game frame, an ordered chain of checks on
 * Global.tripCounter, speed and cockpit lever state picks at most one info box and the path for
 * the pointing finger. Each message fires once, guarded by its own flag. SetInfoBox pauses by
 * switching Global.gameStatus to MENU, so Update does nothing until the game is back in INGAME;
 * the tutorial button handled in LateUpdate does that and marks the intro as seen. After the
 * message chain, timers and distance bands override the drive and brake levers through
 * GuiControlsCockpit.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiTutorial : MonoBehaviour
{
	public Transform m_finger = null;
	public float m_animSpeed = 1.0f;
	public GameObject m_tutorial = null;
	public LNGText m_textTutorial = null;
	public LNGText m_titleTutorial = null;
	public GameObject m_btnTutorial = null;
	public Vector3 m_animZugkraftFromPos = new Vector3(-10.5f, -13.5f, -6.31f);
	public Vector3 m_animZugkraftToPos = new Vector3(-10.5f, -10.5f, -6.31f);
	public Vector3 m_animWachsamFromPos = new Vector3(4.32f, -12.0f, -6.31f);
	public Vector3 m_animWachsamToPos = new Vector3(4.32f, -13.0f, -6.31f);
	public Vector3 m_animBrakeFromPos = new Vector3(13.9f, -10.5f, -6.31f);
	public Vector3 m_animBrakeToPos = new Vector3(13.9f, -13.5f, -6.31f);
	/// <summary>
	/// Phase of the finger animation in the 0..1 range, advanced by m_animSpeed per second and
	/// wrapped back by 1 when it passes 1.
	/// </summary>
	float m_animTime = 0.0f;
	Vector3 m_animFromPos = Vector3.zero;
	Vector3 m_animToPos = Vector3.zero;
	GuiControlsCockpit m_guiCockpit = null;
	LevelManager m_levelMan = null;
	HintsGUI m_guiHints = null;
	Fahrplan m_fahrPlan = null;
	bool m_introMsgFlag = false;
	bool m_resetAccelMsgFlag = false;
	bool m_hektometerFlag = false;
	bool m_trainsafetyFlag = false;
	bool m_speedChangeFlag = false;
	bool m_presignalFlag = false;
	bool m_brakeFlag = false;
	bool m_letCoastFlag = false;
	bool m_brakeEnergyFlag = false;
	bool m_topografieFlag = false;
	bool m_drivetableFlag = false;
	/// <summary>
	/// Trip times at which a lever action is due; -1 means nothing is scheduled, and both timers
	/// are only checked while positive.
	/// </summary>
	float m_resetDriveLeverTime = -1.0f;
	float m_setBrakeLeverTime = -1.0f;
	/// <summary>
	/// Text currently shown; SetInfoBox compares against it, so calling it with the same text every
	/// frame changes nothing.
	/// </summary>
	string m_lastText = string.Empty;
	GUI3dMaster m_guimaster = null;

	private void Start()
	{
		m_guimaster = (GUI3dMaster)FindObjectOfType(typeof(GUI3dMaster));
	}

	void Update()
	{
		if (Global.gameStatus == Global.eGameStatus.INGAME && null != m_finger && Init())
		{
			// Cleared each frame so the finger hides unless a branch below sets a target in this
			// same frame.
			m_animFromPos = Vector3.zero;
			m_animToPos = Vector3.zero;

			// Only the first true branch runs per frame. The distance checks are not in ascending
			// order, yet they still fire in passing order: at tripCounter 15 the test 198 < 15
			// fails and the drivetable branch (10 < 15) fires, and later frames reach 30, 60, 198,
			// 616 and so on.
			if (!m_introMsgFlag)
				SetInfoBox(LNG.Get("TUTORIAL_INTRO"), LNG.Get("TUTORIAL_INTRO_TITLE"));
			else if (0 == Global.tripCounter)
			{
				// Shown without pausing and requested every frame while tripCounter is 0;
				// SetInfoBox ignores the repeats because the text is unchanged.
				SetInfoBox(LNG.Get("TUTORIAL_START"), LNG.Get("TUTORIAL_START_TITLE"), false);
				m_animFromPos = m_animZugkraftFromPos;
				m_animToPos = m_animZugkraftToPos;
			}
			else if (!m_resetAccelMsgFlag)
			{
				// Clears the start message once, on the first frame with tripCounter off zero.
				SetInfoBox(string.Empty, string.Empty);
				m_resetAccelMsgFlag = true;
			}
			else if (!m_hektometerFlag && 198.0f < Global.tripCounter)
			{
				SetInfoBox(LNG.Get("TUTORIAL_HEKTOMETER"), LNG.Get("TUTORIAL_HEKTOMETER_TITLE"));
				m_hektometerFlag = true;
			}
			else if (!m_drivetableFlag && 10.0f < Global.tripCounter)
			{
				SetInfoBox(LNG.Get("TUTORIAL_DRIVETABLE"), LNG.Get("TUTORIAL_DRIVETABLE_TITLE"));
				m_drivetableFlag = true;
				m_fahrPlan.HighlightOpenCloseBtn();
			}
			else if (!m_speedChangeFlag && 60 < Global.tripCounter)
			{
				SetInfoBox(LNG.Get("TUTORIAL_SPEED_CHANGE"), LNG.Get("TUTORIAL_SPEED_CHANGE_TITLE"));
				m_speedChangeFlag = true;
			}
			else if (!m_topografieFlag && 30 < Global.tripCounter)
			{
				SetInfoBox(LNG.Get("TUTORIAL_TOPOGRAFIE"), LNG.Get("TUTORIAL_TOPOGRAFIE_TITLE"));
				m_topografieFlag = true;
			}
			else if (!m_presignalFlag && 616 < Global.tripCounter)
			{
				SetInfoBox(LNG.Get("TUTORIAL_PRESIGNAL"), LNG.Get("TUTORIAL_PRESIGNAL_TITLE"));
				m_presignalFlag = true;
			}
			else if (!m_brakeEnergyFlag && 1450 < Global.tripCounter)
			{
				SetInfoBox(LNG.Get("TUTORIAL_BRAKE_ENERGY"), LNG.Get("TUTORIAL_BRAKE_ENERGY_TITLE"));
				m_brakeEnergyFlag = true;
			}
			else if (!m_trainsafetyFlag && 1550 < Global.tripCounter && 3.0f > Global.currentSpeed)
			{
				SetInfoBox(LNG.Get("TUTORIAL_TRAIN_SAFETY"), LNG.Get("TUTORIAL_TRAIN_SAFETY_TITLE"));
				m_trainsafetyFlag = true;
			}
			else if (m_guiCockpit.IsWachsamHighlighted())
			{
				m_animFromPos = m_animWachsamFromPos;
				m_animToPos = m_animWachsamToPos;
			}
			else if (m_guiHints.m_tutorialBrakeNowHintFlag)
			{
				// Once the brake lever exceeds 0.2 the hint flag is cleared, so this branch stops
				// running and the finger hides.
				if (0.2f < m_guiCockpit.GetLeverBrakeInput())
				{
					m_guiHints.m_tutorialBrakeNowHintFlag = false;
				}
				else if (!m_brakeFlag)
				{
					SetInfoBox(LNG.Get("TUTORIAL_BRAKE"), LNG.Get("TUTORIAL_BRAKE_TITLE"));
					m_brakeFlag = true;
					// Arms the timer that, 3 units of Global.tripTime later, pushes the brake
					// lever to 0.55 while speed stays above 6.
					m_setBrakeLeverTime = Global.tripTime + 3.0f;
				}
				else
				{
					m_animFromPos = m_animBrakeFromPos;
					m_animToPos = m_animBrakeToPos;
				}
			}
			else if (22 < Global.currentSpeed && 0.1f < m_guiCockpit.GetLeverDriveInput())
			{
				if (!m_letCoastFlag)
				{
					SetInfoBox(LNG.Get("TUTORIAL_LETCOAST"), LNG.Get("TUTORIAL_LETCOAST_TITLE"));
					m_letCoastFlag = true;
					m_resetDriveLeverTime = Global.tripTime + 3.0f;
				}
				else
				{
					// Endpoints reversed, so the finger moves from the Zugkraft to-position back
					// toward its from-position.
					m_animFromPos = m_animZugkraftToPos;
					m_animToPos = m_animZugkraftFromPos;
				}
			}

			// A zero target means no branch asked for the finger this frame, so an endpoint set to
			// Vector3.zero would also hide it.
			if (Vector3.zero == m_animToPos)
			{
				if (m_finger.gameObject.activeSelf)
					m_finger.gameObject.SetActive(false);
			}
			else
			{
				if (!m_finger.gameObject.activeSelf)
					m_finger.gameObject.SetActive(true);

				m_animTime += Time.deltaTime * m_animSpeed;

				if (1.0f < m_animTime)
				{
					m_animTime -= 1.0f;
				}

				m_finger.localPosition = Vector3.Lerp(m_animFromPos, m_animToPos, m_animTime);
			}

			if (0.0f < m_resetDriveLeverTime && Global.tripTime > m_resetDriveLeverTime)
			{
				m_guiCockpit.SetDriveLever(0.0f);
				m_resetDriveLeverTime = -1.0f;
			}
			else if (0.0f < m_setBrakeLeverTime && Global.tripTime > m_setBrakeLeverTime && 6.0f < Global.currentSpeed)
			{
				m_guiCockpit.SetBrakeLever(0.55f);
			}

			// Distance bands: between 1 and 10 the drive lever is pushed to full if below 0.95;
			// otherwise below 1300 the brake is held at 0, above 1550 at 0.8, and in between it is
			// capped at 0.55. These run after the timers, so they are the last lever writes of the
			// frame.
			if (1 < Global.tripCounter && 10 > Global.tripCounter && 0.95f > m_guiCockpit.GetLeverDriveInput())
			{
				m_guiCockpit.SetDriveLever(1.0f, false);
			}
			else if (1300 > Global.tripCounter)
				m_guiCockpit.SetBrakeLever(0.0f);
			else if (1550 < Global.tripCounter)
				m_guiCockpit.SetBrakeLever(0.8f);
			else if (0.55f < m_guiCockpit.GetLeverBrakeInput())
			{
				m_guiCockpit.SetBrakeLever(0.55f);
			}
		}
	}

	void LateUpdate()
	{
		if (null != m_guimaster)
		{
			string lastClickedBtnName = m_guimaster.GetClickedButtonName();

			// A click on the tutorial button dismisses the current box, resumes the game through
			// SetInfoBox and marks the intro as seen.
			if (m_btnTutorial.name == lastClickedBtnName)
			{
				SetInfoBox(string.Empty, string.Empty);
				m_introMsgFlag = true;
			}
		}
	}

	bool Init()
	{
		// Returns true only when level 0 and the cockpit and hints objects were found; the lookup
		// repeats until they are.
		bool initDone = null != m_levelMan && null != m_guiCockpit && null != m_guiHints;

		// If no LevelManager exists or its level is not 0, the finger and this component are
		// destroyed; otherwise a missing cockpit or hints object makes the search repeat next
		// frame, while Fahrplan is looked up without being required.
		if (!initDone)
		{
			m_levelMan = FindObjectOfType<LevelManager>();

			if (null != m_levelMan && 0 == m_levelMan.GetLevelId())
			{
				m_guiCockpit = FindObjectOfType<GuiControlsCockpit>();
				m_guiHints = FindObjectOfType<HintsGUI>();
				m_fahrPlan = FindObjectOfType<Fahrplan>();

				initDone = null != m_guiCockpit && null != m_guiHints;
			}
			else
			{
				if (null != m_finger)
					Destroy(m_finger.gameObject);

				Destroy(this);
			}
		}

		return initDone;
	}

	void SetInfoBox(string a_txt, string a_txtTitle, bool a_pauseGame = true)
	{
		if (m_lastText != a_txt)
		{
			// Pauses only for non-empty text with a_pauseGame set; empty text or a non-pausing
			// message puts the game back to INGAME.
			Global.gameStatus = a_pauseGame && string.Empty != a_txt ? Global.eGameStatus.MENU : Global.eGameStatus.INGAME;
			m_lastText = a_txt;
			// The box is hidden for empty text, which is how messages are dismissed.
			m_tutorial.SetActive(string.Empty != a_txt);
			m_textTutorial.SetText(a_txt);
			m_titleTutorial.SetText(a_txtTitle);
		}
	}
}
