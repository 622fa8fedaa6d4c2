/*
 * Drives the character window: its role, bag and fashion tabs, the detail tip for a selected item,
 * the enhance and make pages, gem setting and the gem merge popup. Refresh reads an eRoleWndType
 * from its load parameters and routes to one of these views. ShowUpPanelById and ShowItemMakeById
 * store the selected item in currentId and in sdGameItemMgr.Instance.upItem, and most later
 * methods read the item from there. Server success callbacks play an effect by keeping a fresh
 * copy as the next template and parking the played object in oldEffect until its sdEffectFinish
 * event destroys it. While an effect plays, m_bEffectFinish is false and Back will not let the
 * window close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Window component for the character screen, registered as eUI.CHARACTER. Its state is the
/// selected item id, a few busy flags and one shared oldEffect slot that every success effect uses
/// in turn.
/// </summary>
class sdRoleWnd : CBaseUI
{
    #region define
    /// <summary>
    /// One value with three uses: the most merges a single "merge all" request will ask for, the
    /// starting value of the failure estimate loop in ShowItemUpById, and the multiplier that
    /// builds guild tech keys in ShowProperty (TechID * 10000 + Level).
    /// </summary>
    const int GemMaxMerge = 10000; //宝石合成数上限
	#endregion	
	
	#region Members
    /// <summary>
    /// Set only by Refresh from ResLoadParams.userdata0; it selects which view the window opens on.
    /// </summary>
    eRoleWndType m_eType;
	#endregion
	
	#region 成员变量
    /// <summary>
    /// Switched on by the Refresh scan when some equipped item has materials and a low enough make
    /// level. ShowItemMakeById switches it on or off from the make page state. Every access is
    /// null-checked, so the window works without it.
    /// </summary>
    public GameObject m_alarmEnchant;       // 强化按钮的警告点
	#region 界面列表
	public GameObject propPanel;
	public GameObject bagPanel;
	public GameObject upPanel;
    public GameObject jobBack;
    public GameObject equipPanel;
    public GameObject bagTab;
    public GameObject proTab;
    public GameObject avatarTab;
    public GameObject equipBtn;
	public sdRadioButton gemBtn;
    public sdRadioButton allBtn;
    public sdRadioButton useBtn;
    public sdRadioButton otherBtn;
	/// <summary>
	/// Set to true by ItemUp right after the enhance request is sent. While it is true, Back
	/// returns false and the window cannot be closed with the back action.
	/// </summary>
	public bool m_bItemUpProgressing = false;
    public UILabel exp;
    public UILabel maxExp;
    public GameObject m_GO_vip;         // vip图
    public GameObject freePetResultPanel;
    public FreePetReseultPanel m_freePetResult;

    /// <summary>
    /// Backing field for IsEvolvingItem. OnItemMake sets it when the make request is accepted, and
    /// OnMakeEffectFinish or the inactive-window branch of OnMakeUpSuccess clears it. Code that
    /// writes the field directly skips the message that the property getter shows.
    /// </summary>
    private bool isEvolvingItem = false;

    public GameObject background;
    public GameObject itemupresultwnd;
    public GameObject frontCover;
    public GameObject tipPanel;
    public GameObject itemUpPanel;
    public GameObject itemMakePanel;
    public GameObject upArrowOfItemMakePanel;
    public GameObject gemSetPanel;
	#endregion
		
	#region 动画
    /// <summary>
    /// False from the moment a success effect starts until its finish path runs. For an enhance,
    /// the finish path is finishItemUpResultAnimation, not OnEffectFinish. Back checks this flag.
    /// </summary>
    public bool m_bEffectFinish = true;
	#endregion
	
	#region 道具合成
    /// <summary>
    /// Make cost read from the item-up table row by ShowItemMakeById and compared against the
    /// player's NonMoney there.
    /// </summary>
    private int upMoney = 0;
	#endregion
    #endregion

    /// <summary>
    /// Makes ShowProperty call mainChar.RefreshProp only the first time it runs in this component's
    /// lifetime.
    /// </summary>
    bool hasFirst = false;

    #region 公共接口
	public override eUI Get_ui_type()
	{
		return eUI.CHARACTER; 
	}
	
    /// <summary>
    /// Opens the window: turns on the avatar camera, rebinds the equipment panel and avatar objects
    /// by name, refreshes the avatar and role info, then plays the open animation and sets the town
    /// top bar.
    /// </summary>
    public override void Show()
    {
        if (null != sdGameLevel.instance.avatarCamera)
        {
            sdGameLevel.instance.avatarCamera.enabled = true;
        }

        //=====================================================
        // 刷新显示
        //=====================================================
        sdUICharacter.Instance.equipPanel = GameObject.Find("equipPanel");
        // GameObject.Find returns only active objects, so the "equipPanel" and "Avatar" objects
        // must be active when Show runs or these references become null.
        sdUICharacter.Instance.avatar = GameObject.Find("Avatar");
        sdUICharacter.Instance.SetAvatar(sdGameLevel.instance.avatarTexture);

        sdGameLevel a = sdGameLevel.instance;
        if (null != a)
        {
            // The main character's avatar is refreshed before RefreshRoleInfo so that the role
            // info is built against the current avatar.
            a.mainChar.RefreshAvatar();
        }

        //-----------------------------------------------------
        // 刷新角色详细信息
        //-----------------------------------------------------

        sdUICharacter.Instance.RefreshRoleInfo();

        // Fades the window in over the "w_black" backdrop in 0.1 seconds. Hide uses the same
        // backdrop with 0.2 seconds.
        WndAni.ShowWndAni(gameObject, true, "w_black", 0.1f);

        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("1"));
        sdUICharacter.Instance.ShowRoleProperty();
    }
	
	/// <summary>
	/// Chooses the opening view from userdata0. NONE shows role or bag by isShowRole, GEM opens the
	/// gem set page, ENHANCE_ITEM opens the make page, and AVATAR_SHOP and FASHION open the fashion
	/// window. Any other value changes nothing but m_eType.
	/// </summary>
	public override void Refresh(ResLoadParams _param)
    {
        m_eType = (eRoleWndType)_param.userdata0;
        switch (m_eType)
        {
            case eRoleWndType.NONE:
                // isShowRole true shows the property tab; false shows the bag tab.
                ShowMode(sdUICharacter.Instance.isShowRole);
                ShowFreePetResult(false);
                break;
            case eRoleWndType.GEM:
                {
                    // ShowMode(false) goes through ShowBag, which resets the bag and equipment
                    // icons before the gem page is laid over them.
                    ShowMode(false);
                    ShowFreePetResult(false);
                    // The gem page opens on the item in equipment slot 0. An empty slot 0 leaves
                    // the gem page unopened.
                    sdGameItem item = sdGameItemMgr.Instance.getEquipItemByPos(0); //默认选中角色信息界面时，选中的装备第一个装备
                    if (item != null)
                    {
                        sdGameItemMgr.Instance.upItem = item;
                        // ShowUpPanelById sets currentId and upItem again from the instance id.
                        // ShowGemOnById then draws the main icon from currentId, so this call has
                        // to come before it.
                        ShowUpPanelById(item.instanceID);
                        ShowUpPanel(PanelType.Panel_GemSet);
                        ShowGemOnById(item.instanceID);
                        // Marks the gem radio button active so the page tab matches the panel that
                        // was just shown.
                        ActiveGemBtn();
                    }
                }
                break;
            // Both branches run the same scan for an equipped item that can be made. They differ
            // only in their last steps: with isEnhanceUp the page is filled by ShowItemUpById and
            // the up button is activated, otherwise by ShowItemMakeById and the make button is
            // activated.
            case eRoleWndType.ENHANCE_ITEM:
                {
                    // 如果States中设置打开强化界面则显示强化，否则显示配方
                    ShowMode(false);
                    ShowFreePetResult(false);
                    if (sdUICharacter.Instance.isEnhanceUp == true)
                    {
                        // Defaults to position 0, so slot 0 is selected when the scan finds no
                        // candidate.
                        int itemRealPos = 0;
                        // 如果要打开强化页面，强化更新到最新的装备
                        if (null != m_alarmEnchant)
                        {
                            m_alarmEnchant.SetActive(false);
                        }
                        sdGameItem gameItem;
                        // The bound is the size of m_MyItemDB, and each position's item is
                        // null-checked. Example: slots 0 and 1 fail the test and slot 2 has
                        // hasMaterial with makeItemLv 20 against level 25, so itemRealPos becomes
                        // 2 and the alarm dot is shown.
                        for (int i = 0; i < sdGameItemMgr.Instance.m_MyItemDB.Count; ++i)
                        {
                            gameItem = sdGameItemMgr.Instance.getEquipItemByPos(i);
                            // hasMaterial is written every frame by IsAnyItemAbleToUpgrade from
                            // Update, so this test reflects the most recent frame.
                            if (gameItem != null && gameItem.hasMaterial == true &&
                                gameItem.makeItemLv <= sdGlobalDatabase.Instance.MainCharBaseProp.Level)
                            {
                                itemRealPos = i;    // 如果可以强化，并且等级满足，跳出循环
                                if (null != m_alarmEnchant)
                                {
                                    m_alarmEnchant.SetActive(true);
                                }
                                break;
                            }
                        }
                        Debug.Log("Set enchant item : " + itemRealPos);
                        // The chosen position is looked up again. An empty slot here leaves upItem
                        // and the page as they were.
                        gameItem = sdGameItemMgr.Instance.getEquipItemByPos(itemRealPos);
                        if (gameItem != null)
                        {
                            sdGameItemMgr.Instance.upItem = gameItem;
                            ShowUpPanelById(gameItem.instanceID);
                            // The make subpanel is the one made visible here, even in the enhance
                            // branch. ShowItemUpById writes its values through the shared ItemUp_*
                            // property names.
                            ShowUpPanel(PanelType.Panel_ItemMake);
                            ShowItemUpById(gameItem.instanceID);
                            ActiveUpBtn();
                        }
                    }
                    else
                    {
                        // 如果要打开强化页面，强化更新到最新的装备
                        int itemRealPos = 0;
                        // The alarm dot is cleared first, so it shows only when the scan below
                        // finds a candidate.
                        if (null != m_alarmEnchant)
                        {
                            m_alarmEnchant.SetActive(false);
                        }
                        sdGameItem gameItem;
                        for (int i = 0; i < sdGameItemMgr.Instance.m_MyItemDB.Count; ++i)
                        {
                            gameItem = sdGameItemMgr.Instance.getEquipItemByPos(i);
                            if (gameItem != null && gameItem.hasMaterial == true &&
                                gameItem.makeItemLv <= sdGlobalDatabase.Instance.MainCharBaseProp.Level)
                            {
                                itemRealPos = i;    // 如果可以强化，并且等级满足，跳出循环
                                if (null != m_alarmEnchant)
                                {
                                    m_alarmEnchant.SetActive(true);
                                }
                                break;
                            }
                        }
                        Debug.Log("Set enchant item : " + itemRealPos);
                        // If no slot qualified, itemRealPos is still 0 and slot 0 is used when it
                        // holds an item.
                        gameItem = sdGameItemMgr.Instance.getEquipItemByPos(itemRealPos);
                        if (gameItem != null)
                        {
                            sdGameItemMgr.Instance.upItem = gameItem;
                            // GetComponent<sdRoleWnd>() returns the sdRoleWnd on this same
                            // GameObject. These four calls follow the same order as the branch
                            // above.
                            GetComponent<sdRoleWnd>().ShowUpPanelById(gameItem.instanceID);
                            GetComponent<sdRoleWnd>().ShowUpPanel(PanelType.Panel_ItemMake);
                            GetComponent<sdRoleWnd>().ShowItemMakeById(gameItem.instanceID);
                            GetComponent<sdRoleWnd>().ActiveMakeBtn();
                        }
                    }
                }
                break;
            // ShowMode(false) first runs the full bag reset, then the left radio switches to the
            // avatar tab and the fashion window opens with its second flag true. FASHION below
            // does the same with the flag false, and also hides the free pet result.
            case eRoleWndType.AVATAR_SHOP:
                {
                    ShowMode(false);
                    ShowAvatarTab();
                    sdUICharacter.Instance.ShowFashionWnd(true, true);
                }
                break;
            case eRoleWndType.FASHION:
                {
                    ShowFreePetResult(false);
                    ShowMode(false);
                    ShowAvatarTab();
                    sdUICharacter.Instance.ShowFashionWnd(true, false);
                }
                break;
        }
    }

    /// <summary>
    /// Closes the window. It restores the fashion preview, clears "new" marks for the bag filter
    /// tab that is active, refreshes the bag, resets the evolving flag and camera, hides the gem
    /// merge popup and front cover, and plays the hide animation.
    /// </summary>
    public override void Hide()
    {
        if (null != sdUICharacter.Instance.fashionWnd)
        {
            // Restore_Click(null) puts back whatever the fashion window was previewing before the
            // character is re-dressed below.
            sdUICharacter.Instance.fashionWnd.GetComponent<FashionWnd>().Restore_Click(null);
        }
        if (null != sdGlobalDatabase.Instance.mainChar)
        {
            // Re-applies fashion from the character's WithAvatar flag, so the character shows its
            // real avatar state again after any preview.
            sdGlobalDatabase.Instance.mainChar.TakeFashionOn(!sdGlobalDatabase.Instance.mainChar.WithAvatar);
        }
        // Only the filter tab that is active has its items' isNew cleared and its red tip hidden.
        // These three blocks repeat the OnUnActive*Btn handlers, because closing the window does
        // not deactivate the tab.
        if (otherBtn.isActive)
        {
            // The second argument matches the one OnUnActiveOtherBtn passes for the same button.
            Hashtable list = sdGameItemMgr.Instance.GetAllItem(1, 2);
            foreach (DictionaryEntry entry in list)
            {
                sdGameItem item = entry.Value as sdGameItem;
                item.isNew = false;
            }
            otherBtn.HideRedTip();
        }
        if (gemBtn.isActive)
        {
            Hashtable list = sdGameItemMgr.Instance.GetAllItem(1, 0);
            foreach (DictionaryEntry entry in list)
            {
                sdGameItem item = entry.Value as sdGameItem;
                item.isNew = false;
            }
            gemBtn.HideRedTip();
        }
        if (useBtn.isActive)
        {
            Hashtable list = sdGameItemMgr.Instance.GetAllItem(1, 1);
            foreach (DictionaryEntry entry in list)
            {
                sdGameItem item = entry.Value as sdGameItem;
                item.isNew = false;
            }
            useBtn.HideRedTip();
        }
        // Clears the item new-info flag for the whole bag, whichever tab was active.
        sdNewInfoMgr.Instance.ClearNewInfo(NewInfoType.Type_Item);
        sdUICharacter.Instance.RefreshBag();
        // Goes through the property setter, which only stores the value and shows no message.
        IsEvolvingItem = false;
        // Turns off the avatar camera that Show turned on. Both sides check it for null.
        if (null != sdGameLevel.instance.avatarCamera)
        {
            sdGameLevel.instance.avatarCamera.enabled = false;
        }
        // A power-up guide panel that is still open is refreshed so it reflects any changes made
        // in this window.
        if (null != sdUICharacter.Instance.powerUpWnd && sdUICharacter.Instance.powerUpWnd.activeSelf)
        {
            sdUICharacter.Instance.powerUpWnd.GetComponent<sdFailGuidePanel>().Refresh();
        }

        HomeUI.CloseWindow();

        // The gem merge popup is closed before the front cover is forced off, so neither stays
        // over the next screen.
        HideGemMerge();
		// 强制取消正面封面
		frontCover.SetActive(false);
        WndAni.HideWndAni(gameObject, true, "w_black", 0.2f);

        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
    }

    /// <summary>
    /// Returns true when the window may close. It returns false while an enhance request or an
    /// effect is in progress, and also when it closes a gem merge popup or make success panel
    /// instead, so one back action closes one layer.
    /// </summary>
    public override bool Back()
    {
        // Checked first; the enhance request's busy flag blocks even the popup-closing steps
        // below.
        if (m_bItemUpProgressing == true)
        {
            return false;
        }
        if (!m_bEffectFinish)
        {
            return false;
        }

        // The gem merge popup is dismissed before the success panel is checked. If both are open,
        // the first back action closes only the merge popup.
        if (gemMergePanel && gemMergePanel.activeSelf)
        {
            HideGemMerge();
            return false;
        }
        if (makeSuccessPanel && makeSuccessPanel.activeSelf)
        {
            OnCloseSuccessPanel();
            return false;
        }
        return true;
    }

    /// <summary>
    /// Reading the getter while the flag is true shows a localized message line. ShowItemTip,
    /// ShowItemUp, ShowItemMake and ShowGemOn use the getter as their guard, so a blocked click
    /// tells the player why.
    /// </summary>
    public bool IsEvolvingItem
    {
        get
        {
            if (isEvolvingItem)
            {
                sdUICharacter.Instance.ShowMsgLine(EyeLocale.GetLocalText("6296"));
            }
            return isEvolvingItem;
        }
        set
        {
            isEvolvingItem = value;
        }
    }
    #endregion

    #region 功能函数
    /// <summary>
    /// Shows or hides the free pet result panel. Refresh hides it in most modes.
    /// </summary>
    public void ShowFreePetResult(bool show)
    {
        freePetResultPanel.SetActive(show);
    }

    /// <summary>
    /// 关闭宝石按钮
    /// </summary>
    void OnUnActiveGemBtn()
    {
        // Registered on gemBtn.onUnActive in Start. When the gem filter tab loses focus, its items
        // stop counting as new and the tab's red dot is hidden.
        Hashtable list = sdGameItemMgr.Instance.GetAllItem(1, 0);
        foreach (DictionaryEntry entry in list)
        {
            sdGameItem item = entry.Value as sdGameItem;
            item.isNew = false;
        }
        gemBtn.HideRedTip();
    }

    /// <summary>
    /// 关闭全部按钮
    /// </summary>
    void OnUnActiveAllBtn()
    {
    }

    /// <summary>
    /// 关闭使用按钮
    /// </summary>
    void OnUnActiveUseBtn()
    {
        // Same as the gem handler for the use tab. The filter argument here matches the one
        // ShowBag maps to canUse items.
        Hashtable list = sdGameItemMgr.Instance.GetAllItem(1, 1);
        foreach (DictionaryEntry entry in list)
        {
            sdGameItem item = entry.Value as sdGameItem;
            item.isNew = false;
        }
        useBtn.HideRedTip();
    }

    /// <summary>
    /// 关闭其他按钮
    /// </summary>
    void OnUnActiveOtherBtn()
    {
        // Same as the gem handler for the other tab, with the filter argument that ShowBag uses
        // for items that are neither usable nor gems.
        Hashtable list = sdGameItemMgr.Instance.GetAllItem(1, 2);
        foreach (DictionaryEntry entry in list)
        {
            sdGameItem item = entry.Value as sdGameItem;
            item.isNew = false;
        }
        otherBtn.HideRedTip();
    }

    /// <summary>
    /// Scrolls the icon's parent UIScrollView so the icon moves to the view origin vertically.
    /// </summary>
    public void GotoEquip(sdItemIcon icon)
    {
        UIScrollView view = icon.transform.parent.GetComponent<UIScrollView>();
        // Negating the local position and zeroing x moves only vertically. Example: an icon at
        // (120, -240, 0) gives MoveRelative((0, 240, 0)).
        Vector3 pos = -icon.transform.localPosition;
        pos.x = 0;
        view.MoveRelative(pos);
    }

    /// <summary>
    /// For each equipment slot icon, finds the item whose equipPos equals the icon's index and
    /// binds it. An icon with no matching item keeps its previous content.
    /// </summary>
    public void RefreshEquip()
    {
        Hashtable iconlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_Equip);
        Hashtable itemlist = sdGameItemMgr.Instance.GetAllItem(2, -1);
        foreach (DictionaryEntry entry in iconlist)
        {
            sdItemIcon icon = entry.Value as sdItemIcon;
            foreach (DictionaryEntry entry1 in itemlist)
            {
                sdGameItem item = entry1.Value as sdGameItem;
                // Nested search over icons and items. The break stops at the first item for a
                // slot, so if two items share an equipPos the first one enumerated wins.
                if (item.equipPos == icon.index)
                {
                    icon.SetInfo(item.instanceID);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Instance id of the selected item, shared by the tip, enhance, make and gem views. Zero means
    /// nothing is selected, and the Show*ById methods return early on it. ShowUpPanelById,
    /// ShowItemMakeById and OnMakeUpSuccess set it.
    /// </summary>
    ulong currentId = 0;

    public ulong GetCurrentID()
    {
        return currentId;
    }
    #endregion

    #region 道具提升
    /// <summary>
    /// Switches to the tip subpanel (Panel_None) and fills it for the selected item, unless a make
    /// request is still in flight.
    /// </summary>
    public void ShowItemTip()
    {
        if (IsEvolvingItem)
        {
            return;
        }
        // ShowUpPanel must come first because it decides which subpanel is active, and
        // ShowItemTipById writes into the tip subpanel's labels.
        ShowUpPanel(PanelType.Panel_None);
        ShowItemTipById(currentId);
    }

    /// <summary>
    /// Activates the enhance subpanel, then reselects the current item. With itemUpPanel active,
    /// ShowUpPanelById takes its itemUpPanel branch, which activates itemMakePanel and fills it
    /// through ShowItemMakeById.
    /// </summary>
    public void ShowItemUp()
    {
        if (IsEvolvingItem)
        {
            return;
        }
        ShowUpPanel(PanelType.Panel_ItemUp);
        ShowUpPanelById(currentId);
    }
	
	/// <summary>
	/// Popup objects; OnPop2Hide resets pop2's tweens when it is hidden.
	/// </summary>
	public GameObject pop1;
    public GameObject pop2;

    /// <summary>
    /// Index among the upgrade group's rows of the entry that unlocks at the next level. Only
    /// ShowItemUpById writes it.
    /// </summary>
    int upGroup = 0;
    public UILabel upInfoValue;
    public sdItemProperty itemupprevitem;
    /// <summary>
    /// Stone experience needed for the next level. ShowItemUpById computes it and ItemUp reads it,
    /// so the enhance page must be filled for the current item before ItemUp runs.
    /// </summary>
    int nextLevelExp = 0;
	
    /// <summary>
    /// Handles a successful enhance. When no earlier effect is alive, it plays upEffect at the
    /// first material icon, spawns copies on each filled material icon and on the matching
    /// equipment icon, and clears the enhance material selection.
    /// </summary>
    public void OnItemUpSuccess(byte _isUsingVip)
    {
        sdUILoading.ActiveSmallLoadingUI(false);
        // If an earlier effect is still in oldEffect, no new effect is started. OnItemUpOnce calls
        // OnEffectFinish first to empty the slot.
        if (oldEffect == null)
        {
            if (frontCover != null)
            {
                frontCover.SetActive(true);
            }
            else
            {
                Debug.LogError("fontCover is null.");
            }
            {
                // Disabling sdEffectLoad before Instantiate means the copy is created with the
                // loader disabled too, because Instantiate copies component enabled states.
                if (upEffect.transform.childCount != 0)
                {
                    upEffect.GetComponent<sdEffectLoad>().enabled = false;
                }

                Hashtable iconList = sdIconMgr.Instance.GetIconList(PanelType.Panel_ItemMake);
                // Needs at least one icon, because key 1 is read below as the reference position.
                // The front cover was already turned on above.
                if (iconList == null || iconList.Count < 1)
                {
                    return;
                }
                // The copy becomes the untouched template for the next success, while the original
                // plays now and is destroyed later.
                GameObject newEffect = Instantiate(upEffect) as GameObject;
                newEffect.transform.parent = upEffect.transform.parent;
                newEffect.transform.localPosition = upEffect.transform.localPosition;
                newEffect.transform.localScale = upEffect.transform.localScale;
                newEffect.name = upEffect.name;
                // Stays false through OnEffectFinish and returns to true only in
                // finishItemUpResultAnimation, after the result window finishes.
                m_bEffectFinish = false;
                upEffect.AddComponent<sdEffectFinish>();             
                upEffect.GetComponent<sdEffectFinish>().onFinish.Add(new EventDelegate(OnEffectFinish));

                // Icon lists are Hashtables keyed by icon index, so [1] is the icon with index 1,
                // not the second entry enumerated.
                sdItemIcon refIcon = iconList[1] as sdItemIcon;
                upEffect.transform.localPosition = refIcon.transform.localPosition;
                upEffect.SetActive(true);
                // Swap: the playing object goes into oldEffect so OnEffectFinish can destroy it,
                // and upEffect now points at the fresh copy.
                oldEffect = upEffect;
                upEffect = newEffect;

                // 清除强化道具信息
                sdGameItemMgr.Instance.ClearItemUpId();


                // Material icons start at index 2 and the loop stops at the first empty one.
                // Example: Count 5 with items on icons 2 and 3 and none on 4 gives effects on
                // icons 2 and 3 only.
                for (int i = 2; i < iconList.Count; ++i)
                {
                    sdItemIcon icon = iconList[i] as sdItemIcon;
                    if (icon.itemId <= 0)
                        break;
                    // upEffect already refers to the fresh copy here, so each extra effect is
                    // cloned from an object that has not played yet.
                    GameObject effect = Instantiate(upEffect) as GameObject;
                    effect.transform.parent = refIcon.transform.parent;
                    effect.transform.localScale = upEffect.transform.localScale;
                    effect.transform.localPosition = icon.transform.localPosition;
                    effect.name = upEffect.name + i.ToString();
                    effect.AddComponent<sdEffectFinish>().onFinish.Add(new EventDelegate(OnEffectFinishs));
                    effect.gameObject.SetActive(true);
                }
                // 找到升级的装备icon添加更新effect
                Hashtable equipIcons = sdIconMgr.Instance.GetIconList(PanelType.Panel_Equip);
                // Every equipment icon whose template id matches upItem gets an effect copy. The
                // continue keeps scanning, so several matching icons each get one.
                foreach (DictionaryEntry de in equipIcons)
                {
                    sdItemIcon ei = de.Value as sdItemIcon;
                    if (ei.m_template_id == sdGameItemMgr.Instance.upItem.templateID)
                    {
                        Transform parentTransform = ei.transform.parent;
                        GameObject effect = Instantiate(upEffect) as GameObject;
                        effect.transform.parent = ei.transform.parent;
                        effect.transform.localScale = upEffect.transform.localScale;
                        effect.transform.localPosition = ei.transform.localPosition;
                        effect.name = upEffect.name + ei.name;
                        effect.AddComponent<sdEffectFinish>().onFinish.Add(new EventDelegate(OnEffectFinishs));
                        effect.gameObject.SetActive(true);
                        continue;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Finish target for the extra effect copies; their end needs no action here.
    /// </summary>
    public void OnEffectFinishs()
    {
    }
    /// <summary>
    /// 隐藏弹出
    /// </summary>
    public void OnPopHide()
    {
        // Treats popList as a queue: the oldest entry at index 0 is removed from the list and
        // destroyed. An empty list does nothing.
        if (popList.Count == 0)
        {
            return;
        }
        GameObject go = popList[0];
        popList.RemoveAt(0);
        UnityEngine.Object.Destroy(go);
    }
    /// <summary>
    /// Hides pop2 and rewinds its tweens so they replay from the start the next time it is shown.
    /// </summary>
    public void OnPop2Hide()
    {
        // The tweens are collected before SetActive(false), because GetComponentsInChildren
        // without the inactive flag skips inactive objects and would then find none.
        UITweener[] tweens = pop2.GetComponentsInChildren<UITweener>();
        pop2.SetActive(false);
        foreach (UITweener tween in tweens)
        {
            tween.ResetToBeginning();
            tween.enabled = true;
        }
    }
    #region 道具强化结果提示框
    /// <summary>
    /// 强化成功后，播放特效完，回调此函数。
    /// 播放结果提示框
    /// </summary>
    public void OnEffectFinish()
    {
        // Finish handler for the enhance effect, also called directly by OnItemUpOnce. It destroys
        // the played effect, hides the background, opens the result window and drops the front
        // cover. m_bEffectFinish stays false until the result window calls back.
        if (oldEffect != null)
        {
            Destroy(oldEffect);
            oldEffect = null;
        }
        // If background is missing, only the effect is destroyed, and the front cover stays as it
        // was.
        if (background == null)
        {
            Debug.LogError("background prefab is null");
            return;
        }
        // 关闭当前页面
        background.SetActive(false);
        // 参研结果页面
		if (itemupresultwnd == null)
		{
			Debug.LogError("itemupresultwnd prefab is null");
			return;
		}
		
		
        // 显示结果页面
        itemupresultwnd.GetComponent<ItemUpResultWnd>().showResultWnd();
		
		// 取消正面对描
		if (frontCover != null)
		{
			frontCover.SetActive(false);
		}
    }

    /// <summary>
    ///参研结果框显示完毕后调用，显示主页面，进入正常逻辑
    /// </summary>
    public void finishItemUpResultAnimation()
    {
        // 显示当前主页面
        ShowItemMake();
        // Called when the enhance result window ends. It shows the make page again and clears the
        // effect-busy flag so Back can close the window.
        m_bEffectFinish = true;
    }

    #endregion

    /// <summary>
    /// 强化
    /// </summary>
    /// <param name="_isJustOnce">true | 连续强化直到上限
    /// <para> false| 强化</para></param>
    void ItemUp(bool _isJustOnce)
	{
        // isPopUp is the inverse of the argument. OnItemUpOnce passes true, which gives isPopUp
        // false; OnItemUpMax passes false, which gives isPopUp true.
        bool isPopUp = !_isJustOnce; //判断是否弹出强化 "上限提示"
		// Checks in order: a selected item, the role-level prompt, the item's enhance cap, then an
		// owned stone. Each failure shows a message and returns before any request is sent.
		if(sdGameItemMgr.Instance.upItem == null)
        {
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("SelectUpItem"), Color.yellow);
			return;
		}
        int upLevel = sdGameItemMgr.Instance.upItem.upLevel;
        int role_level = sdGlobalDatabase.Instance.mainChar.Property.Level;

        // Only the isPopUp path stops here when the item level equals the role level, with an
        // OK/Cancel prompt. The once path reaches the upLevel >= role_level check further down
        // instead.
        if ( (isPopUp == true && upLevel == role_level) )
        {
            sdUICharacter.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("5612"), null, null, 0, -710);
            return;
        }

        //判断是否达到升级上限
        int maxLevel = sdConfDataMgr.Instance().GetMaxItemUp(sdGameItemMgr.Instance.upItem.templateID);
        // GetMaxItemUp gives the per-template cap. Example: cap 20 and upLevel 20 stops here with
        // the "ItemUpMax" message.
        if (upLevel >= maxLevel)
        {
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("ItemUpMax"), Color.yellow);
            return;
        }

		// 需要强化石
        sdGameItem stoneItem = sdGameItemMgr.Instance.getItemByClass(51,3);
		
		// 身上没有强化石
		if(stoneItem == null)
        {
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("ExpStoneNoMore"), Color.yellow);
			return;
		}
		
		// 根据强化石获取
		sdItemProperty upModel = sdConfDataMgr.Instance().GetItemById(stoneItem.templateID);
		int exp = upModel.ItemExp;                  // 提供经验数值
		int money = upModel.ItemMoney;              // 对应银币数值

        // Ceiling division of the next level's need by one stone's experience. Example:
        // nextLevelExp 250 and exp 100 give 2 with remainder 50, so 3 stones. ItemExp must be
        // non-zero, because integer division and modulo by zero throw.
        int stoneCount = this.nextLevelExp / exp;       // 强化接下来的等级需要的强化石个数
        if ((this.nextLevelExp % exp) != 0)
        {
            stoneCount += 1;
        }
        //不能强化到最大等级，并且没有足够的强化石时弹出
        if (upLevel >= role_level)
        {            
            sdUICharacter.Instance.ShowOkMsg(EyeLocale.GetLocalText("6414"), OnConfirmItemUp);
            return;
        } 
        // Sends the enhance request with the item instance id, the selected enhance material id
        // list, a count argument of 0 and the isPopUp flag. The result comes back through
        // OnItemUpSuccess.
        sdItemMsg.notifyItemUp(sdGameItemMgr.Instance.upItem.instanceID.ToString(), sdGameItemMgr.Instance.GetItemUpId(), 0/*要强化次数*/,isPopUp);//只强化一次
        // Blocks Back until this flag is cleared.
        m_bItemUpProgressing = true;
        // Invoke finds the method by name, so renaming PlaySuccessSound breaks this call without a
        // compile error.
        this.Invoke("PlaySuccessSound", 1.0F);

	}

    /// <summary>
    /// 播放强化音效
    /// </summary>
    /// <param name="flag">True-成功,false-失败</param>
    public void PlayItemUpSound(bool flag)
    {
        // Plays the result sound after a delay: 1.0 seconds for success, 0.3 seconds for failure.
        // Both calls go through Invoke by method name.
        if (flag)
        {
            this.Invoke("PlaySuccessSound", 1.0F);
        }
        else
        {
            this.Invoke("PlayFailSound", 0.3F);
        }        
    }

    private void PlaySuccessSound()
    {
        sdUICharacter.Instance.PlayAudio("$UI_sound_1/gem_synthetic.wav",1.0F, 0);
    }

    private void PlayFailSound()
    {
        sdUICharacter.Instance.PlayAudio("$UI_sound_2/upFail.wav", 1.0F, 0);
    }

    /// <summary>
    /// Opens the mall's batch purchase panel with product 500 and reopens the enhance view through
    /// OnBuySuccessStone when a purchase succeeds.
    /// </summary>
    private void OnTryingToBuyStone()
    {
        sdMallManager.Instance.ActiveBatchPanel(true, 500, 0, new sdMallManager.OnBuyProductSuccess(OnBuySuccessStone));
    }

    private void OnBuySuccessStone()
    {
        ShowItemUp();
    }

    /// <summary>
    /// OK callback for the role-level message in ItemUp; confirming it does nothing more.
    /// </summary>
    private void OnConfirmItemUp()
    {
    }

    /// <summary>
    /// 强化一次
    /// </summary>
    public void OnItemUpOnce()
    {
        // Records the selected item's configuration in itemupprevitem, then enhances once. If
        // currentId does not resolve to an owned item, currentId itself is used as a template id
        // for the lookup.
        sdGameItem upItem = null;
        if (currentId != 0)
        {
            upItem = sdGameItemMgr.Instance.getItem(currentId);
        }
        itemupprevitem = null;
        if (upItem != null)
        {
            itemupprevitem = sdConfDataMgr.Instance().GetItemById(upItem.templateID);
        }
        else
        {
            itemupprevitem = sdConfDataMgr.Instance().GetItemById((int)currentId);
        }
        // An effect still alive from the last success is finished at once, destroying it and
        // opening the result window, so that OnItemUpSuccess can play a new one for this request.
        if (oldEffect != null)
        {
            // 强制强化强制播放特效，播完后继续强化逻辑
            OnEffectFinish();
        }
        ItemUp(/*强化一次*/true);
    }

    /// <summary>
    /// 强化至最大
    /// </summary>
    public void OnItemUpMax()
    {
        // Like OnItemUpOnce but with no currentId-as-template fallback and no early effect finish.
        // It calls ItemUp(false), which turns on the role-level prompt.
        sdGameItem upItem = sdGameItemMgr.Instance.getItem(currentId);
        itemupprevitem = null;
        if (upItem != null)
        {
            itemupprevitem = sdConfDataMgr.Instance().GetItemById(upItem.templateID);
        }
        ItemUp(false);
    }

    /// <summary>
    ///  道具提升信息
    /// </summary>
    /// <param name="id">道具Id</param>
    public void ShowItemUpById(ulong id)
    {
        // Fills the enhance page for upItem through the ItemUp_* properties: level, main attribute
        // now and its gain, name, cost, stone count, upgrade group rows, failure tip and score. It
        // also sets nextLevelExp, popStr1, popStr2 and upGroup, which other code reads later. The
        // id only gates the call; the item shown is upItem.
        if (id == 0) { return; }

        if (sdGameItemMgr.Instance.upItem == null) { return; }

        // 图标
        Hashtable itemlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_ItemUp);
        // Icon key 0 is the main item icon; without it the page is left untouched.
        if(itemlist == null || itemlist.Count < 1)
        {
            return;
        }
		
		// 图标
		// 等级
        // 品质
        // 类型 部位
        // 需求
        // 强化，当级，下级验证器
        // 属性1-***		    当级
        // 属性1-*** [强化how]    下级
        // 物品描述
        // 消耗1
        // 消耗2
        // 消耗3
        // 持有数
        // 需求数

        sdItemIcon itemupicon = itemlist[0] as sdItemIcon;
        // The template configuration supplies the main attribute index (StringExtra3), MainBase,
        // UpBaseExp, UpBaseMoney, UpGroup and MaxUp used below.
        sdItemProperty info = sdConfDataMgr.Instance().GetItemById(sdGameItemMgr.Instance.upItem.templateID);
		
		//当前装备强化等级
		int nowLevel = sdGameItemMgr.Instance.upItem.upLevel;
		int id2 = sdGameItemMgr.Instance.upItem.templateID;
		// Table rows for the current and the next enhance level. Either can be null, for example
		// at level 0 or at the top level.
		sdHashtable nowItemUpInfo = sdConfDataMgr.Instance().GetItemUp(id2, nowLevel);
		sdHashtable upItemUpInfo = sdConfDataMgr.Instance().GetItemUp(id2, (nowLevel+1));
		

		// 图标
		itemupicon.SetInfo(sdGameItemMgr.Instance.upItem.instanceID);

        Hashtable ht = new Hashtable();
        float upMoneyCoe = 0;

        // Level 0 needs no table row, and its coefficient stays 0. Any other level without a row
        // skips the attribute, experience and cost part, so nextLevelExp and upMoneyCoe keep their
        // earlier values.
        if (nowItemUpInfo != null || nowLevel == 0)
        {
            // 当前强化等级
            ht["value"] = nowLevel;
            sdUICharacter.Instance.SetProperty("ItemUp_UpLevel", ht);

            //主要属性
            int att = info.StringExtra3;
            int attValue = info.Get(att);
            float upCoeValue = 0;

            if (nowItemUpInfo != null)
            {
                // UpMainTypeCoe is in ten-thousandths. 2000 means +20%.
                upCoeValue = float.Parse(nowItemUpInfo["UpMainTypeCoe"].ToString());
            }
            // Main attribute after enhancement. Example: base 100, MainBase 5, level 3 and
            // coefficient 2000 give (100 + 15) * 1.2 = 138, so the gain is 38. The int cast
            // truncates.
            int fAttValue = (int)((attValue + info.MainBase * nowLevel) * (1 + upCoeValue / 10000f));
            int addAttValue = fAttValue - attValue;


            // With no gain (level 0, no bonus) only the base value is shown; otherwise the green
            // "+gain" suffix is appended.
            if (addAttValue == 0)
            {
                ht["value"] = string.Format("{0}:{1}", sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[att]), attValue);
            }
            else
            {
                ht["value"] = string.Format("{0}:{1}[{2}]+{3}", sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[att]),
                    attValue, sdConfDataMgr.Instance().GetColorHex(Color.green), addAttValue);
            }       
            sdUICharacter.Instance.SetProperty("ItemUp_Att", ht);
            
            // Only when a next-level row exists is the next step's gain and cost prepared. At the
            // cap, popStr1 and nextLevelExp are not refreshed.
            if (upItemUpInfo != null)
            {
                int focusBase = info.UpBaseExp;
                int fAttValue1 = (int)((attValue + info.MainBase * (nowLevel + 1)) * (1 + upCoeValue / 10000f));
                int addAttValue1 = (fAttValue1 - fAttValue);
                // popStr1 holds the gain from one more level, using the current coefficient for
                // both values. Continuing the example, (100 + 20) * 1.2 = 144 minus 138 gives +6.
                popStr1 = string.Format("[{0}]{1}+{2}", sdConfDataMgr.Instance().GetColorHex(Color.green), sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[att]), addAttValue1);
	            // Stone experience for the next level is UpUseItemCount * UpBaseExp / 10000 in
	            // integer math. Example: 30000 and 50 give 150.
	            int stoneExp = int.Parse(upItemUpInfo["UpUseItemCount"].ToString()) * focusBase / 10000;
                nextLevelExp = stoneExp;

	            // Cost coefficient in ten-thousandths, applied to UpBaseMoney further down.
	            upMoneyCoe = float.Parse(upItemUpInfo["UpMoney"].ToString()); 
            }
        }

        // 名字
        if (sdGameItemMgr.Instance.upItem.upLevel == 0)
        {
            // The name takes the quality colour, and from level 1 up it also gets a green "+level"
            // suffix.
            ht["value"] = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetItemQuilityColor(info.Quility)), info.ShowName);
        }
        else
        {
            ht["value"] = string.Format("[{0}]{1}[{2}]+{3}", sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetItemQuilityColor(info.Quility)),
                info.ShowName, sdConfDataMgr.Instance().GetColorHex(Color.green), sdGameItemMgr.Instance.upItem.upLevel);
        }
        sdUICharacter.Instance.SetProperty("ItemUp_Name", ht);
			
		// Because stoneNum is 1, nums equals nextLevelExp. The stone count shown is therefore the
		// experience figure.
		int stoneNum = 1;
		int stoneCount = info.UpBaseMoney;
		int nums = (int)(nextLevelExp / stoneNum);
		
		// Money shown is UpBaseMoney * UpMoney / 10000, truncated. Example: 200 and 15000 give
		// 300. If no next-level row was read, upMoneyCoe is 0 and the cost shows 0.
		ht["value"] = (int)(stoneCount * upMoneyCoe / 10000f);
        sdUICharacter.Instance.SetProperty("ItemUp_Money", ht);
        // Owned count of item 500 against the need. Enough is green, too few is red, and the VIP
        // sprite is tinted to match.
        int stoneHave = sdGameItemMgr.Instance.GetItemCount(500);
        if (stoneHave >= nums)
        {
            ht["value"] = string.Format("[{0}]{1} [{2}]/ {3}", sdConfDataMgr.Instance().GetColorHex(Color.green),
                stoneHave, sdConfDataMgr.Instance().GetColorHex(Color.white), nums);
            SetColorOfVipItemUp(true);
        }
        else
        {
            ht["value"] = string.Format("[{0}]{1}[{2}] / {3}", sdConfDataMgr.Instance().GetColorHex(Color.red),
                stoneHave, sdConfDataMgr.Instance().GetColorHex(Color.white), nums);
            SetColorOfVipItemUp(false);
        }
        sdUICharacter.Instance.SetProperty("ItemUp_Stone", ht);

		
        //升级限制
        popStr2 = string.Empty;
        // For each unlock level of the item's group, and for each attribute under it, one upInfoN
        // row is written: green with its bonus once reached, grey with the unlock text otherwise.
        // The child labels upInfo0 to upInfo9 must exist under the label's first child.
        if (info.UpGroup != 0)
        {
            int curLevel = sdGameItemMgr.Instance.upItem.upLevel;
            int count = 0;
            upInfoValue.gameObject.SetActive(true);
            upInfoValue.text = curLevel.ToString();

            int group = info.UpGroup;
            var stoneUpTypes = sdConfDataMgr.Instance().GetItemUpGroup(group);
            // Example: rows at levels 5 and 10 with one attribute each, at curLevel 4. upInfo0 is
            // grey, and because 4 + 1 == 5, popStr2 is set and upGroup becomes 0. upInfo1 is grey,
            // and upInfo2 to upInfo9 are hidden by the loop below.
            foreach (var stoneUpType in stoneUpTypes)
            {
                int upLevel = stoneUpType.Key;
                var opTypes = stoneUpType.Value;
                foreach (var opType in opTypes)
                {
                    string upInfo = "upInfo" + count.ToString();
                    // An unlock level at or below the current level counts as reached.
                    if (curLevel >= upLevel)
                    {
                        upInfoValue.transform.GetChild(0).FindChild(upInfo).gameObject.SetActive(true);
                        string aa = string.Format(sdConfDataMgr.Instance().GetShowStr("itemUpLevelEffect"), upLevel);
                        upInfoValue.transform.GetChild(0).FindChild(upInfo).GetComponent<UILabel>().text =
                            string.Format("[{0}]{1}{2} +{3}", sdConfDataMgr.Instance().GetColorHex(Color.green), aa,
                                          sdConfDataMgr.Instance().GetShowStr(opType.Key), opType.Value.ToString());
                    }
                    else
                    {
                        upInfoValue.transform.GetChild(0).FindChild(upInfo).gameObject.SetActive(true);
                        string aa = string.Format(sdConfDataMgr.Instance().GetShowStr("itemUpLevelEffect"), upLevel);
                        upInfoValue.transform.GetChild(0).FindChild(upInfo).GetComponent<UILabel>().text =
                            string.Format("[{0}]{1}{2}", sdConfDataMgr.Instance().GetColorHex(Color.grey), aa,
                                          string.Format(sdConfDataMgr.Instance().GetShowStr("itemUpLevelEffect1"), sdConfDataMgr.Instance().GetShowStr(opType.Key), opType.Value.ToString(), upLevel));
                        // Only an entry that unlocks exactly at the next level fills popStr2. If
                        // none does, popStr2 keeps the empty value set above.
                        if (curLevel + 1 == upLevel)
                        {
                            popStr2 = string.Format("[{0}]{1}+{2}", sdConfDataMgr.Instance().GetColorHex(Color.green), sdConfDataMgr.Instance().GetShowStr(opType.Key), opType.Value.ToString());
                            upGroup = count;
                        }
                    }
                    count++;
                }
            }
			
            // Hides the unused rows. More than 10 entries would index past the last child label.
            for (int i = count; i < 10; ++i)
            {
                string upInfo = "upInfo" + i.ToString();
                upInfoValue.transform.GetChild(0).FindChild(upInfo).gameObject.SetActive(false);
            }
        }
        else
        {
            // Without an upgrade group, MaxUp 0 shows the "cannot enhance" text and hides every
            // row, and MaxUp above 0 hides the label entirely.
            if (info.MaxUp == 0)         // 不可以强化 MaxUp==0
            {
                upInfoValue.text = sdConfDataMgr.Instance().GetShowStr("CanNotItemUp");
                for (int i = 0; i < 10; ++i)
                {
                    string upInfo = "upInfo" + i.ToString();
                    upInfoValue.transform.GetChild(0).FindChild(upInfo).gameObject.SetActive(false);
                }
            }
            else                         // 可以强化  MaxUp>0
            {
                upInfoValue.gameObject.SetActive(false);
            }
        }

        //失败提示
        string tipColer;
        string upFail = string.Empty;
        // The risk tip applies only when the item is at or above the role level. Below it, the
        // plain tip is shown in green.
        if (sdGameItemMgr.Instance.upItem.upLevel >= sdGlobalDatabase.Instance.mainChar.Property.Level)
        {
            // Starts at 10000 and loses 10% (truncated) per step, with upLevel minus the role
            // level plus 2 steps.
            int upPro = GemMaxMerge;
            // Traced: a difference of 0 runs 2 steps (10000, 9000, 8100) and gives tip 1. A
            // difference of 2 ends at 6561 and gives tip 2. A difference of 8 ends at 3489 and
            // gives tip 3. So differences 0 to 1 give tip 1, 2 to 7 give tip 2, and 8 or more give
            // tip 3.
            for (int i = 0; i <= sdGameItemMgr.Instance.upItem.upLevel - sdGlobalDatabase.Instance.mainChar.Property.Level + 1; ++i)
            {
                int dec = upPro / 10;
                upPro -= dec;
            }
            // Bands are strictly above 7000, strictly above 3500, and anything lower. The colour
            // string is passed into the localized format as argument 0.
            if (upPro > 7000)
            {
                upFail = sdConfDataMgr.Instance().GetShowStr("ItemUpFailTip1");
                tipColer = "E9F01D";
            }
            else if (upPro > 3500)
            {
                upFail = sdConfDataMgr.Instance().GetShowStr("ItemUpFailTip2");
                tipColer = "C75610";
            }
            else
            {
                upFail = sdConfDataMgr.Instance().GetShowStr("ItemUpFailTip3");
                tipColer = "D9210D";
            }
        }
        else
        {
            upFail = sdConfDataMgr.Instance().GetShowStr("ItemUpFailTip");
            tipColer = sdConfDataMgr.Instance().GetColorHex(Color.green);
        }

        // 当该装备已经达到目前可强化最高等级的时候
        int maxNum = sdConfDataMgr.Instance().GetMaxItemUp(sdGameItemMgr.Instance.upItem.templateID);
        // Reaching the template's cap replaces any tip with the "ItemUpMax" text in yellow.
        if (sdGameItemMgr.Instance.upItem.upLevel >= maxNum)
        {
            upFail = sdConfDataMgr.Instance().GetShowStr("ItemUpMax");
            tipColer = sdConfDataMgr.Instance().GetColorHex(Color.yellow);
        }

        // The chosen tip text must contain a {0} placeholder, because the colour is inserted with
        // string.Format.
        ht["value"] = string.Format(upFail, tipColer);
        sdUICharacter.Instance.SetProperty("ItemUp_Ran", ht);

        ht["value"] = sdConfDataMgr.Instance().GetItemScore(sdGameItemMgr.Instance.upItem);
        sdUICharacter.Instance.SetProperty("Tip_Item_Score", ht);

        // Scrolls the enhance page back to its start after the content changed.
        if (updragPanel1 != null)
        {
            updragPanel1.ResetPosition();
        }
    }

    /// <summary>
    ///  道具合成信息 
    /// </summary>
    public void ShowItemMake()
    {
        // Shows the make page for currentId unless a make request is still in flight. The getter
        // shows the busy message in that case.
        if (IsEvolvingItem)
        {
            return;
        }
        // The subpanel switch comes first so ShowItemMakeById writes into the visible make panel.
        ShowUpPanel(PanelType.Panel_ItemMake);
        ShowItemMakeById(currentId);
    }

    /// <summary>
    /// Template for the make success effect. OnMakeUpSuccess swaps it for a fresh copy each time it
    /// plays.
    /// </summary>
    public GameObject makeEffect;

    /// <summary>
    /// The single slot for the effect that is playing, shared by the enhance, make, gem merge and
    /// gem set flows. Each finish handler destroys whatever is stored here, so overlapping effects
    /// from two flows share one slot.
    /// </summary>
    public GameObject oldEffect;

    public GameObject makeSuccessPanel;

    /// <summary>
    /// Plays the hide animation on the make success panel; Back calls this while the panel is open.
    /// </summary>
    public void OnCloseSuccessPanel()
    {
        WndAni.HideWndAni3(makeSuccessPanel, 0);
    }

    /// <summary>
    /// Copy of upItem taken in OnItemMake before the request, kept as the "before" state that
    /// OnMakeEffectFinish compares with the created item.
    /// </summary>
    sdGameItem makeUpFromItem = null;
    /// <summary>
    /// Runs when the make effect ends. It refreshes the make page for the new item and the player
    /// score, fills the success panel with before and after attribute, suit and score values,
    /// highlights the selected equipment icon and clears the busy flags.
    /// </summary>
    private void OnMakeEffectFinish()
    {
        // createItemId is the new item's instance id. ShowItemMakeById also moves currentId and
        // upItem to it.
        ShowItemMakeById(sdGameItemMgr.Instance.createItemId);
        if (oldEffect != null)
        {
            Destroy(oldEffect);
            oldEffect = null;
        }
        // Shows the change from the stored score to the new one, then stores the new one for the
        // next comparison.
        int playerScore = sdConfDataMgr.Instance().PlayerScore();
        sdUICharacter.Instance.ShowScorePanel(sdUICharacter.Instance.playerScore, playerScore);
        sdUICharacter.Instance.playerScore = playerScore;

        //make success panel
        sdGameItem fromItem = makeUpFromItem;
        // Both the clone taken before the request and the created item must be present, because
        // their templates are read without null checks below.
        sdGameItem toItem = sdGameItemMgr.Instance.getItem(sdGameItemMgr.Instance.createItemId);
        Hashtable ht = new Hashtable();

        string attSpecStr = string.Empty;
        bool expendsLimit = false;
        // 扩展属性处理
        sdItemProperty probability = sdConfDataMgr.Instance().GetItemById(fromItem.templateID);
        // Highest unlock level in the old item's upgrade group, when that group is in use and
        // MaxUp is non-zero; otherwise 0.
        int maxLvCanEquip = 0;
        if (probability.UpGroup !=0 && probability.MaxUp != 0)
        {
            int group = probability.UpGroup;
            var stoneUpTypes = sdConfDataMgr.Instance().GetItemUpGroup(group);
            foreach (var stoneUpType in stoneUpTypes)
            {
                int upLevel = stoneUpType.Key;
                if (upLevel > maxLvCanEquip)
                {
                    maxLvCanEquip = upLevel;
                }
            }
        }
        // 计算前装备最高可用等级
        sdItemProperty to_old = sdConfDataMgr.Instance().GetItemById(toItem.templateID);
        // Looks in the new item's group for unlock levels above the old maximum and writes the
        // "UpLimitOpen" text for one of them.
        if (to_old.UpGroup != 0 && to_old.MaxUp != 0)
        {
            int count = 0;
            int group = to_old.UpGroup;
            var stoneUpTypes1 = sdConfDataMgr.Instance().GetItemUpGroup(group);
            foreach (var stoneUpType in stoneUpTypes1)
            {
                int upLevel = stoneUpType.Key;
                var opTypes = stoneUpType.Value;
                foreach (var opType in opTypes)
                {
                    // Example: old maximum 10 and new levels 5, 10, 15 and 20. Levels 15 and 20
                    // each write the text, and the last one written (20) is kept.
                    if (upLevel > maxLvCanEquip)
                    {
                        attSpecStr = string.Format("{0}:\n[00ff00]{1}", sdConfDataMgr.Instance().GetShowStr("UpLimitOpen"),
                                                  string.Format(
                                                      sdConfDataMgr.Instance().GetShowStr("itemUpLevelEffect1"),
                                                      sdConfDataMgr.Instance().GetShowStr(opType.Key), opType.Value.ToString(), upLevel));
                        expendsLimit = true;
                        // The break leaves only the inner attribute loop. The outer loop moves on
                        // to later unlock levels, and each one above the limit overwrites
                        // attSpecStr.
                        break;
                    }
                    count++;
                }
            }
        }

        //=============================================
        //装备前-记录之前信息
        Hashtable propertyTo = sdConfDataMgr.Instance().GetProperty(toItem.templateID);
        // Both property tables are walked in full. valueTo, valueForm and propValue end up holding
        // the last entry enumerated.
        Hashtable propertyForm = sdConfDataMgr.Instance().GetProperty(fromItem.templateID);
        int valueTo = 0; //to装备至装备属性
        int valueForm = 0; //form装备属性
        string propValue = string.Empty;


        //to
        foreach (DictionaryEntry de in propertyTo)
        {
            // Row for the new item at its current level. Without a row the raw table value is
            // shown.
            sdHashtable upItemUpInfo = sdConfDataMgr.Instance().GetItemUp(toItem.templateID, toItem.upLevel);
            sdItemProperty inf = sdConfDataMgr.Instance().GetItemById(toItem.templateID);
            if (upItemUpInfo != null)
            {
                float upCoeValue = float.Parse(upItemUpInfo["UpMainTypeCoe"].ToString());
                // This adds MainBase once, not MainBase times the level. Example: value 100,
                // MainBase 5 and coefficient 1000 give (105) * 1.1 = 115.5, stored as 115.
                int fAttValue = (int)((int.Parse(de.Value.ToString()) + inf.MainBase) * (1 + upCoeValue / 10000f));
                valueTo = fAttValue;
            }
            else
            {
                valueTo = int.Parse(de.Value.ToString());
            }
            // 主属性名字显示没有作简化
            propValue = de.Key.ToString();
        }
        //from
        foreach (DictionaryEntry de in propertyForm)
        {
            // Same computation for the pre-make copy at its own level.
            sdHashtable upItemUpInfo = sdConfDataMgr.Instance().GetItemUp(fromItem.templateID, fromItem.upLevel);
            sdItemProperty inf = sdConfDataMgr.Instance().GetItemById(fromItem.templateID);
            if (upItemUpInfo != null)
            {
                float upCoeValue = float.Parse(upItemUpInfo["UpMainTypeCoe"].ToString());
                int fAttValue = (int)((int.Parse(de.Value.ToString()) + inf.MainBase) * (1 + upCoeValue / 10000f));
                valueForm = fAttValue;
            }
            else
            {
                valueForm = int.Parse(de.Value.ToString());
            }
        }

        //====================================================================
        //装备后 -  记录之后信息
        //to
        if (toItem.suitId != 0)
        {
            // The suit text is built only when the new item has a suit. Otherwise ItemMake_Spec
            // gets just the unlock text, which may be empty.
            string val = string.Empty;
            sdHashtable suit = sdConfDataMgr.Instance().GetSuit(toItem.suitId);             // 套装表
            if (suit != null)
            {
                // Scans SuitSap1 to SuitSap5 and, in each sap, Skill1 to Skill6. Skills whose id
                // is missing or "0" are skipped, so val ends as the description of the last real
                // skill found.
                for (int i = 0; i < 5; ++i)
                {
                    string key = string.Format("SuitSap{0}.SapID", i + 1);
                    if (! suit.ContainsKey(key))
                    {
                        continue;
                    }
                    // The direct cast needs the table to hold boxed ints for SapID.
                    int sapID = (int)suit[key];                                             // 效果关联的表(道具附加属性:武破11)
                    sdHashtable sap = sdConfDataMgr.Instance().GetSap(sapID);               // 附加属性表
                    if (sap == null)
                    {
                        continue;
                    }
                    for (int eff = 0; eff < 6; ++eff )
                    {
                        key = string.Format("Skill{0}.SkillID", eff + 1);
                        if (! sap.ContainsKey(key))
                        {
                            continue;
                        }
                        // The comparison is on the string form, so a skill id stored as 0 of any
                        // numeric type is treated as empty.
                        if (sap[key].ToString() == "0")
                        {
                            continue;
                        }
                        key = string.Format("Skill{0}.Desc", eff + 1);
                        val = string.Format("{0}", sap[key].ToString());
                    }
                }// end for 5 sap search
            }// end if (suit != null )

            string formVal = string.Empty;
            // The old item's suit comes from its configuration (probability.SuitID), not from the
            // clone's instance field, and gives formVal the same way.
            if (probability.SuitID != 0)
            {
                suit = sdConfDataMgr.Instance().GetSuit(probability.SuitID);
                if (suit != null)
                {
                    for (int i = 0; i < 5; ++i)
                    {
                        string key = string.Format("SuitSap{0}.SapID", i + 1);
                        if (!suit.ContainsKey(key))
                        {
                            continue;
                        }
                        int sapID = (int)suit[key];                                             // 效果关联的表(道具附加属性:武破11)
                        sdHashtable sap = sdConfDataMgr.Instance().GetSap(sapID);               // 附加属性表
                        if (sap == null)
                        {
                            continue;
                        }
                        for (int eff = 0; eff < 6; ++eff)
                        {
                            key = string.Format("Skill{0}.SkillID", eff + 1);
                            if (!sap.ContainsKey(key))
                            {
                                continue;
                            }
                            if (sap[key].ToString() == "0")
                            {
                                continue;
                            }
                            key = string.Format("Skill{0}.Desc", eff + 1);
                            formVal = string.Format("{0}", sap[key].ToString());
                        }
                    }// end for 5 sap search
                }// end if (suit != null )
            }

            // Separates the unlock text from the suit text with a blank line and starts the next
            // part with a colour tag.
            if (attSpecStr != string.Empty)
            {
                attSpecStr = attSpecStr + "\n\n[FFDC14]";
            }

            // With no old suit effect, only the new effect is shown. Otherwise the line reads old
            // → new, with the arrow string as argument 4.
            if (formVal == string.Empty)
            {
                attSpecStr = attSpecStr
                    + string.Format("{0}: [{1}]{2}", sdConfDataMgr.Instance().GetShowStr("GetItemSpec"),
                        sdConfDataMgr.Instance().GetColorHex(Color.green), val);
            }
            else
            {
                attSpecStr = attSpecStr
                    + string.Format("{0}: {1} {4} [{2}]{3}", sdConfDataMgr.Instance().GetShowStr("ItemSpec"), formVal,
                        sdConfDataMgr.Instance().GetColorHex(Color.green), val, sdConfDataMgr.Instance().GetShowStr("Arrow"));
            }
            ht["value"] = attSpecStr;
            sdUICharacter.Instance.SetProperty("ItemMake_Spec", ht);
        }
        else
        {
            ht["value"] = attSpecStr;
            sdUICharacter.Instance.SetProperty("ItemMake_Spec", ht);
        }

        // Main attribute line: the name from the last property key, then the old value, the arrow
        // and the new value in green.
        ht["value"] = string.Format("{0}: {1} {4} [{2}]{3}", propValue, valueForm,
                        sdConfDataMgr.Instance().GetColorHex(Color.green), valueTo, sdConfDataMgr.Instance().GetShowStr("Arrow"));
        sdUICharacter.Instance.SetProperty("ItemMake_Value", ht);

        ht["value"] = string.Format("{0}: {1} {4} [{2}]{3}", sdConfDataMgr.Instance().GetShowStr("Score"),
                            fromItem.score, sdConfDataMgr.Instance().GetColorHex(Color.green), toItem.score, sdConfDataMgr.Instance().GetShowStr("Arrow"));
        sdUICharacter.Instance.SetProperty("ItemMake_Score", ht);

        // Opens the success panel. Back closes it through OnCloseSuccessPanel.
        WndAni.ShowWndAni3(makeSuccessPanel, 0, 1f);

        // 更新可以使用右侧Icon特效
        Hashtable equiplist = sdIconMgr.Instance.GetIconList(PanelType.Panel_Equip);
        // Only the equipment icon whose item is currentId shows its border; every other icon has
        // it hidden.
        foreach (DictionaryEntry icons in equiplist)
        {
            sdItemIcon icon = icons.Value as sdItemIcon;
            if (icon.itemId == currentId)
            {
                icon.petBorder.gameObject.SetActive(true);
                icon.petBorder.enabled = true;
            }
            else
            {
                icon.petBorder.gameObject.SetActive(false);
                icon.petBorder.enabled = false;
            }
        }

        // Both flags are cleared only here for the visible path, so Back and IsEvolvingItem stay
        // blocked for the whole effect.
        m_bEffectFinish = true;
        isEvolvingItem = false;
    }

    /// <summary>
    /// 显示一键道具合成后特效，以及成功合成按钮
    /// </summary>
    public void OnMakeUpSuccess()
    {
        // The selection follows upItem before the effect plays.
        currentId = sdGameItemMgr.Instance.upItem.instanceID;
        // Disabling sdEffectLoad before cloning means the copy is created with the loader disabled
        // as well.
        if (makeEffect.transform.childCount != 0)
        {
            makeEffect.GetComponent<sdEffectLoad>().enabled = false;
        }

        // Effects play only while this component is active and enabled. A hidden window skips
        // straight to refreshing the data without the success panel.
        if (this.isActiveAndEnabled == true)
        {
            GameObject newEffect = Instantiate(makeEffect) as GameObject;
            newEffect.transform.parent = makeEffect.transform.parent;
            newEffect.transform.localPosition = makeEffect.transform.localPosition;
            newEffect.transform.localScale = makeEffect.transform.localScale;
            newEffect.name = makeEffect.name;
            m_bEffectFinish = false;
            makeEffect.AddComponent<sdEffectFinish>();
            makeEffect.GetComponent<sdEffectFinish>().onFinish.Add(new EventDelegate(OnMakeEffectFinish));
            sdUICharacter.Instance.PlayAudio("$UI_sound_1/forging.wav", 1.0F, 0);
            makeEffect.SetActive(true);
            // Same swap as in the enhance flow: the playing object waits in oldEffect for
            // OnMakeEffectFinish to destroy it.
            oldEffect = makeEffect;
            makeEffect = newEffect;
        }
        else
        {
            // The background path clears the busy flag itself, because OnMakeEffectFinish will not
            // run for it.
            this.isEvolvingItem = false;
            sdUICharacter.Instance.PlayAudio("$UI_sound_1/forging.wav", 1.0F, 0);
            this.ShowItemMakeById(sdGameItemMgr.Instance.createItemId);
        }
    }

    /// <summary>
    /// 一键合成
    /// </summary>
    public void OnItemMake()
    {

        // Checks, in order: a selected item, a make formula, the level needed for the formula's P1
        // item, the formula's money, and each of the U1 to U5 material counts. Each failure shows
        // a message and nothing is sent.
        if (sdGameItemMgr.Instance.upItem == null)
        {
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("NoMakeUpItem"), Color.yellow);
            return;
        }
        
        

        // GetFormula is keyed by the item's template id. A template with no formula cannot be
        // made.
        sdHashtable formula = sdConfDataMgr.Instance().GetFormula(sdGameItemMgr.Instance.upItem.templateID);
        if (formula == null)
        {
            sdUICharacter.Instance.ShowMsgLine(EyeLocale.GetLocalText("5544"), Color.yellow);
            return;
        }
		
		sdPlayerProperty playerProperty = sdGlobalDatabase.Instance.MainCharBaseProp;
        // The required level comes from the item that the formula's P1.ItemID names. A missing
        // configuration skips the level check.
        sdItemProperty need = sdConfDataMgr.Instance().GetItemById((int)formula["P1.ItemID"]);
        if (need != null && need.NeedLevel > playerProperty.Level)
        {
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("MakeUpNoLevel"), Color.yellow);
            return;
        }

        // 合成费用不足
        if (playerProperty.NonMoney < int.Parse(formula["Front.Money"].ToString()))
        {
            // Too little money offers a purchase through BuyMoney instead of a plain message.
            sdUICharacter.Instance.ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("MakeUpNoMoney"), BuyMoney, null, 0, -710);
            return;
        }

        // All five material rows are read, so the formula must contain every U1 to U5 key. The
        // first row that is short stops the make with a message.
        for (int i = 1; i <= 5; ++i)
        {
            string name = string.Format("U{0}.ItemID", i);
            string count = string.Format("U{0}.Count",i);

            // Ids and counts are parsed from their string form, so the table can hold them as
            // numbers or strings.
            string id = formula[name].ToString();
            count = formula[count].ToString();
            int itemHave = sdGameItemMgr.Instance.GetItemCount(int.Parse(id));
            if (itemHave < int.Parse(count))
            {
                sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("MakeUpNoItem"), Color.yellow);
                return;
            }
        }

        // 保存原有装备。
        this.makeUpFromItem = sdGameItemMgr.Instance.upItem.Clone();

        // The busy flag is set only if the request was actually sent. Otherwise the clone above
        // stays unused until the next attempt.
        if (sdItemMsg.notifyMakeUp() == true)
        {
            isEvolvingItem = true;
        }
    }

    /// <summary>
    /// 道具合成信息 
    /// </summary>
    /// <param name="id">道具id</param>
    public void ShowItemMakeById(ulong id)
    {
        // Selects the item and fills the make page: target name and level, score, main attribute,
        // cost, material icons and the make button state. Results appear only when the target
        // level's table row and the target template both exist.
        if (id == 0) { return; }

        // These writes happen before upItem is validated, so an id that no longer resolves still
        // changes currentId and leaves upItem null.
        currentId = id;
        sdGameItemMgr.Instance.upItem = sdGameItemMgr.Instance.getItem(id);
        if (sdGameItemMgr.Instance.upItem == null) { return; }

        // 图标
        Hashtable itemlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_ItemMake);
        // Icon 0 is the target item icon, and icons 1 and up show the materials.
        if (itemlist == null || itemlist.Count < 1)
        {
            return;
        }
		
        // 图标
        // 等级
        // 品质
        // 类型 部位
        // 需求
        // 属性1-*** [强化how]    下级
        // 道具名字
        // 物品描述
        // 消耗图标显示 
        // 消耗统计   n/m

        sdItemIcon itemupicon = itemlist[0] as sdItemIcon;
        // Configuration of the current template. Its UpMax is the level at which making stops.
        sdItemProperty info = sdConfDataMgr.Instance().GetItemById(sdGameItemMgr.Instance.upItem.templateID);
        //合成所得id   合成id+1
        int nowLevel = sdGameItemMgr.Instance.upItem.upLevel;
        int lastTid;
        int upNowLevel;
        sdHashtable addCoe;
        
        // The formula is needed only when the make reaches the item's maxUpLevel, because it then
        // supplies the new template in GetTID.
        sdHashtable formula = sdConfDataMgr.Instance().GetFormula(sdGameItemMgr.Instance.upItem.templateID);
        // Example: upLevel 9, maxUpLevel 10 and UpMax 20 give the formula's GetTID template at
        // level 10. upLevel 4 and maxUpLevel 10 give the same template at level 5.
        if (sdGameItemMgr.Instance.upItem.upLevel + 1 == sdGameItemMgr.Instance.upItem.maxUpLevel)
        {
            // At UpMax the target stays at the current template and level, so the page shows the
            // item as it is.
            if (sdGameItemMgr.Instance.upItem.upLevel < info.UpMax)
            {
                lastTid = (int)formula["GetTID"];
                upNowLevel = nowLevel + 1;
            }
            else
            {
                lastTid = sdGameItemMgr.Instance.upItem.templateID;
                upNowLevel = nowLevel;
            }
        }
        else
        {
            lastTid = sdGameItemMgr.Instance.upItem.templateID;
            upNowLevel = nowLevel + 1;
        }
        // Row for the target level. All display below depends on it.
        addCoe = sdConfDataMgr.Instance().GetItemUp(lastTid, upNowLevel);

        Hashtable ht = new Hashtable();
        if (addCoe != null)
        {
            sdItemProperty upInfo = sdConfDataMgr.Instance().GetItemById(lastTid);
            if (upInfo != null)
            {
                ht["value"] = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetItemQuilityColor(upInfo.Quility)), upInfo.ShowName);
                sdUICharacter.Instance.SetProperty("ItemUp_Name", ht);

                //icon
                itemupicon.SetInfo((ulong)lastTid);
                // Shows the target level after the localized prefix.
                ht["value"] = string.Format(EyeLocale.GetLocalText("6416")+"{0}", upNowLevel);
                sdUICharacter.Instance.SetProperty("ItemUp_UpLevel", ht);

                //评分
                if (sdGameItemMgr.Instance.upItem.upLevel < info.UpMax)
                {
                    // Below UpMax the score is the predicted next score. At UpMax it is the
                    // current score, with the red max-level text in ItemUp_Ran.
                    ht["value"] = sdConfDataMgr.Instance().GetNextItemScore(sdGameItemMgr.Instance.upItem);
                    sdUICharacter.Instance.SetProperty("Tip_Item_Score", ht);
                }
                else
                {
                    ht["value"] = sdConfDataMgr.Instance().GetItemScore(sdGameItemMgr.Instance.upItem);
                    sdUICharacter.Instance.SetProperty("Tip_Item_Score", ht);
                    ht["value"] = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.red), EyeLocale.GetLocalText("6417"));
                    sdUICharacter.Instance.SetProperty("ItemUp_Ran", ht);
                }


                //前后的主属性值
                int att = upInfo.StringExtra3;
                // Main attribute of the target template, computed with the same formula as the
                // enhance page but with the target level and the target row's coefficient.
                int attValue = upInfo.Get(att);
                float upCoeValue = 0;
                
                if (addCoe != null)
                {
                    upCoeValue = float.Parse(addCoe["UpMainTypeCoe"].ToString());
                }
                // Example: base 120, MainBase 6, target level 5 and coefficient 1000 give (120 +
                // 30) * 1.1 = 165, so the gain is +45.
                int fAttValue = (int)((attValue + upInfo.MainBase * upNowLevel) * (1 + upCoeValue / 10000f));
                int addAttValue = fAttValue - attValue;
                if (addAttValue == 0)
                {
                    ht["value"] = string.Format("{0}:{1}", sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[att]), attValue);
                }
                else
                {
                    ht["value"] = string.Format("{0}:{1}[{2}]+{3}", sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[att]),
                        attValue, sdConfDataMgr.Instance().GetColorHex(Color.green), addAttValue);
                }
                
                sdUICharacter.Instance.SetProperty("ItemUp_Att", ht);
                
                //need
                bool success = true;
                // The make is possible only if the money and every material below are enough; any
                // shortfall makes success false.
                if (addCoe != null)
                {
                    // The direct cast needs UpMoney stored as a boxed int in the table.
                    upMoney = (int)addCoe["UpMoney"];    // 银币数值修改为从数据表中获取。
                    sdPlayerProperty playerProperty = (sdPlayerProperty)sdGlobalDatabase.Instance.mainChar.Property;
                    if (upMoney > playerProperty.NonMoney)
                    {
                        success = false;
                        ht["value"] = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.red), upMoney);
                    }
                    else
                    {
                        ht["value"] = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.green), upMoney);
                    }
                    sdUICharacter.Instance.SetProperty("ItemUp_Money", ht);

					// Material rows UseItem1 to UseItem4 fill material icons from index 1. itemNum
					// moves on only when an icon with that key exists. Every row is checked
					// against the owned count even when it has no icon.
					int itemNum = 1;
					for (int i = 1; i < 5; i++)
					{
						string use = string.Format("UseItem{0}.ItemID",i);
						string count = string.Format("UseItem{0}.Count",i);
						
						int useItemId = (int)addCoe[use];
						int useItemCount = (int)addCoe[count];
						
						// Example: icons keyed 0 to 3 take rows 1 to 3 on icons 1 to 3. Row 4 has
						// no icon but is still counted, and the clean-up loop finds no icon 4 to
						// clear.
						if(itemlist.ContainsKey(itemNum))
						{
							sdItemIcon icon = itemlist[itemNum] as sdItemIcon;
							
							
							icon.SetInfo((ulong)useItemId,useItemCount);
							itemNum++;
						}
						int itemHave = sdGameItemMgr.Instance.GetItemCount(useItemId);
						if(itemHave < useItemCount)
						{
							success = false;
						}
					}

					// Clears material icons left over from a previous item that had more
					// materials.
					for(int i=itemNum;i<5;i++)
					{
						if(itemlist.ContainsKey(i))
						{
							sdItemIcon icon = itemlist[i] as sdItemIcon;
							icon.SetInfo((ulong)0);
						}
					}
                }
                
                // 制作按钮
                Transform makeButton = itemMakePanel.transform.Find("btn_makeup");
                // The button's "Background" sprite and "Background/LB_roleimg_Tdz" label must
                // exist under "btn_makeup", because they are used without null checks.
                UISprite sprite = makeButton.Find("Background").GetComponent<UISprite>();        // 按钮背景
                UILabel text = makeButton.Find("Background/LB_roleimg_Tdz").GetComponent<UILabel>();   // 按钮上的标签：制作
                // Three states: at UpMax the button is disabled with the max-level text; short of
                // money or materials it is disabled with the not-enough text; otherwise it is
                // enabled with the ready text.
                if (sdGameItemMgr.Instance.upItem.upLevel >= info.UpMax)
                {
                    ht["value"] = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.red), EyeLocale.GetLocalText("6417"));
                    sdUICharacter.Instance.SetProperty("ItemUp_Ran", ht);
                    makeButton.GetComponent<UIButton>().isEnabled = (false);
                    sprite.spriteName = "btn_d";
                    text.color = new Color(0.5f, 0.5f, 0.5f);

                    // 修改等级不足以强化后显示Tip处理
                    if (null != m_alarmEnchant)
                    {
                        m_alarmEnchant.SetActive(false);
                    }
                }
                else if (success == false)
                {
                    // Disabled buttons use the "btn_d" sprite and a grey label, and enabled ones
                    // use "btn" and a white label.
                    ht["value"] = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.red), EyeLocale.GetLocalText("6419"));
                    sdUICharacter.Instance.SetProperty("ItemUp_Ran", ht);
                    makeButton.GetComponent<UIButton>().isEnabled = (false);
                    sprite.spriteName = "btn_d";
                    text.color = new Color(0.5f, 0.5f, 0.5f);

                    // 修改等级不足以强化后显示Tip处理
                    if (null != m_alarmEnchant)
                    {
                        m_alarmEnchant.SetActive(false);
                    }
                }
                else
                {
                    // Even when the make is possible, the alarm dot is shown only while the item's
                    // level is below the character's level.
                    ht["value"] = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.green), EyeLocale.GetLocalText("6420"));
                    sdUICharacter.Instance.SetProperty("ItemUp_Ran", ht);
                    makeButton.GetComponent<UIButton>().isEnabled = (true);
                    sprite.spriteName = "btn";
                    text.color = new Color(1f, 1f, 1f);
                    // 修改等级不足以强化后显示Tip处理
                    if (sdGameItemMgr.Instance.upItem.upLevel >= sdGlobalDatabase.Instance.mainChar.Level)
                    {
                        if (null != m_alarmEnchant)
                        {
                            m_alarmEnchant.SetActive(false);
                        }
                    }
                    else
                    {
                        if (null != m_alarmEnchant)
                        {
                            m_alarmEnchant.SetActive(true);
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// 是否有任何装备达到强化等级，并且满足需求，给出其他提示，红点标志。
    /// </summary>
    public static void IsAnyItemAbleToUpgrade()
    {
        // Runs every frame from Update. It marks each formula item's hasMaterial and raises or
        // clears the ItemMake new-info flag depending on whether any item qualifies. Refresh and
        // ShowUpPanelById read hasMaterial later.
        bool isEnableEnchant = false;              // 是否可以强化，默认为不可以。

        // Only items with a make formula are considered. An empty list clears the flag.
        List<sdGameItem> allItems = sdGameItemMgr.Instance.GetAllFormulaItems();
        for (int i = 0; i < allItems.Count; ++i)
        {
            bool flag = IsItemAbleToUpgrade(allItems[i]);
            if (flag == true)
            {
                allItems[i].hasMaterial = true;
                isEnableEnchant = true;
            }
            else
            {
                allItems[i].hasMaterial = false;
            }
        }
        // A single qualifying item is enough to raise the flag.
        if (isEnableEnchant == true)
        {
            sdNewInfoMgr.Instance.CreateNewInfo(NewInfoType.Type_ItemMake);
        }
        else
        {
            sdNewInfoMgr.Instance.ClearNewInfo(NewInfoType.Type_ItemMake);
        }
    }

    /// <summary>
    /// 具体装备是否够条件强化
    /// </summary>
    /// <param name="_upItem"></param>
    /// <returns>True-可以强化，False-不可以强化</returns>
    private static bool IsItemAbleToUpgrade(sdGameItem _upItem)
    {
        // An item qualifies when it is below both the role level and its UpMax, and every UseItem1
        // to UseItem4 count of its next make row is owned. Unlike ShowItemMakeById, this check
        // does not compare UpMoney to the player's money.
        if (null == _upItem)
        {
            return false;
        }
        sdItemProperty probability = sdConfDataMgr.Instance().GetItemById(_upItem.templateID);
        // 达到角色最高等级限制
        int roleLevel = 0;
        // Without base properties roleLevel stays 0, and every item fails the level check below.
        sdActorProperty mainData = sdGlobalDatabase.Instance.MainCharBaseProp;
        if (mainData != null)
        {
            roleLevel = mainData.Level;
        }
        int upItemLevel = _upItem.upLevel;
        // Example: role level 30 and item level 30 return false here before any table lookup.
        if (upItemLevel >= roleLevel)
        {
            return false;
        }

        //判断是否达到升级上限
        if (upItemLevel >= probability.UpMax)
        {
            return false;
        }

        int lastTid;
        int upNowLevel;
        sdHashtable addCoe;
        sdHashtable formula = sdConfDataMgr.Instance().GetFormula(_upItem.templateID);
        // Same target choice as ShowItemMakeById: the formula's GetTID when the next level reaches
        // maxUpLevel, otherwise the same template one level up.
        if (_upItem.upLevel + 1 == _upItem.maxUpLevel)
        {
            if (_upItem.upLevel < probability.UpMax)
            {
                lastTid = (int)formula["GetTID"];
                upNowLevel = upItemLevel + 1;
            }
            else
            {
                lastTid = _upItem.templateID;
                upNowLevel = upItemLevel;
            }
        }
        else
        {
            lastTid = _upItem.templateID;
            upNowLevel = upItemLevel + 1;
        }
        addCoe = sdConfDataMgr.Instance().GetItemUp(lastTid, upNowLevel);

        Hashtable ht = new Hashtable();
        // A missing row or target configuration means the item does not qualify.
        if (addCoe != null)
        {
            sdItemProperty upInfo = sdConfDataMgr.Instance().GetItemById(lastTid);
            if (upInfo != null)
            {
                bool success = true;
                // Stops at the first material that is short.
                for (int i = 1; i < 5; ++i)
                {
                    string use = string.Format("UseItem{0}.ItemID", i);
                    string count = string.Format("UseItem{0}.Count", i);

                    int useItemId = (int)addCoe[use];
                    int useItemCount = (int)addCoe[count];
                    int itemHave = sdGameItemMgr.Instance.GetItemCount(useItemId);
                    if (itemHave < useItemCount)
                    {
                        success = false;
                        break;
                    }
                }

                // 如果任何装备都无法处于可强化状态，不弹出红点标志。
                if (success == true)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// OK callback of the money prompt in OnItemMake; opens the gold purchase panel.
    /// </summary>
    void BuyMoney()
    {
        GoldFingerPanel.Instance.OpenPanel();
    }
    #endregion

    #region 宝石合成
    /// <summary>
    /// Result icon of the merge popup. It is cleared before a merge request and shows the created
    /// gem in OnGemMergeShow.
    /// </summary>
    public sdItemIcon gemMergeIcon;
    public UILabel gemMergeMoney1;
    public UILabel gemMergeMoney2;
    public GameObject gemMergeEffect;
    /// <summary>
    /// The merge popup; Back and Hide close it through HideGemMerge.
    /// </summary>
    public GameObject gemMergePanel;

    /// <summary>
    /// Merges one set of the selected gem. It picks the gem, checks that it exists and has a
    /// configuration, that a higher gem level exists, that at least 3 are owned and that the money
    /// shown is affordable, then sends a merge request with count 1.
    /// </summary>
    public void OnGemMerge()
    {
        // 获取宝石
        ulong gemId = 0;

        // Takes the first key enumerated whose value is at least 1: its inner loop sets gemId
        // once, and every later iteration breaks at once. Example: {A: 0, B: 2} skips A, whose
        // loop runs zero times, and picks B.
        foreach (var gem in sdGameItemMgr.Instance.selGemList)
        {
            for (int i = 0; i < gem.Value; ++i)
            {
                if(gemId != 0)
                {
                    break;
                }
                gemId = gem.Key;
            }
        }

        // No selection, or only zero counts, gives the count error.
        if (gemId == 0)
        {
            // 没有找到宝石
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("MergeGemNumError"), Color.yellow);
            return;
        }

        var info = sdGameItemMgr.Instance.getItem(gemId);
        if (info == null)
        {
            // 没有找到宝石
           sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("MergeGemNumError"), Color.yellow);
           return;
        }
        var itemInfo = sdConfDataMgr.Instance().GetItemById(info.templateID);
        if (itemInfo == null)
        {
            return;
        }
        // The gem one level up must have a GemLevel row; without one the gem is at its top level.
        int level = itemInfo.Level + 1;
        var gemInfo = sdConfDataMgr.Instance().GetGemLevel(level);

        if (gemInfo == null)
        {
            // 合成后的等级宝石不存在，表示这个宝石达到最高等级
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("GemHasMax"), Color.red);
            return;
        }

        // The owned count of that instance must be at least 3. Three gems make one of the next
        // level.
        if (info.count < 3)
        {
            // 选中宝石个数小于合成要求
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("MergeGemNumError"), Color.yellow);
            return;
        }
        // 费用是否足够
		uint moneyHavenNow = sdGlobalDatabase.Instance.MainCharBaseProp.NonMoney;
        // The price is read back from the label, which may carry a colour prefix written by
        // SetMergeMoeny or OnGemMergeShow.
        string needMoney = gemMergeMoney1.text;

        // Splitting on both brackets and taking the last piece removes the colour tag. Example:
        // "[xxxxxx]120" gives "", "xxxxxx" and "120", so "120" is used.
        string[] texts = needMoney.Split(new char[] { '[',']' });
        needMoney = texts[texts.Length - 1];

        if (moneyHavenNow < int.Parse(needMoney))
        {
            sdUICharacter.Instance.ShowOkMsg(EyeLocale.GetLocalText("5602"), null);
            return;
        }

        // The result icon is cleared before sending; OnGemMergeShow fills it again on success.
        gemMergeIcon.SetInfo(0);

        // 合成宝石
        sdItemMsg.notifyGemMerge(gemId, 1);
    }

    /// <summary>
    /// 一键合成宝石
    /// </summary>
    public void OnGemAllMerge()
    {
        // 获取宝石
        ulong gemId = 0;

        // Same gem choice and checks as OnGemMerge, then it merges as many sets as the owned count
        // allows, up to GemMaxMerge.
        foreach (var gem in sdGameItemMgr.Instance.selGemList)
        {
            for (int i = 0; i < gem.Value; ++i)
            {
                if (gemId != 0)
                {
                    break;
                }
                gemId = gem.Key;
            }
        }

        if (gemId == 0)
        {
            // 没有找到宝石
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("MergeGemNumError"), Color.yellow);
            return;
        }

        var info = sdGameItemMgr.Instance.getItem(gemId);
        if (info == null)
        {
            // 没有找到宝石
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("MergeGemNumError"), Color.yellow);
            return;
        }
        var itemInfo = sdConfDataMgr.Instance().GetItemById(info.templateID);
        if (itemInfo == null)
        {
            return;
        }
        int level = itemInfo.Level + 1;
        var gemInfo = sdConfDataMgr.Instance().GetGemLevel(level);

        if (gemInfo == null)
        {
            // 合成后的等级宝石不存在，表示这个宝石达到最高等级
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("GemHasMax"), Color.red);
            return;
        }

        if (info.count < 3)
        {
            // 选中宝石个数小于合成要求
            sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("MergeGemNumError"), Color.yellow);
            return;
        }

        // 费用是否足够
        sdHashtable gemInfo2 = sdConfDataMgr.Instance().GetGemLevel(itemInfo.Level);                 // 现有等级的宝石合成费用。
        // The cost per merge comes from the current gem level's row, not the next level's.
        if (gemInfo2 == null)
        {
            Debug.LogError("(DEVTRACE)sdRoleWnd:OnGemAllMerge.gemInfo is null");
            return;
        }
        // Integer division. Example: 10 gems give 3 merges, and 1 is left over.
        long countToMerge = info.count / 3;                         // 计算最多需要合成多少次。
        if (countToMerge > GemMaxMerge)
        {
            countToMerge = GemMaxMerge; //减少合并次数为1万次
        }

        long moneyHavenNow = sdGlobalDatabase.Instance.MainCharBaseProp.NonMoney;                  // 检查银币是否足够。
        // Total cost is the per-merge cost times the number of merges, in long arithmetic. At the
        // 10000 cap a per-merge cost of 500000 gives 5,000,000,000, which fits in a long but not
        // in an int.
        long needMoney = long.Parse(gemInfo2["HoleMergeMoney"].ToString()) * countToMerge;          // 计算达最高合成等级需要的银币数量。
        if (moneyHavenNow < needMoney)
        {
            sdUICharacter.Instance.ShowOkMsg(EyeLocale.GetLocalText("5602"), null);
            return;
        }

        gemMergeIcon.SetInfo(0);

        // The count fits in an int because it is capped at GemMaxMerge.
        sdItemMsg.notifyGemMerge(gemId, (int)countToMerge);
    }

    /// <summary>
    /// Plays the merge effect with the same template-swap pattern as the other success handlers,
    /// and schedules OnGemMergeShow 0.3 seconds later so the counts and result icon update during
    /// the effect.
    /// </summary>
    public void OnGemMergeSuccess()
    {
        if (gemMergeEffect.transform.childCount != 0)
        {
            gemMergeEffect.GetComponent<sdEffectLoad>().enabled = false;
        }
        GameObject newEffect = Instantiate(gemMergeEffect) as GameObject;
        newEffect.transform.parent = gemMergeEffect.transform.parent;
        newEffect.transform.localPosition = gemMergeEffect.transform.localPosition;
        newEffect.transform.localScale = gemMergeEffect.transform.localScale;
        newEffect.name = gemMergeEffect.name;
        m_bEffectFinish = false;
        gemMergeEffect.AddComponent<sdEffectFinish>();
        gemMergeEffect.GetComponent<sdEffectFinish>().onFinish.Add(new EventDelegate(OnGemMergeEffectFinish));
        sdUICharacter.Instance.PlayAudio("$UI_sound_1/gem_synthetic.wav", 1.0F, 0);
        gemMergeEffect.SetActive(true);
        ResLoadParams _param = new ResLoadParams();
        sdGameLevel.OnTime callback = new sdGameLevel.OnTime(this.OnGemMergeShow);
        // sdGameLevel's timer calls OnGemMergeShow with the empty parameters created here.
        sdGameLevel.instance.AddTimeEvent(0.3f, _param, new sdGameLevel.OnTime(this.OnGemMergeShow));
        // The playing effect waits in oldEffect for OnGemMergeEffectFinish to destroy it.
        oldEffect = gemMergeEffect;
        gemMergeEffect = newEffect;
    }

    public void OnGemMergeShow(ResLoadParams para)
    {
            // For each selected gem it refreshes the owned count on icon 0 and both prices, red
            // when unaffordable. A selected gem that no longer exists resets the whole popup
            // instead.
            foreach (var gem in sdGameItemMgr.Instance.selGemList)
            {
                ulong gemId = gem.Key;
                sdGameItem item2 = sdGameItemMgr.Instance.getItem(gemId);
                if (item2 == null)
                {
                    // The clear is followed at once by break, so the foreach never steps again
                    // over the collection it has just emptied.
                    sdGameItemMgr.Instance.selGemList.Clear();
                    gemMergeMoney2.text = "0";
                    gemMergeMoney1.text = "0";
                    ShowGemMerge();
                    break;
                }
                Hashtable iconlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_GemMerge);
                sdItemIcon icon = iconlist[0] as sdItemIcon;
                icon.transform.FindChild("count").GetComponent<UILabel>().text = item2.count.ToString();
                sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(item2.templateID);
                sdHashtable gemInfo = sdConfDataMgr.Instance().GetGemLevel(itemInfo.Level);
                if (gemInfo != null)
                {
                    sdPlayerProperty playerProperty = sdGlobalDatabase.Instance.MainCharBaseProp;

                    // Per-merge cost of the gem's current level. The single price uses it as it
                    // is.
                    int needMoney = int.Parse(gemInfo["HoleMergeMoney"].ToString());     // 查看换算部分（需要了解Exp，UpMoney, GemMergeMoney, UpBaseMoney）
                    if (playerProperty.NonMoney < needMoney)
                    {
                        gemMergeMoney1.text = "[" + sdConfDataMgr.Instance().GetColorHex(Color.red) + "]" + needMoney.ToString();
                    }
                    else
                    {
                        gemMergeMoney1.text = needMoney.ToString();
                    }

                    // Example: 10 gems give 3 merges at 40 each, so the "merge all" label shows
                    // 120.
                    int count = item2.count / 3;

                    if (count > GemMaxMerge)
                    {
                        count = GemMaxMerge;
                    }

                    needMoney *= count;

                    if (playerProperty.NonMoney < needMoney)
                    {
                        gemMergeMoney2.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.red), needMoney);
                    }
                    else
                    {
                        gemMergeMoney2.text = string.Format("{0}", needMoney);
                    }
                }
            }

        // The created gem's template id and count, stored in sdGameItemMgr by the merge response,
        // fill the result icon and the success message.
        sdItemProperty gemItem = sdConfDataMgr.Instance().GetItemById(sdGameItemMgr.Instance.createGemId);
        gemMergeIcon.SetInfo((ulong)sdGameItemMgr.Instance.createGemId);
        gemMergeIcon.transform.FindChild("count").GetComponent<UILabel>().text = sdGameItemMgr.Instance.createGemCount.ToString();
        if (gemItem != null)
        {
            string tip = string.Format(sdConfDataMgr.Instance().GetShowStr("SuccessGet1"), gemItem.ShowName);
            sdUICharacter.Instance.ShowMsgLine(tip, Color.yellow);
        }
    }

    public void OnGemMergeEffectFinish()
    {
        // Ends the merge effect: destroys the played object and lets Back work again.
        if (oldEffect != null)
        {
            Destroy(oldEffect);
            oldEffect = null;
        }
        m_bEffectFinish = true;
    }
	
	/// <summary>
    /// 设置宝石合成map的总价钱
    /// </summary>
    /// <param name="money"></param>
    public void SetMergeMoeny(string money1, string money2)
    {
        // Clears the result icon and writes both prices, each in red when the player's money is
        // below it. Both strings must be plain integers, because they are parsed with int.Parse.
        gemMergeIcon.SetInfo(0);
		sdPlayerProperty playerProperty = sdGlobalDatabase.Instance.MainCharBaseProp;

        if (playerProperty.NonMoney < int.Parse(money1))
        {
            gemMergeMoney1.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.red), money1);
        }
        else
        {
            gemMergeMoney1.text = money1.ToString();
        }
        if (playerProperty.NonMoney < int.Parse(money2))
        {
            gemMergeMoney2.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.red), money2);
        }
        else
        {
            gemMergeMoney2.text = string.Format("{0}", money2);
        }
    }

    public void ShowGemMerge()
    {
        // Opens the popup with no animation over a grey backdrop and resets the selection and
        // prices.
        WndAni.ShowWndAniImm(gemMergePanel, "bg_grey");
        ShowGemMergeById();
    }

    public void ShowGemMergeFromTip(ulong id)
    {
        // Opens the popup already loaded with one gem from its tip. ShowGemMergeById empties
        // selGemList first, so the Add below starts from an empty selection.
        WndAni.ShowWndAniImm(gemMergePanel, "bg_grey");
        ShowGemMergeById();
        // The gem is added with count 1 before it is validated; an id that does not resolve leaves
        // it selected but shows nothing.
        sdGameItemMgr.Instance.selGemList.Add(id, 1);

        sdGameItem item = sdGameItemMgr.Instance.getItem(id);
        if (item == null)
        {
            Debug.LogError("(DEVTRACE)sdRoleWnd:ShowGemMergeFromTip.item is null");
            return;
        }
        sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(item.templateID);
        if (itemInfo == null)
        {
            Debug.LogError("(DEVTRACE)sdRoleWnd:ShowGemMergeFromTip.info is null");
            return;
        }
        sdHashtable gemInfo = sdConfDataMgr.Instance().GetGemLevel(itemInfo.Level);
        if ( gemInfo == null)
        {
            Debug.LogError("(DEVTRACE)sdRoleWnd:ShowGemMergeFromTip.gemInfo is null");
            return;
        }
        // Per-merge cost of the current level. The total uses the capped number of possible
        // merges.
        int needMoney = int.Parse(gemInfo["HoleMergeMoney"].ToString());
        
        // Example: 7 gems at 30 each give 2 merges, so the prices read 30 and 60.
        int count = item.count / 3;         // 宝石需要除3，最多可以合成多少宝石。
        if (count > GemMaxMerge)
        {
            count = GemMaxMerge;
        }

        sdUICharacter.Instance.SetGemMergeMoney(needMoney.ToString(), (needMoney * count).ToString());
        Hashtable iconlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_GemMerge);
        foreach (DictionaryEntry entry in iconlist)
        {
            sdItemIcon icon = entry.Value as sdItemIcon;
            // Only the icon at index 0 shows the gem; icons with higher indices are left as they
            // are.
            if (icon.index > 0)
            {

            }
            else
            {
                icon.SetInfo(id);
            }
        }
    }

    public void HideGemMerge()
    {
        // Closes the popup with no animation. Selection and prices are left as they are until it
        // is opened again.
        WndAni.HideWndAniImm(gemMergePanel);
    }

    private void ShowGemMergeById()
    {
        // Empties the selection, clears every popup icon and sets both prices to "0".
        sdGameItemMgr.Instance.selGemList.Clear();
        Hashtable iconlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_GemMerge);
        foreach (DictionaryEntry entry in iconlist)
        {
            sdItemIcon icon = entry.Value as sdItemIcon;
            if (icon == null)
            {
                continue;
            }
            icon.SetInfo(0);
        }
        SetMergeMoeny("0", "0");
    }
    #endregion 宝石合成

    #region 宝石镶嵌
    /// <summary>
    /// Template for the gem set effect, swapped for a fresh copy each time it plays.
    /// </summary>
    public GameObject gemSetEffect;
    public sdRadioButton defaultBtn;
    public sdRadioButton roleBtn;
    public sdRadioButton upRadioBtn;
    public sdRadioButton makeRadioBtn;
    public sdRadioButton gemRadioBtn;

    /// <summary>
    /// Ends the gem set effect: destroys the played object, shows the success line, redraws the gem
    /// page and hides the small loading indicator that OnGemOnSuccess showed.
    /// </summary>
    public void OnGemOnEffectFinish()
    {
        if (oldEffect != null)
        {
            Destroy(oldEffect);
            oldEffect = null;
        }
        sdUICharacter.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("GemOnSuccess"), Color.yellow);
        // ShowGemOn passes through the IsEvolvingItem guard, so the redraw is skipped while a make
        // request is in flight.
        ShowGemOn();
        m_bEffectFinish = true;
        EyeSDK.LogE("GemOnSuccess");
        sdUILoading.ActiveSmallLoadingUI(false);
    }

    public void OnGemOnSuccess(int index)
    {
        // Disabling sdEffectLoad before cloning means the copy is created with the loader disabled
        // as well.
        if (gemSetEffect.transform.childCount != 0)
        {
            gemSetEffect.GetComponent<sdEffectLoad>().enabled = false;
        }
        GameObject newEffect = Instantiate(gemSetEffect) as GameObject;
        newEffect.transform.parent = gemSetEffect.transform.parent;
        newEffect.transform.localPosition = gemSetEffect.transform.localPosition;
        newEffect.transform.localScale = gemSetEffect.transform.localScale;
        newEffect.name = gemSetEffect.name;
        // Inside the effect's first child, only the stone for the set slot is shown. Slot 0 shows
        // "baoshi1", slot 1 "baoshi2" and slot 2 "baoshi3"; any other index hides all three.
        for (int i = 0; i < gemSetEffect.transform.GetChild(0).childCount; ++i)
        {
            Transform stone = gemSetEffect.transform.GetChild(0).GetChild(i);
            if (stone.name == "baoshi1")
            {
                stone.gameObject.SetActive(index == 0 ? true : false);
            }
            else if (stone.name == "baoshi2")
            {
                stone.gameObject.SetActive(index == 1 ? true : false);
            }
            else if (stone.name == "baoshi3")
            {
                stone.gameObject.SetActive(index == 2 ? true : false);
            }
        }
        sdUICharacter.Instance.PlayAudio("$UI_sound_1/set_gem.wav", 1.0F, 0);
        gemSetEffect.SetActive(true);
        // Blocks Back until OnGemOnEffectFinish runs.
        m_bEffectFinish = false;
        gemSetEffect.AddComponent<sdEffectFinish>();
        // GetComponentInChildren checks the object itself first, so it finds the sdEffectFinish
        // added on the line above.
        gemSetEffect.GetComponentInChildren<sdEffectFinish>().onFinish.Add(new EventDelegate(OnGemOnEffectFinish));
        // Same swap as the other effects; the played object waits in oldEffect.
        oldEffect = gemSetEffect;
        gemSetEffect = newEffect;

        // 清除混合石制作中选中的宝石
        sdGameItemMgr.Instance.selGemList.Clear();

        // upItem is fetched again by its instance id so that the gem list reflects the item after
        // the set.
        sdGameItemMgr.Instance.upItem = sdGameItemMgr.Instance.getItem(sdGameItemMgr.Instance.upItem.instanceID);
        // 清除宝石切换后宝石红点
        sdGameItemMgr.Instance.Refresh_new_icon_by_equippable_gem(sdGameItemMgr.Instance.upItem);
        EyeSDK.LogE("OnGemOnSuccess Start");
        // The loading indicator stays up until the effect's finish handler hides it.
        sdUILoading.ActiveSmallLoadingUI(true);
    }
    public void ShowGemOn()
    {
        // Shows the gem set page for currentId unless a make request is in flight.
        if (IsEvolvingItem)
        {
            return;
        }
        ShowUpPanel(PanelType.Panel_GemSet);
        ShowGemOnById(currentId);
    }

    /// <summary>
    /// Gem slot widgets of the tip panel, indexed 1 to 3. ShowItemTipById fills them, and the
    /// SetItemAtlas callbacks set their atlases.
    /// </summary>
    public UISprite gemBg1;
    public UISprite gemBg2;
    public UISprite gemBg3;
    public GameObject gemBtn1;
    public GameObject gemBtn2;
    public GameObject gemBtn3;
    public UISprite gemIcon1;
    public UISprite gemIcon2;
    public UISprite gemIcon3;
    public UILabel gemAtt1;
    public UILabel gemAtt2;
    public UILabel gemAtt3;
    public GameObject gemPanel;
    /// <summary>
    /// Main item icon of the tip panel.
    /// </summary>
    public sdItemIcon itemIcon;
    public void ShowGemOnById(ulong id)
    {
        // Clears the gem selection and draws the gem set page from upItem. Icon 0 shows currentId,
        // icons 1 to gemNum show the set gems, and the rest up to 3 are cleared. The id parameter
        // is not read.
        sdGameItemMgr.Instance.selGemList.Clear();
        sdGameItem item = sdGameItemMgr.Instance.upItem;
        if (item == null)
        {
            return;
        }
        sdItemProperty info = sdConfDataMgr.Instance().GetItemById(item.templateID);
        Hashtable itemlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_GemSet);
        if (itemlist == null)
        {
            return;
        }
        sdItemIcon upicon = itemlist[0] as sdItemIcon;
        // The main icon comes from currentId, so callers set currentId before this, as
        // ShowUpPanelById does.
        upicon.SetInfo(currentId);
        int gemNum = item.gemNum;
        // Example: gemNum 2 fills icons 1 and 2 and clears icon 3. Each slot scans the whole icon
        // list for a matching index.
        for (int i = 0; i < gemNum; i++)
        {
            int gemId = item.gemList[i];
            sdItemProperty gemInfo = sdConfDataMgr.Instance().GetItemById(gemId);
            foreach (DictionaryEntry entry in itemlist)
            {
                sdItemIcon icon = entry.Value as sdItemIcon;
                if (icon == null)
                {
                    continue;
                }
                if (icon.index == i + 1)
                {
                    icon.SetInfo((ulong)gemId);
                    // 改变宝石图标底座相显示
                    string gemBg = sdConfDataMgr.Instance().GetGemBg(info.IntExtra3);
                    // The socket background comes from the item's IntExtra3 through GetGemBg, and
                    // the same background is used for every filled slot.
                    icon.iconBg.spriteName = gemBg;
                    icon.update.gameObject.SetActive(true);
                }
            }
        }

        // Unused slots get the "role6" background and their update marker hidden.
        for (int i = gemNum; i < 3; i++)
        {
            foreach (DictionaryEntry entry in itemlist)
            {
                sdItemIcon icon = entry.Value as sdItemIcon;
                if (icon == null)
                {
                    continue;
                }
                if (icon.index == i + 1)
                {
                    icon.SetInfo(0);
                    // 改变宝石图标底座相显示
                    icon.iconBg.spriteName = "role6";
                    icon.update.gameObject.SetActive(false);
                }
            }

        }
    }

    public void ActiveUpBtn()
    {
        // Activates the enhance radio button and tells sdUICharacter which radio button is
        // current.
        upRadioBtn.Active(true);
        sdUICharacter.Instance.ActiceRadioBtn(upRadioBtn);
    }

    public void ActiveMakeBtn()
    {
        // Same for the make radio button.
        makeRadioBtn.Active(true);
        sdUICharacter.Instance.ActiceRadioBtn(makeRadioBtn);
    }

    public void ActiveGemBtn()
    {
        // Same for the gem radio button, which may be left unassigned.
        if (gemRadioBtn != null)
        {
            gemRadioBtn.Active(true);
            sdUICharacter.Instance.ActiceRadioBtn(gemRadioBtn);
        }
    }

    #endregion 宝石镶嵌

    #region 辅助功能
    public UILabel suitEffect;
    public UILabel suitEffect1;
    public UILabel suitEffect2;
    public UILabel suitEffect3;
    public UILabel suitName;
    public UILabel suitName1;
    public UILabel suitName2;
    public UILabel suitName3;
    public GameObject suitPanel1;
    public GameObject suitPanel2;
    /// <summary>
    /// Label whose children upInfo0 to upInfo9 list the upgrade group rows in the tip.
    /// ShowItemTipById writes them.
    /// </summary>
    public UILabel upInfo;
    /// <summary>
    /// Tip layout grid, repositioned after the tip's sections change size.
    /// </summary>
    public sdGrid grid;
    public UIDraggablePanel tipdragPanel;
    /// <summary>
    /// Enhance page scroll view, reset by ShowItemUpById.
    /// </summary>
    public UIScrollView updragPanel1;
    public GameObject elementObject;

    public void ShowUpPanelById(ulong id)
    {
        // Selects an equipment item. It highlights only its icon, sets currentId and upItem,
        // updates the make red dot, and then either redraws whichever subpanel is open or switches
        // to the tip view.
        Hashtable iconlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_Equip);
        foreach (DictionaryEntry entry in iconlist)
        {
            sdItemIcon icon = entry.Value as sdItemIcon;
            if (icon.itemId == id)
            {
                icon.selectObj.SetActive(true);
            }
            else
            {
                icon.selectObj.SetActive(false);
            }
        }
        currentId = id;
        // upItem is used right away without a null check, so the id must resolve to an owned item.
        sdGameItemMgr.Instance.upItem = sdGameItemMgr.Instance.getItem(id);

        // The red dot uses the same test as the Refresh scan: hasMaterial from the per-frame
        // check, plus a make level within the character's level.
        if (true == sdGameItemMgr.Instance.upItem.hasMaterial 
            && sdGameItemMgr.Instance.upItem.makeItemLv <= sdGlobalDatabase.Instance.MainCharBaseProp.Level)
        {
            makeRadioBtn.ShowRedTip();
        }
        else
        {
            makeRadioBtn.HideRedTip();
        }
        // With the detail area open, the open subpanel keeps showing for the new item. The enhance
        // branch also opens the make subpanel and fills it through ShowItemMakeById.
        if (upPanel.activeSelf)
        {
            // Checked first, so an open tip stays a tip.
            if (tipPanel.activeSelf)
            {
                tipPanel.SetActive(true);
                ShowItemTipById(id);
            }
            else if (itemUpPanel.activeSelf)
            {
                // This branch leaves itemUpPanel active and turns on itemMakePanel as well.
                itemMakePanel.SetActive(true);
                ShowItemMakeById(id);
            }
            else if (itemMakePanel.activeSelf)
            {
                itemMakePanel.SetActive(true);
                ShowItemMakeById(id);
            }
            else if (gemSetPanel.activeSelf)
            {
                gemSetPanel.SetActive(true);
                ShowGemOnById(id);
            }
            // 更新红点状态
            sdGameItemMgr.Instance.Refresh_new_icon_by_equippable_gem(sdGameItemMgr.Instance.upItem);
        }
        else
        {
            // With the detail area closed, it opens on the tip, with the default and role radio
            // buttons made current.
            ShowUpPanel(PanelType.Panel_None);
            defaultBtn.Active(true);
            sdUICharacter.Instance.ActiceRadioBtn(defaultBtn);
            roleBtn.Active(true);
            sdUICharacter.Instance.ActiceRadioBtn(roleBtn);
            ShowItemTipById(id);
        }
    }
    /// <summary>
    ///  道具强化提示等界面切换
    /// </summary>
    /// <param name="type">要切换的类型</param>
    public void ShowUpPanel(PanelType type)
    {
        // Opens the detail area over the bag and property panels and leaves exactly one subpanel
        // visible. Panel_None shows the tip; a type outside the four hides all four.
        if (bagPanel != null)
        {
            bagPanel.SetActive(false);
        }
        if (propPanel != null)
        {
            propPanel.SetActive(false);
        }
        if (upPanel != null)
        {
            upPanel.SetActive(true);
			// The VIP marker is refreshed each time the detail area opens.
			Refresh_Vip_itemUp();
        }
        tipPanel.SetActive(type == PanelType.Panel_None);
        itemUpPanel.SetActive(type == PanelType.Panel_ItemUp);
        itemMakePanel.SetActive(type == PanelType.Panel_ItemMake);
        gemSetPanel.SetActive(type == PanelType.Panel_GemSet);
    }
	private void Refresh_Vip_itemUp()
    {
        // The marker shows only when the current VIP table has weaponall equal to 1. A missing
        // table hides it.
        bool isVip = false;
        VipConfigTable vip = VipBMgr.GetCurrentTable();
        if (vip != null)
        {
            if( vip.weaponall == 1 )
            {
                isVip = true;
            }
        }
        m_GO_vip.SetActive( isVip );
    }
	
	public GameObject upEffect;
    private void SetColorOfVipItemUp(bool _value)
    {
		// Tints the VIP marker green when enough stones are owned and white otherwise, but only
		// while the marker is visible.
		if (m_GO_vip.activeSelf == true)
		{
            if(true == _value)
			{
				m_GO_vip.GetComponent<UISprite>().color = new Color( 0, 1, 0 );
			}
			else
			{
                m_GO_vip.GetComponent<UISprite>().color = new Color(1, 1, 1); //白色
			}
		}
    }

    private void SetItemAtlas1(ResLoadParams param, UnityEngine.Object obj)
    {
        // Atlas callback from LoadItemAtlas for gem slot 1. It may run after spriteName is set, so
        // the name and atlas can arrive in either order.
        this.gemIcon1.atlas = obj as UIAtlas;
    }

    private void SetItemAtlas2(ResLoadParams param, UnityEngine.Object obj)
    {
        this.gemIcon2.atlas = obj as UIAtlas;
    }

    private void SetItemAtlas3(ResLoadParams param, UnityEngine.Object obj)
    {
        this.gemIcon3.atlas = obj as UIAtlas;
    }
    /// <summary>
    /// 道具详细提示
    /// </summary>
    /// <param name="id"></param>
    public void ShowItemTipById(ulong id)
    {
        // Fills the tip panel for an item: job, level, price, part, quality, description, score,
        // main attribute with its enhance gain, up to six extra attributes, gem slots, upgrade
        // group rows and suit data. Then it recalculates the layout. An unknown id or template
        // leaves the previous tip in place.
        if (id == 0) { return; }

        sdGameItem item = sdGameItemMgr.Instance.getItem(id);
        if (item == null) { return; }
        sdItemProperty info = sdConfDataMgr.Instance().GetItemById(item.templateID);
        if (info == null) { return; }
        
        //图标
        if (null != itemIcon)
        {
            // The icon shows upItem rather than the id argument, so the two must refer to the same
            // item, as they do when called from ShowUpPanelById.
            itemIcon.SetInfo(sdGameItemMgr.Instance.upItem.instanceID);
        }

        Hashtable ht = new Hashtable();

        //职业
        string job = info.NeedJob.ToString();
        // NeedJob is passed as its string form to the job name lookup.
        string jobv = sdConfDataMgr.Instance().GetJobNameByIndex(job);
        jobv = string.Format("{0} {1}", sdConfDataMgr.Instance().GetShowStr(StringTable.Job.ToString()), jobv);
        ht["value"] = jobv;
        sdUICharacter.Instance.SetProperty("Tip_Item_Job", ht);

        //等级
        string levelv = string.Format("{0} {1}", sdConfDataMgr.Instance().GetShowStr("EquipLevel"), info.NeedLevel);
        ht["value"] = levelv;
        sdUICharacter.Instance.SetProperty("Tip_Item_Level", ht);
        ht["value"] = string.Empty;
        sdUICharacter.Instance.SetProperty("Tip_Gem_Level", ht);
        //售价
        
        string priceStr = string.Empty;
        // A Value of 0 shows the "cannot sell" text in place of the price.
        if (info.Value == 0)
        {
            priceStr = sdConfDataMgr.Instance().GetShowStr("CanNotSell");
        }
        else
        {
            priceStr = string.Format("{0} {1}", sdConfDataMgr.Instance().GetShowStr(StringTable.Price.ToString()), info.Value);
        }
        ht["value"] = priceStr;
        sdUICharacter.Instance.SetProperty("Tip_Item_Price", ht);
        //部位
        ht["value"] = sdConfDataMgr.Instance().GetItemClassName(info.Class.ToString(), info.SubClass.ToString());
        sdUICharacter.Instance.SetProperty("Tip_Item_Part", ht);
        //品质
        ht["value"] = sdConfDataMgr.Instance().GetItemQuilityName(info.Quility);
        sdUICharacter.Instance.SetProperty("Tip_Item_Quality", ht);
        //描述
        ht["value"] = info.Description;
        sdUICharacter.Instance.SetProperty("Tip_Item_Des", ht);
        //主属性
        int att = info.StringExtra3;
        // Localized name of the main attribute. It is also used below to leave the main attribute
        // out of the extra list.
        string attValue = sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[att]);
        string color = string.Empty;
        int value = 0;

        // Score by instance id, so it reflects this item's own level.
        value = sdConfDataMgr.Instance().GetItemScore(item.instanceID);
        ht["value"] = string.Format("{0}", value);
        sdUICharacter.Instance.SetProperty("Tip_Item_Score", ht);
        int price = info.Get(att);
        int addAttValue = 0;
        if (0 < item.upLevel)
        {
            sdHashtable upItemUpInfo = sdConfDataMgr.Instance().GetItemUp(item.templateID, item.upLevel);
            if (upItemUpInfo != null)
            {
                float upCoeValue = float.Parse(upItemUpInfo["UpMainTypeCoe"].ToString());
                // Same formula as the enhance page. Example: base 100, MainBase 5, level 3 and
                // coefficient 2000 give 138, shown as "100 [green]+38".
                int fAttValue = (int)((price + info.MainBase * item.upLevel) * (1 + upCoeValue / 10000f));
                addAttValue = fAttValue - price;
            }
        }
        if (addAttValue == 0)
        {
            ht["value"] = string.Format("{0} {1}", attValue, price);
        }
        else
        {
            ht["value"] = string.Format("{0} {1}[{2}]+{3}", attValue, price, sdConfDataMgr.Instance().GetColorHex(Color.green), addAttValue);
        }
        sdUICharacter.Instance.SetProperty("Tip_Item_MainAttValue", ht);

        //主属性名
        attValue = string.Format("{0}", info.ShowName);
        ht["value"] = string.Empty;
        sdUICharacter.Instance.SetProperty("Tip_Item_MainAttDelt", ht);
        sdUICharacter.Instance.SetProperty("Tip_Item_deltScore", ht);
        //名字
        color = sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetItemQuilityColor(info.Quility));
        ht["value"] = string.Format("[{0}]{1}", color, attValue);
        sdUICharacter.Instance.SetProperty("Tip_Item_Name", ht);
        //附加属性
        Hashtable atts = sdConfDataMgr.Instance().GetProperty(item.templateID);
        // Extra attributes, one per line in green, with at most six lines.
        string atts1 = string.Empty;
        int countNumber = 0;    //附加属性计数
        foreach (DictionaryEntry att1 in atts)
        {
            price = (int)att1.Value;
            // Property keys are compared with the localized main attribute name, so the table's
            // keys must be display names for the main attribute to be skipped.
            if ((string)att1.Key == sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[att]))
            {
                continue;
            }
            atts1 += string.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(Color.green));
            if (att1.Key.ToString() == "Atk")
            {
                atts1 += sdConfDataMgr.Instance().GetShowStr(att1.Key.ToString());
            }
            else
            {
                atts1 += att1.Key;
            }
            atts1 += "+";
            atts1 += price.ToString();
            atts1 += "\n";
            countNumber++;
            // Stops after six lines even if more attributes exist.
            if (countNumber == 6)
            {
                break;
            }
        }
        ht["value"] = atts1;
        sdUICharacter.Instance.SetProperty("Tip_Item_Att", ht);
        
        // Sum of the section heights set below.
        int height = 0;
        //宝石
        if (item.gemNum > 0)
        {
            // All slots share the socket background chosen by the item's IntExtra3.
            string gemBg = sdConfDataMgr.Instance().GetGemBg(info.IntExtra3);

            gemPanel.SetActive(true);
            for (int i = 0; i < item.gemNum; ++i)
            {
                int gemId = item.gemList[i];
                if (i == 0)
                {
                    gemBtn1.SetActive(true);
                    gemBg1.spriteName = gemBg;
                    // A zero gem id is an empty socket: no icon, and the socket's colour text in a
                    // fixed light colour.
                    if (gemId == 0)
                    {
                        gemIcon1.spriteName = string.Empty;
                        gemAtt1.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(new Color(230 / 255f, 210 / 255f, 189 / 255f)), sdConfDataMgr.Instance().GetGemColorStr(info.IntExtra3));
                    }
                    else
                    {
                        sdItemProperty gem = sdConfDataMgr.Instance().GetItemById(gemId);
                        // The atlas loads asynchronously, and SetItemAtlas1 assigns it when it
                        // arrives.
                        sdConfDataMgr.Instance().LoadItemAtlas(gem.IconID, SetItemAtlas1);
                        gemIcon1.spriteName = gem.IconPath;
                        string gemTips = string.Empty;
                        Hashtable gemPro = sdConfDataMgr.Instance().GetGemProperty(gemId);
                        // Each gem property is added as a green "name+value"; entries are joined
                        // with no separator.
                        foreach (DictionaryEntry p in gemPro)
                        {
                            gemTips += string.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(Color.green));
                            gemTips += sdConfDataMgr.Instance().GetShowStr(p.Key.ToString());
                            gemTips += "+";
                            gemTips += p.Value;
                        }
                        gemAtt1.text = gemTips;
                    }
                }
                else if (i == 1)
                {
                    gemBtn2.SetActive(true);
                    gemBg2.spriteName = gemBg;
                    if (gemId == 0)
                    {
                        gemIcon2.spriteName = string.Empty;
                        gemAtt2.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(new Color(230 / 255f, 210 / 255f, 189 / 255f)), sdConfDataMgr.Instance().GetGemColorStr(info.IntExtra3));
                    }
                    else
                    {
                        sdItemProperty gem = sdConfDataMgr.Instance().GetItemById(gemId);
                        sdConfDataMgr.Instance().LoadItemAtlas(gem.IconID, SetItemAtlas2);
                                                
                        gemIcon2.spriteName = gem.IconPath;
                        string gemTips = string.Empty;
                        Hashtable gemPro = sdConfDataMgr.Instance().GetGemProperty(gemId);
                        foreach (DictionaryEntry p in gemPro)
                        {
                            gemTips += string.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(Color.green));
                            gemTips += sdConfDataMgr.Instance().GetShowStr(p.Key.ToString());
                            gemTips += "+";
                            gemTips += p.Value;
                        }
                        gemAtt2.text = gemTips;
                    }
                }
                else if (i == 2)
                {
                    gemBtn3.SetActive(true);
                    gemBg3.spriteName = gemBg;
                    if (gemId == 0)
                    {
                        gemIcon3.spriteName = string.Empty;
                        gemAtt3.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(new Color(230 / 255f, 210 / 255f, 189 / 255f)), sdConfDataMgr.Instance().GetGemColorStr(info.IntExtra3));
                    }
                    else
                    {
                        sdItemProperty gem = sdConfDataMgr.Instance().GetItemById(gemId);
                        sdConfDataMgr.Instance().LoadItemAtlas(gem.IconID, SetItemAtlas3);
                        gemIcon3.spriteName = gem.IconPath;
                        string gemTips = string.Empty;
                        Hashtable gemPro = sdConfDataMgr.Instance().GetGemProperty(gemId);
                        foreach (DictionaryEntry p in gemPro)
                        {
                            gemTips += string.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(Color.green));
                            gemTips += sdConfDataMgr.Instance().GetShowStr(p.Key.ToString());
                            gemTips += "+";
                            gemTips += p.Value;
                        }
                        gemAtt3.text = gemTips;
                    }
                }
            }
            // Hides slots beyond gemNum, up to three.
            for (int i = item.gemNum; i < 3; i++)
            {
                if (i == 0)
                {
                    gemBtn1.SetActive(false);
                    gemAtt1.text = string.Empty;
                    gemIcon1.spriteName = string.Empty;
                }
                else if (i == 1)
                {
                    gemBtn2.SetActive(false);
                    gemAtt2.text = string.Empty;
                    gemIcon2.spriteName = string.Empty;
                }
                else if (i == 2)
                {
                    gemBtn3.SetActive(false);
                    gemAtt3.text = string.Empty;
                    gemIcon3.spriteName = string.Empty;
                }
            }
            // Gem section height is 30 plus 75 per gem. Example: 2 gems give 180.
            int tipHeight = 30 + 75 * item.gemNum;
            gemPanel.GetComponent<sdGridChild>().height = tipHeight;
            height += tipHeight;

        }
        else
        {
            gemPanel.SetActive(false);
        }


        //UpGroup 增强限制组, MaxUp 装备等级上限,
	    if (info.UpGroup != 0 && info.MaxUp != 0)
        {
            // The upgrade group rows are shown only when the group is set and MaxUp is non-zero.
            int maxLvCanEquip = info.MaxUp;
            int curLevel = item.upLevel;
            int count = 0;
            // The label itself ends with empty text; only its child rows carry content.
            this.upInfo.gameObject.SetActive(true);
            this.upInfo.text = curLevel.ToString();
            this.upInfo.enabled = true;
            this.upInfo.text = string.Empty;
            int group = info.UpGroup;
            var stoneUpTypes = sdConfDataMgr.Instance().GetItemUpGroup(group);
            // Same row rules as the enhance page: reached levels green with their bonus, others
            // grey with the unlock text.
            foreach (var stoneUpType in stoneUpTypes)
            {
                int upLevel = stoneUpType.Key;
                var opTypes = stoneUpType.Value;
                foreach (var opType in opTypes)
                {
                    string upInfoKey = "upInfo" + count.ToString();
                    // Here the rows are direct children of upInfo, not children of its first child
                    // as on the enhance page.
                    if (curLevel >= upLevel)
                    {
                        this.upInfo.transform.FindChild(upInfoKey).gameObject.SetActive(true);
                        string aa = string.Format(sdConfDataMgr.Instance().GetShowStr("itemUpLevelEffect"),
                                                  upLevel);
                        this.upInfo.transform.FindChild(upInfoKey).GetComponent<UILabel>().text =
                            string.Format("[{0}]{1}{2} +{3}", sdConfDataMgr.Instance().GetColorHex(Color.green), aa,
                                          sdConfDataMgr.Instance().GetShowStr(opType.Key), opType.Value.ToString());
                    }
                    else
                    {
                        this.upInfo.transform.FindChild(upInfoKey).gameObject.SetActive(true);
                        string aa = string.Format(sdConfDataMgr.Instance().GetShowStr("itemUpLevelEffect"),
                                                  upLevel);
                        this.upInfo.transform.FindChild(upInfoKey).GetComponent<UILabel>().text =
                            string.Format("[{0}]{1}{2}", sdConfDataMgr.Instance().GetColorHex(Color.grey), aa,
                                          string.Format(sdConfDataMgr.Instance().GetShowStr("itemUpLevelEffect1"),
                                              sdConfDataMgr.Instance().GetShowStr(opType.Key), opType.Value.ToString(), upLevel));
                    }
                    count++;
                 }
            }
            // Section height is 55 plus 33 per row. Example: 3 rows give 154.
            int upInfoViaCount = count * 33 +55;
            this.upInfo.GetComponent<sdGridChild>().height = upInfoViaCount;
            height += upInfoViaCount;
            // 删除多余信息项目
            for (int i = count; i < 10; ++i)
            {
                // Rows past the last one written are hidden, up to upInfo9.
                string upInfoKey = "upInfo" + i.ToString();
                this.upInfo.transform.FindChild(upInfoKey).gameObject.SetActive(false);
            }
	    }
	    else
	    {
            this.upInfo.gameObject.SetActive(false);
	    }
        
        
        //SuitID 套装
        if (info.SuitID != 0)
        {
            // The suit section uses suitPanel2 for effects. suitPanel1 is turned off here, but its
            // height is still set below.
            this.suitPanel1.SetActive(false);
            this.suitPanel2.SetActive(true);
            int count = 0;
            this.suitEffect.gameObject.SetActive(false);
            // A suit id with no table row leaves the suit labels with their earlier text.
            sdHashtable suitInfo = sdConfDataMgr.Instance().GetSuit(info.SuitID);
            if (suitInfo != null)
            {
                this.suitName.text = string.Format("[{0}]", suitInfo["Name"].ToString());
                
                //设置三件套装备名称
                sdItemProperty suitEquip = sdConfDataMgr.Instance().GetItemById((int)suitInfo["Item1.ItemID"]);
                // Each of Item1 to Item3 shows its name in quality colour when the item at its
                // Character slot has that exact template, and in grey otherwise. A missing
                // configuration blanks the name and is not counted.
                if (suitEquip != null)
                {
                    sdGameItem equip = sdGameItemMgr.Instance.getEquipItemByPos(suitEquip.Character);
                    if (equip == null || equip.templateID.ToString() != suitInfo["Item1.ItemID"].ToString())
                    {
                        this.suitName1.color = Color.gray;
                    }
                    else
                    {
                        this.suitName1.color = sdConfDataMgr.Instance().GetItemQuilityColor(suitEquip.Quility);
                    }
                    this.suitName1.text = suitEquip.ShowName;
                    count++;
                }
                else
                {
                    this.suitName1.text = string.Empty;
                }
                
                suitEquip = sdConfDataMgr.Instance().GetItemById((int)suitInfo["Item2.ItemID"]);
                if (suitEquip != null)
                {
                    sdGameItem equip = sdGameItemMgr.Instance.getEquipItemByPos(suitEquip.Character);
                    if (equip == null || equip.templateID.ToString() != suitInfo["Item2.ItemID"].ToString())
                    {
                        this.suitName2.color = Color.gray;
                    }
                    else
                    {
                        this.suitName2.color = sdConfDataMgr.Instance().GetItemQuilityColor(suitEquip.Quility);
                    }
                    this.suitName2.text = suitEquip.ShowName;
                    count++;
                }
                else
                {
                    this.suitName2.text = string.Empty;

                }
                
                suitEquip = sdConfDataMgr.Instance().GetItemById((int)suitInfo["Item3.ItemID"]);
                if (suitEquip != null)
                {
                    sdGameItem equip = sdGameItemMgr.Instance.getEquipItemByPos(suitEquip.Character);
                    if (equip == null || equip.templateID.ToString() != suitInfo["Item3.ItemID"].ToString())
                    {
                        this.suitName3.color = Color.gray;
                    }
                    else
                    {
                        this.suitName3.color = sdConfDataMgr.Instance().GetItemQuilityColor(suitEquip.Quility);
                    }
                    this.suitName3.text = suitEquip.ShowName;
                    count++;
                }
                else
                {
                    this.suitName3.text = string.Empty;
                }
                
                // Height is 50 plus 50 per named suit item. Example: 3 items give 200.
                this.suitPanel1.GetComponent<sdGridChild>().height =  50 + 50 * count;
                height += 50 + 50 * count ;
                count = 0;
                // testInt counts the effect descriptions actually written. The continue statements
                // skip its increment, so suitEffect1 to suitEffect3 take the first three real
                // effects in order.
                int testInt = 0;
                // Holds a number per suit SID. An effect from SuitSap i+1 is green when i+1 does
                // not exceed that number. Example: 2 makes the SuitSap1 and SuitSap2 effects green
                // and SuitSap3 grey.
                Hashtable suitinfo = sdGameItemMgr.Instance.suitInfo;
                for (int i = 0; i < 5; ++i)
                {
                    string key = string.Format("SuitSap{0}.SapID", i + 1);
                    if (!suitInfo.ContainsKey(key))
                    {
                        continue;
                    }
                    int sapID = (int)suitInfo[key];
                    sdHashtable sap = sdConfDataMgr.Instance().GetSap(sapID);
                    if (sap == null)
                    {
                        continue;
                    }
                    // Skill slots 1 to 6 of each sap. Once three effects are written, later slots
                    // only raise testInt.
                    for (int j = 0; j < 6; ++j)
                    {
                        key = string.Format("Skill{0}.SkillID", j + 1);


                        // The first label carries no prefix and is coloured only when the SID is
                        // in the manager's suitInfo. The second and third labels get a "[i+1]"
                        // prefix and are grey when the SID is missing.
                        if (testInt == 0)
                        {
                            if (!sap.ContainsKey(key))
                            {
                                suitEffect1.text = string.Empty;
                                continue;
                            }
                            if (sap[key].ToString() == "0")
                            {
                                suitEffect1.text = string.Empty;
                                continue;
                            }
                            key = string.Format("Skill{0}.Desc", j + 1);

                            suitEffect1.text = string.Format("{0}", sap[key].ToString());
                            if (sdGameItemMgr.Instance.suitInfo.ContainsKey(int.Parse(suitInfo["SID"].ToString())))
                            {
                                if (suitinfo != null && suitinfo.ContainsKey(int.Parse(suitInfo["SID"].ToString())))
                                {
                                    if (i + 1 <= (int)suitinfo[int.Parse(suitInfo["SID"].ToString())])
                                    {
                                        this.suitEffect1.color = Color.green;
                                    }
                                    else
                                    {
                                        this.suitEffect1.color = Color.gray;
                                    }
                                }
                                else
                                {
                                    this.suitEffect1.color = Color.gray;
                                }
                            }
                            count++;
                        }
                        else if (testInt == 1)
                        {
                            if (!sap.ContainsKey(key))
                            {
                                suitEffect2.text = string.Empty;
                                continue;
                            }
                            if (sap[key].ToString() == "0")
                            {
                                suitEffect2.text = string.Empty;
                                continue;
                            }
                            key = string.Format("Skill{0}.Desc", j + 1);
                            suitEffect2.text = string.Format("[{0}]{1}", i + 1, sap[key].ToString());
                            if (suitinfo != null && suitinfo.ContainsKey(int.Parse(suitInfo["SID"].ToString())))
                            {
                                if (i+1 <= (int)suitinfo[int.Parse(suitInfo["SID"].ToString())])
                                {
                                    suitEffect2.color = Color.green;
                                }
                                else
                                {
                                    suitEffect2.color = Color.gray;
                                }
                            }
                            else
                            {
                                suitEffect2.color = Color.gray;
                            }
                            count++;
                        }
                        else if (testInt == 2)
                        {
                            if (!sap.ContainsKey(key))
                            {
                                suitEffect3.text = string.Empty;
                                continue;
                            }
                            if (sap[key].ToString() == "0")
                            {
                                suitEffect3.text = string.Empty;
                                continue;
                            }
                            key = string.Format("Skill{0}.Desc", j + 1);
                            suitEffect3.text = string.Format("[{0}]{1}", i + 1, sap[key].ToString());
                            if (suitinfo != null && suitinfo.ContainsKey(int.Parse(suitInfo["SID"].ToString())))
                            {
                                if (i+1 <= (int)suitinfo[int.Parse(suitInfo["SID"].ToString())])
                                {
                                    suitEffect3.color = Color.green;
                                }
                                else
                                {
                                    suitEffect3.color = Color.gray;
                                }
                            }
                            else
                            {
                                suitEffect3.color = Color.gray;
                            }
                            count++;
                        }
                        testInt++;
                    }
                }
                // Effect section height is 30 plus 50 per written effect. Example: 2 effects give
                // 130.
                suitPanel2.GetComponent<sdGridChild>().height = 30 + 50 * count;

                height += 30 + 50 * count;
            }
        }
        else
        {
            this.suitPanel1.SetActive(false);
            this.suitPanel2.SetActive(false);
            this.suitName.text = string.Empty;
            this.suitName1.text = string.Empty;
            this.suitName2.text = string.Empty;
            this.suitName3.text = string.Empty;
            this.suitEffect.gameObject.SetActive(false);
            this.suitEffect1.text = string.Empty;
            this.suitEffect2.text = string.Empty;
            this.suitEffect3.text = string.Empty;
           
        }

        if (null != grid)
        {
            // The grid repositions the sections using the heights set above.
            grid.Reposstion();
        }

        if (null != tipdragPanel)
        {
            tipdragPanel.ResetPosition();
        }
    }
    public void UpdateTargetIcon(ulong id)
    {
        // Refreshes the first bag icon that shows this item. Icons are looked up by keys 0 to
        // Count-1.
        Hashtable iconlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_Bag);
        if (iconlist == null) { return; }
        for (int i = 0, count = iconlist.Count; i < count; ++i)
        {
            sdItemIcon tempIcon = iconlist[i] as sdItemIcon;
            if (tempIcon.itemId == id)
            {
                tempIcon.SetInfo(id);
                return;
            }
        }
    }

    public void RefreshIcon()
    {
        // Rebuilds the bag grid for the current filter. It makes at least 25 slots in rows of 5,
        // binds the filtered items in sorted order, clears the rest, hides slots past the used
        // rows, and keeps the scroll position only while the filter is unchanged.
        Hashtable iconlist = sdIconMgr.Instance.GetIconList(PanelType.Panel_Bag);
        Hashtable itemlist = sdGameItemMgr.Instance.GetAllItem(1, sdIconMgr.Instance.itemFilter);

        // Either list missing leaves the bag as it is.
        if (iconlist == null || itemlist == null) { return; }

        // Icon 0 is the template for new slots and fixes the grid origin and parent.
        sdItemIcon baseIcon = iconlist[0] as sdItemIcon;
        if (null == baseIcon)
        {
            return;
        }
        // The scroll view is reset to its start before the layout changes.
        UIScrollView drag = baseIcon.transform.parent.GetComponent<UIScrollView>();
        if (null != drag)
        {
            drag.ResetPosition();
        }
        //记录进入时 移动滚动条之前的进度值
        float value = drag.verticalScrollBar.value;
        
        
        //补充bag里面的空icon
        if (iconlist.Count < 25)
        {
            // Slots are placed 120 units apart, 5 per row. Example: index 7 is row 1, column 2, so
            // y -= 120 and x += 240.
            for (int i = iconlist.Count; i < 25; i++)
            {
                GameObject newIcon = Instantiate(baseIcon.gameObject) as GameObject;
                newIcon.transform.parent = baseIcon.transform.parent;
                Vector3 vec = baseIcon.transform.localPosition;
                vec.y -= i / 5 * 120;
                vec.x += i % 5 * 120;
                newIcon.transform.localPosition = vec;
                newIcon.transform.localScale = baseIcon.transform.localScale;
                newIcon.SetActive(true);
                sdItemIcon icon = newIcon.GetComponent<sdItemIcon>();
                icon.SetInfo(0);
            }
        }
        
        Debug.Log("itemList Count : " + itemlist.Count);
        // Rounds the item count up to a multiple of 5. Example: 12 items give 2 full rows, so 15
        // slots; exactly 10 items stay at 10.
        int count = itemlist.Count / 5;
        if (itemlist.Count % 5 == 0)
        {
            count = itemlist.Count;
        }
        else
        {
            count = (count + 1) * 5;
        }
        // Extra slots are cloned with the same layout when the grid is too small.
        if (count > iconlist.Count)
        {
            for (int i = iconlist.Count; i < count; ++i)
            {
                GameObject newIcon = Instantiate(baseIcon.gameObject) as GameObject;
                newIcon.transform.parent = baseIcon.transform.parent;
                Vector3 vec = baseIcon.transform.localPosition;
                vec.y -= i / 5 * 120;
                vec.x += i % 5 * 120;
                newIcon.transform.localPosition = vec;
                newIcon.transform.localScale = baseIcon.transform.localScale;
                newIcon.SetActive(true);
            }
        }
        else if (count < iconlist.Count)
        {
            // With more slots than needed, slots whose index is at or past the item count are
            // emptied but kept visible.
            foreach (DictionaryEntry entry in iconlist)
            {
                sdItemIcon tempIcon = entry.Value as sdItemIcon;

                if (tempIcon != null && tempIcon.index >= itemlist.Count)
                {
                    tempIcon.SetInfo(0);
                    tempIcon.gameObject.SetActive(true);
                }
            }
        }
        // SortedList orders the icons by key, which is the slot index, so items fill slots from
        // index 0 upward.
        IDictionaryEnumerator iconenum = new SortedList(iconlist).GetEnumerator();

        // Every item value must be an sdGameItem, because the foreach casts each one.
        ArrayList sortedlist = new ArrayList(itemlist.Values);
        if (sortedlist != null)
        {
            // The sort order is whatever sdGameItem's comparison defines. Icons are taken in the
            // order of their slots.
            sortedlist.Sort();
            
            foreach (sdGameItem item in sortedlist)
            {
                // Each item takes the next slot in index order. count keeps the index of the last
                // slot used.
                iconenum.MoveNext();
                if (iconenum == null) { break; }
                sdItemIcon icon = (sdItemIcon)iconenum.Value;
                count = icon.index;
                icon.SetInfo(item.instanceID);
				icon.gameObject.SetActive(true);
			}
        }


        // Rounds the last used index up to a full row, with a minimum of 25. Example: last index
        // 12 gives 15. No items at all gives 25.
        if (count % 5 != 0)
        {
            count = (count / 5 + 1) * 5;
        }
        if (count < 25)
        {
            count = 25;
        }
        // Slots left after the items are emptied, and those at or beyond the rounded count are
        // hidden.
        while (iconenum.MoveNext())
        {
            if (iconenum != null)
            {
                sdItemIcon icon = (sdItemIcon)iconenum.Value;
                if (icon.index >= count)
                {                   
                    icon.gameObject.SetActive(false);
                }
                else
                {                                        
                    icon.gameObject.SetActive(true);
                }
                icon.SetInfo(0);
            }
        }
        //重新确认移动之后的进度条值
        if (lastFilter == sdIconMgr.Instance.itemFilter)
        {
            // The previous scroll value is restored only when the filter matches the one used last
            // time.
            drag.verticalScrollBar.value = value;
            drag.UpdateScrollbars(true);
        }
        else
        {
            // A new filter is remembered and the view stays at its reset start.
            lastFilter = sdIconMgr.Instance.itemFilter;
        }
    }

	#endregion

    #region Mono回调
    /// <summary>
    /// Filter from the previous RefreshIcon call. Starting at -1 means the first call never
    /// restores a scroll value.
    /// </summary>
    private int lastFilter = -1;
    void Awake()
    {
    }
	
	/// <summary>
	/// Queue of popup objects; OnPopHide destroys from the front.
	/// </summary>
	public List<GameObject> popList = new List<GameObject>();

    /// <summary>
    /// Text of the next enhance step's gain (popStr1) and of the group bonus that unlocks at the
    /// next level (popStr2), built in ShowItemUpById.
    /// </summary>
    string popStr1 = string.Empty;
    string popStr2 = string.Empty;
    /// <summary>
    /// One-time setup: hides the merge popup, reports radio buttons already flagged active, shows
    /// the player score, registers the bag filter tabs' deactivate handlers and hides the make
    /// success panel.
    /// </summary>
    void Start()
    {
        if (gemMergePanel != null)
        {
            gemMergePanel.SetActive(false);
        }
        // Radio buttons already marked active in the scene are activated again so sdUICharacter
        // records them as current.
        sdRadioButton[] radios = GetComponentsInChildren<sdRadioButton>();
        foreach (sdRadioButton radio in radios)
        {
            if (radio.isActive)
            {
                radio.Active(true);
                sdUICharacter.Instance.ActiceRadioBtn(radio);
            }
        }
        Hashtable param = new Hashtable();
		string score = string.Format("{0} {1}",sdConfDataMgr.Instance().GetShowStr("Score"),sdConfDataMgr.Instance().PlayerScore());
        param["value"] = score;
        param["des"] = string.Empty;
        sdUICharacter.Instance.SetProperty("Score", param);

		
		// Registered once, because Start runs once per component. Deactivating each tab clears its
		// items' new marks.
		gemBtn.onUnActive.Add(new EventDelegate(OnUnActiveGemBtn));
        allBtn.onUnActive.Add(new EventDelegate(OnUnActiveAllBtn));
        useBtn.onUnActive.Add(new EventDelegate(OnUnActiveUseBtn));
        otherBtn.onUnActive.Add(new EventDelegate(OnUnActiveOtherBtn));
		
        makeSuccessPanel.SetActive(false);
		
    }

    /// <summary>
    /// Recomputes upgrade eligibility for every formula item on every frame while this component is
    /// enabled.
    /// </summary>
    void Update()
    {
        IsAnyItemAbleToUpgrade();
    }


    /// <summary>
    /// Each time the window is enabled it sets the job background sprite, the experience labels,
    /// and redraws the make page if that page is still open.
    /// </summary>
    void OnEnable()
    {
        if (jobBack)
        {
            UISprite back = jobBack.GetComponent<UISprite>();
            back.atlas = sdConfDataMgr.Instance().jobAtlas;
            // The sprite name comes from the main character's job, and MakePixelPerfect then sizes
            // the sprite to it.
            string path = sdConfDataMgr.Instance().GetJobBack((int)sdGlobalDatabase.Instance.mainChar.GetJob());
            back.spriteName = path;
            back.MakePixelPerfect();
        }

		OnLevelUp();
        if (itemMakePanel.activeSelf)
        {
            ShowItemMake();
        }
    }

	/// <summary>
	/// Shows current and needed experience. A needed value of 0 shows "Max" and blanks the current
	/// value.
	/// </summary>
	private void OnLevelUp()
	{
		sdPlayerProperty user = sdGlobalDatabase.Instance.MainCharBaseProp;
        int needExp = sdConfDataMgr.Instance().GetLevelExp(user.Job, user.Level);
        ulong currExp = user.Experience;
		if (maxExp != null)
        {
            if (needExp != 0)
            {
                maxExp.text = "/ " + needExp;
            }
            else
            {
                maxExp.text = "Max";
            }
		}
        if (exp != null)
        {
            if (needExp != 0)
            {
                exp.text = currExp.ToString();  
            }
            else
            {
                exp.text = string.Empty;
            }
        }
	}

    /// <summary>
    /// Switches to the bag tab: shows the bag and equipment panels, closes the detail area and its
    /// selection, hides tab red dots that have no new items, rebuilds the bag and equipment icons,
    /// and shows the element.
    /// </summary>
    public void ShowBag()
    {
        SetRadioButton(eRoleWnd_RadioBtn_Left.BAG);
        if (bagPanel != null)
        {
            bagPanel.SetActive(true);
        }
        if (equipPanel != null)
        {
            equipPanel.SetActive(true);
        }
        if (propPanel != null)
        {
            propPanel.SetActive(false);
        }
        sdUICharacter.Instance.ShowFashionWnd(false);

        // Closing the detail area also clears every equipment selection highlight.
        if (upPanel != null && upPanel.activeSelf)
        {
            upPanel.SetActive(false);
            Hashtable equiplist = sdIconMgr.Instance.GetIconList(PanelType.Panel_Equip);
            foreach (DictionaryEntry entry in equiplist)
            {
                sdItemIcon icon = entry.Value as sdItemIcon;
                icon.selectObj.SetActive(false);
            }
        }
        //收到背包数据后，隐藏提示 可新更改背包
        List<int> listShotBagKind = new List<int>();
        // New items are grouped as 1 for usable items, 0 for gems and 2 for everything else. These
        // numbers match the second argument Hide and the OnUnActive handlers pass for the use, gem
        // and other buttons.
        Hashtable itemList = sdGameItemMgr.Instance.GetAllItem(1);
        foreach (DictionaryEntry entry in itemList)
        {
            sdGameItem item = entry.Value as sdGameItem;
            if (item.isNew == true)
            {
                if (item.canUse == true)
                {
                    if (listShotBagKind.Contains(1))
                    {
                        continue;
                    }
                    listShotBagKind.Add(1);
                }
                else if (item.isGem == true)
                {
                    if (listShotBagKind.Contains(0))
                    {
                        continue;
                    }
                    listShotBagKind.Add(0);
                }
                else
                {
                    if (listShotBagKind.Contains(2))
                    {
                        continue;
                    }
                    listShotBagKind.Add(2);
                }

            }
        }
        // Red dots are only hidden here, never shown. A dot whose group still has a new item keeps
        // its current state.
        if (false == listShotBagKind.Contains(2))
        {
            otherBtn.HideRedTip();
        }
        if (false == listShotBagKind.Contains(1))
        {
            useBtn.HideRedTip();
        }
        if (false == listShotBagKind.Contains(0))
        {
            gemBtn.HideRedTip();
        }
        // Bag icons are rebuilt before equipment icons, both from the current item data.
        RefreshIcon();
        RefreshEquip();
        if (sdGlobalDatabase.Instance.mainChar != null)
        {
            sdGlobalDatabase.Instance.mainChar.TakeFashionOn(!sdGlobalDatabase.Instance.mainChar.WithAvatar);
        }
        //设置元素展示
        ShowElement();
    }

    /// <summary>
    /// 显示元素
    /// </summary>
    private void ShowElement()
    {
        // Shows the element badge for the main character's element. An element with no mapped
        // sprite hides the badge's "Element" child but still shows the container.
        if (elementObject == null)
        {
            return;
        }
        GameObject sprite = elementObject.transform.FindChild("Element").gameObject;
        if (sprite == null) { return; }

        UISprite _sprite = sprite.GetComponent<UISprite>();

        string path = GetPetElementResourcePath(sdGlobalDatabase.Instance.mainChar.Property);
        // An empty path from GetPetElementResourcePath means no mapping.
        bool isExited = (!string.IsNullOrEmpty(path));
        if (isExited)
        {
            _sprite.spriteName = path;
            sprite.SetActive(true);
        }
        else
        {
            sprite.SetActive(false);
        }
        elementObject.SetActive(true);
    }

    /// <summary>
    /// Hides the element container; ShowAvatarTab uses this.
    /// </summary>
    private void HideElement()
    {
        if (elementObject == null)
        {
            return;
        }
        elementObject.SetActive(false);
    }

    /// <summary>
    /// Switches to the property tab: shows the property and equipment panels, closes the detail
    /// area, resets the property scroll, shows the element, refreshes equipment, and writes the
    /// military rank and guild tech bonuses.
    /// </summary>
    public void ShowProperty()
    {
        SetRadioButton(eRoleWnd_RadioBtn_Left.CHARACTER);
        if (propPanel != null)
        {
            propPanel.SetActive(true);
        }
        if (equipPanel != null)
        {
            equipPanel.SetActive(true);
        }
        if (bagPanel != null)
        {
            bagPanel.SetActive(false);
        }
        sdUICharacter.Instance.ShowFashionWnd(false);

        if (upPanel != null && upPanel.activeSelf)
        {
            upPanel.SetActive(false);
            Hashtable equiplist = sdIconMgr.Instance.GetIconList(PanelType.Panel_Equip);
            foreach (DictionaryEntry entry in equiplist)
            {
                sdItemIcon icon = entry.Value as sdItemIcon;
                icon.selectObj.SetActive(false); ;
            }
        }
        // The "dragpanel" child is optional; its scroll resets to the start when present.
        if (propPanel != null)
        {
            Transform trans = propPanel.transform.Find("dragpanel");
            if (trans != null)
            {
                UIDraggablePanel drag = trans.GetComponent<UIDraggablePanel>();
                if (drag != null)
                {
                    drag.ResetPosition();
                }
            }
        }

        //设置元素展示
        ShowElement();

        RefreshEquip();
        // 这里还原角色非装扮
        if (sdGlobalDatabase.Instance.mainChar != null)
        {
            sdGlobalDatabase.Instance.mainChar.TakeFashionOn(!sdGlobalDatabase.Instance.mainChar.WithAvatar);
        }

        Hashtable param = new Hashtable();
		
		// 军衔
		int militaryLevel = sdGlobalDatabase.Instance.mainChar.MilitaryLevel;
		// The rank row is looked up by the character's MilitaryLevel. A level not in the table
		// leaves the rank labels as they were.
		sdHashtable militaryTable = sdConfDataMgr.Instance().GetTable("militarylevel");
		
		if(militaryTable.ContainsKey(militaryLevel))
		{
			sdHashtable mObject = militaryTable[militaryLevel] as sdHashtable;
			
			// 军衔名
			param["value"] = mObject["name"];
			sdUICharacter.Instance.SetProperty("MilitaryRank",param);
			
			// 加体力
			param["value"] = string.Format("{0}",mObject["phypower"]);
			sdUICharacter.Instance.SetProperty("RankEP",param);
			
			// 加经验
			param["value"] = string.Format("{0}",mObject["experience"]);
			sdUICharacter.Instance.SetProperty("RankExp",param);
			
			// 获得银两
			param["value"] = string.Format("{0}",mObject["money"]);
			sdUICharacter.Instance.SetProperty("RankMoney",param);
			
			// 增加生命
			param["value"] = string.Format("{0}",mObject["hp"]);
			sdUICharacter.Instance.SetProperty("RankHP",param);
			
			// 增加攻击
			param["value"] = string.Format("{0}",mObject["attack"]);
			sdUICharacter.Instance.SetProperty("RankAtk",param);
			
		}

        // 帮派
        if (sdGuildManager.Instance.m_DBID == 0)                 // 是否拥有帮派
        {
            // Without a guild, every guild bonus label is reset to its initial value.
            sdUICharacter.Instance.Set_Guild_Property_to_initial();
        }
        else
        {
            sdHashtable guildTechLevelConfigTable = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildtechlevelconfig");
            for (int i = 0; i < sdGuildManager.Instance.m_lstTech.Count; ++i)
            {
                HeaderProto.SGuildTech process = sdGuildManager.Instance.m_lstTech[i];
                // Tech rows are keyed by TechID * 10000 + Level. Example: tech 3 at level 5 gives
                // key 30005.
                int key = (int)process.m_TechID * GemMaxMerge + (int)process.m_Level;
                if (! guildTechLevelConfigTable.ContainsKey(key))
                {
                    continue;
                }
                sdHashtable current = guildTechLevelConfigTable[key] as sdHashtable;
                // Type "0" rows are skipped. Other types write to the property named "Guild" plus
                // the type.
                string type = current["Type"].ToString();
                if (type == "0")
                {
                    continue;
                }
                type = "Guild" + type;
                // Per is divided by 100 in integer math. Example: 250 shows 2.
                param["value"] = string.Format("{0}", (int)current["Per"] / 100);
                sdUICharacter.Instance.SetProperty(type, param);
            }
        }
        // The main character's properties are refreshed on the first call only.
        if (!hasFirst)
        {
            sdGlobalDatabase.Instance.mainChar.RefreshProp();
            hasFirst = true;
        }
    }

    /// <summary>
    /// Maps the element names "Fire", "Water", "Wood", "Light" and "Dark" to sprite names with the
    /// suffix "1". Any other value returns an empty string.
    /// </summary>
    public string GetPetElementResourcePath(sdActorProperty _data)
    {
        string imagePath = string.Empty;
        if (_data.Element.CompareTo("Fire") == 0)
        {
            imagePath = "Fire1";
        }
        else if (_data.Element.CompareTo("Water") == 0)
        {
            imagePath = "Water1";
        }
        else if (_data.Element.CompareTo("Wood") == 0)
        {
            imagePath = "Wood1";
        }
        else if (_data.Element.CompareTo("Light") == 0)
        {
            imagePath = "Light1";
        }
        else if (_data.Element.CompareTo("Dark") == 0)
        {
            imagePath = "Dark1";
        }
        return imagePath;
    }
    /// <summary>
    /// 设置左侧RadioButton
    /// </summary>
    /// <param name="_idx">选项 0：角色 1：装扮 2：背包</param>
    private void SetRadioButton(eRoleWnd_RadioBtn_Left _idx)
    {
        // Makes exactly one of the three left tabs active. Each case checks only the tab it
        // activates for null, yet it touches all three.
        switch (_idx)
        {
            case eRoleWnd_RadioBtn_Left.CHARACTER:          // 角色相关属性
                {
                    if (null != proTab)
                    {
                        proTab.GetComponent<sdRadioButton>().Active(true);
                        avatarTab.GetComponent<sdRadioButton>().Active(false);
                        bagTab.GetComponent<sdRadioButton>().Active(false);
                    }
                }
                break;
            case eRoleWnd_RadioBtn_Left.AVATAR:             // 角色装扮
                {
                    if (null != avatarTab)
                    {
                        proTab.GetComponent<sdRadioButton>().Active(false);
                        avatarTab.GetComponent<sdRadioButton>().Active(true);
                        bagTab.GetComponent<sdRadioButton>().Active(false);
                    }
                }
                break;
            case eRoleWnd_RadioBtn_Left.BAG:                // 背包按钮设置
                {
                    if (null != bagTab)
                    {
                        proTab.GetComponent<sdRadioButton>().Active(false);
                        avatarTab.GetComponent<sdRadioButton>().Active(false);
                        bagTab.GetComponent<sdRadioButton>().Active(true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 显示角色选项卡或者背包选项卡。
    /// </summary>
    /// <param name="isRole">ture - 显示角色属性
    /// <para>false - 显示背包面板</para></param>
    public void ShowMode(bool isRole)
    {
        // True opens the property tab, false the bag tab.
        if (isRole == true)
        {
            ShowProperty();
        }
        else
        {
            ShowBag();
        }
    }
    /// <summary>
    /// Only the left radio button and the element badge change; the panels are left for the fashion
    /// window to cover.
    /// </summary>
    public void ShowAvatarTab()
    {
        SetRadioButton(eRoleWnd_RadioBtn_Left.AVATAR);

        HideElement();
    }

    /// <summary>
    /// Hides the bag, equipment, property and detail panels, then shows the element badge.
    /// </summary>
    public void ShowFashion()
    {
        if (bagPanel != null)
        {
            bagPanel.SetActive(false);
        }
        if (equipPanel != null)
        {
            equipPanel.SetActive(false);
        }
        if (propPanel != null)
        {
            propPanel.SetActive(false);
        }
        if (upPanel != null)
        {
            upPanel.SetActive(false);
        }

        ShowElement();
    }

    /// <summary>
    /// Releases the window's images and deactivates it. Unless sdBigMemory.mBiggestMemory is set,
    /// it destroys cloned bag slots and clears the sprites on known child paths. It then destroys
    /// any fashion panel clone.
    /// </summary>
    public void Clear()
    {
        Transform trans = null;       // 变换变量
		// With the large-memory flag set, the sprites stay loaded and only the fashion clone is
		// removed.
		if(!sdBigMemory.mBiggestMemory)
		{
	        // bg2 => bagbg => itemPanel
	        trans = this.transform.Find("background/bg2/bagbg/itempanel");
	        // Destroy takes effect at the end of the frame, so childCount and the child indices
	        // stay valid while this loop runs.
	        if (null != trans)
	        {
	            int count = trans.childCount;
	            for (int i = 0; i < count; ++i)
	            {
	                Transform t = trans.GetChild(i);
	                // Instantiate names copies with "(Clone)", so only the slots RefreshIcon
	                // cloned from a template named "item" are destroyed.
	                if (t.gameObject.name == "item(Clone)")
	                {
	                    GameObject.Destroy(t.gameObject);
	                }
	             }
	        }
	
	        // bg2 => bagbg => avatarbg => equipPanel
	        trans = this.transform.Find("background/bg2/avatarbg/equipPanel");
	        if (null != trans)
	        {
	            int count = trans.childCount;
	            for (int i = 0; i < count; ++i)
	            {
	                Transform icon = trans.GetChild(i).Find("icon");
	                sdBigMemory.ClearSprite(icon);
	            }
	        }
	
			// bg2 => upPanel
		    trans = this.transform.Find("background/bg2/upPanel");
            // A missing upPanel returns here. That also skips the fashion clean-up and the
            // deactivation at the end.
            if (null == trans)
	        {
	            return;
	        }
	        sdBigMemory.ClearSprite(trans.Find("tipPanel/itemupbg"));
	        sdBigMemory.ClearSprite(trans.Find("tipPanel/item/icon"));
	        sdBigMemory.ClearSprite(trans.Find("itemUpPanel/itemupbg"));
	        sdBigMemory.ClearSprite(trans.Find("itemUpPanel/item/icon"));
	        sdBigMemory.ClearSprite(trans.Find("itemMakePanel/itemupbg"));
	        sdBigMemory.ClearSprite(trans.Find("itemMakePanel/itemupbg1"));
	        sdBigMemory.ClearSprite(trans.Find("itemMakePanel/itemupbg2"));
	        sdBigMemory.ClearSprite(trans.Find("itemMakePanel/getItem/icon"));
	        sdBigMemory.ClearSprite(trans.Find("itemMakePanel/upItem/icon"));
	        sdBigMemory.ClearSprite(trans.Find("itemMakePanel/item1/icon"));
	        sdBigMemory.ClearSprite(trans.Find("itemMakePanel/item2/icon"));
	        sdBigMemory.ClearSprite(trans.Find("itemMakePanel/item3/icon"));
	        //宝石
	        sdBigMemory.ClearSprite(trans.Find("gemSetPanel/bg1"));
	        sdBigMemory.ClearSprite(trans.Find("gemSetPanel/bg2"));
	        sdBigMemory.ClearSprite(trans.Find("gemSetPanel/line"));
	        sdBigMemory.ClearSprite(trans.Find("gemSetPanel/item/icon"));
	        sdBigMemory.ClearSprite(trans.Find("gemSetPanel/item1/icon"));
	        sdBigMemory.ClearSprite(trans.Find("gemSetPanel/item2/icon"));
	        sdBigMemory.ClearSprite(trans.Find("gemSetPanel/item3/icon"));
	
	        // A missing gem merge panel likewise returns before the fashion clean-up and
	        // deactivation.
	        trans = this.transform.Find("background/bg2/gemSynPanel");
	        if (null == trans)
	        {
	            return;
	        }
	        sdBigMemory.ClearSprite(trans.Find("bg1"));
	        sdBigMemory.ClearSprite(trans.Find("bg2"));
	        sdBigMemory.ClearSprite(trans.Find("btn_allmerge/text"));
	        sdBigMemory.ClearSprite(trans.Find("item0/icon"));
	        sdBigMemory.ClearSprite(trans.Find("item1/icon"));
		}
		// The fashion panel clone is destroyed whatever the memory setting.
		trans = this.transform.Find("background/bg2/FashionPanel(Clone)");
		if(null != trans)
		{
        	Destroy(trans.gameObject);
		}
        this.gameObject.SetActive(false);
    }
    #endregion
}
