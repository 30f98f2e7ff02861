using UnityEngine;

/// <summary>
/// Plays the bike's sounds, the other effects and the music. No effect starts while bPaused is
/// set, and an effect that is already playing goes on rather than starting over.
/// </summary>
public class SoundControl : MonoBehaviour
{
	// In the order of the BikeSounds and OtherSounds enums.
	public AudioSource[] bikeSounds;
	public AudioSource[] otherSounds;
	public AudioSource menuBGM;
	public AudioSource gameBGM;

	public static float fSoundLevel = 1f, fMusicLevel = 1f;
	public static bool bPaused, bSettingsMenu;

	void Start()
	{
		Play_Music_Menu();
	}

	public void Play_BikeSounds( int sound )
	{
		PlayEffect( bikeSounds[sound] );
	}

	public void Stop_BikeSounds( int sound )
	{
		bikeSounds[sound].Stop();
	}

	public void Play_OtherSounds( int sound )
	{
		PlayEffect( otherSounds[sound] );
	}

	public void Stop_OtherSounds( int sound )
	{
		otherSounds[sound].Stop();
	}

	public void Play_BikeMove()
	{
		Stop_BikeSounds( ( int )BikeSounds.BikeLeave );
		Play_BikeSounds( ( int )BikeSounds.BikeMove );
	}

	/// <summary>
	/// Letting go of the throttle: the running engine gives way to the leave sound, then the idle.
	/// </summary>
	public void Play_BikeLeave()
	{
		if( bikeSounds[( int )BikeSounds.BikeMove].isPlaying )
		{
			Stop_BikeSounds( ( int )BikeSounds.BikeMove );
			Play_BikeSounds( ( int )BikeSounds.BikeLeave );
			Play_BikeSounds( ( int )BikeSounds.BikeIdle );
		}
	}

	public void StopAllSounds()
	{
		for( int i = 0; i < bikeSounds.Length; i++ )
		{
			bikeSounds[i].Stop();
		}

		for( int i = 0; i < otherSounds.Length; i++ )
		{
			otherSounds[i].Stop();
		}
	}

	public void StopAllMusic()
	{
		menuBGM.Stop();
		gameBGM.Stop();
	}

	public void Play_Music_Menu()
	{
		gameBGM.Stop();
		if( !menuBGM.isPlaying ) menuBGM.Play();
	}

	public void Play_Music_Game()
	{
		menuBGM.Stop();
		if( !gameBGM.isPlaying ) gameBGM.Play();
	}

	public void ResetMenuMusicVolume()
	{
		menuBGM.volume = fMusicLevel;
	}

	void PlayEffect( AudioSource audioSource )
	{
		if( !bPaused && !audioSource.isPlaying ) audioSource.Play();
	}
}
