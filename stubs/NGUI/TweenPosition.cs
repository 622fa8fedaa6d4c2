// Replaces NGUI's TweenPosition: tweens the local position.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}

	public void ResetToFirst()
	{
		tweenFactor = 0f;
		transform.localPosition = from;
	}

	public void ResetToEnd()
	{
		tweenFactor = 1f;
		transform.localPosition = to;
	}
}
