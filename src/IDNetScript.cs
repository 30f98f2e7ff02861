using UnityEngine;

/// <summary>
/// Signs the player in to id.net for online play.
/// </summary>
public class IDNetScript : MonoBehaviour
{
	public void Login()
	{
		Idnet.User.Login();
	}
}
