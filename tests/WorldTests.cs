/*
 * Plays whole levels through scripted sessions. Start builds the common prefix: log in, optionally
 * unlock the hidden levels, pick train 2 and a level. Run appends the test's own commands to that
 * prefix. The tests then drive, wait for fixed stretches and compare object states, lighting,
 * audio and scale values for tutorial, rain, night, oncoming-train and signal levels. Because
 * every check follows timed waits, the timings in each command list decide how far along the track
 * the train is when a find runs.
 */
using System.Linq;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// The unlock steps repeat the five door clicks and the secret unlock from the train window.
	/// The tests pass true for levels 2, 5 and 6 and false for levels 0 and 1.
	/// </summary>
	static string[] Start(int a_level, bool a_unlock)
	{
		string[] login = { "wait 0.2", "type input_loginName Alice", "click btn_login", "wait 0.4" };
		string[] unlock = { "click btn_trainComp", "wait 0.4", "click btn_doors", "wait 0.4", "click btn_doors", "wait 0.4",
			"click btn_doors", "wait 0.4", "click btn_doors", "wait 0.4", "click btn_doors", "wait 0.4", "click btn_secret_unlock", "wait 0.5" };
		string[] play = { "click btn_options", "wait 0.4", "click btn_trainselect2", "wait 0.4", "click btn_lvl_" + a_level, "wait 2.5" };
		// An empty array keeps the prefix as login plus play when no unlock is asked for.
		return login.Concat(a_unlock ? unlock : new string[0]).Concat(play).ToArray();
	}

	static string Run(int a_level, bool a_unlock, params string[] a_commands) { return Game.Run("", Start(a_level, a_unlock).Concat(a_commands).ToArray()); }

	[Fact]
	public void TutorialStepsFingerAutomaticLeverAndRouteBoxHighlight()
	{
		// Starting the tutorial changes its title from the welcome text to Start and shows the
		// finger. After a short drive press and eight seconds, the drive lever is found at y
		// -10.55, and the timetable step follows.
		string output = Run(0, false, "screen", "click btn_tutorial", "wait 0.5", "screen", "find pic_finger",
			"press btn_drive 0.1", "wait 0.1", "release", "wait 8", "find lever_drive", "wait 3", "screen",
			"find pic_fahrplanHighlight", "wait 0.5", "find pic_fahrplanHighlight", "click btn_fahrplan", "wait 0.5",
			"find gui_routeBox_0", "find pic_fahrplanHighlight", "click btn_tutorial", "wait 5", "screen");
		string[] screens = output.Split("== screen");
		Assert.Contains("txt_tutorialTitle: Welcome to the tutorial", screens[1]);
		Assert.Contains("txt_tutorialTitle: Start", screens[2]);
		Assert.Contains("[find] pic_finger active True position (-10.50, -12.00, -6.31)", output);
		Assert.Contains("[find] lever_drive active True position (0.00, -10.55, 0.00)", output);
		Assert.Contains("txt_tutorialTitle: Timetable", screens[3]);
		// The highlight is inactive at first and active half a second later. After the timetable
		// click, the route box is inactive and the highlight is off again.
		Assert.Contains("[find] pic_fahrplanHighlight active False position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) components\n[find] pic_fahrplanHighlight active True", output);
		Assert.Contains("[find] gui_routeBox_0 active False position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) components\n[find] pic_fahrplanHighlight active False", output);
		Assert.Contains("txt_tutorialTitle: Topography Graph", screens[4]);
	}

	[Fact]
	public void RainLevelWithStormSplashesAndNoRainInTheTunnel()
	{
		string output = Run(6, true, "find Main Camera", "find Sun", "find rain", "find Storm",
			"press btn_drive 0.26", "wait 0.1", "release", "wait 27.3", "find splash(Clone)", "wait 0.06", "find Sun", "wait 0.06", "find Sun",
			"wait 0.06", "find Sun", "wait 0.06", "find Sun", "wait 24.5", "find rain", "find Storm", "wait 6", "find rain");
		// At start the camera uses the rain skybox, and the Sun has intensity 0.8 and culling mask
		// -1. One of the four Sun finds taken 0.06 seconds apart after the splash must report mask
		// 16777215.
		Assert.Contains("[find] Main Camera active True position (0.00, 2.70, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) components Camera Skybox skybox sky_rain", output);
		Assert.Contains("[find] Sun active True position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) components Light intensity 0.8 mask -1", output);
		Assert.Contains("[audio] rain: rain", output);
		Assert.Contains("mask 16777215", output);
		Assert.Contains("[audio] Storm: thunder", output);
		Assert.Contains("[find] splash(Clone) active True", output);
		// After 24.5 more seconds the rain and the storm are inactive. Six seconds later the rain
		// is active again, at a z starting with 12, and its components are listed last.
		Assert.Contains("[find] rain active False", output);
		Assert.Contains("[find] Storm active False", output);
		Assert.EndsWith("components ParticleEmitter rainscript AudioSource PlaySoundOnActivation", output.TrimEnd());
		Assert.Contains("[find] rain active True position (0.50, 9.20, 12", output);
	}

	[Fact]
	public void NightLevelChangesSkyLightAndScenery()
	{
		string output = Run(5, true, "screen", "find Main Camera", "find Sun", "find headlights", "find tree", "find lamp", "find sign");
		// The night level shows a dark blue ambient colour, the night skybox, light intensity 0.4
		// with mask 4096 and headlights on. Its tree has no components, and the fake_light and
		// alpha_night materials appear.
		Assert.Contains("ambient RGBA(0.100, 0.100, 0.250, 1.000)", output);
		Assert.Contains("skybox sky_night", output);
		Assert.Contains("Light intensity 0.4 mask 4096", output);
		Assert.Contains("[find] headlights active True", output);
		Assert.Contains("[find] tree active True position (8.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) components\n", output);
		Assert.Contains("material fake_light", output);
		Assert.Contains("material alpha_night", output);

		// Day level 1 is the comparison. It has a grey ambient colour, sky_day_1, headlights off,
		// a tree drawn by a LineRenderer, and no lamp.
		output = Run(1, false, "screen", "find Main Camera", "find headlights", "find tree", "find lamp");
		Assert.Contains("ambient RGBA(0.500, 0.500, 0.500, 1.000)", output);
		Assert.Contains("skybox sky_day_1", output);
		Assert.Contains("[find] headlights active False", output);
		Assert.Contains("components LineRenderer material tree", output);
		Assert.Contains("[find] lamp: none", output);
	}

	[Fact]
	public void OncomingTrainStartsAtItsDistanceAndMovesAlongTheRail()
	{
		// After thirty seconds of driving, the oncoming train and its sound appear. The finds
		// report OtherTrain both inactive and active.
		string output = Run(2, true, "press btn_drive 0.26", "wait 0.1", "release", "wait 30", "find OtherTrain", "wait 5", "find OtherTrain",
			"wait 5", "find wagon_0", "wait 5", "find wagon_0");
		Assert.Contains("[find] OtherTrain active False", output);
		Assert.Contains("[find] OtherTrain active True", output);
		Assert.Contains("[audio] other_train_sound(Clone): other_train", output);
		string[] wagon = output.Split('\n').Where(l => l.StartsWith("[find] wagon_0")).ToArray();
		Assert.Contains("rotation (0.00, 180.00, 0.00)", wagon[0]);
		// z is the third number of the position, cut at the closing parenthesis.
		float z0 = float.Parse(wagon[0].Split(", ")[2].Split(')')[0]), z1 = float.Parse(wagon[1].Split(", ")[2].Split(')')[0]);
		Assert.InRange(z0, 2600f, 2750f);
		// wagon_0 faces the other way and sits between z 2600 and 2750. Five seconds later its z
		// is 100 lower, so it moves toward smaller z at 20 units per second.
		Assert.Equal(100f, z0 - z1, 0);
	}

	[Fact]
	public void SignalLightsShowTheirStateCrossingsFlashFlaresShrinkAsTheTrainNearsAndPShowsTheFrameRate()
	{
		string output = Run(1, false, "find sig_Hp_50/hp1/flare_green", "find sig_Hp_50/hp0/flare_red_l", "find sig_Vr_1300/vr0/flare_yellow0", "find bue0",
			"press btn_drive 0.26", "wait 0.1", "release", "wait 45", "find bue1", "wait 0.5", "find bue1",
			"wait 12", "find Main Camera", "find sig_Vr_1300/vr0/flare_yellow0", "key p", "wait 3.1", "screen");
		// Before driving, hp1's green flare is on at z 50 with scale 5.01 and the red flare is
		// off. The yellow flare at z 1300 has scale 8.
		Assert.Contains("[find] flare_green active True position (4.00, 0.00, 50.00) rotation (0.00, 0.00, 0.00) scale (5.01, 5.01, 5.01)", output);
		Assert.Contains("[find] flare_red_l active False position (4.00, 0.00, 50.00)", output);
		Assert.Contains("[find] flare_yellow0 active True position (4.00, 0.00, 1300.00) rotation (0.00, 0.00, 0.00) scale (8.00, 8.00, 8.00)", output);
		Assert.Contains("[find] bue0 active True position (4.00, 0.00, 800.00)", output);
		string[] bue = output.Split('\n').Where(l => l.StartsWith("[find] bue1")).ToArray();
		// The two bue1 finds half a second apart differ in active state, so the crossing lights
		// flash.
		Assert.NotEqual(bue[0].Contains("active True"), bue[1].Contains("active True"));
		Assert.Contains("[find] Main Camera active True position (0.50, 2.70, 1226.40)", output);
		// With the camera at z 1226.40, the same yellow flare has shrunk from scale 8 to 6.42.
		Assert.Contains("[find] flare_yellow0 active True position (4.00, 0.00, 1300.00) rotation (0.00, 0.00, 0.00) scale (6.42, 6.42, 6.42)", output);
		// Key p turns on the frame display, which reads 50 after more than three seconds.
		Assert.Contains("fps: 50", output);
	}
}
