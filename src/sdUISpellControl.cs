/*
 * Opens, refreshes and closes the spell windows from one singleton controller, keeping each
 * window's instance in a static field. On a first request, an Active method shows the small
 * loading indicator. It then asks the resource manager to load the prefab, packing the caller's
 * arguments into ResLoadParams. The matching Load callback hides the indicator, instantiates the
 * prefab, parents it under the UI camera and calls the same Active method again. That second call
 * takes the cached branch: it hides the previous window, sets up the window component and plays
 * the show animation. The close methods hide cached windows without clearing the static fields, so
 * later Active calls reuse the same instances.
 */
using System;
using LitJson;
using UnityEngine;
using NGUI = UnityEngine;

public class sdUISpellControl : Singleton<sdUISpellControl>
{
	/// <summary>
	/// These static fields are the load-once cache. Null means the prefab has not been instantiated
	/// yet, and each Active method branches on that.
	/// </summary>
	public static GameObject m_UISpellBagWnd = null;
	public static GameObject m_UISpellSelectWnd = null;
	public static GameObject m_UISpellUpWnd = null;
	public static GameObject m_UISpellDescWnd = null;

	private string[] mSpellBagWndPanels = {
		"SpellBagPanel"
	};
	private string[] mSpellSelectWndPanels = {
		"itempanel4"
	};
	private string[] mSpellUpWndPanels = {
		"itempanel5"
	};

	public static GameObject m_UISpellSapDropWnd = null;

	/// <summary>
	/// Written only on the cached branch of ActiveSpellBagWnd, which a first load also reaches
	/// through LoadSpellBagWnd. They therefore hold the slot and pet flag of the latest bag
	/// request.
	/// </summary>
	public static int m_iEquipPos = 0;
	public static bool m_bForPet = false;
	public static bool m_bSpellPetEquipped = false;
	public static UInt64 m_equipDBID = UInt64.MaxValue;

	// Use this for initialization
	void Start () {
	
	}
		
	// Update is called once per frame
	void Update () {
		
	}

	void OnDestory()
	{
		Debug.Log ("sdUISpellControl::OnDestory..");
	}


	public void Init()
	{
	}

	public void ActiveSpellWnd(GameObject PreWnd = null)
	{
		UIMgr.Show (eUI.RUNE, null);
	}

	/// <summary>
	/// Does nothing when UIMgr returns no rune window. The flags pick which parts are redrawn, so
	/// RefreshSpellWnd(true) redraws only the equipment area.
	/// </summary>
	public void RefreshSpellWnd(bool bEquip, bool bProperty = false)
	{
		var wnd = UIMgr.Get<sdUISpellWnd>(eUI.RUNE);
		if (wnd) {
			if (bEquip)
				wnd.ReflashSpellEquip ();
			if (bProperty)
				wnd.ReflashRightPropUI ();
		}
	}
    
	public void InactiveSpellEffect()
	{
		sdUISpellWnd _spellwnd= UIMgr.Get<sdUISpellWnd>(eUI.RUNE);
		if (_spellwnd) {
			_spellwnd.m_FuwenEffect.SetActive (false);
		}
	}

	/// <summary>
	/// The equip slot goes into param.info as text and the pet flag is boxed into userdata1.
	/// LoadSpellBagWnd reverses both: slot 3 becomes "3" here and int.Parse turns it back into 3.
	/// </summary>
	public void ActiveSpellBagWnd(GameObject PreWnd, int iEquipPos, bool bForPet=false)
	{
		if(m_UISpellBagWnd == null)
		{
            sdUILoading.ActiveSmallLoadingUI(true);
		    ResLoadParams param = new ResLoadParams();
			param.userdata0 = PreWnd;
			param.info = iEquipPos.ToString();
			param.userdata1 = bForPet;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(
				"UI/UIPrefab/"+ "$Home2" +"/SpellBagWnd" + ".prefab",
					LoadSpellBagWnd,
					param);
		}
		else
		{
			if(PreWnd)
				PreWnd.SetActive(false);
			m_iEquipPos = iEquipPos;
			m_bForPet = bForPet;
			m_UISpellBagWnd.SetActive(true);
			sdUISpellBagWnd wnd = m_UISpellBagWnd.GetComponentInChildren<sdUISpellBagWnd>();
			if(wnd != null)
				wnd.ActiveSpellBagWnd(iEquipPos);
			// Re-parented on every show because CloseSpellWnd sets the parent to null.
			m_UISpellBagWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			WndAni.ShowWndAniImm(m_UISpellBagWnd, "bg_grey");
		}				
	}

	/// <summary>
	/// The loading indicator is hidden before the guard, so a duplicate load result still clears it
	/// and is then dropped without a second instance.
	/// </summary>
	public void LoadSpellBagWnd(ResLoadParams param, UnityEngine.Object obj)
	{
        sdUILoading.ActiveSmallLoadingUI(false);
		if (m_UISpellBagWnd != null)
			return;

		m_UISpellBagWnd = UnityEngine.Object.Instantiate(obj) as GameObject;
		m_UISpellBagWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		m_UISpellBagWnd.transform.localScale = Vector3.one;
		// Each window gets its own z depth: bag -450, upgrade -500, sap drop -700, and select and
		// desc 0.
		m_UISpellBagWnd.transform.localPosition = new Vector3(0,0,-450);
		if (m_UISpellBagWnd)
			ActiveSpellBagWnd(param.userdata0 as GameObject, int.Parse(param.info), (Boolean)param.userdata1);
	}

	public void ActiveSpellSelectWnd(GameObject PreWnd)
	{
		if(m_UISpellSelectWnd == null)
		{
            sdUILoading.ActiveSmallLoadingUI(true);
		    ResLoadParams param = new ResLoadParams();
			param.userdata0 = PreWnd;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(
				"UI/UIPrefab/"+ "$Home2" +"/SpellSelectWnd" + ".prefab",
					LoadSpellSelectWnd,
					param);
		}
		else
		{
			if(PreWnd)
				PreWnd.SetActive(false);
			m_UISpellSelectWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			m_UISpellSelectWnd.SetActive(true);
			// Unlike the bag window, the select window receives PreWnd, so it can later restore
			// the window it replaced.
			sdUISpellSelectWnd wnd = m_UISpellSelectWnd.GetComponentInChildren<sdUISpellSelectWnd>();
			if(wnd != null)
				wnd.ActiveSpellSelectWnd(PreWnd);
			WndAni.ShowWndAniImm(m_UISpellSelectWnd, "bg_grey");
		}				
	}

	public void LoadSpellSelectWnd(ResLoadParams param, UnityEngine.Object obj)
	{
        sdUILoading.ActiveSmallLoadingUI(false);
		if (m_UISpellSelectWnd != null)
			return;

		m_UISpellSelectWnd = UnityEngine.Object.Instantiate(obj) as GameObject;
		m_UISpellSelectWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		m_UISpellSelectWnd.transform.localScale = Vector3.one;
		m_UISpellSelectWnd.transform.localPosition = Vector3.zero;
		if (m_UISpellSelectWnd)
			ActiveSpellSelectWnd(param.userdata0 as GameObject);
	}

	public void ActiveSpellUpWnd(GameObject PreWnd, UInt64 uuDBID)
	{
		if(m_UISpellUpWnd == null)
		{
            sdUILoading.ActiveSmallLoadingUI(true);
		    ResLoadParams param = new ResLoadParams();
			param.userdata0 = PreWnd;
			// The database id travels as decimal text and UInt64.Parse restores it exactly, for
			// example 12345 to "12345" and back to 12345.
			param.info = uuDBID.ToString();
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(
				"UI/UIPrefab/"+ "$Home2" +"/SpellUpWnd" + ".prefab",
					LoadSpellUpWnd,
					param);
		}
		else
		{
			if(PreWnd)
				PreWnd.SetActive(false);
			m_UISpellUpWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			m_UISpellUpWnd.SetActive(true);
			sdUISpellUpWnd wnd = m_UISpellUpWnd.GetComponentInChildren<sdUISpellUpWnd>();
			if(wnd != null)
				wnd.ActiveSpellUpWnd(PreWnd, uuDBID);
			WndAni.ShowWndAniImm(m_UISpellUpWnd, "bg_grey");
		}				
	}

	public void LoadSpellUpWnd(ResLoadParams param, UnityEngine.Object obj)
	{
        sdUILoading.ActiveSmallLoadingUI(false);
		if (m_UISpellUpWnd != null)
			return;

		m_UISpellUpWnd = UnityEngine.Object.Instantiate(obj) as GameObject;
		m_UISpellUpWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		m_UISpellUpWnd.transform.localScale = Vector3.one;
		m_UISpellUpWnd.transform.localPosition = new Vector3(0,0,-500);
		if (m_UISpellUpWnd)
			ActiveSpellUpWnd(param.userdata0 as GameObject, UInt64.Parse(param.info));
	}


	/// <summary>
	/// Unlike the other windows, this one is not SetActive(true) here. It is shown with ShowWndAni3
	/// and a 0.15 argument, and CloseSpellDesc pairs it with HideWndAni3.
	/// </summary>
	public void ActiveSpellDescWnd(GameObject PreWnd)
	{
		if(m_UISpellDescWnd == null)
		{
            sdUILoading.ActiveSmallLoadingUI(true);
		    ResLoadParams param = new ResLoadParams();
			param.userdata0 = PreWnd;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(
				"UI/UIPrefab/"+ "$Home2" +"/SpellDescWnd" + ".prefab",
					LoadSpellDescWnd,
					param);
		}
		else
		{
			if(PreWnd)
				PreWnd.SetActive(false);
			m_UISpellDescWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			WndAni.ShowWndAni3(m_UISpellDescWnd, 0, 0.15f);
		}
	}

	/// <summary>
	/// Joins ten localized texts with consecutive keys from 3491 to 3500, putting a blank line
	/// between each pair. A missing key's text still takes its place in the sequence.
	/// </summary>
	String getSpellDesc()
	{
		String strBegin = null;
			strBegin = EyeLocale.GetLocalText ("3491");
			strBegin = strBegin + "\n\n" + EyeLocale.GetLocalText ("3492");
			strBegin = strBegin + "\n\n" + EyeLocale.GetLocalText ("3493");
			strBegin = strBegin + "\n\n" + EyeLocale.GetLocalText ("3494");
			strBegin = strBegin + "\n\n" + EyeLocale.GetLocalText ("3495");
			strBegin = strBegin + "\n\n" + EyeLocale.GetLocalText ("3496");
			strBegin = strBegin + "\n\n" + EyeLocale.GetLocalText ("3497");
			strBegin = strBegin + "\n\n" + EyeLocale.GetLocalText ("3498");
			strBegin = strBegin + "\n\n" + EyeLocale.GetLocalText ("3499");
			strBegin = strBegin + "\n\n" + EyeLocale.GetLocalText ("3500");
		return strBegin;
	}
	public void LoadSpellDescWnd(ResLoadParams param, UnityEngine.Object obj)
	{
        sdUILoading.ActiveSmallLoadingUI(false);
		if (m_UISpellDescWnd != null)
			return;

		m_UISpellDescWnd = UnityEngine.Object.Instantiate(obj) as GameObject;
		m_UISpellDescWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		m_UISpellDescWnd.transform.localScale = new Vector3(1,1,1);
		m_UISpellDescWnd.transform.localPosition = new Vector3 (0, 0, 0);
		// The description text is set only when the window is first instantiated. Later opens
		// reuse the cached window and keep the same text.
		m_UISpellDescWnd.transform.Find ("Scroll View/Label_desc").GetComponent<UILabel>().text = getSpellDesc();
		if (m_UISpellDescWnd)
			ActiveSpellDescWnd(param.userdata0 as GameObject);
	}

	/// <summary>
	/// The type and id array are boxed into userdata1 and userdata2. The array reference is passed
	/// through unchanged, so the window sees the caller's array.
	/// </summary>
	public void ActiveSpellSapDropWnd(GameObject PreWnd, int iType, int[] arrayID)
	{
		if(m_UISpellSapDropWnd == null)
		{
			sdUILoading.ActiveSmallLoadingUI(true);
			ResLoadParams param = new ResLoadParams();
			param.userdata0 = PreWnd;
			param.userdata1 = iType;
			param.userdata2 = arrayID;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(
				"UI/UIPrefab/"+ "$Home2" +"/SpellSapDropWnd" + ".prefab",
				LoadSpellSapDropWnd,
				param);
		}
		else
		{
			if(PreWnd)
				PreWnd.SetActive(false);
			// Looks for the component on the root object, while the other windows search their
			// children.
			sdUISpellSapDropWnd wnd = m_UISpellSapDropWnd.GetComponent<sdUISpellSapDropWnd>();
			if(wnd != null)
				wnd.ActiveSpellSapDropWnd(PreWnd, iType, arrayID);
			m_UISpellSapDropWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			WndAni.ShowWndAniImm(m_UISpellSapDropWnd, "bg_grey");
		}				
	}

	public void LoadSpellSapDropWnd(ResLoadParams param, UnityEngine.Object obj)
	{
		sdUILoading.ActiveSmallLoadingUI(false);
		if (m_UISpellSapDropWnd != null)
			return;

		m_UISpellSapDropWnd = UnityEngine.Object.Instantiate(obj) as GameObject;
		m_UISpellSapDropWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		m_UISpellSapDropWnd.transform.localScale = new Vector3(1,1,1);
		m_UISpellSapDropWnd.transform.localPosition = new Vector3(0,0,-700);
		if (m_UISpellSapDropWnd)
			ActiveSpellSapDropWnd(param.userdata0 as GameObject, (int)param.userdata1, param.userdata2 as int[]);
	}

	/// <summary>
	/// Besides hiding the window, this detaches it from the UI camera; the static field still
	/// points to it, so a later Active call re-parents it to the UI camera and re-shows it.
	/// </summary>
	public void CloseSpellWnd(GameObject closeWnd)
	{
		if (closeWnd == null)
			return;
		
		closeWnd.SetActive(false);
		closeWnd.transform.parent = null;
	}

	public void CloseSpellBag()
	{
		if (m_UISpellBagWnd != null)
		{
			// Clears every spell entry's shown state before the hide animation starts.
			m_UISpellBagWnd.GetComponent<sdUISpellBagWnd>().SetAllSpellUnShow();
			WndAni.HideWndAniImm(m_UISpellBagWnd);
		}
	}

	public void CloseSpellSelect()
	{
		if (m_UISpellSelectWnd != null)
		{
			WndAni.HideWndAniImm(m_UISpellSelectWnd);
		}
	}

	public void CloseSpellUp()
	{
		if (m_UISpellUpWnd != null)
		{
			sdUISpellUpWnd wnd = m_UISpellUpWnd.GetComponentInChildren<sdUISpellUpWnd>();
			WndAni.HideWndAniImm(m_UISpellUpWnd);
			// Re-activates the window that ActiveSpellUpWnd hid, using the reference the upgrade
			// window keeps in m_preWnd.
			if((wnd != null) && (wnd.m_preWnd != null))
			{
				wnd.m_preWnd.SetActive(true);
			}			
		}
	}

	public void CloseSpellDesc()
	{
		if (m_UISpellDescWnd != null)
		{
			WndAni.HideWndAni3(m_UISpellDescWnd, 0);
		}
	}

	public void CloseSpellSapDrop()
	{
		if (m_UISpellSapDropWnd != null)
		{
			WndAni.HideWndAniImm(m_UISpellSapDropWnd);
		}
	}
}
