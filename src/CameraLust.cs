using UnityEngine;

/// <summary>
/// The camera dolly of a level's intro. It flies from the finish back to the rider; on arrival
/// the first accelerate hands the bike over.
/// </summary>
public class CameraLust : MonoBehaviour
{
	public static bool bReady;

	public float fFlightTime = 3f;
	private Transform tFinishPoint;
	private Vector3 v3From, v3To;

	// Negative while the dolly is not flying.
	private float fTime = -1f;

	void Start()
	{
		tFinishPoint = GameObject.Find( "FinishPoint" ).transform;
	}

	public void SetPath( int level, Vector3 start )
	{
		Motorcycle_Controller.isReady = false;
		v3From = tFinishPoint.position;
		v3To = start;
		transform.position = v3From;
		fTime = 0f;
	}

	void Update()
	{
		if( fTime < 0f ) return;

		fTime += Time.deltaTime;
		transform.position = Vector3.Lerp( v3From, v3To, fTime / fFlightTime );

		if( fTime >= fFlightTime )
		{
			fTime = -1f;
			bReady = true;
			Motorcycle_Controller.isReady = true;
		}
	}
}
