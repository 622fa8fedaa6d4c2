// Replaces NGUI's TweenFOV: tweens the field of view of the camera on its object.
using UnityEngine;

public class TweenFOV : UITweener
{
	public float from = 45f;
	public float to = 45f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		Camera cam = GetComponent<Camera>();
		if (cam != null)
		{
			cam.fieldOfView = Mathf.Lerp(from, to, factor);
		}
	}
}
