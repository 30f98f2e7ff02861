using UnityEngine;

/// <summary>
/// Whether breaking walls may play their sound; the menus clear it.
/// </summary>
public class SetWallPhysics : MonoBehaviour
{
	public static bool bPlaySound;
}
