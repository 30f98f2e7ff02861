using UnityEngine;

/// <summary>
/// The studio logo, hidden while disableLogo is set. TouchZone sets both statics from the page's
/// URL.
/// </summary>
public class Y8Logo : MonoBehaviour
{
	public static string domainName = "";
	public static bool disableLogo;

	public GameObject goLogo;

	void Update()
	{
		goLogo.SetActive( !disableLogo );
	}
}
