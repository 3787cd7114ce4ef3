/*
 * Checks the main menu through the host's text screens and what the game prints to the console:
 * music that toggles and persists in settings, help paging, the exit prompt, the social links and
 * the online panel. The net off command switches the network off to reach the toast paths.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The main menu's buttons line; finding it in a screen shows the main menu is back.
	/// </summary>
	const string MainMenu = "buttons: SinglePlayer OfflineMultiplayer Multiplayer Help Exit Twitter Facebook GooglePlus Music\n";

	[Fact]
	public void StartLoadsTheMenuWithMusicAndAnAd()
	{
		string screen = Program.Screen();
		Assert.StartsWith("== Multiplayer ==\nmusic: Menu on\n", screen);
		Assert.Contains(MainMenu, screen);
		Assert.Contains("[ad] interstitial", printed.ToString());
	}

	[Fact]
	public void MusicTurnsOffAndOnAndStaysOffAtTheNextStart()
	{
		Assert.Contains("music: Menu off\nsprite Music: musicOff", Do("tap Music"));
		Assert.Contains("music: Menu on\nsprite Music: musicOn", Do("tap Music"));
		Do("tap Music");
		// Restarting reads the music setting from the same per-test settings file, so the off
		// state comes back.
		Program.Start(1);
		Assert.Contains("music: Menu off\nsprite Music: musicOff", Program.Screen());
	}

	[Fact]
	public void HelpPagesWrapFromThreeToOneAndBackReturnsToTheMenu()
	{
		Assert.Contains("sprite Help1: Help1\nbuttons: NextHelp BackHelp\n", Do("tap Help"));
		Assert.Contains("sprite Help2: Help2\n", Do("tap NextHelp"));
		Assert.Contains("sprite Help3: Help3\n", Do("tap NextHelp"));
		Assert.Contains("sprite Help1: Help1\n", Do("tap NextHelp"));
		Assert.Contains(MainMenu, Do("tap BackHelp"));
	}

	[Fact]
	public void ExitOpensThePromptClosesItOrLeavesTheOnlinePanel()
	{
		Assert.Contains("text ExitQuestion: Exit the game?\nbuttons: Yes No\n", Do("tap Exit"));
		Assert.Contains("[ad] more games", printed.ToString());
		Assert.Contains(MainMenu, Do("tap No"));
		// Back with no panel open asks to exit, and back again closes that prompt.
		Assert.Contains("buttons: Yes No\n", Do("back"));
		Assert.Contains(MainMenu, Do("back"));
		Assert.Contains(MainMenu, Do("tap Multiplayer", "back"));
		Do("back", "tap Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LinksOpenTheirAddressesOrShowTheToastOffline()
	{
		Do("tap Twitter", "tap Facebook", "tap GooglePlus");
		Assert.Contains("[url] https://twitter.com/examplestudio\n", printed.ToString());
		Assert.Contains("[url] https://www.facebook.com/examplestudio\n", printed.ToString());
		Assert.Contains("[url] https://plus.google.com/", printed.ToString());
		printed.GetStringBuilder().Clear();
		Do("net off", "tap Twitter", "tap Facebook", "tap GooglePlus");
		// Each offline tap prints one toast and opens no link, so splitting on the toast text
		// gives four pieces for three taps.
		Assert.Equal(3, printed.ToString().Split("[toast] Internet Connectivity Problem!").Length - 1);
		Assert.DoesNotContain("[url]", printed.ToString());
	}

	[Fact]
	public void OnlinePanelSignsInOrShowsTheToastOffline()
	{
		Assert.Contains("buttons: SignIn\n", Do("tap Multiplayer"));
		Assert.Contains("buttons: Invite AcceptFromInbox QuickGame\n", Do("tap SignIn"));
		Assert.Contains(MainMenu, Do("back"));
		Do("tap Multiplayer", "net off");
		Assert.Contains("buttons: SignIn\n", Do("tap SignIn"));
		Assert.Contains("[toast] Internet Connectivity Problem!", printed.ToString());
	}
}
