// The example: does the engine's part for the game's scripts. It builds the scene, runs the frame
// loop at 60 frames a second of game time, reads the player's commands from standard input, one a
// line, and after each prints what the screen shows. Logs and opened URLs print as they happen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	const float fFrame = 1f / 60f;

	static void Main( string[] args )
	{
		// The invariant culture makes float.Parse in Run and the ToString in Number use a dot as
		// the decimal sign on any machine, so "tilt 0.5" reads as one half.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The first command-line argument becomes the page URL that the scripts read; with no
		// argument it is empty.
		Application.absoluteURL = args.Length > 0 ? args[0] : "";
		Scene scene = new Scene();
		Console.WriteLine( "--- start" );
		// One frame runs before any command, so the first printout shows the scene after that
		// frame.
		Engine.Frame( fFrame );
		Show( scene );

		// ReadLine returns null at the end of input, which ends the program.
		for( string sLine = Console.ReadLine(); sLine != null; sLine = Console.ReadLine() )
		{
			// Runs of spaces collapse, so "  tap   Space" becomes the words "tap" and "Space", and
			// it echoes as "--- tap Space".
			string[] sWords = sLine.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
			if( sWords.Length == 0 ) continue;
			Console.WriteLine( "--- " + string.Join( " ", sWords ) );
			Engine.Call( () => Run( scene, sWords ) );
			Show( scene );
		}
	}

	// Every command but wait takes one frame; tap takes two, one with the key down and one with it up.
	static void Run( Scene scene, string[] sWords )
	{
		switch( sWords[0] )
		{
			case "press":
				// The key is parsed case-sensitively by its KeyCode member name.
				Input.Press( Enum.Parse<KeyCode>( sWords[1] ) );
				break;
			case "release":
				Input.Release( Enum.Parse<KeyCode>( sWords[1] ) );
				break;
			case "tap":
				Input.Press( Enum.Parse<KeyCode>( sWords[1] ) );
				// The frame between press and release is the one with the key down; the frame at
				// the end of Run is the one with it up.
				Engine.Frame( fFrame );
				Input.Release( Enum.Parse<KeyCode>( sWords[1] ) );
				break;
			case "tilt":
				// Only the y component is set, so each tilt replaces any earlier tilt.
				Input.acceleration = new Vector3( 0, float.Parse( sWords[1] ), 0 );
				break;
			case "wait":
				// Seconds become frames, and the loop stops one short because the frame at the end
				// of Run makes up the count. For "wait 0.5" that is 30 frames: 29 here and 1
				// below. "wait 0" still takes that one frame.
				for( int i = (int)Math.Round( float.Parse( sWords[1] ) * 60 ); i > 1; i-- ) Engine.Frame( fFrame );
				break;
			case "place":
				// "place x y" leaves the angle at 0 degrees; a third number tilts the bike.
				scene.Place( float.Parse( sWords[1] ), float.Parse( sWords[2] ), sWords.Length > 3 ? float.Parse( sWords[3] ) : 0 );
				break;
			default:
				Button( sWords );
				break;
		}
		// Each command ends with a frame, so its effect shows before Show runs.
		Engine.Frame( fFrame );
	}

	// A button is a public method of a script on the GameController, with an int where it takes one.
	static void Button( string[] sWords )
	{
		// The search covers the GameController object and its children in component order, and the
		// first script that declares the method wins.
		foreach( MonoBehaviour script in GameObject.FindGameObjectWithTag( "GameController" ).GetComponentsInChildren<MonoBehaviour>() )
		{
			// DeclaredOnly keeps inherited members, such as those of MonoBehaviour, from counting
			// as buttons.
			MethodInfo method = script.GetType().GetMethod( sWords[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly );
			if( method == null ) continue;
			// A method that takes parameters gets the second word as its one int. For example,
			// "SelectLevel 2" calls LevelLoader.SelectLevel(2).
			object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { int.Parse( sWords[1] ) };
			Engine.Call( () => method.Invoke( script, arguments ) );
			return;
		}
		Console.WriteLine( "unknown command: " + sWords[0] );
	}

	static void Show( Scene scene )
	{
		// Each active panel under UI is listed, with the extra text that Details builds for it.
		Console.WriteLine( "panels: " + string.Join( "; ", Active( scene.tUI ).Select( tPanel => tPanel.gameObject.name + Details( scene, tPanel ) ) ) );
		// Sounds are named by their child objects; the pitch appears only when it differs from 1.
		Console.WriteLine( "sounds: " + string.Join( ", ", scene.soundControl.gameObject.GetComponentsInChildren<AudioSource>()
			.Where( a => a.isPlaying ).Select( a => a.gameObject.name + ( a.pitch != 1 ? " (pitch " + Number( a.pitch ) + ")" : "" ) ) ) );

		// Before a bike is spawned, nothing carries the MonsterTruck tag and this section is
		// skipped.
		Motorcycle_Controller bike = scene.Bike();
		if( bike )
		{
			// The angle is the body's z rotation in degrees; the spin is the rear wheel's angular
			// velocity about z.
			List<string> state = new List<string> { "at " + Point( bike.body.position ) + " angle " + Number( bike.body.rotation.eulerAngles.z ), "rear wheel at " + Point( bike.rearWheel.position ) + " spin " + Number( bike.rearWheel.GetComponent<Rigidbody>().angularVelocity.z ) };
			if( Motorcycle_Controller.isReady ) state.Add( "ready" );
			if( Motorcycle_Controller.isControllable ) state.Add( "controllable" );
			if( Motorcycle_Controller.crashed ) state.Add( "crashed" );
			if( bike.tailLight.GetComponent<Halo>().enabled ) state.Add( "tail light on" );
			if( DustEmitter.emitDust ) state.Add( "dust" );
			if( bike.riderAnimation.lastPlayed != null ) state.Add( "rider " + bike.riderAnimation.lastPlayed );
			Console.WriteLine( "bike: " + string.Join( ", ", state ) );
		}

		Transform tTarget = scene.smoothFollow.target;
		Console.WriteLine( "camera: at " + Point( scene.smoothFollow.transform.position ) + ( tTarget ? " following " + tTarget.gameObject.name : "" ) );
		// Clone names lose their suffix, so "Star(Clone)" prints as "Star".
		List<Transform> obstacles = Active( scene.tObstacleHolder );
		if( obstacles.Count > 0 ) Console.WriteLine( "obstacles: " + string.Join( ", ", obstacles.Select( t => t.gameObject.name.Replace( "(Clone)", "" ) + " " + Point( t.position ) ) ) );
		if( Active( scene.tFireworks ).Count > 0 ) Console.WriteLine( "fireworks: on" );
		Console.WriteLine( "time scale: " + Number( Time.timeScale ) + ", logo: " + ( scene.goLogo.activeInHierarchy ? "shown" : "hidden" ) );
	}

	static string Details( Scene scene, Transform tPanel )
	{
		// The menu items' local positions show how far the slide-in tween has come.
		if( tPanel == scene.touchZone.mainMenu )
		{
			return " (" + string.Join( ", ", scene.touchZone.menuObjectsTween.Select( go => go.name + " " + Point( go.transform.localPosition ) ) ) + "; user " + scene.touchZone.username.text + ")";
		}
		if( tPanel == scene.touchZone.levelSelectMenu )
		{
			int iUnlocked = scene.playerPrefsData.GetUnlockedLevelCount();
			// The first active child is the page shown. The stars listed are the first iUnlocked
			// entries, so 3 unlocked levels print 3 numbers.
			return " (" + Active( tPanel )[0].gameObject.name + ", " + iUnlocked + " unlocked, stars " + string.Join( " ", scene.playerPrefsData.iLevelStars.Take( iUnlocked ) ) + ")";
		}
		if( tPanel == scene.touchZone.inGame )
		{
			// Popups is found by name under InGame, and only its active children are named.
			return " (level " + scene.cakeFactory.currentLevelDisplay.text + ", score " + scene.cakeFactory.currentScoreDisplay.text + ", money " + scene.cakeFactory.currentMoneyDisplay.text
				+ ( scene.touchZone.crashed.activeInHierarchy ? ", crashed" : "" ) + string.Concat( Active( tPanel.FindChild( "Popups" ) ).Select( t => ", " + t.gameObject.name ) ) + ")";
		}
		// Any other panel lists its active children, or adds nothing when it has none.
		return Active( tPanel ).Count > 0 ? " (" + string.Join( ", ", Active( tPanel ).Select( t => t.gameObject.name ) ) + ")" : "";
	}

	/// <summary>
	/// Only direct children are checked. activeInHierarchy treats a child as inactive when any of
	/// its parents is inactive.
	/// </summary>
	static List<Transform> Active( Transform tParent )
	{
		List<Transform> active = new List<Transform>();
		for( int i = 0; i < tParent.childCount; i++ )
		{
			if( tParent.GetChild( i ).gameObject.activeInHierarchy ) active.Add( tParent.GetChild( i ) );
		}
		return active;
	}

	/// <summary>
	/// The z coordinate is dropped, since the printout is a side view in x and y.
	/// </summary>
	static string Point( Vector3 v ) { return "(" + Number( v.x ) + ", " + Number( v.y ) + ")"; }

	/// <summary>
	/// Rounds to two decimals, and "0.##" drops trailing zeros: 1.5 prints "1.5", 2.0 prints "2"
	/// and 0.333 prints "0.33".
	/// </summary>
	static string Number( float f ) { return Math.Round( f, 2 ).ToString( "0.##" ); }
}
