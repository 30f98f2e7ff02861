using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the run: the current level, the score, the stars collected, the finish and the popups.
/// Money is the saved total in PlayerPrefsData.
/// </summary>
public class CakeFactory : MonoBehaviour
{
	private PlayerPrefsData playerPrefsData;
	private SoundControl soundControl;

	// A negative level or rider means none has been chosen yet.
	public static int iCurrentLevel = -1, iPreviousLevel = -1, iSelectedRider = -1;
	public static float fDefaultTimeScale = 1;
	public static bool bLevelFail, bLevelComplete, bBonus;

	// Set by RiderEventTrigger during the run.
	public static bool bFinishReached;
	public static int iStarsCollected;

	public Text currentLevelDisplay;
	public Text currentScoreDisplay;
	public Text currentMoneyDisplay;

	// In the order of the Popups enum.
	public GameObject[] popups;
	public float fPopupTime = 1f;

	private int iCurrentScore;

	void Start()
	{
		playerPrefsData = GameObject.FindGameObjectWithTag( "Cake" ).GetComponent<PlayerPrefsData>();
		soundControl = GameObject.FindGameObjectWithTag( "Sound" ).GetComponent<SoundControl>();
	}

	/// <summary>
	/// True from crossing the finish until the level is complete, so the bike's finish block runs
	/// once.
	/// </summary>
	public bool GetFinishStatus()
	{
		return bFinishReached && !bLevelComplete;
	}

	public void ActivatePopup( int popup )
	{
		StartCoroutine( ShowPopup( popups[popup] ) );
	}

	System.Collections.IEnumerator ShowPopup( GameObject goPopup )
	{
		goPopup.SetActive( true );
		soundControl.Play_OtherSounds( ( int )OtherSounds.Popup );
		yield return new WaitForSeconds( fPopupTime );
		goPopup.SetActive( false );
	}

	public void IncrementCurrentScore( int score )
	{
		iCurrentScore += score;
		currentScoreDisplay.text = iCurrentScore.ToString();
	}

	public void IncrementCurrentMoney( int money )
	{
		playerPrefsData.iMoney += money;
		currentMoneyDisplay.text = playerPrefsData.iMoney.ToString();
	}

	/// <summary>
	/// The stars of this run become the level's best when they beat it, the next level unlocks, and
	/// the progress is saved.
	/// </summary>
	public void CheckStarConditions()
	{
		if( iStarsCollected > playerPrefsData.iLevelStars[iCurrentLevel] )
		{
			playerPrefsData.iLevelStars[iCurrentLevel] = iStarsCollected;
		}

		if( playerPrefsData.iUnlockedLevels < iCurrentLevel + 2 && iCurrentLevel + 1 < playerPrefsData.iLevelStars.Length )
		{
			playerPrefsData.iUnlockedLevels = iCurrentLevel + 2;
		}

		playerPrefsData.Save();
	}

	public void ResetStarsAndStuff()
	{
		iCurrentScore = 0;
		iStarsCollected = 0;
		bFinishReached = bLevelFail = bLevelComplete = bBonus = false;
		currentScoreDisplay.text = iCurrentScore.ToString();
		currentMoneyDisplay.text = playerPrefsData.iMoney.ToString();

		for( int i = 0; i < popups.Length; i++ )
		{
			popups[i].SetActive( false );
		}
	}
}
