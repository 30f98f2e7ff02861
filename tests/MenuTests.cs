/*
 * Checks the main menu's routes in scripted runs: local progress surviving between runs that share
 * a save folder, online sign-in with its own save file, settings saved on exit from the menu or
 * the pause, and the instructions, delete, link and quit buttons.
 */
using System;
using System.IO;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayLocalLoadsTheProgressAnEarlierRunSavedThenOpensTheGarage()
	{
		string sSave = Game.NewSaveFolder();
		// The first run collects level one's star and stops past the finish. The second run reads
		// the same folder and shows level 2 unlocked with one star.
		Game.RunIn( sSave, "", Game.Then( Game.InControl, "place -46 4", "place 65 1", "wait 2.5" ) );
		string[] screens = Game.Screens( Game.RunIn( sSave, "", "PlayLocal", "ClickPlayFromPlayerSelection" ) );
		Assert.Contains( "panels: PlayerSelection", screens[1] );
		Assert.Contains( "LevelSelect (Page1, 2 unlocked, stars 1 0)", screens[2] );
	}

	[Fact]
	public void PlayOnlineSignsInFirstThenLoadsTheOnlineProgressAndSavesOnline()
	{
		string sSave = Game.NewSaveFolder();
		// The first PlayOnline only signs in and stays on MainMenu. The second opens the player
		// selection, and progress goes to a file named after the user instead of PlayerPrefs.txt.
		string[] screens = Game.Screens( Game.RunIn( sSave, "", "PlayOnline", "PlayOnline", "ClickSettings", "ExitSettings" ) );
		Assert.Contains( "panels: MainMenu", screens[1] );
		Assert.Contains( "user " + Environment.UserName + ")", screens[1] );
		Assert.Contains( "panels: PlayerSelection", screens[2] );
		Assert.True( File.Exists( Game.SaveFile( sSave, "idnet-" + Environment.UserName + ".txt" ) ) );
		Assert.False( File.Exists( Game.SaveFile( sSave, "PlayerPrefs.txt" ) ) );
	}

	[Fact]
	public void SettingsOpenAndExitSavesBackToTheMenuOrThePause()
	{
		string sSave = Game.NewSaveFolder();
		string[] screens = Game.Screens( Game.RunIn( sSave, "", Game.Then( new string[] { "ClickSettings", "ExitSettings" }, Game.Then( Game.InControl, "Pause", "ClickSettingsFromPause", "ExitSettings" ) ) ) );
		Assert.Contains( "panels: Settings", screens[1] );
		Assert.Contains( "panels: MainMenu", screens[2] );
		Assert.Contains( "panels: Settings", screens[^2] );
		Assert.Contains( "panels: Pause", screens[^1] );
		Assert.True( File.Exists( Game.SaveFile( sSave, "PlayerPrefs.txt" ) ) );
	}

	[Fact]
	public void InstructionsEscapeDeleteTheStudiosPagesAndQuit()
	{
		string sSave = Game.SaveWithUnlocked( 5 );
		// Delete on the main menu cuts the five unlocked levels back to one, as screens[5] shows.
		string sOutput = Game.RunIn( sSave, "", "ClickInstructions", "tap Escape", "tap Delete", "PlayLocal", "ClickPlayFromPlayerSelection", "ClickMoreGames", "VisitWebSite", "QuitGame", "wait 1" );
		string[] screens = Game.Screens( sOutput );
		Assert.Contains( "panels: Instructions (HomeButton)", screens[1] );
		Assert.Contains( "panels: MainMenu", screens[2] );
		Assert.Contains( "LevelSelect (Page1, 1 unlocked", screens[5] );
		Assert.Contains( "url: http://www.y8.com/?utm_source=&utm_medium=g_moregames", screens[6] );
		Assert.Contains( "url: http://www.studio-site.example", screens[7] );
		// The output ends at the quit line, so the final wait never prints a screen.
		Assert.EndsWith( "QuitGame\nquit\n", sOutput );
	}
}
