/*
 * Exercises the profile, statistics, highscore and contest windows through full scripted sessions
 * against the test server. Setup lambdas seed the server before the scene starts, with an account
 * carrying uploaded stats and highscore entries in several tables. Assertions read the screen
 * dumps, split at the screen marker, and the find lines that report an object's state and
 * position.
 */
using Xunit;

public class ProfileTests
{
	/// <summary>
	/// This string is sent unchanged as the stats parameter with the transfer code. The later
	/// statistics, graph and achievement screens show what the game derives from it.
	/// </summary>
	const string c_stats = "12500_250_3_660_5000,2000;8000,-1000_4_de_5_1_0_1_0";

	[Fact]
	public void TransferCodeBringsBackNameAndStatsAndAnUnknownCodeIsRefused()
	{
		string output = Game.Run("", url =>
		{
			// The account is created first, then the same name and issued code are sent again with
			// the stats. The issued code is returned from the setup.
			string code = Game.Get(url + "/account.php?name=Bob");
			Game.Get(url + "/account.php?name=Bob&transfercode=" + code + "&stats=" + c_stats);
			return code;
		},
			"wait 0.2", "click btn_transferCode", "wait 0.4",
			"type input_loginName 11112222", "click btn_login", "wait 0.4", "screen",
			"type input_loginName $1", "click btn_login", "wait 0.6",
			"click btn_profile", "wait 0.4", "screen",
			"click btn_statistics", "wait 0.4", "screen", "find dot_1",
			"click btn_statGraph_1", "wait 0.4", "find dot_1",
			"click btn_home", "wait 0.4", "click btn_achievements", "wait 0.4", "screen");
		string[] screens = output.Split("== screen");
		Assert.Contains("txt_transferCaption: <color=\"red\">Transfer Code invalid!</color>", screens[1]);
		// Nothing in the script switches the language, so the German titles after the transfer
		// come from the transferred data.
		Assert.Contains("txt_title: Profil: Bob", screens[2]);
		Assert.Contains("txt_stat_0: 12\ntxt_stat_1: 4\ntxt_stat_2: 250\ntxt_stat_3: 0:11", screens[3]);
		Assert.Contains("txt_statGraph_0: <color=\"#44dd44\">Kombiniert</color>", screens[3]);
		// dot_1 is found before and after choosing graph 1. Its y moves from 1.82 to 4.16 while x
		// stays at 1.11, so the selected graph replots the same point.
		Assert.Contains("[find] dot_1 active True position (1.11, 1.82, 0.00)", output);
		Assert.Contains("[find] dot_1 active True position (1.11, 4.16, 0.00)", output);
		Assert.Contains("txt_achievement_7: Pünktlich\\nangekommen!\\nErledigt", screens[4]);
		Assert.Contains("txt_achievement_8: Über 160\\nkWh auf\\neiner Fahrt\\neingespart!\\nNicht Erledigt", screens[4]);
	}

	[Fact]
	public void HighscoreTablesPerTrainAndLevelAndForTheContest()
	{
		string output = Game.Run("", url =>
		{
			// Entries go into several tables: two in 2_1, one in 0_-1, one in 2_0 with contest id
			// 7 and one in 2_0 without it.
			Game.Get(url + "/highscore.php?score=12000&scorekg=0&name=Carl&table=2_1_v6");
			Game.Get(url + "/highscore.php?score=15500&scorekg=0&name=Dana&table=2_1_v6");
			Game.Get(url + "/highscore.php?score=9000&scorekg=0&name=Egon&table=0_-1_v6");
			Game.Get(url + "/highscore.php?score=7000&scorekg=0&name=Fritz&table=2_0_v6&contestid=7");
			return Game.Get(url + "/highscore.php?score=8000&scorekg=0&name=Gerd&table=2_0_v6");
		},
			"wait 0.2", "type input_loginName Hank", "click btn_login", "wait 0.4",
			"click btn_highscores", "wait 0.4", "screen",
			"click btn_hsTrain_2", "wait 0.4", "click btn_hsLevel_2", "wait 0.4", "screen",
			"click btn_home", "wait 0.4", "click btn_contest", "wait 0.4", "click btn_contestHighscores", "wait 0.4", "screen");
		string[] screens = output.Split("== screen");
		// The first view shows table 0_-1 labelled Tutorial. Picking train 2 and level button 2
		// shows table 2_1, ordered by score and formatted with thousands separators. The contest
		// view lists only the entry sent with contestid 7.
		Assert.Contains("txt_hsNames: 1.  Egon\\n\ntxt_hsScores: 9,000\\n", screens[1]);
		Assert.Contains("txt_hsLevel: Tutorial", screens[1]);
		Assert.Contains("txt_hsNames: 1.  Dana\\n2.  Carl\\n\ntxt_hsScores: 15,500\\n12,000\\n", screens[2]);
		Assert.Contains("txt_hsTrain: RB", screens[2]);
		Assert.Contains("txt_hsNames: 1.  Fritz\\n", screens[3]);
		Assert.Contains("txt_hsContest: Competition\\nHighscores", screens[3]);
	}

	[Fact]
	public void ContestWindowShowsTheCurrentContestAndJoinsAKeywordContestOnlyWithItsWord()
	{
		string output = Game.Run("",
			"wait 0.2", "type input_loginName Ida", "click btn_login", "wait 0.4",
			"click btn_options", "wait 0.4", "find pic_contestLevelSelector", "click btn_home", "wait 0.4",
			"click btn_contest", "wait 0.4", "screen",
			"type input_contestKeyword clubrail", "click btn_enterContestKeyword", "wait 0.4", "screen",
			"type input_contestKeyword railclub", "click btn_enterContestKeyword", "wait 0.4", "screen",
			"click btn_home", "wait 0.4", "click btn_options", "wait 3", "screen");
		string[] screens = output.Split("== screen");
		Assert.Contains("[find] pic_contestLevelSelector active True position (-3.00, 1.12, 0.00)", output);
		Assert.Contains("txt_contest: Spring Cup: who drives track 1 with the least energy?", screens[1]);
		// The reversed keyword is refused with the red invalid message, and the message is gone
		// once the right keyword is entered.
		Assert.Contains("txt_pwIncorrect: <color=red>Password invalid!</color>", screens[2]);
		Assert.DoesNotContain("txt_pwIncorrect", screens[3]);
		Assert.Contains("txt_contest: Rail club contest on track 4.", screens[3]);
		// After the right keyword, opening options from home leads into a drive, which the
		// btn_pause in the last dump shows.
		Assert.Contains("btn_pause", screens[4]);
	}
}
