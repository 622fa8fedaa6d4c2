/*
 * Opens and tracks pet UI windows from one singleton. The skill-detail (chat link) panel and the
 * big tip panel are created lazily: the first request shows a loading indicator and loads a
 * prefab. The load callback instantiates it under the UI camera, stores it in a static field and
 * calls the same activate method again, which now takes the branch that shows and fills the
 * existing panel. Those static fields are also how other code, such as the skill icons, reaches
 * the open panel. The grow window goes through UIMgr and picks a called pet when no ID is given.
 */
using UnityEngine;
using System.Collections.Generic;

// 宠物相关UI管理
public class sdUIPetControl : Singleton<sdUIPetControl>
{
    public static GameObject m_UIPetBigTipPnl       = null;        // 宠物大推荐界面
    public static GameObject m_UIPetChatLinkPnl     = null;        // 宠物合成详情界面

    /// <summary>
    /// Set by ActivePetByLevelPrepare and consumed once by IsReturnLevelPrepare.
    /// </summary>
    private GameObject LevelPrepareWnd = null;			//关卡准备界面，返回给关卡准备界面的话，需要Refresh
    public static string[] btns = new string[]{ "mypetpanel/PetCard0", "mypetpanel/PetCard1", "mypetpanel/PetCard2", "mypetpanel/PetCard3" };
    //Set Values
    public void ActivePetByLevelPrepare(GameObject wnd)
    {
        LevelPrepareWnd = wnd;
    }

    /// <summary>
    /// Asks the remembered level-prepare window to update its pet, then forgets it so later calls
    /// do nothing. Both branches return false.
    /// </summary>
    public bool IsReturnLevelPrepare()
    {
        if (LevelPrepareWnd != null)
        {
            LevelPrepare pnl = LevelPrepareWnd.GetComponent<LevelPrepare>();
            if (pnl != null)
            {
                pnl.UpdatePet();
            }
            LevelPrepareWnd = null;

            return false;
        }
        else
        {
            return false;
        }
    }

    //宠物出征界面
    public void ActivePetWarPnl()
    {
        UIMgr.Show(eUI.PET_ARRANGE);
    }

    //宠物详细界面
    public void ActivePetGrowPnl(ulong _uuDBID = 0, int _iShowIndex = 3)
    {
        // 检查宠物个数
        // -----begin
        List<SPetSmallClass> petList = Singleton<sdNewPetMgr>.Instance.m_petBagList;
		
		ResLoadParams param = new ResLoadParams();

        // Both 0 and ulong.MaxValue mean "no pet chosen". The first called pet is used in that
        // case, and the method stops with a message if there is none.
        if (_uuDBID == 0 ||
            _uuDBID == ulong.MaxValue)
        {
            // Sorts the manager's shared bag list in place, so the "first called pet" is decided
            // by PetBagSort order and the bag stays in that order afterwards.
            petList.Sort(SPetSmallClass.PetBagSort);
            List<SPetSmallClass> callPet = petList.FindAll(p => { bool b = true;return p.bIsCalled == b; });
            if (callPet == null || callPet.Count <= 0)
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("PetPoverty"), null);
                return;
            }
            else
            {
                _uuDBID = callPet[0].uuPetDBID;
            }
        }

        param.userdata0 = _uuDBID;
        param.userdata1 = _iShowIndex;

        
        sdUIPetGrowPnl pnl = UIMgr.Get<sdUIPetGrowPnl>(eUI.PET_GROW);

        // A visible grow window is refilled in place; otherwise it is opened with the ID and tab
        // packed into the load params.
        if (pnl && pnl.Is_visible())
        {
            pnl.Refresh_ALL(_uuDBID, _iShowIndex);
        }
        else
        {
            UIMgr.Show(eUI.PET_GROW, param);
        }

		// -----end
	}

    // 3星以下的宠物，获得推荐界面
    public void ActivePetBigTipPnl(GameObject PreWnd, uint iID, int iUp, int iLevel, int iTupo, bool bGoGetBtn = false, float vPosZ = 0)
    {
        sdGameLevel.instance.isChangeUIShaderDir = true;
        
        // First use: the arguments travel through the param object because the panel does not
        // exist yet. userdata0 holds a boxed uint, and the callback unboxes it with the same type.
        if (m_UIPetBigTipPnl == null)
        {
            sdUILoading.ActiveSmallLoadingUI(true);
            ResLoadParams param = new ResLoadParams();
            param.userdata0 = iID;
            param.userdata1 = iUp;
            param.userdata2 = iLevel;
            param.userdata3 = iTupo;
            param.userdata4 = bGoGetBtn;
            param.pos = new Vector3(0f, 0, vPosZ);
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/PetSys/$PetPrefab/PetBigTipPnl.prefab",
                new ResLoadDelegate(LoadPetBigTipPnl), param);
        }
        else
        {
            // The callback re-enters with PreWnd null, so on the first, loading call no previous
            // window is hidden.
            if (PreWnd)
            {
                PreWnd.SetActive(false);
            }
            m_UIPetBigTipPnl.SetActive(true);
            sdUIPetBigTipPnl pnl = m_UIPetBigTipPnl.GetComponentInChildren<sdUIPetBigTipPnl>();
            if (pnl != null)
            {
                pnl.ActivePetBigTipPnl(PreWnd, iID, iUp, iLevel, iTupo, bGoGetBtn);
                pnl.transform.localPosition = new Vector3(0f, 0, vPosZ);
            }
            WndAni.ShowWndAniImm(m_UIPetBigTipPnl, "bg_grey");
        }
    }
    public void LoadPetBigTipPnl(ResLoadParams param, Object obj)
    {
        sdUILoading.ActiveSmallLoadingUI(false);
        // If a panel was already created, for example by an earlier load finishing first, the new
        // asset is dropped and only the loading indicator is cleared.
        if (m_UIPetBigTipPnl != null)
        {
            return;
        }
        m_UIPetBigTipPnl = Object.Instantiate(obj) as GameObject;
        m_UIPetBigTipPnl.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        m_UIPetBigTipPnl.transform.localScale = Vector3.one;
        m_UIPetBigTipPnl.transform.localPosition = Vector3.zero;

        if (m_UIPetBigTipPnl)
        {
            // Re-enters the activate method, which now sees the stored panel and fills it; vPosZ
            // returns from param.pos.z.
            ActivePetBigTipPnl(null, (uint)param.userdata0, (int)param.userdata1, (int)param.userdata2, (int)param.userdata3, (bool)param.userdata4, param.pos.z);
        }
    }

    void ClickGoGetPet(GameObject go)
    {
        // Does nothing while the pet shop content is locked. Otherwise it closes the big tip panel
        // before opening the shop.
        if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("petshop"))
            return;

        sdUIPetBtnClick.DoCloseClick("petBigTipClose");

        Singleton<sdUICharacter>.Instance.ShowPetShop();
    }

    // 宠物合成详情界面
    public void ActivePetChatLinkPnl(GameObject PreWnd, sdPetProperty petProp)
    {
        if (m_UIPetChatLinkPnl == null)
        {
            sdUILoading.ActiveSmallLoadingUI(true);
            ResLoadParams param = new ResLoadParams();
            param.userdata0 = petProp;
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/PetSys/$PetPrefab/PetChatLinkPnl.prefab",
                new ResLoadDelegate(LoadPetChatLinkPnl), param);
        }
        else
        {
            if (PreWnd)
            {
                PreWnd.SetActive(false);
            }
            m_UIPetChatLinkPnl.SetActive(true);
            sdUIPetChatLinkPnl pnl = m_UIPetChatLinkPnl.GetComponentInChildren<sdUIPetChatLinkPnl>();
            if (pnl != null)
            {
                pnl.ActivePetChatLinkPnl(PreWnd, petProp);
            }
            WndAni.ShowWndAniImm(m_UIPetChatLinkPnl, "bg_grey");
        }
    }
    public void LoadPetChatLinkPnl(ResLoadParams param, Object obj)
    {
        sdUILoading.ActiveSmallLoadingUI(false);
        if (m_UIPetChatLinkPnl != null)
        {
            return;
        }
        m_UIPetChatLinkPnl = Object.Instantiate(obj) as GameObject;
        m_UIPetChatLinkPnl.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        m_UIPetChatLinkPnl.transform.localScale = Vector3.one;
        // The chat-link panel is pushed to z -400 under the UI camera, whereas the big tip panel
        // starts at zero and takes its z from the caller.
        m_UIPetChatLinkPnl.transform.localPosition = new Vector3(0f, 0, -400.0f);

        if (m_UIPetChatLinkPnl)
        {
            ActivePetChatLinkPnl(null, (sdPetProperty)param.userdata0);
        }
    }

    /// <summary>
    /// Hides the window and detaches it from its parent, leaving it at the scene root; null is
    /// ignored.
    /// </summary>
    public void ClosePetPnl(GameObject closeWnd)
    {
        if (closeWnd == null)
            return;
        closeWnd.SetActive(false);
        closeWnd.transform.parent = null;
    }
}
