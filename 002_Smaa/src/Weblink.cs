/*
 * Opens m_url, optionally with Global.language appended, when GUI3dMaster reports a click on a
 * button named like this object.
 */
using UnityEngine;

public class Weblink : MonoBehaviour
{
	public string m_url = "http://gamestudio.example";
	public bool m_addLngCode = false;
	private GUI3dMaster m_guimaster = null;
	string m_lastClickedBtnName = string.Empty;

	private void Start()
	{
		m_guimaster = (GUI3dMaster)FindObjectOfType(typeof(GUI3dMaster));
	}

	void LateUpdate()
	{
		if (null != m_guimaster && string.Empty != m_url)
		{
			string lastClickedBtnName = m_guimaster.GetClickedButtonName();

			// Only a change of the reported name counts, and empty names are ignored, so the same
			// button opens the link again only after another button name has been seen.
			if (string.Empty != lastClickedBtnName && m_lastClickedBtnName != lastClickedBtnName)
			{
				m_lastClickedBtnName = lastClickedBtnName;

				if (name == lastClickedBtnName && string.Empty != m_url)
				{
					string url = m_addLngCode ? m_url + Global.language : m_url;

					if (Application.isEditor)
					{
						Debug.Log(url);
						Application.OpenURL(url);
					}
					else
					{
						Application.OpenURL(url);
					}
				}
			}
		}
	}
}
