/*
 * Drives the classic scene with scripted commands and checks the text it prints, in German by
 * default and in English after SetLanguage. Most tests go through Game.Run, which takes the scene
 * argument and the commands and returns all output as one string that Screens cuts apart. The
 * later tests instead start a GameServer.Server, reset the shared Global state and the web-player
 * fields through Classic, and then feed commands with Stage.Run in several batches. Between
 * batches they change Global or read components directly, which a single Game.Run call cannot do.
 * Each of these tests stops its own server at the end.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The classic scene, run as the web player.
/// </summary>
public class ClassicTests
{
	/// <summary>
	/// The German label of the options button, given as a button command.
	/// </summary>
	const string c_options = "button Optionen";

	/// <summary>
	/// Piece 0 is everything before the first dump, so screens[1] belongs to the first "screen"
	/// command and each later index to the next one in order.
	/// </summary>
	static string[] Screens(string a_output) { return a_output.Split("== screen"); }

	[Fact]
	public void MenusOptionsTrainSelectWeatherTipsDescriptionEnergyComparisonAndCredits()
	{
		// After the login, screen 1 is the main menu and screen 2 the credits opened by key c.
		// Every later dump is followed by "button Zurück", which leads back to the options.
		// Screens 3 to 9 are therefore the options, the train select after RB, the weather after
		// the slider is set to 0.5, the tips, the long description, the energy comparison, and the
		// options again after SetLanguage en.
		string output = Game.Run("classic --web", "wait 0.2", "text Bert", "button Ok", "wait 0.1", "screen",
			"key c", "wait 0.1", "screen", "button Zurück", "wait 0.1",
			c_options, "wait 0.1", "screen", "button Zugauswahl", "wait 0.1", "button RB", "wait 0.1", "screen",
			"button Zurück", "wait 0.1", "button Wetter", "wait 0.1", "slide 0.5", "wait 0.1", "screen", "find Main Camera",
			"button Zurück", "wait 0.1", "button Tipps", "wait 0.1", "screen",
			"button Zurück", "wait 0.1", "button Ausführliche Beschreibung", "wait 0.1", "screen",
			"button Zurück", "wait 0.1", "button Energievergleich", "wait 0.1", "screen",
			"button Zurück", "wait 0.1", "send MainMenuGUI SetLanguage en", "wait 0.1", "screen");
		string[] screens = Screens(output);
		Assert.Contains("gui window \"Hauptmenü\"\ngui   button [Starte Spiel]", screens[1]);
		Assert.Contains("gui window \"Credits\"", screens[2]);
		Assert.Contains("gui   button [Zugauswahl]\ngui   button [Wetter]", screens[3]);
		Assert.Contains("gui   button [Energievergleich]", screens[3]);
		Assert.Contains("gui   button [[ RB ]]", screens[4]);
		Assert.Contains("fog 0.010", screens[5]);
		Assert.Contains("skybox sky_blend _Blend=0.71", output);
		Assert.Contains("gui   label Regen\ngui   slider 0.50", screens[5]);
		Assert.Contains("gui window \"Tipps\"\ngui   label So fahren Sie Energie sparend:", screens[6]);
		Assert.Contains("gui window \"Ausführliche Beschreibung\"", screens[7]);
		Assert.Contains("gui   texture energy_compare", screens[8]);
		Assert.Contains("gui window \"Options\"", screens[9]);
		Assert.DoesNotContain("Energy Comparison", screens[9]);
	}

	[Fact]
	public void HighscoresByTrainComeFromTheServerAndSwitchingTrainsReloadsThem()
	{
		// Before the commands run, the callback gets the server's address and stores two scores
		// through highscore.php: Ute on train 0 and Udo on train 2. It returns what the second Get
		// gave.
		string output = Game.Run("classic --web", url =>
		{
			Game.Get(url + "/highscore.php?score=44.5&scorekg=26.26&name=Ute&train=0");
			return Game.Get(url + "/highscore.php?score=12.25&scorekg=7.23&name=Udo&train=2");
		},
			"wait 0.2", "button Ok", "wait 0.1", "button Highscore", "wait 0.2", "screen",
			"button RB", "wait 0.2", "screen");
		string[] screens = Screens(output);
		// The first table, opened with no train chosen, shows Ute in row 1. Udo, stored with
		// train=2, is expected only after RB is clicked.
		Assert.Contains("gui   label 1. \ngui   label Ute\ngui   label 44.5\ngui   label 26.26", screens[1]);
		Assert.Contains("gui   label Udo\ngui   label 12.25\ngui   label 7.23", screens[2]);
		Assert.Contains("gui   label 100 kWh", screens[2]);
	}

	[Fact]
	public void TheStandaloneBuildShowsAnEmptyHighscoreTableWhenItsAddressCannotBeAsked()
	{
		string output = Game.Run("classic", "wait 0.2", "button Highscore", "wait 0.2", "screen");
		Assert.DoesNotContain("[exception]", output);
		Assert.Contains("gui window \"Highscore\"", output);
		// Row 1 with an empty name label shows that the table is still built when no entry
		// arrives.
		Assert.Contains("gui   label 1. \ngui   label \n", output);
	}

	[Fact]
	public void PlayCountsDownPausesWithEscapeRunsOutOfTimeAndPlaysAgain()
	{
		// Screen 1 is taken 10 s into the trip. Screen 2 comes one second into the pause, with
		// only the last clock digit moved from 1 to 0. Screen 3 is taken after escape resumes and
		// 240 s pass, so the time has run out. Screen 4 follows "Nochmal spielen" and shows the
		// name field again.
		string output = Game.Run("classic --web", "wait 0.2", "button Ok", "wait 0.1", "button Starte Spiel", "wait 10", "screen",
			"key escape", "wait 1", "screen", "key escape", "wait 240", "screen", "button Nochmal spielen", "wait 0.1", "screen");
		string[] screens = Screens(output);
		Assert.Contains("hud_time_0: 3\nhud_time_1: 5\nhud_time_2: 1", screens[1]);
		Assert.Contains("gui   button [Spiel neustarten]", screens[2]);
		Assert.Contains("hud_time_0: 3\nhud_time_1: 5\nhud_time_2: 0", screens[2]);
		Assert.Contains("gui   label Sie waren leider zu spät. Versuchen Sie es nochmal!", screens[3]);
		Assert.Contains("hud_time_3: -", screens[3]);
		Assert.Contains("gui   field [Berthold Bahn]", screens[4]);
	}

	[Fact]
	public void ThePageSetsTheLanguageOfTextsAndHudLogo()
	{
		// hud_logo is looked up once before and once after SetLanguage en. Its enabled True line
		// therefore comes from the German start, and its False line comes after the switch, when
		// hud_logo_en is on.
		string output = Game.Run("classic --web", "wait 0.2", "find hud_logo", "send MainMenuGUI SetLanguage en", "wait 0.1",
			"find hud_logo", "find hud_logo_en", "text Bert", "button Ok", "wait 0.1", "screen");
		Assert.Contains("[external] RequestLanguage()", output);
		Assert.Contains("texture hud_logo enabled True", output);
		Assert.Contains("texture hud_logo enabled False", output);
		Assert.Contains("texture hud_logo_en enabled True", output);
		Assert.Contains("gui   button [Start Game]", output);
	}

	/// <summary>
	/// Starts the classic scene as a web player whose data path is a_server's address, so the
	/// scene's requests go to that server. The Global fields are static, so they are reset here;
	/// otherwise they would keep what an earlier test in the same process left in them.
	/// </summary>
	static StringWriter Classic(GameServer.Server a_server)
	{
		return Stage.Start("classic", () =>
		{
			Engine.isWebPlayer = true;
			Engine.dataPath = a_server.Url;
			Global.language = "de";
			Global.gameStatus = Global.eGameStatus.MENU;
			Global.currentSpeed = Global.currentPower = 0f;
			Global.automaticTrainStop = false;
		});
	}

	[Fact]
	public void AnEmptyLoginNameBecomesPlayer()
	{
		GameServer.Server server = new GameServer.Server().Start();
		StringWriter output = Classic(server);
		// "text" is given no name, so the login goes ahead with an empty name field.
		Stage.Run("wait 0.2", "text", "button Ok", "wait 0.1");
		// the classic scene holds no train, so the test ends the trip as the train would
		Global.gameStatus = Global.eGameStatus.FINISH;
		Stage.Run("wait 0.2");
		Assert.Equal("player", server.Entries[0].Name);
		server.Stop();
	}

	[Fact]
	public void LeverButtonMovesLeverAndStickNeedlesFollowSpeedAndPowerSifaButtonShowsItsStates()
	{
		GameServer.Server server = new GameServer.Server().Start();
		StringWriter output = Classic(server);
		Stage.Run("wait 0.2", "button Ok", "wait 0.1", "press btn_lever 0.25", "wait 0.1", "release",
			"find btn_lever", "find lever", "find btn_sifa");
		// With speed 20 and power -3000, the needles are expected at 65.96 and 45 degrees of
		// rotation.
		Global.currentSpeed = 20f;
		Global.currentPower = -3000f;
		Stage.Run("wait 0.1", "find needle_speed", "find needle_power", "press btn_sifa", "wait 0.1", "find btn_sifa", "release");
		// the lever was touched, so GuiControls counts the trip time too and it runs twice as fast
		Stage.Run("button Starte Spiel", "wait 15.6", "find btn_sifa", "press btn_sifa", "wait 0.02", "find btn_sifa", "release", "wait 0.1", "find btn_sifa");
		string text = output.ToString();
		Assert.Contains("[find] btn_lever active True position (0.00, -2.76, 0.00)", text);
		Assert.Contains("[find] lever active True position (0.00, -3.47, 0.00)", text);
		Assert.Contains("btn_sifa active True position (0.00, 2.40, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) components BoxCollider MeshRenderer material btn_state_0", text);
		Assert.Contains("[find] needle_speed active True position (0.00, 2.40, 0.00) rotation (0.00, 0.00, 65.96)", text);
		Assert.Contains("[find] needle_power active True position (0.00, 2.40, 0.00) rotation (0.00, 0.00, 45.00)", text);
		Assert.Contains("material btn_state_1\n", text);
		Assert.Contains("material btn_state_2\n", text);
		Assert.Contains("material btn_state_3\n", text);
		// The last find, after the press and release near the end of the 15.6 s wait, must show
		// btn_sifa back in state 0.
		Assert.EndsWith("material btn_state_0", text.TrimEnd());
		// an automatic stop puts the lever back to the middle, zero input
		Global.automaticTrainStop = true;
		Stage.Run("wait 0.1", "find btn_lever");
		// After the stop, the lever input is read straight from the component and must be zero.
		Assert.Equal(0f, Object.FindObjectOfType<GuiControls>().GetLeverInput());
		Assert.Contains("[find] btn_lever active True position (0.00, -4.91, 0.00)", output.ToString());
		server.Stop();
	}

	[Fact]
	public void SifaMustBePressedWithinTheReactionTimeOrTheTrainStops()
	{
		GameServer.Server server = new GameServer.Server().Start();
		Classic(server);
		SiFa sifa = Object.FindObjectOfType<SiFa>();
		Stage.Run("wait 0.2", "button Ok", "wait 0.1", "button Starte Spiel", "wait 0.1");
		// the classic scene holds no train, so the test sets the speed the train would have
		Global.currentSpeed = 10f;
		// At speed 10 the SiFa is not yet waiting after 29 s, but is by 31 s. A click clears it,
		// and 31 s later it waits again. Only after 10 further seconds without a press does
		// automaticTrainStop turn true.
		Stage.Run("wait 29");
		Assert.False(sifa.IsWaitingForInput());
		Stage.Run("wait 2");
		Assert.True(sifa.IsWaitingForInput());
		Stage.Run("click btn_sifa", "wait 0.02");
		Assert.False(sifa.IsWaitingForInput());
		Stage.Run("wait 31");
		Assert.True(sifa.IsWaitingForInput());
		Assert.False(Global.automaticTrainStop);
		Stage.Run("wait 10");
		Assert.True(Global.automaticTrainStop);
		server.Stop();
	}

	[Fact]
	public void EveryWindowShowsItsTextsInGermanAndEnglish()
	{
		// Each language gets a fresh server and scene, so nothing from the first pass carries into
		// the second.
		foreach (string lng in new[] { "de", "en" })
		{
			GameServer.Server server = new GameServer.Server().Start();
			StringWriter output = Classic(server);
			Stage.Run("send MainMenuGUI SetLanguage " + lng, "wait 0.1", "screen", "text Bert", "button Ok", "wait 0.1", "screen",
				"button " + LNG.Get("MENU_BT_OPTIONS"), "wait 0.1");
			// Each window is opened from the options, dumped, and closed again with the back
			// button, so every window starts from the same menu.
			foreach (string window in new[] { "MENU_BT_TRAINSELECT", "MENU_BT_WEATHER", "MENU_BT_TIPPS", "MENU_BT_LONG_DESCRIPTION", "MENU_BT_ENERGYCOMPARE" })
				Stage.Run("button " + LNG.Get(window), "wait 0.1", "screen", "button " + LNG.Get("MENU_BT_BACK"), "wait 0.1");
			Stage.Run("button " + LNG.Get("MENU_BT_BACK"), "wait 0.1", "button " + LNG.Get("MENU_BT_HIGHSCORE"), "wait 0.2", "screen",
				"button " + LNG.Get("MENU_BT_BACK"), "wait 0.1", "button " + LNG.Get("MENU_BT_STARTGAME"), "wait 1", "key escape", "wait 0.1", "screen", "key escape");
			// the classic scene holds no train, so the test ends the trip as the train would
			Global.gameStatus = Global.eGameStatus.FINISH;
			Stage.Run("wait 0.2", "screen");
			string text = output.ToString();
			Assert.DoesNotContain("not found", text);
			// The dump prints a line break inside a label as a backslash followed by n, hence the
			// doubled backslash in the expected text.
			Assert.Contains("de" == lng ? "gui   label Sie haben 250 kWh und 147.5 kg CO₂ im Vergleich zu einer\\nnicht effizienten Fahrt eingespart." : "gui   label You saved 250 kWh and 147.5 kg CO₂ in comparison to\\na non efficient trip.", text);
			server.Stop();
		}
	}
}
