using UnityEngine;

/// <summary>
/// The point on the bike that the camera follows once the rider has taken over.
/// </summary>
public class CameraTarget : MonoBehaviour
{
	// The level's camera start, set by LevelData.
	public static Vector3 v3InitialPosition;
	public static bool bDisableGameBGM;

	public void SetInitialCamera()
	{
		Transform tMainCamera = GameObject.FindGameObjectWithTag( "MainCamera" ).transform;
		tMainCamera.position = v3InitialPosition;
		tMainCamera.GetComponent<SmoothFollow>().target = transform;
	}
}
