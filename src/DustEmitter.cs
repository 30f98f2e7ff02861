using UnityEngine;

/// <summary>
/// Whether the rear wheel raises dust; set while the bike brakes.
/// </summary>
public class DustEmitter : MonoBehaviour
{
	public static bool emitDust;
}
