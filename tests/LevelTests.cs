/*
 * Drives the game through scripted steps and checks the text screens it prints for level
 * selection, building level one, the locked-level guard, the camera hand-over, and pause, slow
 * motion, reset and home. screens[0] comes before the first step and screens[n] follows the nth
 * step. Game.Then appends steps to a preset such as Game.LevelOne or Game.InControl.
 */
using System.Linq;
using Xunit;

public class LevelTests
{
	[Fact]
	public void PlayFromTheGarageOpensTheLevelMenuOnThePageOfTheNewestLevelAndEscapeGoesBack()
	{
		Assert.Contains( "panels: LevelSelect (Page1, 1 unlocked", Game.Run( "PlayLocal", "ClickPlayFromPlayerSelection" )[2] );
		// Ten unlocked levels open the menu on Page2, where the newest level lies, while a single
		// unlocked level stays on Page1.
		string[] screens = Game.Screens( Game.RunIn( Game.SaveWithUnlocked( 10 ), "", "PlayLocal", "ClickPlayFromPlayerSelection", "tap Escape" ) );
		Assert.Contains( "panels: LevelSelect (Page2, 10 unlocked", screens[2] );
		Assert.Contains( "panels: PlayerSelection", screens[3] );
	}

	[Fact]
	public void PickingLevelOneBuildsItAndShowsTheInstructionsOnlyTheFirstTime()
	{
		string[] screens = Game.Run( Game.Then( Game.LevelOne, "ClickHome", "PlayLocal", "ClickPlayFromPlayerSelection", "SelectLevel 0" ) );
		Assert.Contains( "panels: Instructions (PlayButton)", screens[3] );
		Assert.Contains( "sounds: GameBGM", screens[3] );
		Assert.Contains( "bike: at (-80, 2)", screens[3] );
		// Seven cars 5.72 apart, from -38.5 to -4.18, then three stars; the whole line must match
		// up to its line break.
		Assert.Contains( "obstacles: Car (-38.5, 1), Car (-32.78, 1), Car (-27.06, 1), Car (-21.34, 1), Car (-15.62, 1), Car (-9.9, 1), Car (-4.18, 1), Star (19.7, 2.5), Star (-46, 4), Star (-17, 13.5)\n", screens[3] );
		Assert.Contains( "panels: InGame (level 01, score 0, money 0)", screens[4] );
		Assert.Contains( "panels: InGame (level 01", screens[^1] );

		screens = Game.Run( "PlayLocal", "ClickPlayFromPlayerSelection", "SelectLevel 0", "tap Escape" );
		Assert.Contains( "panels: InGame (level 01, score 0, money 0)", screens[^1] );
		Assert.Contains( "time scale: 1,", screens[^1] );
	}

	[Fact]
	public void ALockedLevelIsIgnoredAndLevelTenShowsTwoDigits()
	{
		// SelectLevel counts from zero: with ten unlocked, index 10 is locked and leaves
		// screens[3] on LevelSelect, while index 9 opens level 10, shown as two digits.
		string[] screens = Game.Screens( Game.RunIn( Game.SaveWithUnlocked( 10 ), "", "PlayLocal", "ClickPlayFromPlayerSelection", "SelectLevel 10", "SelectLevel 9" ) );
		Assert.Contains( "panels: LevelSelect", screens[3] );
		Assert.Contains( "panels: InGame (level 10,", screens[4] );
	}

	[Fact]
	public void TheCameraFliesFromTheFinishToTheRiderThenTheFirstAccelerateHandsTheBikeOver()
	{
		// The first press comes during the fly-in and hands nothing over. After three seconds the
		// camera rests on the rider at x -80, and only the second press switches it to
		// CameraTarget.
		string[] screens = Game.Run( Game.Then( Game.LevelOne, "press UpArrow", "release UpArrow", "wait 3", "press UpArrow", "place -70 20", "wait 3" ) );
		Assert.Contains( "following CameraLust", screens[4] );
		Assert.DoesNotContain( "controllable", screens[5] );
		Assert.Contains( "ready", screens[7] );
		Assert.Contains( "camera: at (-80, 6.71) following CameraLust", screens[7] );
		Assert.Contains( "controllable", screens[8] );
		Assert.Contains( "following CameraTarget", screens[8] );
		Assert.Contains( "camera: at (-70, 2.06) following CameraTarget", screens[9] );
		Assert.Contains( "camera: at (-70, 25.95) following CameraTarget", screens[10] );
	}

	[Fact]
	public void PauseResumeEscapeSlowMotionResetAndHome()
	{
		string[] screens = Game.Run( Game.Then( Game.InControl, "Pause", "Resume", "tap Escape", "tap Escape", "tap Z", "tap X", "place -46 4", "Reset", "ClickHome" ) );
		string sStart = screens[7];
		// First throws when a screen has no obstacles line, which fails the test.
		string Obstacles( string screen ) { return screen.Split( '\n' ).First( line => line.StartsWith( "obstacles:" ) ); }
		Assert.Contains( "panels: Pause", screens[8] );
		Assert.Contains( "time scale: 0,", screens[8] );
		Assert.Contains( "panels: InGame", screens[9] );
		Assert.Contains( "time scale: 1,", screens[9] );
		Assert.Contains( "panels: Pause", screens[10] );
		Assert.Contains( "panels: InGame", screens[11] );
		Assert.Contains( "time scale: 0.2,", screens[12] );
		Assert.Contains( "time scale: 1,", screens[13] );
		// Placing the bike on the star at (-46, 4) collects it. Reset and home must both bring
		// back the obstacle line of screens[7].
		Assert.DoesNotContain( "Star (-46, 4)", screens[14] );
		Assert.Contains( "panels: InGame (level 01, score 0", screens[15] );
		Assert.Contains( "bike: at (-80, 2)", screens[15] );
		Assert.DoesNotContain( "controllable", screens[15] );
		Assert.Equal( Obstacles( sStart ), Obstacles( screens[15] ) );
		Assert.Contains( "panels: MainMenu", screens[16] );
		Assert.DoesNotContain( "bike:", screens[16] );
		Assert.Equal( Obstacles( sStart ), Obstacles( screens[16] ) );
	}
}
