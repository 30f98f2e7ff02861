using UnityEngine;

/// <summary>
/// What the bike body runs into: the finish, stars, the perfect landing, the bonus zone, the
/// chasing barrel and the barrel behind the finish.
/// </summary>
public class RiderEventTrigger : MonoBehaviour
{
	private CakeFactory cakeFactory;
	private SoundControl soundControl;
	public static bool bFinishBarrel;

	void Start()
	{
		// Each new bike begins without a finish-barrel hit.
		bFinishBarrel = false;
		cakeFactory = GameObject.FindGameObjectWithTag( "Cake" ).GetComponent<CakeFactory>();
		soundControl = GameObject.FindGameObjectWithTag( "Sound" ).GetComponent<SoundControl>();
	}

	void OnTriggerEnter( Collider other )
	{
		switch( other.tag )
		{
			case "Finish":
				CakeFactory.bFinishReached = true;
				break;
			case "Star":
				other.gameObject.SetActive( false );
				soundControl.Play_OtherSounds( ( int )OtherSounds.StarCollect );
				CakeFactory.iStarsCollected++;
				break;
			case "PerfectLand":
				cakeFactory.ActivatePopup( ( int )Popups.PerfectLand );
				cakeFactory.IncrementCurrentScore( 100 );
				break;
			case "Bonus":
				CakeFactory.bBonus = true;
				break;
			case "Barrel":
				BreakBike.bBarrelExplode = true;
				BreakBike.explosionPosition = other.transform.position;
				Motorcycle_Controller.crash = true;
				break;
			case "FinishBarrel":
				bFinishBarrel = true;
				Motorcycle_Controller.crash = true;
				break;
		}
	}
}
