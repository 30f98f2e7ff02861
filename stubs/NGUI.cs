// Stand-in for the two widgets of the UI kit (NGUI) that the game's scripts use: a label's text, and
// a tween that moves its object's local position from `from` to `to` after `delay`, over `duration`.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1, delay;
	float fTime;

	public void ResetToBeginning()
	{
		fTime = 0;
		transform.localPosition = from;
	}

	void Update()
	{
		fTime += Time.deltaTime;
		transform.localPosition = Vector3.Lerp( from, to, ( fTime - delay ) / duration );
	}
}
