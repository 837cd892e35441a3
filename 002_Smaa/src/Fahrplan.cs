using UnityEngine;

/// <summary>
/// The route box (timetable) with its open/close button, which can be made to blink until it is
/// clicked.
/// </summary>
public class Fahrplan : MonoBehaviour
{
	public GameObject m_btnOpenClose = null;
	public GameObject m_btnHighlight = null;
	public GameObject m_routeBox = null;

	private bool m_highlight = false;
	private string m_lastClickedBtnName = string.Empty;
	private GUI3dMaster m_guimaster = null;

	void Start()
	{
		m_guimaster = FindObjectOfType<GUI3dMaster>();
	}

	public void HighlightOpenCloseBtn()
	{
		m_highlight = true;
	}

	void Update()
	{
		// Blinks twice a second while highlighted.
		m_btnHighlight.SetActive(m_highlight && 0 == (int)(Time.time * 2f) % 2);
	}

	void LateUpdate()
	{
		string clickedBtnName = null != m_guimaster ? m_guimaster.GetClickedButtonName() : string.Empty;

		// A held button toggles the box once.
		if (m_btnOpenClose.name == clickedBtnName && m_lastClickedBtnName != clickedBtnName)
		{
			m_routeBox.SetActive(!m_routeBox.activeSelf);
			m_highlight = false;
		}
		m_lastClickedBtnName = clickedBtnName;
	}
}
