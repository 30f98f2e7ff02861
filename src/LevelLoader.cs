using UnityEngine;

/// <summary>
/// The level menu: its pages of level buttons, and the level button, which starts an unlocked
/// level.
/// </summary>
public class LevelLoader : MonoBehaviour
{
	private PlayerPrefsData playerPrefsData;
	private TouchZone touchZone;
	private LevelData levelData;

	public GameObject[] levelPages;
	private int iCurrentPage;

	void Start()
	{
		playerPrefsData = GameObject.FindGameObjectWithTag( "Cake" ).GetComponent<PlayerPrefsData>();
		touchZone = GameObject.FindGameObjectWithTag( "GameController" ).GetComponent<TouchZone>();
		levelData = GameObject.FindGameObjectWithTag( "Cake" ).GetComponent<LevelData>();
	}

	/// <summary>
	/// Shows the next page; on the last page nothing changes.
	/// </summary>
	public void RightPressed()
	{
		if( iCurrentPage + 1 < levelPages.Length )
		{
			levelPages[iCurrentPage].SetActive( false );
			iCurrentPage++;
			levelPages[iCurrentPage].SetActive( true );
		}
	}

	/// <summary>
	/// A locked level's button does nothing.
	/// </summary>
	public void SelectLevel( int level )
	{
		if( level < playerPrefsData.GetUnlockedLevelCount() )
		{
			CakeFactory.iCurrentLevel = level;
			touchZone.ClickLevel();
			levelData.LoadLevel();
		}
	}
}
