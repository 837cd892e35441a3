/*
 * Plays the main scene from login through track 1 with scripted commands and checks the screens,
 * object positions and audio lines the game prints. s_start logs in as Alice, picks the second
 * train and level 1. The other arrays are stretches of one trip that the tests join in order. Each
 * stretch relies on the speed, place, brake and door state the previous one left, so its waits
 * cannot be changed alone. Drive flattens the stretches into one command list for a single run
 * with an empty scene argument. The transfer test uses the Game.Run overload with a config folder,
 * so several runs share what was saved.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Drives track 1 with the regional train (RB): 3000 m, one stop at 1500 m (stop zone 1550 to
/// 1623 m), a distant signal (Vr) at 1300 m, the stop's exit signal at 1650 m (state 2, the
/// substitute signal once the doors close), a 60 km/h limit from 1950 to 2250 m, a distant signal
/// at 2600 m and the end signal at 3000 m.
/// </summary>
public class DrivingTests
{
	/// <summary>
	/// The first test sees "Please wait" 0.5 s after btn_lvl_1 and the driving screen 2 s later, so
	/// the 2.5 s wait ends with play already running.
	/// </summary>
	static readonly string[] s_start =
	{
		"wait 0.2", "type input_loginName Alice", "click btn_login", "wait 0.4",
		"click btn_options", "wait 0.4", "click btn_trainselect2", "wait 0.4", "click btn_lvl_1", "wait 2.5"
	};
	/// <summary>
	/// After this stretch, the second test reads 105 km/h, 25 kWh consumed and the clock at 4:11.
	/// </summary>
	static readonly string[] s_fullThrottle40s = { "press btn_drive 0.26", "wait 0.1", "release", "wait 40" };
	/// <summary>
	/// Coasts at 0.07 and then brakes at 0.07, timed so that the train comes to rest inside the
	/// stop zone. The stop test finds it at 1561.76 m, so a change to the 21.8 s or 2.5 s wait
	/// moves that spot.
	/// </summary>
	static readonly string[] s_coastAndBrakeAtTheStation =
	{
		"press btn_drive 0.07", "wait 0.1", "release", "wait 21.8",
		"press btn_brake 0.07", "wait 0.1", "release", "wait 2.5"
	};
	/// <summary>
	/// Answers the "Vigilant" request that the hints test sees, then waits 20 s for the train to
	/// stand still before dumping its place and the screen.
	/// </summary>
	static readonly string[] s_wachsamAndStop = { "click btn_pzbWachsam", "wait 20", "find Train", "screen" };
	/// <summary>
	/// Opens the doors, keeps them open 10.5 s and closes them. The exit signal at 1650 m changes
	/// only after the closing.
	/// </summary>
	static readonly string[] s_doors = { "click btn_doors", "wait 10.5", "click btn_doors", "wait 0.5" };
	/// <summary>
	/// Holds Befehl for 4 s to pass the exit signal showing the substitute signal. It then drives
	/// on, answers Vigilant again, and brakes so the trip ends at the end signal.
	/// </summary>
	static readonly string[] s_befehlAndOnToTheEnd =
	{
		"press btn_pzbBefehl", "wait 4", "release",
		"press btn_drive 0.07", "wait 0.1", "release", "wait 60", "press btn_drive 0.26", "wait 0.1", "release", "wait 15",
		"press btn_drive 0.07", "wait 0.1", "release", "wait 6", "click btn_pzbWachsam", "wait 10.5",
		"press btn_brake 0.07", "wait 0.1", "release", "wait 14"
	};
	static readonly string[] s_releaseBrakeFullThrottle = { "press btn_brake 0.26", "wait 0.1", "release", "press btn_drive 0.26", "wait 0.1", "release" };

	/// <summary>
	/// Concatenates the stretches in the given order and runs them all in one game.
	/// </summary>
	static string Drive(params string[][] a_parts) { return Game.Run("", a_parts.SelectMany(p => p).ToArray()); }

	static string[] Screens(string a_output) { return a_output.Split("== screen"); }

	[Fact]
	public void TrainAndLevelButtonsSelectLockedLevelsStayLockedThenPlayStarts()
	{
		string output = Game.Run("",
			"wait 0.2", "type input_loginName Alice", "click btn_login", "wait 0.4",
			"click btn_options", "wait 0.4", "click btn_trainselect2", "wait 0.4", "find pic_trainSelector",
			"click btn_lvl_3", "wait 0.4", "find pic_levelSelector", "find pic_lock_3", "screen",
			"click btn_lvl_1", "wait 0.5", "screen", "wait 2", "screen");
		Assert.Contains("[find] pic_trainSelector active True position (1.50, 4.00, 0.00)", output);
		// Clicking the locked level 3 must leave the level selector where it was, at x 10000.
		Assert.Contains("[find] pic_levelSelector active True position (10000.00,", output);
		Assert.Contains("[find] pic_lock_3 active True", output);
		string[] screens = Screens(output);
		Assert.Contains("txt_lvl_1: Track 1\\n3 km", screens[1]);
		Assert.Contains("txt_title: Please wait", screens[2]);
		Assert.Contains("clickable: btn_pause, btn_drive", screens[3]);
		Assert.Contains("txt_clock: 4:50", screens[3]);
	}

	[Fact]
	public void LeversDriveAndBrakeWithSpeedEnergyAndClock()
	{
		string output = Drive(s_start, s_fullThrottle40s, new[] { "screen", "press btn_brake 0.07", "wait 0.1", "release", "wait 5", "screen" });
		string[] screens = Screens(output);
		Assert.Contains("txt_clock: 4:11\ntxt_routeBox: Timetable\ntxt_kwhSaved: 0\ntxt_kwhConsumed: 25\ntxt_speed: 105", screens[1]);
		// Five seconds of braking at 0.07 take the speed from 105 to 83 km/h and the clock from
		// 4:11 to 4:06. The saved counter goes from 0 to 1 while consumption stays at 25.
		Assert.Contains("txt_clock: 4:06\ntxt_routeBox: Timetable\ntxt_kwhSaved: 1\ntxt_kwhConsumed: 25\ntxt_speed: 83", screens[2]);
	}

	[Fact]
	public void MissedVigilanceStopsTheTrainFreiReleasesItThenTheSubstituteSignalWithoutBefehlAndSpeedingStopItAgain()
	{
		// Vigilant is never pressed, so after 20 s screen 1 asks for Frei. Pressing Frei and
		// waiting gives screen 2, the door hint. After the doors, the train drives off without
		// Befehl and is found at about 1655 m, past the exit signal at 1650, with screen 3 showing
		// the automatic stop. Frei and full throttle again give, after 30 s, a second stop on
		// screen 4.
		string output = Drive(s_start, s_fullThrottle40s, s_coastAndBrakeAtTheStation, new[] { "wait 20", "screen", "click btn_pzbFrei", "wait 0.5", "screen" },
			s_doors, s_releaseBrakeFullThrottle, new[] { "wait 15", "find Train", "screen", "wait 10", "click btn_pzbFrei", "wait 0.5" },
			s_releaseBrakeFullThrottle, new[] { "wait 30", "screen" });
		string[] screens = Screens(output);
		Assert.Contains("txt_hint: Please press the \"Frei\" button to release the forced brake.", screens[1]);
		Assert.Contains("txt_hint: Please push the door release button", screens[2]);
		Assert.Contains("[find] Train active True position (0.50, 1.20, 1655.", output);
		Assert.Contains("txt_hint: You have caused an automatic train stop.", screens[3]);
		Assert.Contains("txt_hint: You have caused an automatic train stop.", screens[4]);
	}

	[Fact]
	public void StopAtTheStationOpenAndCloseDoorsPassTheExitSignalWithBefehlThenFinishWithScoresUnlockAndHighscore()
	{
		string output = Drive(s_start, s_fullThrottle40s, s_coastAndBrakeAtTheStation, s_wachsamAndStop,
			new[] { "find sig_Hp_1650/hp2/flare_red_l", "find sig_Hp_1650/hp2/flare_green" }, s_doors,
			new[] { "find sig_Hp_1650/hp3/flare_red_l", "find sig_Hp_1650/hp2/flare_red_l" },
			s_releaseBrakeFullThrottle, new[] { "wait 10.8", "find gfx_befehl_1", "screen" }, s_befehlAndOnToTheEnd, new[] { "screen",
			"type input_email alice@mail.example", "click btn_contestEmail", "wait 0.5", "screen",
			"click btn_highscoresRestart", "wait 0.5", "click btn_hsTrain_2", "wait 0.4", "click btn_hsLevel_1", "wait 0.4", "screen",
			"click btn_home", "wait 0.4", "click btn_options", "wait 0.4", "find pic_lock_2" });
		string[] screens = Screens(output);
		Assert.Contains("[find] Train active True position (0.50, 1.20, 1561.76)", output);
		Assert.Contains("[find] flare_red_l active True position (4.00, 0.00, 1650.00)", output);
		Assert.Contains("[find] flare_green active False", output);
		// Right after the door_close sound, hp3's red flare is on and hp2's red flare is off.
		// Closing the doors is therefore what switches the exit signal at 1650.
		Assert.Contains("[audio] Soundbox: door_close\n[find] flare_red_l active True position (4.00, 0.00, 1650.00) rotation (0.00, 0.00, 0.00) scale (7.30, 7.30, 7.30) components\n[find] flare_red_l active False", output);
		Assert.Contains("[find] gfx_befehl_1 active True", output);
		Assert.Contains("txt_hint: Keep the \"Befehl\" button pressed", screens[2]);
		Assert.Contains("txt_title: Track passed!", screens[3]);
		// The third figure is the sum of the first two, 4,283 + 0, out of the sum of both maxima,
		// 10,000 + 10,000.
		Assert.Contains("txt_gameWinScores: 4,283 of 10,000\\n0 of 10,000\\n4,283 of 20,000", screens[3]);
		Assert.Contains("txt_contestEmail: You lead the Spring Cup!", screens[3]);
		Assert.Contains("txt_contestEmailThanks: Done!", screens[4]);
		Assert.Contains("txt_hsNames: 1.  Alice\\n\ntxt_hsScores: 4,283", screens[5]);
		Assert.Contains("[find] pic_lock_2 active False", output);
		// Keeps only the announcer lines. EndsWith checks the last five, from the stop's station
		// to the final one.
		string audio = string.Join("\n", output.Split('\n').Where(l => l.StartsWith("[audio] Announcer")));
		Assert.EndsWith("Announcer: Dorfen_en\n[audio] Announcer: next_station_end_en\n[audio] Announcer: final_station_start_en\n[audio] Announcer: Bergheim_en\n[audio] Announcer: final_station_end_en", audio);
	}

	[Fact]
	public void NameTransferCodeUnlocksStatisticsAndHighscoresAreKeptBetweenStarts()
	{
		string config = Directory.CreateTempSubdirectory("config").FullName;
		// Both runs get the same config folder, so the second start finds the profile, statistics
		// and highscore the first run saved.
		string first = Game.Run(config, "", null, new[] { s_start, s_fullThrottle40s, s_coastAndBrakeAtTheStation, s_wachsamAndStop, s_doors,
			s_releaseBrakeFullThrottle, new[] { "wait 10.8" }, s_befehlAndOnToTheEnd,
			new[] { "click btn_highscoresRestart", "wait 0.5", "click btn_home", "wait 0.4", "click btn_profile", "wait 0.4", "screen" } }.SelectMany(p => p).ToArray());
		string second = Game.Run(config, "", null, new[] { "wait 0.5", "click btn_profile", "wait 0.4", "screen",
			"click btn_statistics", "wait 0.4", "screen", "click btn_home", "wait 0.4", "click btn_home", "wait 0.4",
			"click btn_highscores", "wait 0.4", "click btn_hsTrain_2", "wait 0.4", "click btn_hsLevel_1", "wait 0.4", "screen",
			"click btn_home", "wait 0.4", "click btn_options", "wait 0.4", "find pic_lock_2" });
		// on a new device the transfer code brings the unlocks back from the server, though the tutorial was never played
		string code = Regex.Match(Game.LastScreen(first), "txt_transferCode: [0-9]{8}").Value;
		string device = Directory.CreateTempSubdirectory("config").FullName;
		// Only the GameServer folder moves to the new device folder. The new run therefore has the
		// server's records but none of the player data kept in the old config.
		Directory.Move(Path.Combine(config, "GameServer"), Path.Combine(device, "GameServer"));
		string transfer = Game.Run(device, "", null, new[] { "wait 0.2", "click btn_transferCode", "wait 0.4",
			"type input_loginName " + code.Substring(code.Length - 8), "click btn_login", "wait 0.6", "click btn_options", "wait 0.4", "find pic_lock_2" });
		Directory.Delete(config, true);
		Directory.Delete(device, true);
		Assert.Contains("[find] pic_lock_2 active False", transfer);
		Assert.NotEmpty(code);
		string[] screens = Screens(second);
		Assert.Contains("txt_title: Profile: Alice", screens[1]);
		Assert.Contains(code, screens[1]);
		Assert.Contains("txt_stat_0: 2\ntxt_stat_1: 1\ntxt_stat_2: 6\ntxt_stat_3: 0:03", screens[2]);
		Assert.Contains("txt_hsNames: 1.  Alice\\n\ntxt_hsScores: 4,283", screens[3]);
		Assert.Contains("[find] pic_lock_2 active False", second);
	}

	[Fact]
	public void TimePlayedCountsEachTripOnce()
	{
		string[] failTrip = { "press btn_drive 0.26", "wait 0.1", "release", "wait 72" };
		// Each failed trip is 72 s at full throttle, and a retry lies between them. The statistic
		// read afterwards must be 0:02.
		string output = Drive(s_start, failTrip, new[] { "click btn_retry", "wait 3" }, failTrip,
			new[] { "click btn_restart", "wait 0.5", "click btn_profile", "wait 0.4", "click btn_statistics", "wait 0.4", "screen" });
		Assert.Contains("txt_stat_3: 0:02", Game.LastScreen(output));
	}

	[Fact]
	public void RunningThroughAStopFailsTheTrip()
	{
		// Full throttle for 80 s carries the train through the stop at 1500 m without stopping.
		string output = Drive(s_start, s_fullThrottle40s, new[] { "wait 40", "screen" });
		Assert.Contains("txt_gameOver: Please stop at this station next time!", Screens(output)[1]);
	}

	[Fact]
	public void HintsAndSmileyAppearWhenTheirSituationsArise()
	{
		// Screens 1 and 2 come 20 s and 40 s into full throttle. Screen 3 comes after 12 s
		// coasting, with the limit ahead at km 2.0. Screen 4 comes 9.8 s later with the Vigilant
		// request. Screen 5, from s_wachsamAndStop, comes after the braking.
		string output = Drive(s_start, new[] { "press btn_drive 0.26", "wait 0.1", "release", "wait 20", "screen", "wait 20", "screen",
			"press btn_drive 0.07", "wait 0.1", "release", "wait 12", "screen", "wait 9.8", "screen", "press btn_brake 0.07", "wait 0.1", "release", "wait 2.5" }, s_wachsamAndStop);
		string[] screens = Screens(output);
		Assert.Contains("txt_hint: <color=\"green\">Energy Saving Hint:", screens[1]);
		Assert.Contains("txt_smiley: Great acceleration!\\nNow let it coast!", screens[2]);
		Assert.Contains("txt_smiley: Maximum 55 km/h\\nfrom km 2.0", screens[3]);
		Assert.Contains("txt_hint: Please press the \"Vigilant\" button", screens[4]);
		Assert.Contains("txt_smiley: Perfect braking!", screens[5]);
	}

	[Fact]
	public void StationAnnouncementsInTheChosenLanguage()
	{
		string output = Drive(new[] { "wait 0.2", "click btn_lngDe", "wait 0.4" }, s_start, s_fullThrottle40s, new[] { "wait 25" });
		string audio = string.Join("\n", output.Split('\n').Where(l => l.StartsWith("[audio] Announcer")));
		// Equal instead of Contains: in the first 65 s of driving, exactly these five
		// announcements must play, all with the _de suffix chosen before login.
		Assert.Equal("[audio] Announcer: welcome_de\n[audio] Announcer: Bergheim_de\n[audio] Announcer: next_station_start_de\n[audio] Announcer: Dorfen_de\n[audio] Announcer: next_station_end_de", audio);
	}
}
