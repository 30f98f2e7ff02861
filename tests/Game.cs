using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Runs the example as a player would: a new program with its own save folder, the commands typed
// one a line, and what it printed.
static class Game
{
	// Level 1 started from the menus, its instructions closed; then, once the camera has arrived,
	// the first accelerate hands the bike over.
	public static readonly string[] LevelOne = { "PlayLocal", "ClickPlayFromPlayerSelection", "SelectLevel 0", "PlayInstructions" };
	public static readonly string[] InControl = Then( LevelOne, "wait 3", "press UpArrow", "release UpArrow" );

	public static string[] Then( string[] first, params string[] more ) { return first.Concat( more ).ToArray(); }

	public static string NewSaveFolder()
	{
		string sFolder = Path.Combine( Path.GetTempPath(), "stunt-bike-tests", Guid.NewGuid().ToString() );
		Directory.CreateDirectory( Path.Combine( sFolder, "stunt-bike" ) );
		return sFolder;
	}

	public static string[] Run( params string[] commands ) { return Screens( RunIn( NewSaveFolder(), "", commands ) ); }

	public static string RunIn( string saveFolder, string url, params string[] commands )
	{
		ProcessStartInfo start = new ProcessStartInfo( "dotnet", "Example.dll " + url )
		{
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		start.Environment["XDG_DATA_HOME"] = saveFolder;
		using Process process = Process.Start( start );
		process.StandardInput.Write( string.Join( "\n", commands ) + "\n" );
		process.StandardInput.Close();
		string sOutput = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return sOutput;
	}

	// What the screen showed at the start, then after each command.
	public static string[] Screens( string output ) { return output.Split( "--- " ).Skip( 1 ).ToArray(); }

	// A save with that many levels unlocked.
	public static string SaveWithUnlocked( int levels )
	{
		string sFolder = NewSaveFolder();
		File.WriteAllText( SaveFile( sFolder, "PlayerPrefs.txt" ), "Progress=" + levels + " 0 " + string.Join( " ", new int[20] ) + " 1 1\n" );
		return sFolder;
	}

	public static string SaveFile( string saveFolder, string name ) { return Path.Combine( saveFolder, "stunt-bike", name ); }
}
