/*
 * Holds game-wide state as static fields, so every script that uses this class reads and writes
 * the same values with no instance needed. Play scripts update and read the current status, trip
 * counter, speed, power, time left and language through it. It also holds string keys for stored
 * preferences and relative script names that are appended to the base web path.
 */
using UnityEngine;

public class Global  {

	public enum eTrainType
	{
		ICE,
		IC,
		RB,
		RE,
		MAX,
		NONE
	}

	public enum eGameStatus
	{
		MENU,
		INGAME,
		PAUSED,
		OUT_OF_TIME,
		FAILED_STATION_STOP,
		FINISH
	}

	public static int maxStringLen = 15;
	public static eGameStatus gameStatus;
	public static eTrainType trainType;
	public static float energyConsumption;

	public static float tripCounter;
	public static float tripTime;
	public static float currentSpeed;
	public static float currentPower;
	/// <summary>
	/// SmileyGUI compares this value with "de" to switch the decimal point to a comma in distance
	/// hints.
	/// </summary>
	public static string language = "de";

	public static bool automaticTrainStop;
	public static int restartLevel = -1;
	public static string contestId = string.Empty;

	/// <summary>
	/// The large start value keeps SmileyGUI's "more than 30 seconds late" check from firing before
	/// a level sets a real value.
	/// </summary>
	public static float secondsLeft = 1000000.0f;
	public static bool gotoHighscores;

	public static string playerName = string.Empty;
	/// <summary>
	/// These are the key names for stored preference entries, not the stored values themselves.
	/// </summary>
	public static string prefPlayerName = "prefPlayerName";
	public static string prefPlayerCode = "prefPlayerCode";
	public static string prefDistanceDriven = "prefDistanceDriven";
	public static string prefkWhSaved = "prefKwhSaved";
	public static string prefLevelsFinished = "prefLevelsFinished";
	public static string prefSecondsPlayed = "prefSecondsPlayed";
	public static string prefRecentResults = "prefRecentResults";
	public static string trainTypeMastered = "trainTypeMastered";
	public static string levelPlayed = "levelPlayed";
	public static string prefLng = "prefLng";

	public static string webPath = "http://game-server.example/simulator/verwaltung";
	/// <summary>
	/// Each script name starts with "/", so it joins directly onto webPath; the contest script also
	/// carries a query string.
	/// </summary>
	public static string contestScriptName = "/contest.php?version=v2";
	public static string highscoreScriptName = "/highscore.php";
	public static string accountScriptName = "/account.php";
	public static string textScriptName = "/text.php";
}
