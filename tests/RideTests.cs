/*
 * Checks riding rules on level one after the Game.InControl preset, whose last screen is
 * screens[7]: accelerating and braking, flips and stunts paid in the air, crashing when landing
 * during a stunt, finishing while keeping the best stars, the one-time stop bonus, and the barrel
 * that comes when the bike sits still. Bike reads positions from a screen's bike line.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class RideTests
{
	// The body's place, then the rear wheel's.
	static float[] Bike( string screen )
	{
		// If the bike line is missing, every group is empty and float.Parse throws, which fails
		// the test. The invariant culture keeps the decimal point the same on every machine.
		Match match = Regex.Match( screen, @"bike: at \((\S+), (\S+)\) angle \S+, rear wheel at \((\S+), (\S+)\)" );
		float[] place = new float[4];
		for( int i = 0; i < 4; i++ ) place[i] = float.Parse( match.Groups[i + 1].Value, CultureInfo.InvariantCulture );
		return place;
	}

	[Fact]
	public void AccelerateSpinsTheRearWheelWithTheEnginesPitchAndBrakeLightsTheTailAndRaisesDust()
	{
		string[] screens = Game.Run( Game.Then( Game.InControl, "press UpArrow", "wait 1", "release UpArrow", "press DownArrow", "wait 0.1" ) );
		Assert.Contains( "spin -60", screens[9] );
		Assert.Contains( "BikeMove (pitch 1.07)", screens[9] );
		Assert.Contains( "spin 0, controllable, tail light on, dust", screens[^1] );
	}

	[Theory]
	[InlineData( "LeftArrow", "BackFlip" )]
	[InlineData( "RightArrow", "FrontFlip" )]
	public void AFullTurnInTheAirPaysOneFlip( string key, string popup )
	{
		// At y 20 the bike is in the air, and holding the key for one second turns it once in
		// full, worth 100.
		string[] screens = Game.Run( Game.Then( Game.InControl, "place -70 20", "press " + key, "wait 1" ) );
		Assert.Contains( "score 100, money 0, " + popup + ")", screens[^1] );
	}

	[Fact]
	public void AStuntInTheAirPlaysOnTheRiderThenPaysAndShowsItsPopup()
	{
		string[] screens = Game.Run( Game.Then( Game.InControl, "place -70 20", "tap Keypad1", "wait 1.2" ) );
		Assert.Contains( "rider ChristIn", screens[^2] );
		Assert.Contains( "score 100, money 0, Christ)", screens[^1] );
		Assert.Contains( "rider ChristOut", screens[^1] );
	}

	[Fact]
	public void LandingDuringAStuntCrashesTheBikeApartThenTheLevelFails()
	{
		string[] screens = Game.Run( Game.Then( Game.InControl, "place -70 20", "tap Keypad2", "place -70 2", "wait 0.5", "wait 3", "ClickHome" ) );
		string sCrash = screens[^3];
		float[] place = Bike( sCrash );
		Assert.Contains( "crashed", sCrash );
		Assert.Contains( "Crash", sCrash );
		Assert.DoesNotContain( "Christ", sCrash );
		// The rear wheel must not sit 1.2 left of the body, compared to one decimal place, which
		// shows the parts have come apart.
		Assert.NotEqual( -1.2f, place[2] - place[0], 1 );
		Assert.Contains( "panels: LevelFail", screens[^2] );
		Assert.Contains( "panels: MainMenu", screens[^1] );
	}

	[Fact]
	public void StoppingPastTheFinishCompletesTheLevelAndKeepsTheBestStars()
	{
		string[] screens = Game.Run( Game.Then( Game.InControl, "place -46 4", "place 65 1", "wait 2.5", "ClickHome", "PlayLocal", "ClickPlayFromPlayerSelection",
			"SelectLevel 0", "wait 3", "press UpArrow", "release UpArrow", "place 65 1", "wait 2.5", "ClickHome", "PlayLocal", "ClickPlayFromPlayerSelection" ) );
		// The second pass replays level one without the star and still finishes. screens[^1] keeps
		// stars 1 0, so a worse result does not replace the best one.
		Assert.Contains( "StarCollect", screens[8] );
		Assert.Contains( "fireworks: on", screens[9] );
		Assert.Contains( "Cheer", screens[9] );
		Assert.Contains( "score 0, money 0)", screens[9] );
		Assert.Contains( "panels: LevelComplete", screens[10] );
		Assert.Contains( "LevelSelect (Page1, 2 unlocked, stars 1 0)", screens[13] );
		Assert.Contains( "LevelSelect (Page1, 2 unlocked, stars 1 0)", screens[^1] );
	}

	[Fact]
	public void StoppingInTheBonusZonePaysTheBonusOnce()
	{
		string[] screens = Game.Run( Game.Then( Game.InControl, "place 72 1", "wait 1" ) );
		// screens[^2] follows the placement and carries the BonusStop popup. A further second adds
		// nothing, so the bonus is paid once.
		Assert.Contains( "score 1000, money 200, BonusStop)", screens[^2] );
		Assert.Contains( "score 1000, money 200", screens[^1] );
	}

	[Fact]
	public void SittingStillInControlBringsTheBarrelWhichBlowsTheBikeBackFromItsPlace()
	{
		// After 4.5 still seconds nothing has happened. After 2 more the bike has crashed and lies
		// left of its start at x -80, and the last wait ends in LevelFail.
		string[] screens = Game.Run( Game.Then( Game.InControl, "wait 4.5", "wait 2", "wait 4" ) );
		Assert.DoesNotContain( "crashed", screens[^3] );
		Assert.Contains( "crashed", screens[^2] );
		Assert.True( Bike( screens[^2] )[0] < -80 );
		Assert.Contains( "panels: LevelFail", screens[^1] );
	}
}
