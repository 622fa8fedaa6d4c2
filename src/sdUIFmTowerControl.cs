/*
 * Opens a set of tower-related windows, each from its own prefab, and keeps each instance in a
 * static field so it is loaded only once. The first request for the shop, kill, box or description
 * window shows a small loading indicator and asks the resource manager to load the prefab, with
 * the caller's previous window carried in userdata0. The load callback hides the indicator,
 * instantiates the prefab, stores it, and calls the matching Active method again, which now takes
 * the cached branch. That branch hides the previous window, parents the instance under the UI
 * camera at unit scale and zero position, plays an opening animation and hands over to the
 * window's own component. Closing only deactivates and detaches a window, so the cached instance
 * is reused on the next open.
 */
using System;
using UnityEngine;

public class sdUIFmTowerControl : Singleton<sdUIFmTowerControl>
{
	/// <summary>
	/// Static, so shared by every instance of this singleton; null means the prefab has not been
	/// instantiated yet, and the Active and Load methods both test it.
	/// </summary>
	public static GameObject m_UIFmTowerKillWnd;

	public static GameObject m_UIFmTowerBoxWnd;

	public static GameObject m_UIFmTowerDescWnd;

	public static GameObject m_UIFmTowerShopWnd = null;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnDestory()
	{
		UnityEngine.Debug.Log("sdUIFmTowerControl::OnDestory..");
	}

	public void Init()
	{
	}

	/// <summary>
	/// PreWnd is not used here; the tower ID (default -1) is written to the tower manager before
	/// UIMgr shows the screen.
	/// </summary>
	public void ActiveFmTowerWnd(GameObject PreWnd = null, int iLastTowerID = -1)
	{
		Singleton<sdFmTowerManager>.Instance.m_LastTowerID = iLastTowerID;
		UIMgr.Show(eUI.PVP_DEMON, null);
	}

	public void ActiveFmTowerShopWnd(GameObject PreWnd)
	{
		if (sdUIFmTowerControl.m_UIFmTowerShopWnd == null)
		{
			sdUILoading.ActiveSmallLoadingUI(true, 10f);
			ResLoadParams resLoadParams = new ResLoadParams();
			// userdata0 carries PreWnd through the load callback, so it can still be hidden once
			// the window exists.
			resLoadParams.userdata0 = PreWnd;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$FMT/FmTowerShopWnd.prefab", new ResLoadDelegate(this.LoadFmTowerShopWnd), resLoadParams);
		}
		else
		{
			// Unity's bool conversion on a GameObject is false for null and for destroyed objects,
			// so a missing previous window is simply skipped.
			if (PreWnd)
			{
				PreWnd.SetActive(false);
			}
			// Reparenting and then resetting scale and position places the window at the camera's
			// origin at scale 1, whatever transform the prefab or a previous close left on it.
			sdUIFmTowerControl.m_UIFmTowerShopWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			sdUIFmTowerControl.m_UIFmTowerShopWnd.transform.localScale = new Vector3(1f, 1f, 1f);
			sdUIFmTowerControl.m_UIFmTowerShopWnd.transform.localPosition = new Vector3(0f, 0f, 0f);
			// Unlike the kill and box windows, the shop is not reactivated with SetActive here and
			// uses the "w_black" background with true.
			WndAni.ShowWndAni(sdUIFmTowerControl.m_UIFmTowerShopWnd, true, "w_black", 0.1f);
			sdUIFmTowerShopWnd component = sdUIFmTowerControl.m_UIFmTowerShopWnd.GetComponent<sdUIFmTowerShopWnd>();
			if (component != null)
			{
				component.ActiveFmTowerShopWnd(PreWnd);
			}
		}
	}

	public void LoadFmTowerShopWnd(ResLoadParams param, UnityEngine.Object obj)
	{
		// The indicator is hidden before any early return, so it never stays up after a load
		// completes.
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
		// If the window already exists, for example after two requests raced, this result is
		// dropped rather than creating a second instance.
		if (sdUIFmTowerControl.m_UIFmTowerShopWnd != null)
		{
			return;
		}
		sdUIFmTowerControl.m_UIFmTowerShopWnd = (UnityEngine.Object.Instantiate(obj) as GameObject);
		if (sdUIFmTowerControl.m_UIFmTowerShopWnd)
		{
			// Reenters ActiveFmTowerShopWnd; the field is now set, so it takes the cached branch
			// and does not load again.
			this.ActiveFmTowerShopWnd(param.userdata0 as GameObject);
		}
	}

	public void ActiveFmTowerKillWnd(GameObject PreWnd)
	{
		if (sdUIFmTowerControl.m_UIFmTowerKillWnd == null)
		{
			sdUILoading.ActiveSmallLoadingUI(true, 10f);
			ResLoadParams resLoadParams = new ResLoadParams();
			resLoadParams.userdata0 = PreWnd;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$FMT/FmTowerKillWnd.prefab", new ResLoadDelegate(this.LoadFmTowerKillWnd), resLoadParams);
		}
		else
		{
			if (PreWnd)
			{
				PreWnd.SetActive(false);
			}
			sdUIFmTowerControl.m_UIFmTowerKillWnd.SetActive(true);
			sdUIFmTowerControl.m_UIFmTowerKillWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			sdUIFmTowerControl.m_UIFmTowerKillWnd.transform.localScale = new Vector3(1f, 1f, 1f);
			sdUIFmTowerControl.m_UIFmTowerKillWnd.transform.localPosition = new Vector3(0f, 0f, 0f);
			WndAni.ShowWndAni(sdUIFmTowerControl.m_UIFmTowerKillWnd, false, "bg_grey", 0.1f);
			sdUIFmTowerKillWnd componentInChildren = sdUIFmTowerControl.m_UIFmTowerKillWnd.GetComponentInChildren<sdUIFmTowerKillWnd>();
			if (componentInChildren != null)
			{
				componentInChildren.ActiveFmTowerKillWnd(PreWnd);
			}
		}
	}

	public void LoadFmTowerKillWnd(ResLoadParams param, UnityEngine.Object obj)
	{
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
		if (null != sdUIFmTowerControl.m_UIFmTowerKillWnd)
		{
			return;
		}
		// Only this loader checks for a missing prefab; it logs and leaves the field null so a
		// later open will try loading again.
		if (null == obj)
		{
			UnityEngine.Debug.LogError("LoadFmTowerKillWnd - FmTowerKillWnd is missing");
			return;
		}
		sdUIFmTowerControl.m_UIFmTowerKillWnd = (UnityEngine.Object.Instantiate(obj) as GameObject);
		if (null != sdUIFmTowerControl.m_UIFmTowerKillWnd)
		{
			this.ActiveFmTowerKillWnd(param.userdata0 as GameObject);
		}
		else
		{
			UnityEngine.Debug.LogError("Load FmTowerKillWnd is null");
		}
	}

	public void ActiveFmTowerBoxWnd(GameObject PreWnd)
	{
		if (sdUIFmTowerControl.m_UIFmTowerBoxWnd == null)
		{
			sdUILoading.ActiveSmallLoadingUI(true, 10f);
			ResLoadParams resLoadParams = new ResLoadParams();
			resLoadParams.userdata0 = PreWnd;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$FMT/FmTowerBoxWnd.prefab", new ResLoadDelegate(this.LoadFmTowerBoxWnd), resLoadParams);
		}
		else
		{
			if (PreWnd)
			{
				PreWnd.SetActive(false);
			}
			sdUIFmTowerControl.m_UIFmTowerBoxWnd.SetActive(true);
			sdUIFmTowerControl.m_UIFmTowerBoxWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			sdUIFmTowerControl.m_UIFmTowerBoxWnd.transform.localScale = new Vector3(1f, 1f, 1f);
			sdUIFmTowerControl.m_UIFmTowerBoxWnd.transform.localPosition = new Vector3(0f, 0f, 0f);
			WndAni.ShowWndAni(sdUIFmTowerControl.m_UIFmTowerBoxWnd, false, "bg_grey", 0.1f);
			sdUIFmTowerBoxWnd componentInChildren = sdUIFmTowerControl.m_UIFmTowerBoxWnd.GetComponentInChildren<sdUIFmTowerBoxWnd>();
			if (componentInChildren != null)
			{
				componentInChildren.ActiveFmTowerBoxWnd(PreWnd);
			}
		}
	}

	public void LoadFmTowerBoxWnd(ResLoadParams param, UnityEngine.Object obj)
	{
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
		if (sdUIFmTowerControl.m_UIFmTowerBoxWnd != null)
		{
			return;
		}
		sdUIFmTowerControl.m_UIFmTowerBoxWnd = (UnityEngine.Object.Instantiate(obj) as GameObject);
		if (sdUIFmTowerControl.m_UIFmTowerBoxWnd)
		{
			this.ActiveFmTowerBoxWnd(param.userdata0 as GameObject);
		}
	}

	public void ActiveFmTowerDescWnd(GameObject PreWnd)
	{
		if (sdUIFmTowerControl.m_UIFmTowerDescWnd == null)
		{
			sdUILoading.ActiveSmallLoadingUI(true, 10f);
			ResLoadParams resLoadParams = new ResLoadParams();
			resLoadParams.userdata0 = PreWnd;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$FMT/FmTowerDescWnd.prefab", new ResLoadDelegate(this.LoadFmTowerDescWnd), resLoadParams);
		}
		else
		{
			if (PreWnd)
			{
				PreWnd.SetActive(false);
			}
			sdUIFmTowerControl.m_UIFmTowerDescWnd.SetActive(true);
			sdUIFmTowerControl.m_UIFmTowerDescWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			sdUIFmTowerControl.m_UIFmTowerDescWnd.transform.localScale = new Vector3(1f, 1f, 1f);
			sdUIFmTowerControl.m_UIFmTowerDescWnd.transform.localPosition = new Vector3(0f, 0f, 0f);
			// The description window has no component to notify; it is only shown with
			// ShowWndAni3.
			WndAni.ShowWndAni3(sdUIFmTowerControl.m_UIFmTowerDescWnd, 0f, 1f);
		}
	}

	/// <summary>
	/// Joins seven localized strings, each followed by a blank line; concatenating the null start
	/// value in C# yields an empty string, so the result starts with the first text.
	/// </summary>
	private string getFmTowerDesc()
	{
		string str = null;
		return str + EyeLocale.GetLocalText("3311") + "\n\n" + EyeLocale.GetLocalText("3312") + "\n\n" + EyeLocale.GetLocalText("3313") + "\n\n" + EyeLocale.GetLocalText("3314") + "\n\n" + EyeLocale.GetLocalText("3315") + "\n\n" + EyeLocale.GetLocalText("3316") + "\n\n" + EyeLocale.GetLocalText("3317") + "\n\n";
	}

	public void LoadFmTowerDescWnd(ResLoadParams param, UnityEngine.Object obj)
	{
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
		if (sdUIFmTowerControl.m_UIFmTowerDescWnd != null)
		{
			return;
		}
		sdUIFmTowerControl.m_UIFmTowerDescWnd = (UnityEngine.Object.Instantiate(obj) as GameObject);
		// The label text is filled only when the instance is created; later opens reuse the same
		// text.
		sdUIFmTowerControl.m_UIFmTowerDescWnd.transform.Find("Scroll View/Label_desc").GetComponent<UILabel>().text = this.getFmTowerDesc();
		if (sdUIFmTowerControl.m_UIFmTowerDescWnd)
		{
			this.ActiveFmTowerDescWnd(param.userdata0 as GameObject);
		}
	}

	/// <summary>
	/// The window is not destroyed and its static field keeps pointing at it, so the next Active
	/// call reactivates and reparents the same object.
	/// </summary>
	public void CloseFmWnd(GameObject closeWnd)
	{
		if (closeWnd == null)
		{
			return;
		}
		closeWnd.SetActive(false);
		closeWnd.transform.parent = null;
	}
}
