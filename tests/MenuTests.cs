/*
 * Runs the main menu through long scripted sessions that begin with a shared login. They check the
 * info windows, the outgoing links, language switching, the hidden level unlock and the in-game
 * pause flow. Command constants hold several newline-separated steps and are passed to Game.Run
 * next to single steps. The second test times a short drive and a pause so that it can expect
 * exact clock and speed readings.
 */
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Several steps are held in one string, separated by newlines, so they can be passed as a
	/// single argument among the others.
	/// </summary>
	const string c_login = "wait 0.2\ntype input_loginName Alice\nclick btn_login\nwait 0.4";
	/// <summary>
	/// These five door clicks in the train window come before each click on btn_secret_unlock or
	/// btn_secret_lock.
	/// </summary>
	const string c_fiveDoorClicks = "click btn_doors\nwait 0.4\nclick btn_doors\nwait 0.4\nclick btn_doors\nwait 0.4\nclick btn_doors\nwait 0.4\nclick btn_doors\nwait 0.4";

	[Fact]
	public void InfoWindowsLinksLanguageSecretUnlockAndLockAndClose()
	{
		string output = Game.Run("", c_login,
			"click btn_tips", "wait 0.4", "screen", "click btn_home", "wait 0.4",
			"click btn_desc", "wait 0.4", "screen", "click btn_home", "wait 0.4",
			"click btn_energyComp", "wait 0.4", "screen", "click btn_home", "wait 0.4",
			"click btn_imprint", "wait 0.4", "click btn_linkStudio", "wait 0.4", "click btn_home", "wait 0.4",
			"click btn_lngDe", "wait 0.5", "click btn_privacyPolicy", "wait 0.4", "click btn_linkPrivacy", "wait 0.4", "screen",
			"click btn_home", "wait 0.4", "click btn_lngEn", "wait 0.5",
			"click btn_trainComp", "wait 0.4", "screen", c_fiveDoorClicks, "click btn_secret_unlock", "wait 0.5",
			"click btn_options", "wait 0.4", "find pic_lock_9", "click btn_home", "wait 0.4",
			"click btn_trainComp", "wait 0.4", c_fiveDoorClicks, "click btn_secret_lock", "wait 0.5",
			"click btn_options", "wait 0.4", "find pic_lock_9", "click btn_close", "wait 1", "screen");
		string[] screens = output.Split("== screen");
		Assert.Contains("txt_title: Tips\ntxt_tips: Please accelerate quickly", screens[1]);
		Assert.Contains("txt_title: About the Game", screens[2]);
		Assert.Contains("txt_title: Compare Energy Performance", screens[3]);
		Assert.Contains("[url] http://gamestudio.example\n", output);
		Assert.Contains("[url] http://gamestudio.example/privacy_de\n", output);
		Assert.Contains("txt_title: Datenschutzhinweise", screens[4]);
		Assert.Contains("txt_title: Energyefficient Trains", screens[5]);
		// pic_lock_9 is looked up once after unlocking and once after locking, so one find must
		// report it inactive and the other active.
		Assert.Contains("[find] pic_lock_9 active False", output);
		Assert.Contains("[find] pic_lock_9 active True", output);
		// Closing the game must be the last thing written, after the final screen dump.
		Assert.EndsWith("[quit]", output.TrimEnd());
	}

	[Fact]
	public void PauseResumeRetryAndRestart()
	{
		string output = Game.Run("", c_login,
			"click btn_options", "wait 0.4", "click btn_trainselect2", "wait 0.4", "click btn_lvl_1", "wait 2.5",
			"press btn_drive 0.26", "wait 0.1", "release", "wait 5", "click btn_pause", "wait 2", "screen",
			"click btn_resume", "wait 2", "screen", "wait 62", "screen",
			"click btn_retry", "wait 3", "screen", "click btn_pause", "wait 0.4", "click btn_restart", "wait 0.5", "screen");
		string[] screens = output.Split("== screen");
		// Two unpaused seconds pass between the pause dump and the resume dump. In that time the
		// clock moves from 4:46 to 4:44 and the speed rises from 15 to 21.
		Assert.Contains("txt_clock: 4:46\ntxt_title: Pause", screens[1]);
		Assert.Contains("txt_speed: 15", screens[1]);
		Assert.Contains("txt_clock: 4:44", screens[2]);
		Assert.Contains("txt_speed: 21", screens[2]);
		// After 62 more seconds the run shows Game Over. Retry resets the clock to 4:50 and leaves
		// only pause and drive clickable, and restart from the pause menu returns to the main
		// menu.
		Assert.Contains("txt_title: Game Over", screens[3]);
		Assert.Contains("txt_clock: 4:50", screens[4]);
		Assert.Contains("clickable: btn_pause, btn_drive", screens[4]);
		Assert.Contains("txt_title: Main Menu", screens[5]);
	}
}
