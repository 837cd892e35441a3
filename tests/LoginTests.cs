/*
 * Drives the login window through scripted commands and checks the screen dumps and the global
 * player state that result. Some tests run a whole session with Game.Run and split its text output
 * at each screen marker. Others start scene 0 with Stage.Start and a setup action that seeds
 * Global and PlayerPrefs before the scene reads them. Tests that need an account start a
 * GameServer.Server, register through account.php, and stop the server when they finish.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LoginTests
{
	[Fact]
	public void NewNameRegistersTakenNameIsRefusedEmptyNameDoesNothing()
	{
		// The setup lambda registers a name on the test server before the scene starts, so typing
		// that same name later must hit the in-use check. The first click on btn_login is made
		// with the name field empty and only leaves the login title showing.
		string output = Game.Run("", url => Game.Get(url + "/account.php?name=Alice"),
			"wait 0.2", "click btn_login", "wait 0.4", "screen",
			"type input_loginName Alice", "click btn_login", "wait 0.4", "screen",
			"type input_loginName Bob", "click btn_login", "wait 0.4",
			"click btn_profile", "wait 0.4", "screen",
			"click btn_lngDe", "wait 0.5", "screen");
		// Splitting at the screen marker leaves the text before the first dump in screens[0], so
		// screens[1] holds the first dump, screens[2] the second, and so on.
		string[] screens = output.Split("== screen");
		Assert.Contains("txt_title: Please enter your name", screens[1]);
		Assert.Contains("txt_loginCaption: <color=\"red\">Name already in use!</color>", screens[2]);
		Assert.Contains("txt_title: Profile: Bob", screens[3]);
		// Once logged in, the profile must show an eight-digit transfer code and no longer offer
		// the button for entering one.
		Assert.Matches("txt_transferCode: [0-9]{8}", screens[3]);
		Assert.DoesNotContain("btn_transferCode", screens[3]);
		Assert.Contains("txt_title: Hauptmenü", screens[4]);
	}

	[Fact]
	public void ContestRulesOpenFromTheLoginWindowAndHomeLeadsBackToIt()
	{
		// The find step after returning home checks that the name field is active again. The
		// language is then switched on the login window itself, so the rules reopen in German.
		string output = Game.Run("", "wait 0.2", "click btn_contestReadMore", "wait 0.4", "screen", "click btn_home", "wait 0.4", "screen", "find input_loginName",
			"click btn_lngDe", "wait 0.4", "click btn_contestReadMore", "wait 0.4", "screen");
		string[] screens = output.Split("== screen");
		Assert.Contains("txt_title: Competition Rules", screens[1]);
		Assert.Contains("txt_contestRulesReadMore: The competition is open to all natural persons", screens[1]);
		Assert.Contains("txt_title: Please enter your name", screens[2]);
		Assert.DoesNotContain("txt_contestRulesReadMore", screens[2]);
		Assert.Contains("[find] input_loginName active True", output);
		Assert.Contains("txt_title: Wettbewerb Regeln", screens[3]);
		Assert.Contains("txt_contestRulesReadMore: Teilnahmeberechtigt sind alle natürlichen Personen", screens[3]);
	}

	[Fact]
	public void SavedNameAndCodeLogInByThemselvesAndAWrongPairDoesNot()
	{
		GameServer.Server server = new GameServer.Server().Start();
		string code = Game.Get(server.Url + "/account.php?name=Dora");
		// The first pass uses the code the server issued for the name and the second pass uses a
		// different one. Each pass restarts scene 0 with the saved name and code written to
		// PlayerPrefs before the scene runs.
		foreach (string pair in new[] { code, "00000000" })
		{
			Stage.Start("0", () =>
			{
				Global.webPath = server.Url;
				// With playerName cleared, the outcome depends only on the automatic login from
				// the saved pair.
				Global.playerName = string.Empty;
				PlayerPrefs.SetString(Global.prefPlayerName, "Dora");
				PlayerPrefs.SetString(Global.prefPlayerCode, pair);
			});
			Stage.Run("wait 0.2", "screen");
			Assert.Equal(code == pair ? "Dora" : string.Empty, Global.playerName);
			Assert.Equal(code == pair ? "Main Menu" : "Please enter your name", Stage.Find("txt_title").GetComponent<TextMesh>().text);
		}
		server.Stop();
	}

	[Fact]
	public void WithTheServerUnreachableThePlayerStillGetsIn()
	{
		GameServer.Server server = new GameServer.Server().Start();
		// The server is stopped right after it starts, so its Url reaches nothing and the login
		// request fails, yet the typed name must still be accepted.
		server.Stop();
		StringWriter output = Stage.Start("0", () =>
		{
			Global.webPath = server.Url;
			Global.playerName = string.Empty;
		});
		Stage.Run("wait 0.2", "type input_loginName Eve", "click btn_login", "wait 0.4", "screen");
		Assert.Equal("Eve", Global.playerName);
		Assert.Contains("txt_title: Main Menu", output.ToString());
	}
}
