using UnityEngine;
using System.Globalization;

/// <summary>
/// The saved progress: unlocked levels, money, each level's best stars, and the sound and music
/// levels. It is kept in the engine's PlayerPrefs, or with the id.net user when playing online.
/// </summary>
public class PlayerPrefsData : MonoBehaviour
{
	public static bool bDataLoaded;

	public int iUnlockedLevels = 1;
	public int iMoney;
	public int[] iLevelStars = new int[20];

	public void LoadLocalData()
	{
		ReadData( PlayerPrefs.GetString( "Progress", "" ) );
	}

	public void LoadOnlineData()
	{
		ReadData( Idnet.User.Current.LoadData() );
	}

	public void Save()
	{
		string sData = iUnlockedLevels + " " + iMoney + " " + string.Join( " ", iLevelStars ) + " "
			+ SoundControl.fSoundLevel.ToString( CultureInfo.InvariantCulture ) + " " + SoundControl.fMusicLevel.ToString( CultureInfo.InvariantCulture );

		if( TouchZone.bLocal )
		{
			PlayerPrefs.SetString( "Progress", sData );
		}

		else
		{
			Idnet.User.Current.SaveData( sData );
		}
	}

	/// <summary>
	/// Wipes the local save and goes back to a new save's values.
	/// </summary>
	public void Delete()
	{
		PlayerPrefs.DeleteAll();
		ReadData( "" );
	}

	public int GetUnlockedLevelCount()
	{
		return iUnlockedLevels;
	}

	/// <summary>
	/// An empty save is a new one: one level unlocked, nothing earned, sound and music at full.
	/// </summary>
	void ReadData( string sData )
	{
		string[] sValues = sData.Split( ' ' );
		bool bNew = sData == "";
		iUnlockedLevels = bNew ? 1 : int.Parse( sValues[0] );
		iMoney = bNew ? 0 : int.Parse( sValues[1] );

		for( int i = 0; i < iLevelStars.Length; i++ )
		{
			iLevelStars[i] = bNew ? 0 : int.Parse( sValues[i + 2] );
		}

		SoundControl.fSoundLevel = bNew ? 1f : float.Parse( sValues[iLevelStars.Length + 2], CultureInfo.InvariantCulture );
		SoundControl.fMusicLevel = bNew ? 1f : float.Parse( sValues[iLevelStars.Length + 3], CultureInfo.InvariantCulture );
		bDataLoaded = true;
	}
}
