/*
 * Stores each achievement as a PlayerPrefs int keyed by its enum name, where 1 means earned, and
 * rebuilds every achievement text each frame from LNG and those flags. UpdateAchievements reads
 * distance and energy totals from PlayerPrefs and trip values from Global, and SetIf grants every
 * achievement whose condition holds. SetAchievement writes only when the flag is not yet set, so
 * an earned achievement stays earned and the unlock text names the newest one.
 */
using UnityEngine;

/// <summary>
/// Keeps the twelve achievements in PlayerPrefs under their enum names and shows each one as done
/// or undone.
/// </summary>
public class AchievementsGui : MonoBehaviour
{
	/// <summary>
	/// In the order of the texts ACHIEVEMENT_1 to ACHIEVEMENT_12.
	/// </summary>
	public enum eAchievements
	{
		driven10km,
		driven100km,
		driven1000km,
		saved1000kWh,
		saved10000kWh,
		saved100000kWh,
		allLevels,
		rightOnTime,
		godDriver,
		proDriver,
		closeStop,
		allTrains
	}

	public TextMesh[] m_txtAchievements;
	public TextMesh m_txtUnlocked;

	private const int c_levelCount = 10;
	private const int c_trainCount = (int)Global.eTrainType.MAX;

	void Update()
	{
		for (int i = 0; i < m_txtAchievements.Length; i++)
		{
			// Index i pairs text key ACHIEVEMENT_(i+1) with enum value i; MenuScene creates
			// exactly twelve texts, one per enum value.
			m_txtAchievements[i].text = LNG.Get("ACHIEVEMENT_" + (i + 1)) + "\n" + LNG.Get(HasAchievement((eAchievements)i) ? "ACHIEVEMENT_DONE" : "ACHIEVEMENT_UNDONE");
		}
	}

	public bool HasAchievement(eAchievements a_achievement)
	{
		// Any stored value other than 1, including the default 0, counts as not earned.
		return 1 == PlayerPrefs.GetInt(a_achievement.ToString(), 0);
	}

	public void SetAchievement(eAchievements a_achievement)
	{
		if (!HasAchievement(a_achievement))
		{
			PlayerPrefs.SetInt(a_achievement.ToString(), 1);
			// Only a newly earned achievement rewrites the unlock text; for example closeStop,
			// value 10, shows ACHIEVEMENT_11.
			m_txtUnlocked.text = LNG.Get("ACHIEVEMENT_UNLOCKED") + "\n" + LNG.Get("ACHIEVEMENT_" + ((int)a_achievement + 1));
		}
	}

	/// <summary>
	/// Called when a trip ends; a_kWhSaved is the trip's saving, not yet in the saved total.
	/// </summary>
	public void UpdateAchievements(int a_kWhSaved)
	{
		// The stored distance is multiplied by 0.001, so it is kept in metres and compared here in
		// km.
		float km = PlayerPrefs.GetFloat(Global.prefDistanceDriven, 0f) * 0.001f;
		float kWh = PlayerPrefs.GetFloat(Global.prefkWhSaved, 0f) + a_kWhSaved;
		SetIf(10f <= km, eAchievements.driven10km);
		SetIf(100f <= km, eAchievements.driven100km);
		SetIf(1000f <= km, eAchievements.driven1000km);
		SetIf(1000f <= kWh, eAchievements.saved1000kWh);
		SetIf(10000f <= kWh, eAchievements.saved10000kWh);
		SetIf(100000f <= kWh, eAchievements.saved100000kWh);
		SetIf(AllSet(Global.levelPlayed, c_levelCount), eAchievements.allLevels);
		SetIf(0f <= Global.secondsLeft && 5f >= Global.secondsLeft, eAchievements.rightOnTime);
		// Above 160 kWh both godDriver and proDriver are granted, since each check stands on its
		// own.
		SetIf(160 < a_kWhSaved, eAchievements.godDriver);
		SetIf(80 < a_kWhSaved, eAchievements.proDriver);
		TrackTopology topology = FindObjectOfType<TrackTopology>();
		// Without a TrackTopology the value is -1, so closeStop fails; otherwise it is the track
		// length minus the trip counter, e.g. 1650 - 1647 = 3 grants it.
		float toSignal = null != topology ? topology.GetTrackLength() - Global.tripCounter : -1f;
		SetIf(0f <= toSignal && 5f >= toSignal, eAchievements.closeStop);
		SetIf(AllSet(Global.trainTypeMastered, c_trainCount), eAchievements.allTrains);
	}

	private void SetIf(bool a_condition, eAchievements a_achievement)
	{
		if (a_condition)
		{
			SetAchievement(a_achievement);
		}
	}

	private bool AllSet(string a_prefPrefix, int a_count)
	{
		// Checks keys prefix0 to prefix(count - 1); any missing key reads 0 and fails the whole
		// check.
		for (int i = 0; i < a_count; i++)
		{
			if (0 == PlayerPrefs.GetInt(a_prefPrefix + i, 0))
				return false;
		}
		return true;
	}
}
