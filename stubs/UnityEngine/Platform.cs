// Stand-in for the engine's (Unity's) platform services: input, the page URL, logging, PlayerPrefs,
// and the audio, animation, halo and text components as plain records of their state. There is
// no sound, no animation and no rendering here: the example prints this state as the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Delete, Z, X, Keypad1, Keypad2, Keypad3, Joystick1Button1, Joystick1Button2 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		// The device's tilt, set by the host.
		public static Vector3 acceleration { get; set; }

		public static bool GetKey( KeyCode key ) { return held.Contains( key ); }
		public static bool GetKeyDown( KeyCode key ) { return down.Contains( key ); }
		public static bool GetKeyUp( KeyCode key ) { return up.Contains( key ); }

		// The arrows drive the two axes.
		public static float GetAxisRaw( string axisName )
		{
			bool bHorizontal = axisName == "Horizontal";
			return ( GetKey( bHorizontal ? KeyCode.RightArrow : KeyCode.UpArrow ) ? 1 : 0 ) - ( GetKey( bHorizontal ? KeyCode.LeftArrow : KeyCode.DownArrow ) ? 1 : 0 );
		}

		// The host presses and releases keys between frames.
		public static void Press( KeyCode key ) { if( held.Add( key ) ) down.Add( key ); }
		public static void Release( KeyCode key ) { if( held.Remove( key ) ) up.Add( key ); }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}
	}

	public static class Application
	{
		// The page the game runs in, set by the host.
		public static string absoluteURL = "";
		public static int targetFrameRate;
		public static string persistentDataPath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify ), "stunt-bike" );

		public static void OpenURL( string url ) { Console.WriteLine( "url: " + url ); }

		public static void Quit()
		{
			Console.WriteLine( "quit" );
			Environment.Exit( 0 );
		}
	}

	public static class Debug
	{
		public static void Log( object message ) { Console.WriteLine( "log: " + message ); }
	}

	// Kept in a file under persistentDataPath, so a second run finds what the first saved.
	public static class PlayerPrefs
	{
		static string sFile { get { return Path.Combine( Application.persistentDataPath, "PlayerPrefs.txt" ); } }

		static Dictionary<string, string> Read()
		{
			if( !File.Exists( sFile ) ) return new Dictionary<string, string>();
			return File.ReadAllLines( sFile ).Select( line => line.Split( '=', 2 ) ).ToDictionary( pair => pair[0], pair => pair[1] );
		}

		public static string GetString( string key, string defaultValue )
		{
			string sValue;
			return Read().TryGetValue( key, out sValue ) ? sValue : defaultValue;
		}

		public static void SetString( string key, string value )
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			Directory.CreateDirectory( Application.persistentDataPath );
			File.WriteAllLines( sFile, prefs.Select( pair => pair.Key + "=" + pair.Value ) );
		}

		public static void DeleteAll() { File.Delete( sFile ); }
	}

	// A sound that does not loop plays for one second: the clips are blank placeholders.
	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		float fPlayed;

		public void Play()
		{
			isPlaying = true;
			fPlayed = 0;
		}

		public void Stop() { isPlaying = false; }

		void Update()
		{
			fPlayed += Time.deltaTime;
			if( !loop && fPlayed >= 1 ) isPlaying = false;
		}
	}

	public class Animation : Behaviour
	{
		public string lastPlayed { get; private set; }

		public bool Play( string animation )
		{
			lastPlayed = animation;
			return true;
		}
	}

	public class Halo : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
