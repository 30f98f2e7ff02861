using UnityEngine;

/// <summary>
/// The garage's blinking rider slots; TouchZone.ResetRider clears both.
/// </summary>
public class GarageBlink : MonoBehaviour
{
	public static bool bGarage1, bGarage2;
}
