/*
 * Builds the menu scene. A camera, Contests and a frame counter stand on their own, while GuiMenu
 * holds everything else under gui_main: the top and bottom bars, every window made by Window, and
 * the inputs, texts and buttons each window needs, all wired into GuiMenu fields. Window gives a
 * window an optional localised text named txt_ plus the window name without its first four
 * characters. Some buttons are created without being stored, such as the privacy policy buttons
 * and most restart buttons, and exist only as children of their windows. A few panels and pictures
 * are created with Kit.Go's last argument false, such as gui_introHard and gui_contestEmail.
 */
using UnityEngine;

/// <summary>
/// Scene 0, the menu: camera, GuiMenu with every window, button, text and input field that it uses,
/// Contests, AchievementsGui, the web links and the frame counter.
/// </summary>
public static class MenuScene
{
	public static void Build()
	{
		GameObject cam = Kit.Go("GuiCamera", null, 0f, 1.5f);
		cam.AddComponent<Camera>();
		cam.AddComponent<Skybox>().material = Art.Mat("sky_day");
		cam.AddComponent<GUI3dMaster>();

		Kit.Go("Contests").AddComponent<Contests>();
		GameObject fps = Kit.Go("fps");
		fps.AddComponent<GUIText>();
		fps.AddComponent<FrameCount>();

		GuiMenu m = Kit.Go("GuiMenu").AddComponent<GuiMenu>();
		Transform root = m.transform;
		m.m_loginName = Kit.Field("input_loginName", root, false);
		// The login button and busy icon are children of the login field, not of root.
		m.m_btnLogin = Kit.Btn("btn_login", m.m_loginName.transform);
		m.m_loginBusyIcon = Kit.Go("pic_loginBusy", m.m_loginName.transform, 0f, 0f, false);
		m.m_emailContest = Kit.Field("input_email", root, false);
		m.m_inputContestKeyword = Kit.Field("input_contestKeyword", root, false);
		m.m_tempClock = Kit.Txt("txt_clock", root);
		m.m_btnPause = Kit.Btn("btn_pause", root);
		m.m_gameWinSound = Kit.Audio(Kit.Go("snd_win", root), "win");
		m.m_gameLoseSound = Kit.Audio(Kit.Go("snd_lose", root), "lose");

		m.m_mainGui = Kit.Go("gui_main", root);
		Transform main = m.m_mainGui.transform;
		m.m_topBarGui = Kit.Go("gui_topBar", main);
		Transform top = m.m_topBarGui.transform;
		m.m_txtMenuTitle = Kit.Txt("txt_title", top);
		m.m_btnHome = Kit.Btn("btn_home", top);
		m.m_btnClose = Kit.Btn("btn_close", top);
		m.m_btnLngDe = Kit.Btn("btn_lngDe", top);
		m.m_btnLngEn = Kit.Btn("btn_lngEn", top);
		m.m_btnImprint = Kit.Btn("btn_imprint", top);
		m.m_bottomBarGui = Kit.Go("gui_bottomBar", main);
		m.m_bgMaxi = Kit.Go("pic_bgMaxi", main);
		m.m_bgMini = Kit.Go("pic_bgMini", main);
		m.m_splashscreen = Kit.Go("pic_splash", main);
		m.m_introHardGui = Kit.Go("gui_introHard", main, 0f, 0f, false);
		m.m_txtTraintype = Kit.Txt("txt_traintype", main);

		m.m_loadingGui = Window("gui_loading", main, "LOADING");
		// The parenthesised assignment stores the window in its GuiMenu field and yields it at
		// once, so its transform can hold the children below; the same pattern recurs for each
		// window.
		Transform login = (m.m_loginGui = Window("gui_login", main, null)).transform;
		m.m_txtLoginCaption = Kit.Lng("txt_loginCaption", login, "LOGIN_NAME").GetComponent<TextMesh>();
		m.m_btnTransferCode = Kit.Btn("btn_transferCode", login);
		m.m_btnContestReadMore = Kit.Btn("btn_contestReadMore", login);
		// The button's name comes from GuiMenu's m_btnPrivacyPolicyName, so the same name is used
		// under both the login window and the menu window.
		Kit.Btn(m.m_btnPrivacyPolicyName, login);
		Transform transfer = (m.m_loginTransferCodeGui = Window("gui_loginTransferCode", main, null)).transform;
		m.m_txtLoginTransferCaption = Kit.Lng("txt_transferCaption", transfer, "GUI_TRANSFER_CODE_EXPLAIN").GetComponent<TextMesh>();

		Transform menu = (m.m_menuGui = Window("gui_menu", main, null)).transform;
		m.m_btnOptions = Kit.Btn("btn_options", menu);
		m.m_btnHighscores = Kit.Btn("btn_highscores", menu);
		m.m_btnProfile = Kit.Btn("btn_profile", menu);
		m.m_btnContest = Kit.Btn("btn_contest", menu);
		m.m_btnTips = Kit.Btn("btn_tips", menu);
		m.m_btnDesc = Kit.Btn("btn_desc", menu);
		m.m_btnEnergyComp = Kit.Btn("btn_energyComp", menu);
		m.m_btnTrainComp = Kit.Btn("btn_trainComp", menu);
		Kit.Btn(m.m_btnPrivacyPolicyName, menu);

		Transform options = (m.m_optionsGui = Window("gui_options", main, null)).transform;
		// The four train buttons are 3 apart, at x -4.5, -1.5, 1.5 and 4.5, all at y 4.
		m.m_btnTrainselect0 = Kit.Btn("btn_trainselect0", options, -4.5f, 4f);
		m.m_btnTrainselect1 = Kit.Btn("btn_trainselect1", options, -1.5f, 4f);
		m.m_btnTrainselect2 = Kit.Btn("btn_trainselect2", options, 1.5f, 4f);
		m.m_btnTrainselect3 = Kit.Btn("btn_trainselect3", options, 4.5f, 4f);
		m.m_picTrainSelector = Kit.Go("pic_trainSelector", options, 0f, 4f);
		m.m_btnLevels = new GameObject[10];
		for (int i = 0; i < m.m_btnLevels.Length; i++)
		{
			// Ten buttons in two rows of five: i % 5 gives the column, x -6 to 6 in steps of 3,
			// and i < 5 puts the first five at y 1 and the rest at y -1; for example i = 7 lands
			// at x 0, y -1.
			m.m_btnLevels[i] = Kit.Btn("btn_lvl_" + i, options, -6f + (i % 5) * 3f, i < 5 ? 1f : -1f);
			Kit.Txt("txt_lvl_" + i, m.m_btnLevels[i].transform);
			// Levels 0 and 1 get no lock picture; levels 2 to 9 each get pic_lock_ plus their
			// index.
			if (1 < i)
				Kit.Go("pic_lock_" + i, m.m_btnLevels[i].transform);
		}
		m.m_picLevelSelector = Kit.Go("pic_levelSelector", options);
		m.m_picContestLevelSelector = Kit.Go("pic_contestLevelSelector", options, 0f, 0f, false);
		m.m_btnStartGame = Kit.Btn("btn_startGame", options, 0f, -3f);

		m.m_tipsGui = Window("gui_tips", main, "MENU_TIPS");
		m.m_descGui = Window("gui_desc", main, "MENU_LONG_DESCRIPTION_0");
		m.m_energycompGui = Window("gui_energycomp", main, "MENU_ENERGY");
		Transform trains = (m.m_traincompareGui = Window("gui_traincompare", main, "ENERGY_TRAIN_COMPARE")).transform;
		// The secret panel and its two buttons are children of the train-compare window, not of
		// gui_main.
		m.m_secretGui = Kit.Go("gui_secret", trains, 0f, 0f, false);
		Kit.Btn("btn_secret_unlock", m.m_secretGui.transform);
		Kit.Btn("btn_secret_lock", m.m_secretGui.transform);
		Transform imprint = (m.m_imprintGui = Window("gui_imprint", main, "IMPRINT_PART_1")).transform;
		Kit.Link("btn_linkStudio", imprint, "http://gamestudio.example");
		Transform privacy = (m.m_privacyPolicyGui = Window("gui_privacyPolicy", main, "PRIVACY_POLICY")).transform;
		Kit.Link("btn_linkPrivacy", privacy, "http://gamestudio.example/privacy_", true);
		m.m_contestRulesReadMoreGui = Window("gui_contestRulesReadMore", main, "MENU_CONTEST_READMORE");
		Transform pause = (m.m_pauseGui = Window("gui_pause", main, "PAUSE_DESC")).transform;
		m.m_btnResume = Kit.Btn("btn_resume", pause);
		m.m_btnRestart = Kit.Btn("btn_restart", pause);

		Transform score = (m.m_scoreGui = Window("gui_score", main, null)).transform;
		m.m_txtGameWin = Kit.Txt("txt_gameWin", score);
		m.m_txtGameWinScores = Kit.Txt("txt_gameWinScores", score);
		m.m_gameWinLorbeer = Kit.Go("pic_lorbeer", score);
		m.m_txtRandom = Kit.Lng("txt_random", score);
		// Both links are given an empty address here.
		m.m_linkRandom = Kit.Link("btn_linkRandom", score, string.Empty);
		m.m_linkTwitter = Kit.Link("btn_twitter", score, string.Empty);
		m.m_btnHighscoresRestart = Kit.Btn("btn_highscoresRestart", score);
		// The score window's retry and restart buttons are not stored; m_btnRetry takes the lost
		// window's button, and no restart button under score or lost is kept in a field.
		Kit.Btn("btn_retry", score);
		Kit.Btn("btn_restart", score);
		Transform lost = (m.m_lostGui = Window("gui_lost", main, null)).transform;
		m.m_txtGameOver = Kit.Lng("txt_gameOver", lost);
		m.m_btnRetry = Kit.Btn("btn_retry", lost);
		Kit.Btn("btn_restart", lost);

		Transform highscore = (m.m_highscoreGui = Window("gui_highscore", main, null)).transform;
		m.m_btnHighscoreTrainselect = new GameObject[4];
		for (int i = 0; i < 4; i++)
			m.m_btnHighscoreTrainselect[i] = Kit.Btn("btn_hsTrain_" + i, highscore, -4.5f + i * 3f, 6f);
		m.m_highscoreLevelSelectors = Kit.Go("gui_hsLevels", highscore);
		m.m_btnHighscoreLevelselect = new GameObject[10];
		for (int i = 0; i < 10; i++)
			m.m_btnHighscoreLevelselect[i] = Kit.Btn("btn_hsLevel_" + i, m.m_highscoreLevelSelectors.transform, -6f + i * 1.3f, 5f);
		m.m_highscoreLevelContestText = Kit.Lng("txt_hsContest", highscore, "GUI_CONTEST_HIGHSCORES").gameObject;
		m.m_picHighscoreTrainSelector = Kit.Go("pic_hsTrainSelector", highscore);
		m.m_picHighscoreLevelSelector = Kit.Go("pic_hsLevelSelector", highscore);
		// Three columns in this order: names, scores, scores in kg.
		m.m_txtHighscoreTable = new TextMesh[] { Kit.Txt("txt_hsNames", highscore), Kit.Txt("txt_hsScores", highscore), Kit.Txt("txt_hsScoresKg", highscore) };
		m.m_txtHighscoreTrainSelected = Kit.Txt("txt_hsTrain", highscore);
		m.m_txtHighscoreLevelSelected = Kit.Txt("txt_hsLevel", highscore);
		m.m_txtHighscoreMaxSave = Kit.Txt("txt_hsMaxSave", highscore);

		Transform profile = (m.m_profileGui = Window("gui_profile", main, null)).transform;
		m.m_txtTransferCode = Kit.Txt("txt_transferCode", profile);
		m.m_btnAchievements = Kit.Btn("btn_achievements", profile);
		m.m_btnStatistics = Kit.Btn("btn_statistics", profile);

		Transform achievementsWindow = (m.m_achievementsGui = Window("gui_achievements", main, null)).transform;
		// AchievementsGui hangs under GuiMenu's root, but its twelve texts go in the achievements
		// window and its unlock text in the score window; twelve matches its achievement count.
		AchievementsGui achievements = Kit.Go("AchievementsGui", root).AddComponent<AchievementsGui>();
		achievements.m_txtAchievements = new TextMesh[12];
		for (int i = 0; i < 12; i++)
			achievements.m_txtAchievements[i] = Kit.Txt("txt_achievement_" + i, achievementsWindow);
		achievements.m_txtUnlocked = Kit.Txt("txt_achievementUnlocked", score);

		Transform stats = (m.m_statisticsGui = Window("gui_statistics", main, null)).transform;
		m.m_txtStats = new TextMesh[4];
		for (int i = 0; i < 4; i++)
			m.m_txtStats[i] = Kit.Txt("txt_stat_" + i, stats);
		m.m_statGraphMaxY = Kit.Txt("txt_graphMaxY", stats);
		m.m_statGraphMinY = Kit.Txt("txt_graphMinY", stats);
		m.m_statGraphTexts = new TextMesh[3];
		m.m_btnStatGraph = new GameObject[3];
		// Each of the three graph buttons carries its own caption text as a child.
		for (int i = 0; i < 3; i++)
		{
			m.m_btnStatGraph[i] = Kit.Btn("btn_statGraph_" + i, stats);
			m.m_statGraphTexts[i] = Kit.Txt("txt_statGraph_" + i, m.m_btnStatGraph[i].transform);
		}
		m.m_statsGraph = Kit.Go("graph", stats).AddComponent<LineRenderer>();
		// Ten dots, each a child of the graph's LineRenderer object.
		m.m_statsDots = new Transform[10];
		for (int i = 0; i < 10; i++)
			m.m_statsDots[i] = Kit.Go("dot_" + i, m.m_statsGraph.transform).transform;

		Transform contest = (m.m_contestGui = Window("gui_contest", main, null)).transform;
		m.m_txtContest = Kit.Lng("txt_contest", contest);
		m.m_btnEnterContestKeyword = Kit.Btn("btn_enterContestKeyword", contest);
		m.m_pwIncorrect = Kit.Lng("txt_pwIncorrect", contest, "GUI_PASSWORD_INVALID", false).gameObject;
		// The second condition picture and the second contest picture are created with the last
		// argument false, the first of each with the default.
		m.m_btnContestConditions = new GameObject[] { Kit.Go("pic_conditions_0", contest), Kit.Go("pic_conditions_1", contest, 0f, 0f, false) };
		m.m_btnContestHighscores = Kit.Btn("btn_contestHighscores", contest);
		// The web link is built and then deactivated straight away with SetActive(false).
		m.m_btnContestWebLink = Kit.Link("btn_contestWebLink", contest, "http://gamestudio.example/contest").gameObject;
		m.m_btnContestWebLink.SetActive(false);
		m.m_picContest = new GameObject[] { Kit.Go("pic_contest_0", contest), Kit.Go("pic_contest_1", contest, 0f, 0f, false) };

		// The email and thanks panels hang directly under gui_main and are not made by Window.
		m.m_contestEmailGui = Kit.Go("gui_contestEmail", main, 0f, 0f, false);
		m.m_txtContestEmail = Kit.Lng("txt_contestEmail", m.m_contestEmailGui.transform);
		m.m_btnContestEmail = Kit.Btn("btn_contestEmail", m.m_contestEmailGui.transform);
		m.m_btnExitContestEmail = Kit.Btn("btn_exitContestEmail", m.m_contestEmailGui.transform);
		m.m_contestEmailThanksGui = Kit.Go("gui_contestEmailThanks", main, 0f, 0f, false);
		Kit.Lng("txt_contestEmailThanks", m.m_contestEmailThanksGui.transform, "MENU_HIGHSCORE_CONTEST");
	}

	/// <summary>
	/// A menu window, optionally with a text from a localisation key.
	/// </summary>
	static GameObject Window(string a_name, Transform a_parent, string a_lngKey)
	{
		GameObject window = Kit.Go(a_name, a_parent);
		// With a_lngKey null no text is made; Substring(4) drops the first four characters, so
		// gui_tips gets txt_tips. Every caller here passes a name starting with gui_, which is
		// long enough.
		if (null != a_lngKey)
			Kit.Lng("txt_" + a_name.Substring(4), window.transform, a_lngKey);
		return window;
	}
}
