/*
 * Init hides all direct children, then shows them again after delay seconds; calling Init again
 * restarts the wait.
 */
using UnityEngine;

public class EyeDelayShow : MonoBehaviour
{
	public void Init(float delay)
	{
		ShowChildren(false);
		CancelInvoke("Show");
		Invoke("Show", delay);
	}

	void Show()
	{
		ShowChildren(true);
	}

	void ShowChildren(bool show)
	{
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(show);
		}
	}
}
