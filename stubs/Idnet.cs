// Stand-in for the id.net sign-in service: Login signs the machine's user in at once (no server, no
// dialog), and each user's online progress is kept in a file of its own under persistentDataPath.
using System;
using System.IO;

public static class Idnet
{
	public class User
	{
		public static User Current;
		public string Nickname;

		public static bool LoggedIn() { return Current != null; }

		public static void Login() { Current = new User { Nickname = Environment.UserName }; }

		string sFile { get { return Path.Combine( UnityEngine.Application.persistentDataPath, "idnet-" + Nickname + ".txt" ); } }

		public string LoadData() { return File.Exists( sFile ) ? File.ReadAllText( sFile ) : ""; }

		public void SaveData( string data )
		{
			Directory.CreateDirectory( UnityEngine.Application.persistentDataPath );
			File.WriteAllText( sFile, data );
		}
	}
}
