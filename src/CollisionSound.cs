using UnityEngine;

/// <summary>
/// Whether collisions may play their sound; the bike sets it and the menus clear it.
/// </summary>
public class CollisionSound : MonoBehaviour
{
	public static bool bPlaySound;
}
