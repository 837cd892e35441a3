using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the contests from the server, one Contest as JSON a line. A contest of type "keyword" is
/// joined by entering its name; any other is the current contest.
/// </summary>
public class Contests : MonoBehaviour
{
	/// <summary>
	/// Static, so a joined keyword contest survives a reload of the menu scene.
	/// </summary>
	private static Contest? s_contest = null;
	private static bool s_keywordMode = false;
	private Contest[] m_keywordContests = new Contest[0];

	private void Start()
	{
		StartCoroutine(LoadContests());
	}

	private IEnumerator LoadContests()
	{
		WWW www = new WWW(Global.webPath + Global.contestScriptName);
		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{
			List<Contest> keywordContests = new List<Contest>();
			foreach (string line in www.text.Split('\n'))
			{
				if (string.Empty == line.Trim())
					continue;

				Contest contest = JsonUtility.FromJson<Contest>(line);
				if ("keyword" == contest.type)
				{
					keywordContests.Add(contest);
				}
				else if (!s_keywordMode)
				{
					s_contest = contest;
					Global.contestId = contest.contestId;
				}
			}
			m_keywordContests = keywordContests.ToArray();
		}
	}

	public bool JoinKeywordContest(string a_keyword)
	{
		foreach (Contest contest in m_keywordContests)
		{
			if (a_keyword == contest.name)
			{
				s_contest = contest;
				s_keywordMode = true;
				Global.contestId = contest.contestId;
				return true;
			}
		}
		return false;
	}

	public bool IsKeywordContestMode()
	{
		return s_keywordMode;
	}

	public int GetLevelIndex()
	{
		int levelIndex;
		return null != s_contest && int.TryParse(s_contest.Value.levelIndex, out levelIndex) ? levelIndex : -1;
	}

	public string GetIntroText()
	{
		return null != s_contest ? s_contest.Value.intro : LNG.Get("GUI_CURRENT_CONTEST_DESC");
	}

	public string GetHighscoreText()
	{
		return null != s_contest ? s_contest.Value.highscore : string.Empty;
	}
}
