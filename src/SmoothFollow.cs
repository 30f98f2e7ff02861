/*
 * Camera follower for LateUpdate. It eases its yaw toward the target's yaw and its height toward
 * the target's height plus height, then sits distance units behind the target along the eased yaw
 * and looks at it. It does nothing without a target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow C#")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void LateUpdate()
	{
		if( !target ) return;

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Each frame moves by damping times deltaTime of the gap: with rotationDamping 3 at 60
		// fps, about 5 percent of the remaining angle.
		currentRotationAngle = Mathf.LerpAngle( currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime );
		currentHeight = Mathf.Lerp( currentHeight, wantedHeight, heightDamping * Time.deltaTime );

		Quaternion currentRotation = Quaternion.Euler( 0, currentRotationAngle, 0 );

		transform.position = target.position;
		// Only yaw is eased, so the offset stays horizontal before the height is replaced.
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3( transform.position.x, currentHeight, transform.position.z );
		transform.LookAt( target );
	}
}
