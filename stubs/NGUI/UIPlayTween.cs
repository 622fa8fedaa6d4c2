// Replaces NGUI's UIPlayTween: on a click, or when told, plays the tweens of a group on its target.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public bool includeChildren = false;

	void OnClick()
	{
		if (enabled)
		{
			Play(true);
		}
	}

	public void Play(bool forward)
	{
		GameObject go = (tweenTarget == null) ? gameObject : tweenTarget;
		if (!go.activeInHierarchy)
		{
			return;
		}
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup == tweenGroup)
			{
				tw.Play(forward);
			}
		}
	}
}
