using UnityEngine;

/// <summary>
/// Throws the bike's parts apart from the explosion's place when it crashes.
/// </summary>
public class BreakBike : MonoBehaviour
{
	public static bool bBarrelExplode;

	// The barrel's place after a barrel hit; otherwise Motorcycle_Controller sets it below the body.
	public static Vector3 explosionPosition;

	public float fExplosionForce = 500f, fExplosionRadius = 10f;

	void Start()
	{
		// Each new bike begins without a barrel hit.
		bBarrelExplode = false;
	}

	public void ExplodeBike()
	{
		foreach( Rigidbody rigidbody in gameObject.GetComponentsInChildren<Rigidbody>() )
		{
			rigidbody.AddExplosionForce( fExplosionForce, explosionPosition, fExplosionRadius );
		}
	}
}
