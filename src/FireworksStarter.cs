using UnityEngine;

/// <summary>
/// Shows the fireworks, this object's children, once the finish is reached, until StopFireworks.
/// </summary>
public class FireworksStarter : MonoBehaviour
{
	private CakeFactory cakeFactory;

	void Start()
	{
		cakeFactory = GameObject.FindGameObjectWithTag( "Cake" ).GetComponent<CakeFactory>();
	}

	void Update()
	{
		if( cakeFactory.GetFinishStatus() )
		{
			SetFireworks( true );
		}
	}

	public void StopFireworks()
	{
		SetFireworks( false );
	}

	void SetFireworks( bool bOn )
	{
		for( int i = 0; i < transform.childCount; i++ )
		{
			transform.GetChild( i ).gameObject.SetActive( bOn );
		}
	}
}
