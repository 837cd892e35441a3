/*
 * Runs the menu, loading and results screens of a train-driving game as one state machine keyed by
 * m_curGuiWindow. Start loads scene 1 additively. Update waits for that load, starts a track once
 * both a level and a train are chosen, scores each finished run and records it in PlayerPrefs.
 * LateUpdate turns the name of the clicked 3D button into window changes and actions, and
 * UpdateGui shows the panels of the current window whenever it changes. Coroutines call web
 * scripts for highscores, login, registration, account transfer and stats upload, while static
 * fields and Global values carry selections across reloads of scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine.SceneManagement;

public class GuiMenu : MonoBehaviour
{
	/// <summary>
	/// Compared with the clicked name before every other button check, so the privacy page opens
	/// from any window, including login.
	/// </summary>
	public string m_btnPrivacyPolicyName = "btn_privacyPolicy";

	public InputField m_loginName = null;
	public InputField m_emailContest = null;
	public InputField m_inputContestKeyword = null;
	public TextMesh m_tempClock = null;
	public TextMesh m_txtMenuTitle = null;
	public TextMesh m_txtTraintype = null;
	public GameObject m_btnClose = null;
	public GameObject m_btnPause = null;
	public GameObject m_btnLogin = null;
	public GameObject m_loginBusyIcon = null;
	public GameObject m_btnEnterContestKeyword = null;
	/// <summary>
	/// Index 0 is shown before a keyword contest is joined; KeywordContestButton hides it and shows
	/// index 1.
	/// </summary>
	public GameObject[] m_btnContestConditions = null;
	public GameObject m_btnHome = null;
	/// <summary>
	/// Indexed by level id, with the tutorial at 0. Start reads one distance per button from a
	/// ten-entry table. A child named "pic_lock_&lt;id&gt;" marks the level as locked while that
	/// child is active.
	/// </summary>
	public GameObject[] m_btnLevels = null;
	public GameObject m_btnOptions = null;
	public GameObject m_btnHighscores = null;
	public GameObject m_btnContestHighscores = null;
	public GameObject m_highscoreLevelSelectors = null;
	public GameObject m_highscoreLevelContestText = null;
	public GameObject m_btnAchievements = null;
	public GameObject m_btnStatistics = null;
	public GameObject m_btnProfile = null;
	public GameObject m_btnContest = null;
	public GameObject m_btnRestart = null;
	public LNGText m_txtGameOver = null;
	public TextMesh m_txtGameWin = null;
	public TextMesh m_txtGameWinScores = null;
	public GameObject m_gameWinLorbeer = null;
	public AudioSource m_gameWinSound = null;
	public AudioSource m_gameLoseSound = null;
	public LNGText m_txtRandom = null;
	public LNGText m_txtContest = null;
	public LNGText m_txtContestEmail = null;
	public Weblink m_linkRandom = null;
	public Weblink m_linkTwitter = null;
	public GameObject m_btnRetry = null;
	public GameObject m_btnHighscoresRestart = null;
	public GameObject m_btnResume = null;
	public GameObject m_btnImprint = null;
	public GameObject m_btnTrainselect0 = null;
	public GameObject m_btnTrainselect1 = null;
	public GameObject m_btnTrainselect2 = null;
	public GameObject m_btnTrainselect3 = null;
	public GameObject m_picTrainSelector = null;
	public GameObject m_picLevelSelector = null;
	public GameObject m_btnStartGame = null;
	public GameObject m_btnTips = null;
	public GameObject m_btnDesc = null;
	public GameObject m_btnEnergyComp = null;
	public GameObject m_btnTrainComp = null;
	public GameObject m_btnContestEmail = null;
	public GameObject m_btnExitContestEmail = null;
	public GameObject m_btnLngDe = null;
	public GameObject m_btnLngEn = null;
	public GameObject m_btnTransferCode = null;
	public GameObject m_btnContestWebLink = null;
	public GameObject m_pwIncorrect = null;
	public GameObject m_btnContestReadMore = null;
	public GameObject m_picHighscoreTrainSelector = null;
	public GameObject m_picHighscoreLevelSelector = null;
	/// <summary>
	/// Button i selects the highscore train type (Global.eTrainType)i.
	/// </summary>
	public GameObject[] m_btnHighscoreTrainselect = null;
	/// <summary>
	/// Button i selects highscore level i - 1, so button 0 stands for the tutorial.
	/// </summary>
	public GameObject[] m_btnHighscoreLevelselect = null;
	/// <summary>
	/// Three columns filled by SetHighscoreText: ranked names, then two numeric columns.
	/// </summary>
	public TextMesh[] m_txtHighscoreTable = null;
	/// <summary>
	/// InitStats fills these only when there are exactly four: km driven, levels finished, kWh
	/// saved and h:mm played.
	/// </summary>
	public TextMesh[] m_txtStats = null;
	public TextMesh m_txtHighscoreTrainSelected = null;
	public TextMesh m_txtHighscoreLevelSelected = null;
	public TextMesh m_txtHighscoreMaxSave = null;
	public TextMesh m_txtLoginCaption = null;
	public TextMesh m_txtLoginTransferCaption = null;
	public TextMesh m_txtTransferCode = null;

	public GameObject m_contestEmailGui = null;
	public GameObject m_contestEmailThanksGui = null;
	public GameObject m_introHardGui = null;
	public GameObject m_mainGui = null;
	public GameObject m_topBarGui = null;
	public GameObject m_bottomBarGui = null;
	public GameObject m_contestGui = null;
	public GameObject m_bgMaxi = null;
	public GameObject m_bgMini = null;
	public GameObject m_menuGui = null;
	public GameObject m_optionsGui = null;
	public GameObject m_tipsGui = null;
	public GameObject m_descGui = null;
	public GameObject m_energycompGui = null;
	public GameObject m_highscoreGui = null;
	public GameObject m_achievementsGui = null;
	public GameObject m_pauseGui = null;
	public GameObject m_scoreGui = null;
	public GameObject m_lostGui = null;
	public GameObject m_loginGui = null;
	public GameObject m_loginTransferCodeGui = null;
	public GameObject m_imprintGui = null;
	public GameObject m_traincompareGui = null;
	public GameObject m_loadingGui = null;
	public GameObject m_secretGui = null;
	public GameObject m_profileGui = null;
	public GameObject m_statisticsGui = null;
	public GameObject m_privacyPolicyGui = null;
	public GameObject m_contestRulesReadMoreGui = null;
	public GameObject m_splashscreen = null;

	public TextMesh m_statGraphMaxY = null;
	public TextMesh m_statGraphMinY = null;
	/// <summary>
	/// Labels of the three graph modes; InitStatGraph tints the selected one green.
	/// </summary>
	public TextMesh[] m_statGraphTexts = null;
	public GameObject[] m_btnStatGraph = null;
	public LineRenderer m_statsGraph = null;
	/// <summary>
	/// One dot per stored recent result, and at most ten results are kept, so at least that many
	/// dots are needed.
	/// </summary>
	public Transform[] m_statsDots = null;
	public GameObject[] m_picContest = null;
	public GameObject m_picContestLevelSelector = null;

	/// <summary>
	/// Suffix of every highscore table name, so an entry for train 2 on level 5 goes to "2_4_v6".
	/// </summary>
	private const string c_highscoreTableAppendix = "_v6";
	
	/// <summary>
	/// UpdateGui builds the title key "GUI_TITLE_&lt;n&gt;" from these numbers, so renumbering a
	/// window changes which title it shows.
	/// </summary>
	private enum eActiveGuiWindow
	{
		undefined = 0,
		login = 1,
		mainMenu = 2,
		options = 3,
		tipps = 4,
		description = 5,
		energycompare = 6,
		highscore = 7,
		ingame = 8,
		paused = 9,
		scoreDisplay = 10,
		imprint = 11,
		traincompare = 12,
		gameLost = 13,
		loading = 14,
		achievements = 15,
		contestRulesReadMore = 16,
		loginTransferCode = 17,
		profile = 18,
		contest = 19,
		statistics = 20,
		privacyPolicy = 21,
	}
	private int m_curLevel;
	/// <summary>
	/// Static, so it survives reloads of scene 0. -1 means no level is chosen. It stays set after a
	/// start only in keyword contest mode.
	/// </summary>
	private static int m_selectedLevel = -1;
	/// <summary>
	/// Stores the level id minus one, so -1 is the tutorial, which matches the table names built in
	/// EnterHighscore.
	/// </summary>
	private static int m_highscoreLevel = -1;
	private LevelManager m_levelMan;
	private AchievementsGui m_achievements;
	private Contests m_contests;
	/// <summary>
	/// Zero point of the energy score. It holds this default until LoadLevel asks the level manager
	/// for the value of the chosen track and train.
	/// </summary>
	private float m_maxEnergyWaste = 450.0f;
	/// <summary>
	/// -1 means nothing is waiting to start. Any other value is started by Update through PlayTrack
	/// as soon as m_levelMan exists.
	/// </summary>
	private int m_loadLevel = -1;
	/// <summary>
	/// Id taken from the server's "collect email" reply and sent back with the contest e-mail
	/// address.
	/// </summary>
	private string m_highscoreEntryId = string.Empty;
	/// <summary>
	/// Used as the title at the next window change only, then cleared.
	/// </summary>
	private string m_overrideTitle = string.Empty;
	private string m_trainName = string.Empty;
	/// <summary>
	/// Starts as loading, so the splash and loading panels stay up until scene 1 has finished
	/// loading.
	/// </summary>
	private eActiveGuiWindow m_curGuiWindow = eActiveGuiWindow.loading;
	private float m_mainGuiStartX = 0f;
	/// <summary>
	/// Counts consecutive door-button clicks in the train compare window.
	/// </summary>
	private int m_secretInputCount = 0;
	/// <summary>
	/// Splitting these 30 separators gives 31 empty fields, which SetHighscoreText shows as ten
	/// blank rows.
	/// </summary>
	private string m_emptyHighscoreText = ";;;;;;;;;;;;;;;;;;;;;;;;;;;;;;";
	/// <summary>
	/// True while the highscore window shows the contest table; the level is then fixed to the
	/// contest level.
	/// </summary>
	private bool m_contestHighscore = false;
	/// <summary>
	/// Appended to the score text before hashing in EnterHighscore.
	/// </summary>
	private string m_highscoreSALT = "YOUR_HIGHSCORE_SALT";
	/// <summary>
	/// Static, so the train chosen for the highscore view persists across scene reloads.
	/// </summary>
	private static Global.eTrainType m_highscoreTrainType = Global.eTrainType.ICE;
	/// <summary>
	/// Starts as undefined, which differs from every real window, so the first UpdateGui call
	/// always applies panel visibility.
	/// </summary>
	private eActiveGuiWindow m_lastGuiWindow = eActiveGuiWindow.undefined;
	/// <summary>
	/// Together with m_resetBtnsTime this debounces clicks: the same name is ignored until the
	/// reset time passes.
	/// </summary>
	private string m_lastClickedBtnName = string.Empty;
	private float m_resetBtnsTime = 0f;
	/// <summary>
	/// UpdateGui compares this with Global.contestId to spot a new contest.
	/// </summary>
	private string m_lastContestId = string.Empty;
	private GUI3dMaster m_guimaster = null;
	/// <summary>
	/// Time at which the e-mail thanks panel hides; 0 means no hide is pending.
	/// </summary>
	private float m_thanksEndTime = 0f;
	/// <summary>
	/// Non-null while scene 1 is still loading. It is cleared once the load is handled, so the
	/// after-load block in Update runs once.
	/// </summary>
	private AsyncOperation m_loadLevelStatus = null;

	private void Awake()
	{
		// A stored language choice wins. Without one, a German system language gives "de" and any
		// other gives "en".
		Global.language = PlayerPrefs.GetString(Global.prefLng, Application.systemLanguage == SystemLanguage.German ? "de" : "en");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		LNG.Init();
	}

	// Use this for initialization
	private void Start()
	{
		// Scene 1 is loaded next to the menu scene; Update polls isDone before it looks for the
		// LevelManager.
		m_loadLevelStatus = SceneManager.LoadSceneAsync(1,LoadSceneMode.Additive);
		m_guimaster = (GUI3dMaster)FindObjectOfType(typeof(GUI3dMaster));
		m_contests = (Contests)FindObjectOfType(typeof(Contests));
		m_achievements = FindObjectOfType<AchievementsGui>();
		SetHighscoreText(m_emptyHighscoreText);
		
		// Retry sets Global.restartLevel before reloading scene 0. Start takes it once and clears
		// it, so a later reload does not restart the same level again.
		if (-1 != Global.restartLevel)
		{
			m_loadLevel = Global.restartLevel;
			Global.restartLevel = -1;
		}
		else if (!m_contests.IsKeywordContestMode())
		{
			Global.trainType = Global.eTrainType.NONE;
			m_selectedLevel = -1;
		}
		// The quit button is hidden in WebGL builds.
		m_btnClose.SetActive(RuntimePlatform.WebGLPlayer != Application.platform);

		// Kilometres per level shown on the buttons, indexed by level id.
		float[] levelDistLookup = new float[10] { 1.5f, 3.0f, 5.0f, 5.0f, 5.2f, 8.5f, 7.8f, 9.7f, 12.4f, 6.2f };
		for (int i = 0; i < m_btnLevels.Length; i++)
		{
			TextMesh levelBtnTxt = m_btnLevels[i].GetComponentInChildren<TextMesh>();
			if (null != levelBtnTxt)
			{
				// Button 0 reads as the tutorial; any other, such as button 3, reads "track 3" and
				// "5 km" on a second line.
				levelBtnTxt.text = (0 == i ? LNG.Get("TUTORIAL") : LNG.Get("GUI_TRACK") + " " + i) + "\n" + levelDistLookup[i] + " km";
			}

			// Levels 0 and 1 never get a lock. Level i locks while any of levels 1 to i-1 lacks
			// its played flag. If levels 1 to 3 are played but 4 is not, levels up to 4 are open
			// and levels from 5 on are locked.
			if (1 < i)
			{
				Transform levelLockTrans = m_btnLevels[i].transform.FindChild("pic_lock_" + i);
				if (null != levelLockTrans)
				{
					bool show = false;	
					for(int j=1;j<i;j++)
					{
						if(0==PlayerPrefs.GetInt(Global.levelPlayed+j,0))
						{
							show = true;
							break;
						}
					}
					levelLockTrans.gameObject.SetActive(show);
				}
			}
		}

		UpdateLevelDisplay();
		UpdateTrainDisplay();
		m_txtTransferCode.text = PlayerPrefs.GetString(Global.prefPlayerCode,"-");
		// Auto-login runs only when no player is logged in and both a name and a transfer code are
		// stored.
		if (string.Empty == Global.playerName)
		{
			string autoLoginName = PlayerPrefs.GetString(Global.prefPlayerName, string.Empty);
			string autoLoginCode = PlayerPrefs.GetString(Global.prefPlayerCode, string.Empty);
			if (string.Empty != autoLoginName && string.Empty != autoLoginCode)
			{
				StartCoroutine(LoginAccount(autoLoginName,autoLoginCode));
			}
		}
	}
	
	// Update is called once per frame
	private void Update()
	{
		// 0 serves as "not yet read", so the start x is taken from the first frame where it is
		// nonzero.
		if (0 == m_mainGuiStartX)
		{
			m_mainGuiStartX = m_mainGui.transform.localPosition.x;
		}
		// Choosing a level and a train, in either order, starts a track. In keyword contest mode
		// this happens only from the options window, and m_selectedLevel is kept so the contest
		// level can be played again.
		if (!m_contests.IsKeywordContestMode() || eActiveGuiWindow.options == m_curGuiWindow)
		{
			if (-1 < m_selectedLevel && Global.eTrainType.NONE != Global.trainType)
			{
				m_loadLevel = m_selectedLevel;
				if (!m_contests.IsKeywordContestMode())
				{
					m_selectedLevel = -1;
				}
			}
		}

		// Runs once, on the frame after the additive load completes.
		if (null != m_loadLevelStatus && m_loadLevelStatus.isDone)
		{
			m_loadLevelStatus = null;
			m_levelMan = FindObjectOfType<LevelManager>();
			if (Global.gotoHighscores)
			{
				Global.gotoHighscores = false;
				m_curGuiWindow = eActiveGuiWindow.highscore;
				UpdateHighscoreDisplays();
			}
			else
			{
				// No player name leads to the login window. The name field is prefilled only when
				// no track is about to start.
				m_curGuiWindow = (string.Empty == Global.playerName ? eActiveGuiWindow.login : eActiveGuiWindow.mainMenu);
				if (m_curGuiWindow == eActiveGuiWindow.login && -1 == m_loadLevel)
				{
					m_loginName.text = PlayerPrefs.GetString(Global.prefPlayerName, string.Empty);
					m_loginName.gameObject.SetActive(true);
				}
			}
			// With no track pending, track 0 is initialised.
			if (null != m_levelMan && -1 == m_loadLevel)
			{
				m_levelMan.InitTrack(0);
			}
		}

		// A pending level waits here until the level manager has been found, so a retry set before
		// scene 1 has loaded is held until then.
		if (null != m_levelMan && -1 != m_loadLevel)
		{
			PlayTrack(m_loadLevel);
			m_loadLevel = -1;
		}

		// Each end status is handled once, because this block resets Global.gameStatus to MENU at
		// its end.
		if (Global.gameStatus == Global.eGameStatus.FINISH || Global.gameStatus == Global.eGameStatus.OUT_OF_TIME || Global.gameStatus == Global.eGameStatus.FAILED_STATION_STOP)
		{
			// Lifetime distance and play time are added for every end status, whether the run was
			// won or lost.
			PlayerPrefs.SetFloat(Global.prefDistanceDriven, PlayerPrefs.GetFloat(Global.prefDistanceDriven, 0) + Global.tripCounter);
			PlayerPrefs.SetInt(Global.prefSecondsPlayed, PlayerPrefs.GetInt(Global.prefSecondsPlayed, 0) + (int)Global.tripTime);
			if (Global.gameStatus == Global.eGameStatus.FAILED_STATION_STOP)
			{
				m_txtGameOver.SetText(LNG.Get("MENU_FAILED_STATION_STOP"));
				m_gameLoseSound.Play();
				m_curGuiWindow = eActiveGuiWindow.gameLost;
			}
			else
			{
				// The share of the maximum waste that was saved, times three, clamped to 0..1,
				// times 10000. With a maximum of 450, a consumption of 300 gives 150/450*3 = 1, so
				// 10000. A consumption of 400 gives 0.333, so 3333. A consumption of 450 or more
				// gives 0.
				int energyScore = Mathf.Max((int)(Mathf.Clamp01((m_maxEnergyWaste - Global.energyConsumption) / m_maxEnergyWaste * 3.0f) * 10000), 0);
				int timeScore = 0;
				// A negative value of secondsLeft still scores while its magnitude stays below 20.
				// For example, -5 gives (20-5)*500 = 7500. From -20 on the score turns negative
				// and is halved: -30 gives -5000, halved to -2500. It is clamped at -10000, which
				// is reached at -60.
				if (0 > Global.secondsLeft)
				{
					timeScore = (int)((20.0f - Mathf.Abs(Global.secondsLeft)) * 500.0f);
					if (0 > timeScore)
					{
						timeScore = (int)(timeScore * 0.5f);
					}
					timeScore = Mathf.Clamp(timeScore, -10000, 10000);
				}
				else
				{
					// Zero or more seconds left gives (30-s)*333.34. So 0 gives 10000, 10 gives
					// 6666, and 30 or more gives 0.
					timeScore = Mathf.Max((int)((30.0f - Global.secondsLeft) * 333.34f), 0);
				}
				int totalScore = energyScore + timeScore;
				// A run is won only when the total is positive; a negative total is shown as 0.
				bool win = 0 < totalScore;
				totalScore = Mathf.Max(0, totalScore);

				m_overrideTitle = win ? string.Empty : LNG.Get("GUI_TITLE_10_FAIL");
				m_gameWinLorbeer.SetActive(win);
				// Kilowatt-hours under the maximum waste, rounded. For example, 450-312.6+0.5
				// gives 137.
				int displayScore = Mathf.Max((int)(m_maxEnergyWaste - Global.energyConsumption + 0.5f), 0);
				string of = LNG.Get("MENU_OF");
				string[] scoreStrings = new string[3] { IntToBeautyStr(energyScore), IntToBeautyStr(timeScore), IntToBeautyStr(totalScore) };
				m_txtGameWinScores.text = scoreStrings[0] + " " + of + " " + IntToBeautyStr(10000) + "\n" + scoreStrings[1] + " " + of + " " + IntToBeautyStr(10000) + "\n" + scoreStrings[2] + " " + of + " " + IntToBeautyStr(20000);
				m_txtGameWin.text = LNG.Get("MENU_WIN_NEW1").Replace("{1}", displayScore.ToString());
				// don't allow to share the tutorial highscore
				if (m_levelMan.GetLevelId()==0)
				{
					m_txtRandom.SetText(LNG.Get("TUTORIAL_HIGHSCORE"));
					m_linkRandom.m_url = string.Empty; 
				} 
				else
				{
					m_txtRandom.SetText(LNG.Get("SCORE_DISPLAY_NEW_TXT"));
					m_linkRandom.m_url = LNG.Get("SCORE_DISPLAY_NEW_LINK");
				}
				AchievementsGui achievementsObj = FindObjectOfType<AchievementsGui>();
				achievementsObj.UpdateAchievements(displayScore);
				// The share link carries displayScore inserted into the localised tweet text.
				m_linkTwitter.m_url = "https://twitter.com/intent/tweet?text=" + LNG.Get("TWITTER_HIGHSCORE_TWEET").Replace("{1}", displayScore.ToString()) + "%20http://www.railsim.example/zugsimulator";

                if (Application.isEditor) {
                  Debug.Log("(Application.isEditor) m_maxEnergyWaste: " + m_maxEnergyWaste + " Global.energyConsumption " + Global.energyConsumption);
                }
        
				// Saved kWh are added to the total for wins and losses alike.
				PlayerPrefs.SetFloat(Global.prefkWhSaved, PlayerPrefs.GetFloat(Global.prefkWhSaved, 0f) + displayScore);

				if (win)
				{
					// The next-level hint appears for levels below 9, and only outside keyword
					// contests.
					if (m_curLevel < 9 && !m_contests.IsKeywordContestMode())
					{
						m_txtGameWin.text += "\n" + LNG.Get("MENU_WIN_NEXTLEVEL");
					}
					// A win marks the train as mastered and this level as played; the played flag
					// lifts the lock that Start computes for the following level.
					PlayerPrefs.SetInt(Global.trainTypeMastered + (int)Global.trainType, 1);
					PlayerPrefs.SetInt(Global.levelPlayed + m_curLevel, 1);
					PlayerPrefs.SetInt(Global.prefLevelsFinished, PlayerPrefs.GetInt(Global.prefLevelsFinished, 0) + 1);

					// Recent results are stored as "energy,time" pairs joined by ';'. Before the
					// new pair is appended the list is cut to its last nine, so at most ten remain
					// for InitStatGraph. For example, ten stored pairs become nine plus the new
					// one.
					string recentResults = PlayerPrefs.GetString(Global.prefRecentResults, string.Empty);
					string[] rrLines = recentResults.Split(';');
					if (null != rrLines && 9 < rrLines.Length)
					{
						recentResults = string.Empty;
						for (int i = rrLines.Length - 9; i < rrLines.Length; i++)
						{
							recentResults = recentResults + rrLines[i] + ";";
						}
						recentResults = recentResults.Remove(recentResults.Length - 1);
					}
					// The ';' is added only when earlier results exist, so the string never starts
					// with a separator.
					if (0 < recentResults.Length)
					{
						recentResults = recentResults + ";" + energyScore + "," + timeScore;
					}
					else
					{
						recentResults = recentResults + energyScore + "," + timeScore;
					}
					PlayerPrefs.SetString(Global.prefRecentResults, recentResults);

					m_gameWinSound.Play();
					// A highscore is submitted only for a win. Stats are uploaded only when the
					// account has a stored transfer code.
					StartCoroutine(EnterHighscore(totalScore));
					if (string.Empty != PlayerPrefs.GetString(Global.prefPlayerCode,string.Empty))
					{
						StartCoroutine(UpdateStats());
					}
				}
				else
				{
					m_gameLoseSound.Play();
				}
				m_curGuiWindow = eActiveGuiWindow.scoreDisplay;
			}
			Global.gameStatus = Global.eGameStatus.MENU;
		}

		if (Input.GetKeyDown(KeyCode.B) && Application.isEditor)
		{
			Debug.Log("EDITOR DEBUG: Global.energyConsumption " + Global.energyConsumption);
		}

		UpdateGui();
	}
	
	/// <summary>
	/// Adds one thousands separator, '.' for German and ',' otherwise, to values with 4 or 5
	/// digits; shorter or longer values keep their digits as they are. A minus sign moves into a
	/// red rich-text tag. In German, "12345" becomes "12.345" and "-2500" becomes a red "-2.500".
	/// </summary>
	private string BeautifyNumber(string a_numberStr)
	{
		string thSep = "de" == Global.language ? "." : ",";
		string pureVal = string.Empty;
		if(a_numberStr.StartsWith("-"))
		{
			pureVal = a_numberStr.Substring(1);
		}
		else
		{
			pureVal = a_numberStr;
		}
		
		if(4==pureVal.Length)
		{
			pureVal = pureVal[0] + thSep + pureVal.Substring(1);
		}
		else if(5==pureVal.Length)
		{
			pureVal = pureVal.Substring(0,2) + thSep + pureVal.Substring(2);
		}

		pureVal = a_numberStr.StartsWith("-") ? "<color=\"red\">-" + pureVal + "</color>" : pureVal;

		return pureVal;
	}

	private string IntToBeautyStr(int a_number)
	{
		return BeautifyNumber(a_number.ToString());
	}
	
	/// <summary>
	/// Hides the contest thanks panel once its time has passed. The panel visibility and title of
	/// the current window are reapplied only when the window changed since the last call.
	/// </summary>
	private void UpdateGui()
	{
		if (Time.time > m_thanksEndTime && 0 != m_thanksEndTime)
		{
			m_thanksEndTime = 0f;
			m_contestEmailThanksGui.SetActive(false);
		}

		if (m_curGuiWindow != m_lastGuiWindow)
		{
			m_lastGuiWindow = m_curGuiWindow;
			m_mainGui.SetActive(eActiveGuiWindow.ingame != m_curGuiWindow);
			m_topBarGui.SetActive(eActiveGuiWindow.ingame != m_curGuiWindow);
			// The bottom bar appears only in WebGL builds, on the two login windows.
			m_bottomBarGui.SetActive(RuntimePlatform.WebGLPlayer == Application.platform && (eActiveGuiWindow.login == m_curGuiWindow || eActiveGuiWindow.loginTransferCode == m_curGuiWindow));
			// The large background is used for every window except login, transfer code, pause,
			// game lost and loading; the small background is shown exactly when the large one is
			// not.
			m_bgMaxi.SetActive(eActiveGuiWindow.login != m_curGuiWindow && eActiveGuiWindow.loginTransferCode != m_curGuiWindow && eActiveGuiWindow.paused != m_curGuiWindow && eActiveGuiWindow.gameLost != m_curGuiWindow && eActiveGuiWindow.loading != m_curGuiWindow);

			m_bgMini.SetActive(!m_bgMaxi.activeSelf);
			m_btnHome.SetActive(eActiveGuiWindow.mainMenu != m_curGuiWindow && eActiveGuiWindow.login != m_curGuiWindow && eActiveGuiWindow.scoreDisplay != m_curGuiWindow && eActiveGuiWindow.gameLost != m_curGuiWindow && eActiveGuiWindow.paused != m_curGuiWindow && eActiveGuiWindow.loading != m_curGuiWindow);
			m_menuGui.SetActive(eActiveGuiWindow.mainMenu == m_curGuiWindow);
			m_optionsGui.SetActive(eActiveGuiWindow.options == m_curGuiWindow);
			m_tipsGui.SetActive(eActiveGuiWindow.tipps == m_curGuiWindow);
			m_descGui.SetActive(eActiveGuiWindow.description == m_curGuiWindow);
			m_energycompGui.SetActive(eActiveGuiWindow.energycompare == m_curGuiWindow);
			m_highscoreGui.SetActive(eActiveGuiWindow.highscore == m_curGuiWindow);
			m_achievementsGui.SetActive(eActiveGuiWindow.achievements == m_curGuiWindow);
			m_pauseGui.SetActive(eActiveGuiWindow.paused == m_curGuiWindow);
			m_scoreGui.SetActive(eActiveGuiWindow.scoreDisplay == m_curGuiWindow);
			m_lostGui.SetActive(eActiveGuiWindow.gameLost == m_curGuiWindow);
			m_loginGui.SetActive(eActiveGuiWindow.login == m_curGuiWindow);
			m_loginTransferCodeGui.SetActive(eActiveGuiWindow.loginTransferCode == m_curGuiWindow);
			m_btnPause.SetActive(eActiveGuiWindow.ingame == m_curGuiWindow);
			m_imprintGui.SetActive(eActiveGuiWindow.imprint == m_curGuiWindow);
			m_traincompareGui.SetActive(eActiveGuiWindow.traincompare == m_curGuiWindow);
			m_loadingGui.SetActive(eActiveGuiWindow.loading == m_curGuiWindow);
			m_splashscreen.SetActive(eActiveGuiWindow.loading == m_curGuiWindow);
			m_statisticsGui.SetActive(eActiveGuiWindow.statistics == m_curGuiWindow);
			m_privacyPolicyGui.SetActive(eActiveGuiWindow.privacyPolicy == m_curGuiWindow);
			m_contestRulesReadMoreGui.SetActive(eActiveGuiWindow.contestRulesReadMore == m_curGuiWindow);
			
			m_profileGui.SetActive(eActiveGuiWindow.profile == m_curGuiWindow);
			m_contestGui.SetActive(eActiveGuiWindow.contest == m_curGuiWindow);
			// The keyword input field is a separate object and follows the contest panel's
			// visibility.
			m_inputContestKeyword.gameObject.SetActive(m_contestGui.activeSelf);
				

			if (string.Empty != m_overrideTitle)
			{
				m_txtMenuTitle.text = m_overrideTitle;
				m_overrideTitle = string.Empty;
			}
			else if (m_curGuiWindow == eActiveGuiWindow.profile)
			{
				m_txtMenuTitle.text = LNG.Get("GUI_TITLE_18") + ": " + Global.playerName;
			}
			else
			{
				// For example, the highscore window reads key "GUI_TITLE_7". Hyphen line breaks
				// are removed, and other line breaks become spaces.
				m_txtMenuTitle.text = LNG.Get(string.Concat("GUI_TITLE_", (int)m_curGuiWindow)).Replace("-\n", string.Empty).Replace('\n', ' ');
			}

			// The home button and the title shift left on the large background, and the title
			// moves further left when the home button is hidden.
			Vector3 titlePos = m_btnHome.transform.localPosition;
			titlePos.x = m_bgMaxi.activeSelf ? -7.35f : -3.35f;
			m_btnHome.transform.localPosition = titlePos;
			titlePos = m_txtMenuTitle.transform.localPosition;
			titlePos.x = m_bgMaxi.activeSelf ? (m_btnHome.activeSelf ? -6.5f : -7.5f) : (m_btnHome.activeSelf ? -2.6f : -3.6f);
			m_txtMenuTitle.transform.localPosition = titlePos;
		}

		// A new contest id resets the contest panel. The contest marker is placed 0.12 above the
		// contest level's button, keeping its own z. The marker is left alone when the contest
		// level index falls outside the level buttons.
		if (m_lastContestId != Global.contestId)
		{
			m_lastContestId = Global.contestId;
			m_btnContestWebLink.SetActive(true);
			m_txtContest.SetText(m_contests.GetIntroText());
			m_inputContestKeyword.text = string.Empty;
			m_picContest[0].SetActive(false);
			m_picContest[1].SetActive(true);
			if (-1 < m_contests.GetLevelIndex() && m_btnLevels.Length > m_contests.GetLevelIndex())
			{
				m_picContestLevelSelector.SetActive(true);
				float zPos = m_picContestLevelSelector.transform.position.z;
				Vector3 posContest = m_btnLevels[m_contests.GetLevelIndex()].transform.position+Vector3.up*0.12f;
				posContest.z = zPos;
				m_picContestLevelSelector.transform.position = posContest;
			}
		}
	}

	/// <summary>
	/// Handles at most one clicked button per frame. The same name is ignored for 0.33 s after it
	/// was handled, while a different name goes through at once.
	/// </summary>
	private void LateUpdate()
	{
		if (null != m_guimaster)
		{
			if (Time.time > m_resetBtnsTime)
			{
				m_lastClickedBtnName = string.Empty;
			}
			string clickedBtnName = m_guimaster.GetClickedButtonName();
			if (string.Empty != clickedBtnName && m_lastClickedBtnName != clickedBtnName)
			{
				m_lastClickedBtnName = clickedBtnName;
				m_resetBtnsTime = Time.time + 0.33f;

				if(m_btnPrivacyPolicyName == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.privacyPolicy;
					m_loginName.gameObject.SetActive(false);
				}
				else if (clickedBtnName.StartsWith("btn_lvl_"))
				{
					int levelNum = -1;
					try
					{
						levelNum = System.Convert.ToInt32(clickedBtnName.Replace("btn_lvl_", string.Empty));
					}
					catch (System.Exception)
					{
					}
					if (-1 != levelNum && levelNum < m_btnLevels.Length)
					{
						Transform levelLockTrans = m_btnLevels[levelNum].transform.FindChild("pic_lock_"+levelNum);
						if (null == levelLockTrans || !levelLockTrans.gameObject.activeSelf)
						{
							m_selectedLevel = levelNum;
							UpdateLevelDisplay();
						}
					}
				}
				else if (m_btnStartGame.name == clickedBtnName)
				{
					// This only requests a start; Update starts the track once the level manager
					// exists, and a value of -1 starts nothing.
					m_loadLevel = m_selectedLevel;
				}
				else if (m_btnClose.name == clickedBtnName)
				{
					Application.Quit();
				}
				else if (m_btnOptions.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.options;
					UpdateTrainDisplay();
				}
				else if (m_btnHighscores.name == clickedBtnName)
				{
					m_contestHighscore = false;
					m_curGuiWindow = eActiveGuiWindow.highscore;
					UpdateHighscoreDisplays();
				}
				else if (m_btnContestHighscores.name == clickedBtnName)
				{
					// The contest table is used only while a contest id exists; otherwise the
					// regular table loads.
					m_contestHighscore = string.Empty != Global.contestId;
					m_curGuiWindow = eActiveGuiWindow.highscore;
					UpdateHighscoreDisplays();
				}
				else if (m_btnAchievements.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.achievements;
				}
				else if (m_btnProfile.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.profile;
				}
				else if (m_btnContest.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.contest;
					m_pwIncorrect.SetActive(false);
				}
				else if (m_btnStatistics.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.statistics;
					InitStats();
					InitStatGraph(0);
				}
				else if (m_btnHome.name == clickedBtnName)
				{
					// Home returns to login from the pages reachable before logging in, to the
					// profile from its statistics and achievements pages, and to the main menu
					// from everywhere else.
					if (m_curGuiWindow == eActiveGuiWindow.contestRulesReadMore || m_curGuiWindow == eActiveGuiWindow.loginTransferCode || (m_curGuiWindow == eActiveGuiWindow.privacyPolicy && string.Empty == Global.playerName))
					{
						m_loginName.gameObject.SetActive(true);
						m_curGuiWindow = eActiveGuiWindow.login;
					}
					else if (m_curGuiWindow == eActiveGuiWindow.statistics || m_curGuiWindow == eActiveGuiWindow.achievements)
					{
						m_curGuiWindow = eActiveGuiWindow.profile;
					}
					else
					{
						m_curGuiWindow = eActiveGuiWindow.mainMenu;
					}
				}
				else if (m_btnLogin.name == clickedBtnName)
				{
					LoginButton();
				}
				else if (m_btnRestart.name == clickedBtnName)
				{
					// Reloads the menu scene; Start then runs with no pending level.
					m_curGuiWindow = eActiveGuiWindow.loading;
					SceneManager.LoadScene(0);
				}
				else if (m_btnRetry.name == clickedBtnName)
				{
					// The current level is passed through Global.restartLevel, which Start picks
					// up after the reload.
					Global.restartLevel = m_curLevel;
					SceneManager.LoadScene(0);
				}
				else if (m_btnHighscoresRestart.name == clickedBtnName)
				{
					// Update reads this flag after scene 1 loads and opens the highscore window.
					Global.gotoHighscores = true;
					SceneManager.LoadScene(0);
				}
				else if (m_btnResume.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.ingame;
					Global.gameStatus = Global.eGameStatus.INGAME;
				}
				else if (m_btnPause.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.paused;
					Global.gameStatus = Global.eGameStatus.PAUSED;
				}
				else if (m_btnImprint.name == clickedBtnName)
				{
					if (m_loginName.gameObject.activeSelf)
					{
						m_loginName.gameObject.SetActive(false);
					}
					m_curGuiWindow = eActiveGuiWindow.imprint;
				}
				else if (m_btnTrainselect0.name == clickedBtnName)
				{
					Global.trainType = Global.eTrainType.ICE;
					UpdateTrainDisplay();
				}
				else if (m_btnTrainselect1.name == clickedBtnName)
				{
					Global.trainType = Global.eTrainType.IC;
					UpdateTrainDisplay();
				}
				else if (m_btnTrainselect2.name == clickedBtnName)
				{
					Global.trainType = Global.eTrainType.RB;
					UpdateTrainDisplay();
				}
				else if (m_btnTrainselect3.name == clickedBtnName)
				{
					Global.trainType = Global.eTrainType.RE;
					UpdateTrainDisplay();
				}
				else if (m_btnTips.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.tipps;
				}
				else if (m_btnDesc.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.description;
				}
				else if (m_btnEnergyComp.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.energycompare;
				}
				else if (m_btnTrainComp.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.traincompare;
				}
				else if (m_btnLngDe.name == clickedBtnName)
				{
					// The new language is stored and scene 0 reloaded so Awake applies it;
					// clicking the active language does nothing.
					if ("de" != Global.language)
					{
						PlayerPrefs.SetString(Global.prefLng, "de");
						SceneManager.LoadScene(0);
					}
				}
				else if (m_btnLngEn.name == clickedBtnName)
				{
					if ("en" != Global.language)
					{
						PlayerPrefs.SetString(Global.prefLng, "en");
						SceneManager.LoadScene(0);
					}
				}
				else if (m_btnContestReadMore.name == clickedBtnName)
				{
					if (m_loginName.gameObject.activeSelf)
					{
						m_loginName.gameObject.SetActive(false);
					}
					m_curGuiWindow = eActiveGuiWindow.contestRulesReadMore;
				}
				else if (m_btnStatGraph[0].name == clickedBtnName)
				{
					InitStatGraph(0);
				}
				else if (m_btnStatGraph[1].name == clickedBtnName)
				{
					InitStatGraph(1);
				}
				else if (m_btnStatGraph[2].name == clickedBtnName)
				{
					InitStatGraph(2);
				}
				else if (m_btnContestEmail.name == clickedBtnName || m_btnExitContestEmail.name == clickedBtnName)
				{
					// Only the submit button sends, and only when the text contains both '@' and
					// '.'. Either button closes the form. A sent address shows the thanks panel
					// for 4 s.
					if (m_btnContestEmail.name == clickedBtnName && m_emailContest.text.Contains("@") && m_emailContest.text.Contains("."))
					{
						StartCoroutine(EnterEmail(m_emailContest.text));
						m_thanksEndTime = Time.time + 4f;
						m_contestEmailThanksGui.SetActive(true);
					}
					m_contestEmailGui.SetActive(false);
					m_emailContest.gameObject.SetActive(false);
				}
				else if (m_btnTransferCode.name == clickedBtnName)
				{
					m_curGuiWindow = eActiveGuiWindow.loginTransferCode;
				}
				else if (m_curGuiWindow == eActiveGuiWindow.highscore && !m_contests.IsKeywordContestMode())
				{
					Global.eTrainType lastTrainType = m_highscoreTrainType;
					int lastSelLevel = m_highscoreLevel;

					for (int i = 0; i < m_btnHighscoreTrainselect.Length; i++)
					{
						if (m_btnHighscoreTrainselect[i].name == clickedBtnName)
						{
							m_highscoreTrainType = (Global.eTrainType)i;
							break;
						}
					}
					for (int i = 0; i < m_btnHighscoreLevelselect.Length; i++)
					{
						if (m_btnHighscoreLevelselect[i].name == clickedBtnName)
						{
							m_highscoreLevel = i - 1;
							break;
						}
					}
					if (lastTrainType != m_highscoreTrainType || lastSelLevel != m_highscoreLevel)
					{
						UpdateHighscoreDisplays();
					}
				}
				else if (eActiveGuiWindow.traincompare == m_curGuiWindow && "btn_doors" == clickedBtnName)
				{
					m_secretInputCount++;
					if (5 == m_secretInputCount)
					{
						m_secretGui.SetActive(true);
					}
				}
				else if (m_btnEnterContestKeyword.name == clickedBtnName)
				{
					KeywordContestButton();
				}
				else if ("btn_secret_unlock" == clickedBtnName)
				{
					// Scene 0 is reloaded so Start recomputes the level locks from the changed
					// flags.
					Cheatmode(true);
					SceneManager.LoadScene(0);
				}
				else if ("btn_secret_lock" == clickedBtnName)
				{
					Cheatmode(false);
					SceneManager.LoadScene(0);
				}
				else
				{
					m_secretInputCount = 0;
				}
			}
		}
	}

	/// <summary>
	/// Formats the stored lifetime totals. For example, 3725 seconds is 62 minutes, shown as
	/// "1:02".
	/// </summary>
	private void InitStats()
	{
		if (null != m_txtStats && 4 == m_txtStats.Length)
		{
			int minutesPlayed = (int)(PlayerPrefs.GetInt(Global.prefSecondsPlayed, 0) / 60.0f); // min
			int hoursPlayed = (int)(minutesPlayed / 60.0f); // hrs
			string minPlayed = (minutesPlayed % 60).ToString();
			if (minPlayed.Length < 2)
			{
				minPlayed = "0" + minPlayed;
			}

			// The stored distance is divided by 1000 and truncated.
			m_txtStats[0].text = ((int)(PlayerPrefs.GetFloat(Global.prefDistanceDriven, 0.0f) * 0.001f)).ToString();
			m_txtStats[1].text = PlayerPrefs.GetInt(Global.prefLevelsFinished, 0).ToString();
			m_txtStats[2].text = ((int)PlayerPrefs.GetFloat(Global.prefkWhSaved, 0.0f)).ToString();
			m_txtStats[3].text = hoursPlayed + ":" + minPlayed;
		}
	}
	
	/// <summary>
	/// a_index selects the combined (0), energy (1) or time (2) view of the stored recent results.
	/// </summary>
	private void InitStatGraph(int a_index)
	{
		if (null != m_statGraphTexts && 3 == m_statGraphTexts.Length)
		{
			m_statGraphTexts[0].text = LNG.Get("GUI_SCORE_STATS_COMBINED");
			m_statGraphTexts[1].text = LNG.Get("GUI_SCORE_STATS_ENERGY");
			m_statGraphTexts[2].text = LNG.Get("GUI_SCORE_STATS_TIME");
			m_statGraphTexts[a_index].text = "<color=\"#44dd44\">" + m_statGraphTexts[a_index].text + "</color>";
		}

		if (null != m_statGraphMaxY && null != m_statGraphMinY)
		{
			m_statGraphMaxY.text = 0==a_index ? "20.000" : "10.000";
			m_statGraphMinY.text = 2==a_index ? "-10.000" : "0";
		}
		string recentResults = PlayerPrefs.GetString(Global.prefRecentResults, string.Empty);
		string[] rrLines = recentResults.Split(';');
		if (null != rrLines && 0 < rrLines.Length)
		{
			Vector3 pos = Vector3.zero;
			// One line vertex per stored entry. An entry that does not split into two fields
			// leaves its vertex untouched, and an empty string splits into one such entry.
			m_statsGraph.numPositions = rrLines.Length;
			for (int i = 0; i < rrLines.Length; i++)
			{
				string[] rrScores = rrLines[i].Split(',');
				if (null != rrScores && 2 == rrScores.Length)
				{
					int energy = 0;
					int time = 0;
					// If a value fails to parse, it and any value not yet parsed stay 0.
					try
					{
						energy = System.Convert.ToInt32(rrScores[0]);
						time = System.Convert.ToInt32(rrScores[1]);
					}
					catch (System.Exception)
					{
					}
					float yVal = 0;
					if (0 == a_index)
					{
						// Scaled so the axis labels fit: combined 0..20000 and energy 0..10000 map
						// to 0..1. Time maps -10000..10000 to 0..1, so -2500 gives 0.375, which
						// becomes y 1.95 after scaling.
						yVal = (energy + time) / 20000.0f;
					}
					else if (1 == a_index)
					{
						yVal = energy / 10000.0f;
					}
					else
					{
						yVal = (time + 10000.0f) / 20000.0f;
					}
					// Points sit 1.11 apart in x, and the graph is 5.2 units tall.
					pos.x = i*1.11f;
					pos.y = yVal * 5.2f;
					pos.z = 0f;
					m_statsGraph.SetPosition(i, pos);
					m_statsDots[i].localPosition = pos;
				}
			}
		
			// Dots beyond the number of entries are moved far out of view.
			Vector3 zeroVec = new Vector3(-1000f, 1000f, 0f);
			for (int i = rrLines.Length; i < m_statsDots.Length; i++)
			{
				m_statsDots[i].localPosition = zeroVec;
			}
		}
	}

	/// <summary>
	/// Sets the played flag of every level button to 1 or 0. Locking also clears the first 13
	/// achievement prefs, keyed by their enum names.
	/// </summary>
	private void Cheatmode(bool a_unlockAll)
	{
		for(int level=0;level<m_btnLevels.Length;level++)
		{
			PlayerPrefs.SetInt(Global.levelPlayed+level,a_unlockAll?1:0);
		}
		if(!a_unlockAll)
		{
			for(int achievement=0;achievement<13;achievement++)
			{
				PlayerPrefs.SetInt(((AchievementsGui.eAchievements)achievement).ToString(),a_unlockAll?1:0);
			}
		}
	}
	
	/// <summary>
	/// Switches to the loading window first. LoadLevel runs after 0.2 s, once UpdateGui has had
	/// frames to show the loading panel, and play starts at 2 s. Invoke finds both methods by their
	/// names.
	/// </summary>
	private void PlayTrack(int a_id)
	{
		m_curLevel = a_id;
		m_curGuiWindow = eActiveGuiWindow.loading;
		Invoke("LoadLevel",0.2f);
		Invoke("GoIngame",2.0f);
	}

	private void LoadLevel()
	{
		if (null != m_levelMan)
		{
			m_levelMan.InitTrack(m_curLevel);
			m_maxEnergyWaste = m_levelMan.GetMaxEnergyWaste(Global.trainType);
		}
	}

	private void GoIngame()
	{
		m_curGuiWindow = eActiveGuiWindow.ingame;
		Global.gameStatus = Global.eGameStatus.INGAME;
	}

	/// <summary>
	/// Puts the level marker 1.01 above the selected button, or moves it to x 10000 when no valid
	/// level is selected.
	/// </summary>
	private void UpdateLevelDisplay()
	{
		Vector3 pos = m_picLevelSelector.transform.localPosition;
		if (-1 < m_selectedLevel && m_selectedLevel < m_btnLevels.Length)
		{
			pos.x = m_btnLevels[m_selectedLevel].transform.localPosition.x;
			pos.y = m_btnLevels[m_selectedLevel].transform.localPosition.y + 1.01f;
		}
		else
		{
			pos.x = 10000.0f;
		}
		m_picLevelSelector.transform.localPosition = pos;
	}
	
	/// <summary>
	/// Moves the train marker and stores the train's display name. NONE, or any other value, moves
	/// the marker to x 10000 and keeps the previous name.
	/// </summary>
	private void UpdateTrainDisplay()
	{
		Vector3 pos = m_picTrainSelector.transform.localPosition;
		switch (Global.trainType)
		{
		case Global.eTrainType.ICE:
			m_trainName = "Intercity-Express";
			pos.x = m_btnTrainselect0.transform.localPosition.x;
			break;
		case Global.eTrainType.IC:
			m_trainName = "Intercity";
			pos.x = m_btnTrainselect1.transform.localPosition.x;
			break;
		case Global.eTrainType.RB:
			m_trainName = "Regionalbahn";
			pos.x = m_btnTrainselect2.transform.localPosition.x;
			break;
		case Global.eTrainType.RE:
			m_trainName = "Regional-Express";
			pos.x = m_btnTrainselect3.transform.localPosition.x;
			break;
		default:
			pos.x = 10000.0f;
			break;
		}
		m_picTrainSelector.transform.localPosition = pos;
	}

	/// <summary>
	/// Returns the name set by the last UpdateTrainDisplay call, which is empty until then.
	/// </summary>
	public string GetTrainName()
	{
		return m_trainName;
	}
	
	/// <summary>
	/// Needs m_levelMan and a highscore level within the selector buttons. The contest table forces
	/// the level to the contest level minus one.
	/// </summary>
	private void UpdateHighscoreDisplays()
	{
		m_highscoreLevelSelectors.SetActive(!m_contestHighscore);
		m_highscoreLevelContestText.SetActive(m_contestHighscore);
		if (m_contestHighscore)
		{
			m_highscoreLevel = m_contests.GetLevelIndex() - 1;
		}

		Vector3 pos = m_picHighscoreTrainSelector.transform.localPosition;
		pos.x = m_btnHighscoreTrainselect[(int)m_highscoreTrainType].transform.localPosition.x - 0.01f;
		m_picHighscoreTrainSelector.transform.localPosition = pos;
		pos = m_picHighscoreLevelSelector.transform.localPosition;
		pos.x = m_btnHighscoreLevelselect[m_highscoreLevel + 1].transform.localPosition.x - 0.01f;
		// The level selectors sit in two rows, with levels below 4 in the upper row.
		pos.y = m_highscoreLevel < 4 ? 5.02f : 3.02f;
		m_picHighscoreLevelSelector.transform.localPosition = pos;

		string trainName = string.Empty;
		switch (m_highscoreTrainType)
		{
		case Global.eTrainType.ICE:
			trainName = "ICE";
			break;
		case Global.eTrainType.IC:
			trainName = "IC";
			break;
		case Global.eTrainType.RB:
			trainName = "RB";
			break;
		case Global.eTrainType.RE:
			trainName = "RE";
			break;
		default:
			break;
		}
		m_txtHighscoreLevelSelected.text = m_highscoreLevel == -1 ? LNG.Get("TUTORIAL") : (m_highscoreLevel + 1).ToString();
		m_txtHighscoreTrainSelected.text = trainName;
		// Shows 60% of the maximum energy waste for the selected train and level id, which is the
		// highscore level + 1.
		m_txtHighscoreMaxSave.text = LNG.Get("MAXENERGYSAVE")+"\n" + ( (int)(m_levelMan.GetMaxEnergyWaste(m_highscoreTrainType, m_highscoreLevel + 1) * 0.6f) ) + " kWh";
		// The blank table stays up until UpdateHighscores replaces it.
		SetHighscoreText(m_emptyHighscoreText);
		StartCoroutine(UpdateHighscores());
	}

	/// <summary>
	/// Sends the contest e-mail together with the stored highscore entry id; the reply is not read.
	/// </summary>
	private IEnumerator EnterEmail(string a_emailAddress)
	{
		string urlAppend = "?email=" + WWW.EscapeURL(a_emailAddress) + "&id=" + m_highscoreEntryId + AddPlatformWebParam();
		WWW www = new WWW(Global.webPath + Global.highscoreScriptName + urlAppend);
		yield return www;
	}

	/// <summary>
	/// Platform codes: 1 for Android, 2 for iPhone, 0 for every other platform.
	/// </summary>
	private string AddPlatformWebParam()
	{
		int platformId = 0;
		if (RuntimePlatform.Android == Application.platform)
		{
			platformId = 1;
		}
		else if (RuntimePlatform.IPhonePlayer == Application.platform)
		{
			platformId = 2;
		}
		return "&platform=" + platformId;
	}
	
	/// <summary>
	/// Spaces in the name are sent as %20 rather than '+'. The hash of the score text plus
	/// m_highscoreSALT goes along with the score. The table name uses the level id minus one,
	/// matching the highscore view.
	/// </summary>
	private IEnumerator EnterHighscore(int score)
	{
		string urlName = WWW.EscapeURL(Global.playerName).Replace("+", "%20");
		string hash = Util.Md5(score.ToString() + m_highscoreSALT);
		string table = (int)Global.trainType + "_" + (m_curLevel - 1) + c_highscoreTableAppendix;
		string urlAppend = "?score=" + score + "&scorekg=0&hash=" + hash + "&name=" + urlName + "&table=" + table + AddPlatformWebParam();
		if (string.Empty != Global.contestId)
		{
			urlAppend += "&contestid=" + Global.contestId;
		}
		WWW www = new WWW(Global.webPath + Global.highscoreScriptName + urlAppend);
		yield return www;

		// The e-mail form appears only when the reply asks to collect an e-mail, a contest is
		// running and the finished level is the contest level. The fourth space-separated word of
		// the reply is taken as the entry id.
		if (null == www.error && www.text.Contains("collect email") && string.Empty != Global.contestId && m_curLevel == m_contests.GetLevelIndex())
		{
			string[] sepStr = www.text.Split(' ');
			m_highscoreEntryId = sepStr[3];
			m_txtContestEmail.SetText(m_contests.GetHighscoreText());
			m_contestEmailGui.SetActive(true);
			m_emailContest.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// A network error, or a reply starting with '&lt;' such as an HTML page, leaves the blank
	/// table in place.
	/// </summary>
	private IEnumerator UpdateHighscores()
	{
		string table = (int)m_highscoreTrainType + "_" + m_highscoreLevel + c_highscoreTableAppendix;
		string urlAppend = "?table=" + table;
		if (m_contestHighscore && string.Empty != Global.contestId)
		{
			urlAppend += "&contestid=" + Global.contestId;
		}
		WWW www = new WWW(Global.webPath + Global.highscoreScriptName + urlAppend);
		yield return www;

		if (!string.IsNullOrEmpty(www.error) || www.text.StartsWith("<"))
		{
			SetHighscoreText(m_emptyHighscoreText);
		}
		else
		{
			SetHighscoreText(www.text);
		}
	}
	
	/// <summary>
	/// Reads ';'-separated triples of name and two numbers, and ignores any incomplete triple at
	/// the end. Ranks are padded to four characters ("1.  ", "10. "). Names over 22 characters are
	/// cut to 18 plus "...". The numbers pass through BeautifyNumber. Needs at least three table
	/// text meshes.
	/// </summary>
	private void SetHighscoreText(string a_text)
	{
		string[] highscores = a_text.Split(';');
		string[] hsTexts = new string[3];
		string hsLine = string.Empty;
		string rank = string.Empty;
		for (int i = 0; i + 2 < highscores.Length; i += 3)
		{
			for (int j = 0; j < 3; j++)
			{
				hsLine = highscores[i + j];
				if (0 == j)
				{
					rank = (i / 3 + 1).ToString() + ". ";
					if (rank.Length < 4)
					{
						rank+=" ";
					}
					hsLine = rank + hsLine;
				}
				if (0 == j)
				{
					hsTexts[j] += hsLine.Length > 22 ? hsLine.Substring(0, 18) + "..." : hsLine;
				}
				else
				{
					hsTexts[j] += BeautifyNumber(hsLine);
				}
				hsTexts[j] += "\n";
			}
		}
		for (int i = 0; i < 3; i++)
		{
			m_txtHighscoreTable[i].text = hsTexts[i];
		}
	}

	/// <summary>
	/// An accepted keyword selects the ICE train and the contest level, both for play and for the
	/// highscore view; a rejected keyword shows the incorrect-password note.
	/// </summary>
	private void KeywordContestButton()
	{
		if (m_contests.JoinKeywordContest(m_inputContestKeyword.text))
		{
			Global.eTrainType trainType = Global.eTrainType.ICE;
			m_highscoreTrainType = trainType;
			Global.trainType = trainType;
			m_selectedLevel = m_contests.GetLevelIndex();
			m_highscoreLevel = m_selectedLevel - 1;
			UpdateTrainDisplay();
			m_btnContestConditions[0].SetActive(false);
			m_btnContestConditions[1].SetActive(true);
			m_txtContest.SetText(m_contests.GetIntroText());
			m_pwIncorrect.SetActive(false);
		}
		else
		{
			m_pwIncorrect.SetActive(true);
		}
	}

	/// <summary>
	/// One input field holds the player name on the login window and the transfer code on the
	/// transfer window; empty input does nothing.
	/// </summary>
	public void LoginButton()
	{
		if (string.Empty != m_loginName.text)
		{
			if (m_curGuiWindow == eActiveGuiWindow.login)
			{
				StartCoroutine(RegisterAccount(m_loginName.text));
			}
			else if (m_curGuiWindow == eActiveGuiWindow.loginTransferCode)
			{
				StartCoroutine(TransferExistingAccount(m_loginName.text));
			}
		}
	}

	/// <summary>
	/// Shows minutes and seconds, with a leading minus for negative time. For example, -75.3 gives
	/// "-1:15". The added 0.1 lifts a value just under a whole second to that second.
	/// </summary>
	public void SetClock(float a_restTime)
	{
		string addChar = string.Empty;
		if (0 > a_restTime)
		{
			addChar = "-";
			a_restTime *= -1;
		}
		string minutes = ((int)(a_restTime / 60.0f)).ToString();
		string seconds = ((int)(a_restTime + 0.1f) % 60).ToString();
		if (seconds.Length < 2)
		{
			seconds = "0" + seconds;
		}
		m_tempClock.text = addChar + minutes + ":" + seconds;
	}

	/// <summary>
	/// The transfer code is stored only when non-empty, so logging in without a code keeps any code
	/// already saved. Then it switches to the main menu.
	/// </summary>
	private void LoginAndSaveAccount(string a_name, string a_transferCode)
	{
		Global.playerName = a_name;
		m_txtTransferCode.text = a_transferCode;
		PlayerPrefs.SetString(Global.prefPlayerName, Global.playerName);
		if (string.Empty != a_transferCode)
		{
			PlayerPrefs.SetString(Global.prefPlayerCode, a_transferCode);
		}
		m_loginName.gameObject.SetActive(false);
		m_curGuiWindow = eActiveGuiWindow.mainMenu;
	}

	/// <summary>
	/// Expects the name at index 0, followed by the StatsToString fields in the same order, 13
	/// entries in all. Every value is converted before any pref is written, so a bad number changes
	/// nothing. Achievements are only ever set here, never cleared.
	/// </summary>
	private void SaveStats(string[] data)
	{
		if (null == data || 13>data.Length)
		{
			return;
		}
		float distance = 0.0f;
		float saved = 0.0f;
		int levelsCompl = 0;
		int timePlayed = 0;
		string recentRes = string.Empty;
		int levelsfinished = 0;
		string lang = string.Empty;
		int trainsMastered = 0;
		int rightOnTime = 0;
		int godDriver = 0;
		int proDriver = 0;
		int closeStop = 0;

		try
		{
			distance = (float)System.Convert.ToDouble(data[1]);
			saved = (float)System.Convert.ToDouble(data[2]);
			levelsCompl = System.Convert.ToInt32(data[3]);
			timePlayed = System.Convert.ToInt32(data[4]);
			recentRes = data[5];
			levelsfinished = System.Convert.ToInt32(data[6]);
			lang = data[7];
			trainsMastered = System.Convert.ToInt32(data[8]);
			rightOnTime = System.Convert.ToInt32(data[9]);
			godDriver = System.Convert.ToInt32(data[10]);
			proDriver = System.Convert.ToInt32(data[11]);
			closeStop = System.Convert.ToInt32(data[12]);
			PlayerPrefs.SetFloat(Global.prefDistanceDriven, distance);
			PlayerPrefs.SetFloat(Global.prefkWhSaved, saved);
			// A count of n marks levels 0 to n-1 as played.
			for (int i = 0; i < levelsCompl; i++)
			{
				PlayerPrefs.SetInt(Global.levelPlayed + i, 1);
			}
			PlayerPrefs.SetInt(Global.prefSecondsPlayed, timePlayed);
			PlayerPrefs.SetString(Global.prefRecentResults, recentRes);
			PlayerPrefs.SetInt(Global.prefLevelsFinished, levelsfinished);
			PlayerPrefs.SetString(Global.prefLng, lang);
			Global.language = lang;
			for (int i = 0; i < (int)Global.eTrainType.MAX; i++)
			{
				// For example, a mask of 5 marks train types 0 and 2 as mastered.
				int p = 0 < (trainsMastered & (1 << i)) ? 1 : 0;
				PlayerPrefs.SetInt(Global.trainTypeMastered + i, p);
			}
			if (0 < rightOnTime)
			{
				m_achievements.SetAchievement(AchievementsGui.eAchievements.rightOnTime);
			}
			if (0 < godDriver)
			{
				m_achievements.SetAchievement(AchievementsGui.eAchievements.godDriver);
			}
			if (0 < proDriver)
			{
				m_achievements.SetAchievement(AchievementsGui.eAchievements.proDriver);
			}
			if (0 < closeStop)
			{
				m_achievements.SetAchievement(AchievementsGui.eAchievements.closeStop);
			}
		}
		catch (System.Exception e)
		{
			if(Application.isEditor) Debug.Log("EDITOR: SaveStats failed: System.Convert.ToInt32 failed! " + e);
		}
	}

	/// <summary>
	/// Joins the fields with '_'. Recent results use only ';' and ',', so they stay a single field
	/// for SaveStats to split back.
	/// </summary>
	private string StatsToString()
	{
		string stringOut = string.Empty;
		// pref2_distance
		stringOut += PlayerPrefs.GetFloat(Global.prefDistanceDriven);
		// _pref2_kwhSaved
		stringOut += "_" + PlayerPrefs.GetFloat(Global.prefkWhSaved);
		// _pref2_levelPlayed
		bool play = true;
		int playLevel = 0;
		// Counts leading played levels. If levels 0, 1 and 2 are played and 3 is not, the loop
		// ends with playLevel 4 and writes 3. If nothing is played, it writes 0.
		while (play)
		{
			// The tutorial (level 0) unlocks nothing, so it does not end the count of later levels.
			play = 0 < PlayerPrefs.GetInt(Global.levelPlayed + playLevel, 0) || (0 == playLevel && 0 < PlayerPrefs.GetInt(Global.levelPlayed + 1, 0));
			playLevel++;
		}
		stringOut += "_" + (playLevel - 1);
		// _pref2_secondsPlayed
		stringOut += "_" + PlayerPrefs.GetInt(Global.prefSecondsPlayed);
		// _pref2_recentResults
		stringOut += "_" + PlayerPrefs.GetString(Global.prefRecentResults);
		// _pref2_levelsFinished
		stringOut += "_" + PlayerPrefs.GetInt(Global.prefLevelsFinished);
		// _pref2_lng
		stringOut += "_" + Global.language;
		// _pref2_trainMastered
		int mastered = 0;
		for (int i = 0; i < (int)Global.eTrainType.MAX; i++)
		{
			// Bit i is set when train type i is mastered.
			mastered |= PlayerPrefs.GetInt(Global.trainTypeMastered + i, 0) << i;
		}
		stringOut += "_" + mastered;
		// Achievement_RightOnTime
		stringOut += "_" + (m_achievements.HasAchievement(AchievementsGui.eAchievements.rightOnTime) ? 1 : 0);
		// Achievement_GodDriver
		stringOut += "_" + (m_achievements.HasAchievement(AchievementsGui.eAchievements.godDriver) ? 1 : 0);
		// Achievement_ProDriver
		stringOut += "_" + (m_achievements.HasAchievement(AchievementsGui.eAchievements.proDriver) ? 1 : 0);
		// Achievement_CloseStop
		stringOut += "_" + (m_achievements.HasAchievement(AchievementsGui.eAchievements.closeStop) ? 1 : 0);
		return stringOut;
	}

	/// <summary>
	/// Uploads name, transfer code and stats; the reply is not read.
	/// </summary>
	private IEnumerator UpdateStats()
	{
		string urlName = WWW.EscapeURL(Global.playerName).Replace("+", "%20");
		string stats = StatsToString();
		string transferCode = PlayerPrefs.GetString(Global.prefPlayerCode,string.Empty);
		string urlAppend = "?name=" + urlName + "&transfercode=" + transferCode + "&stats=" + stats + AddPlatformWebParam();
		WWW www = new WWW(Global.webPath + Global.accountScriptName + urlAppend);
		yield return www;
	}
	
	/// <summary>
	/// The reply is split on '_' with the name first. Network errors and HTML replies show a
	/// connection message, and "TRANSFER_FAILED" shows an invalid-code message. On success the
	/// scene reloads so the restored prefs and language take effect.
	/// </summary>
	private IEnumerator TransferExistingAccount(string a_transferCode)
	{
		string urlAppend = "?transfercode=" + a_transferCode + AddPlatformWebParam();
		WWW www = new WWW(Global.webPath + Global.accountScriptName + urlAppend);
		yield return www;
		
		if (!string.IsNullOrEmpty(www.error) || www.text.StartsWith("<"))
		{
			m_txtLoginTransferCaption.text = "<color=\"red\">" + LNG.Get("GUI_WWW_ERROR") + "</color>";
		}
		else if(www.text.StartsWith("TRANSFER_FAILED"))
		{
			m_txtLoginTransferCaption.text = "<color=\"red\">" + LNG.Get("GUI_CODE_INVALID") + "</color>";
		}
		else
		{
			string[] data = www.text.Split('_');
			LoginAndSaveAccount(data[0],a_transferCode);
			SaveStats(data);
			SceneManager.LoadScene(0);
		}
	}
	
	/// <summary>
	/// The login button is hidden and a busy icon shown while the request runs. A network error or
	/// HTML reply still logs in with the saved name and code. "LOGIN_FAILED" leaves the player
	/// logged out without any message.
	/// </summary>
	private IEnumerator LoginAccount(string a_name, string a_code)
	{
		string urlName = WWW.EscapeURL(a_name).Replace("+", "%20");
		string urlAppend = "?name=" + urlName + "&transfercode=" + a_code + AddPlatformWebParam();
		WWW www = new WWW(Global.webPath + Global.accountScriptName + urlAppend);
		m_btnLogin.SetActive(false);
		m_loginBusyIcon.SetActive(true);
		yield return www;
		m_btnLogin.SetActive(true);
		m_loginBusyIcon.SetActive(false);

		if (!string.IsNullOrEmpty(www.error) || www.text.StartsWith("<"))
		{
			LoginAndSaveAccount(a_name,a_code);
		}
		else if (www.text.StartsWith("LOGIN_FAILED"))
		{
			yield break;
		}
		else
		{
			LoginAndSaveAccount(a_name,a_code);
		}
	}

	/// <summary>
	/// A successful reply body is the new transfer code, which LoginAndSaveAccount stores. A
	/// network failure logs in without a code, so UpdateStats is skipped until a code is stored.
	/// </summary>
	private IEnumerator RegisterAccount(string a_name)
	{
		string urlName = WWW.EscapeURL(a_name).Replace("+", "%20");
		string urlAppend = "?name=" + urlName + AddPlatformWebParam();
		WWW www = new WWW(Global.webPath + Global.accountScriptName + urlAppend);
		m_btnLogin.SetActive(false);
		m_loginBusyIcon.SetActive(true);
		yield return www;
		m_btnLogin.SetActive(true);
		m_loginBusyIcon.SetActive(false);

		if (!string.IsNullOrEmpty(www.error) || www.text.StartsWith("<"))
		{
			LoginAndSaveAccount(a_name,string.Empty);
		}
		else if (www.text.StartsWith("REGISTER_FAILED"))
		{
			m_txtLoginCaption.text = "<color=\"red\">" + LNG.Get("GUI_NAME_ALREADY_IN_USE") + "</color>";
		}
		else
		{
			LoginAndSaveAccount(a_name,www.text);
		}
	}
}
