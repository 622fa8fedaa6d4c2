/*
 * Shows and hides windows with tween components: showing scales up from 0.8 or fades in, hiding
 * reverses this and deactivates the window when the tween ends. Tweens started by Play stay in one
 * static list until they finish, letting an immediate show cancel a pending hide and StopMove end
 * them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class WndAni
{
	/// <summary>
	/// Start scale of a show and end scale of a hide; z stays 1.
	/// </summary>
	private static Vector3 ms_vSmall = new Vector3(0.8f, 0.8f, 1f);

	private static List<UITweener> ms_lstTween = new List<UITweener>();

	public static void ShowWndAni(GameObject wnd, bool bScale, string strBg, float fTime = 0.1f)
	{
		ShowWndAniImm(wnd, strBg);
		if (bScale)
		{
			Play(Tween<TweenScale>(wnd), fTime, 0f, null);
		}
	}

	public static void HideWndAni(GameObject wnd, bool bScale, string strBg, float fTime = 0.2f)
	{
		// The background goes away at once, before any shrink starts.
		ShowBg(wnd, strBg, false);
		if (bScale)
		{
			TweenScale tween = Tween<TweenScale>(wnd);
			tween.from = Vector3.one;
			tween.to = ms_vSmall;
			Play(tween, fTime, 0f, wnd);
		}
		else
		{
			HideWndAniImm(wnd);
		}
	}

	public static void ShowWndAniImm(GameObject wnd, string strBg)
	{
		TweenScale tween = wnd.GetComponent<TweenScale>();
		// Stops a tracked hide tween so it cannot deactivate the window after this show.
		if (tween != null && ms_lstTween.Remove(tween))
		{
			tween.enabled = false;
		}
		wnd.transform.localScale = Vector3.one;
		wnd.SetActive(true);
		ShowBg(wnd, strBg, true);
	}

	public static void HideWndAniImm(GameObject wnd, bool bDestroy = false)
	{
		if (bDestroy)
		{
			Object.Destroy(wnd);
		}
		else
		{
			wnd.SetActive(false);
		}
	}

	public static void ShowWndAni2(GameObject wnd, string[] nodePaths, string[] panelPaths)
	{
		ShowWndAniP(wnd, nodePaths, null, 0.1f);
		ShowWndAniP(wnd, panelPaths, null, 0.1f);
	}

	public static void HideWndAni2(GameObject wnd, string[] nodePaths)
	{
		HideWndAniImm(wnd);
	}

	public static void ShowWndAni3(GameObject wnd, float fDelay = 0f, float fTime = 0.2f)
	{
		wnd.SetActive(true);
		TweenAlpha tween = Tween<TweenAlpha>(wnd);
		tween.from = 0f;
		tween.to = 1f;
		Play(tween, fTime, fDelay, null);
	}

	public static void HideWndAni3(GameObject wnd, float fDelay = 0f)
	{
		TweenAlpha tween = Tween<TweenAlpha>(wnd);
		tween.from = 1f;
		tween.to = 0f;
		Play(tween, 0.2f, fDelay, wnd);
	}

	public static void ShowWndAniP(GameObject wnd, string[] panelPaths, string strBg, float fTime)
	{
		ShowWndAniImm(wnd, strBg);
		if (panelPaths == null)
		{
			return;
		}
		for (int i = 0; i < panelPaths.Length; i++)
		{
			Transform panel = wnd.transform.FindChild(panelPaths[i]);
			if (panel != null)
			{
				Play(Tween<TweenScale>(panel.gameObject), fTime, 0f, null);
			}
		}
	}

	public static void HideWndAniP(GameObject wnd, string[] panelPaths, string strBg, float fTime)
	{
		HideWndAni(wnd, true, strBg, fTime);
	}

	public static void StopMove()
	{
		// Works on a copy because finishing tweens remove themselves from the list.
		List<UITweener> lstTween = new List<UITweener>(ms_lstTween);
		for (int i = 0; i < lstTween.Count; i++)
		{
			if (lstTween[i] != null && lstTween[i].enabled)
			{
				// Zero delay and duration make each tween run to its end on its next update.
				lstTween[i].delay = 0f;
				lstTween[i].duration = 0f;
				lstTween[i].PlayForward();
			}
		}
		ms_lstTween.Clear();
	}

	private static void Play(UITweener tween, float fTime, float fDelay, GameObject hideOnFinished)
	{
		TweenScale scale = tween as TweenScale;
		// Show scale tweens always run from 0.8 to 1; a hide keeps the values its caller set.
		if (scale != null && hideOnFinished == null)
		{
			scale.from = ms_vSmall;
			scale.to = Vector3.one;
		}
		tween.duration = fTime;
		tween.delay = fDelay;
		// Old finish handlers are cleared so reusing the same tween does not stack callbacks.
		tween.onFinished.Clear();
		// Removing first keeps each tween in the list once.
		ms_lstTween.Remove(tween);
		ms_lstTween.Add(tween);
		EventDelegate.Add(tween.onFinished, delegate
		{
			ms_lstTween.Remove(tween);
			if (hideOnFinished != null)
			{
				hideOnFinished.SetActive(false);
			}
		}, true);
		// Reset so a reused tween restarts from its from value.
		tween.ResetToBeginning();
		tween.PlayForward();
	}

	private static T Tween<T>(GameObject go) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
		{
			tween = go.AddComponent<T>();
		}
		return tween;
	}

	private static void ShowBg(GameObject wnd, string strBg, bool bShow)
	{
		// A null or empty name means no background to toggle; a missing child is skipped.
		if (string.IsNullOrEmpty(strBg))
		{
			return;
		}
		Transform bg = wnd.transform.FindChild(strBg);
		if (bg != null)
		{
			bg.gameObject.SetActive(bShow);
		}
	}
}
