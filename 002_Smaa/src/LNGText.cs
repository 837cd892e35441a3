/*
 * Puts localized text, or the TextMesh's own text, on the TextMesh of the same object, passed
 * through Util.LimitLineLength with m_newLinesAfter as the limit.
 */
using UnityEngine;

public class LNGText : MonoBehaviour
{
	public string m_lngKey = string.Empty;
	public int m_newLinesAfter = 9999999;
	TextMesh m_txt = null;

	private void Start()
	{
		// Skipped if SetText already ran, so text set before Start is kept.
		if (null == m_txt)
		{
			m_txt = GetComponent<TextMesh>();

			string txt = string.Empty != m_lngKey ? LNG.Get(m_lngKey) : (null != m_txt ? m_txt.text : string.Empty);

			SetText(txt);
		}
	}

	public void SetText(string a_text)
	{
		if (null == m_txt)
			m_txt = GetComponent<TextMesh>();

		if (null != m_txt)
			m_txt.text = Util.LimitLineLength(a_text, m_newLinesAfter);
	}
}
