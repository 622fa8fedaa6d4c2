using System.Collections.Generic;
using UnityEngine;

public class WndAni
{
	private static Vector3 ms_vSmall = new Vector3(0.8f, 0.8f, 1f);

	private static List<UITweener> ms_lstTween = new List<UITweener>();

	public static void ShowWndAni(GameObject wnd, bool bScale, string strBg, float fTime = 0.1f)
	{
		ShowWndAniImm(wnd, strBg);
		if (bScale)
		{
			wnd.transform.localScale = ms_vSmall;
			Play(TweenScale.Begin(wnd, fTime, Vector3.one), null);
		}
	}

	public static void HideWndAni(GameObject wnd, bool bScale, string strBg, float fTime = 0.2f)
	{
		ShowBg(wnd, strBg, false);
		if (bScale)
		{
			Play(TweenScale.Begin(wnd, fTime, ms_vSmall), wnd);
		}
		else
		{
			HideWndAniImm(wnd);
		}
	}

	public static void ShowWndAniImm(GameObject wnd, string strBg)
	{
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
		ShowWndAniImm(wnd, null);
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
		TweenAlpha tween = TweenAlpha.Begin(wnd, fTime, 1f);
		tween.from = 0f;
		tween.delay = fDelay;
		Play(tween, null);
	}

	public static void HideWndAni3(GameObject wnd, float fDelay = 0f)
	{
		TweenAlpha tween = TweenAlpha.Begin(wnd, 0.2f, 0f);
		tween.delay = fDelay;
		Play(tween, wnd);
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
				panel.localScale = ms_vSmall;
				Play(TweenScale.Begin(panel.gameObject, fTime, Vector3.one), null);
			}
		}
	}

	public static void HideWndAniP(GameObject wnd, string[] panelPaths, string strBg, float fTime)
	{
		HideWndAni(wnd, true, strBg, fTime);
	}

	public static void StopMove()
	{
		List<UITweener> lstTween = new List<UITweener>(ms_lstTween);
		ms_lstTween.Clear();
		for (int i = 0; i < lstTween.Count; i++)
		{
			if (lstTween[i] != null && lstTween[i].enabled)
			{
				lstTween[i].Sample(1f, true);
				lstTween[i].enabled = false;
				EventDelegate.Execute(lstTween[i].onFinished);
			}
		}
	}

	private static void Play(UITweener tween, GameObject hideOnFinished)
	{
		ms_lstTween.Add(tween);
		EventDelegate.Set(tween.onFinished, delegate
		{
			ms_lstTween.Remove(tween);
			if (hideOnFinished != null)
			{
				hideOnFinished.SetActive(false);
			}
		});
	}

	private static void ShowBg(GameObject wnd, string strBg, bool bShow)
	{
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
