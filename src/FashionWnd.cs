/*
 * Drives the fashion window, which has three views: a bag listing owned outfit pieces by slot, a
 * mall where shop items can be tried on into a cart and bought, and a merge view that plays a
 * timed animation when cloth items are combined. Whether the bag or the mall is active is kept in
 * the sprite name of the Sprite_mall toggle ("fs1" or "fs2"), and RefreshFEquip, Tab_Click and
 * IsMallOpen read it back to decide what to draw. Entering the mall snapshots the worn outfit into
 * m_saveFashionEquip and empties m_shoppingcart. Try-ons then go into the cart keyed by fashion
 * uid, and Restore_Fashion or FMallTakeOff put the snapshot back. Slot indexes 0 to 5 are shared
 * by FEquips, tab_name and item SubClass values, and mall data comes from the mystery shop
 * manager's list 8 and the events hooked in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CliProto;
using static HeaderProto;

/// <summary>
/// Component on the fashion page root. Awake expects the child paths it looks up (equips,
/// mergepanel, the tab objects, Effect and others) to exist under this object.
/// </summary>
public class FashionWnd : MonoBehaviour
{
    public GameObject btn_viewProperty;
    public GameObject btn_buyall;
    public GameObject btn_restore;
    public GameObject m_GO_avatar_mall;

    /// <summary>
    /// Equipped-slot icons indexed by SubClass 0 to 5 in the order hat, clothes, pants, cloak,
    /// accessory, wing, which matches tab_name and GetEquipPosByname.
    /// </summary>
    private sdItemIcon[] FEquips = new sdItemIcon[6];
    /// <summary>
    /// Indexes 0 and 1 are the two cloth inputs, 2 is the merger item and 3 shows the result.
    /// Update empties them in that order during the animation.
    /// </summary>
    private sdItemIcon[] FMergeItem = new sdItemIcon[4];        //合成界面用的3个道具和1个合成的结果

    /// <summary>
    /// Names of the tab objects. A tab's position in this array is the SubClass it filters by, in
    /// both the mall and the bag.
    /// </summary>
    string[] tab_name = new string[6]{"tab_hat", "tab_clothes", "tab_pants", "tab_cloak", "tab_accessory", "tab_wing"};

    public GameObject mallPanel;
    public GameObject clothesPanel;
    public GameObject mergePanel;

    /// <summary>
    /// SubClass currently shown in the mall list. RefreshFMall skips every item whose SubClass
    /// differs.
    /// </summary>
    public int m_nFMallType = 0;
    /// <summary>
    /// SubClass currently shown in the bag grid. ShowFBag resets it to 0 unless it is asked to keep
    /// it.
    /// </summary>
    public int m_nFBagType = 0;

    /// <summary>
    /// Snapshot of the worn fashion items, taken when the mall is entered. It is keyed by the
    /// item's Character value, so it holds one item per key. Restore_Fashion and FMallTakeOff read
    /// it.
    /// </summary>
    System.Collections.Hashtable m_saveFashionEquip = new System.Collections.Hashtable();  //普通装备
    /// <summary>
    /// Try-on cart keyed by fashion uid. Keys are read back with an int cast, so they must be
    /// stored as boxed ints. FMallTryOn replaces any same-slot entry, so the cart holds at most one
    /// item per equipPos.
    /// </summary>
    public System.Collections.Hashtable m_shoppingcart = new System.Collections.Hashtable();  //装备和道具 购物车效果

    /// <summary>
    /// Set by SetMergeItem when a merge result arrives. While it is true, Update steps the merge
    /// animation.
    /// </summary>
    private bool m_bFMergeStart = false;
    private float m_fFMergeTime = 0f;                               //合成时间
    private GameObject m_FMergeEffect;                              //合成特效
    /// <summary>
    /// Result instance ID, held until Update reveals it at the three-second mark.
    /// </summary>
    private ulong newMergeID = 0;                                           //临时布料ID
    /// <summary>
    /// Cover shown for the length of the merge animation and hidden when the result appears.
    /// </summary>
    GameObject m_SafeCover;                                         // 安全区域
    /// <summary>
    /// Checkmark sprite of the hide-fashion button. Its active state is the toggle value the player
    /// sees.
    /// </summary>
    UISprite m_hideFashion;                                         //隐藏时装
    public GameObject m_NewItemLabel;
    private UILabel m_lb_Mall_desc;

    /// <summary>
    /// Per-tab new markers indexed by SubClass. RefreshFEquip reads them alongside a six-entry flag
    /// array with the same index, so this array must not hold more than six entries.
    /// </summary>
    public GameObject[] tab_new;   //new时装图片
	/// <summary>
	/// Cached role window, filled lazily by IsFPanelOpen while it is unset.
	/// </summary>
	public GameObject RoleWnd;


	/// <summary>
	/// Caches the slot and merge icons by child path, wires every button listener found by path,
	/// and subscribes to the shop manager's refresh and purchase events. Unity runs Awake before
	/// Start, which wires the inspector-assigned buttons.
	/// </summary>
	void Awake()
	{
        Transform equips = this.gameObject.transform.FindChild("equips");
        FEquips[0] = equips.FindChild("hat").GetComponent<sdItemIcon>();
        FEquips[1] = equips.FindChild("clothes").GetComponent<sdItemIcon>();
        FEquips[2] = equips.FindChild("pants").GetComponent<sdItemIcon>();
        FEquips[3] = equips.FindChild("cloak").GetComponent<sdItemIcon>();
        FEquips[4] = equips.FindChild("accessory").GetComponent<sdItemIcon>();
        FEquips[5] = equips.FindChild("wing").GetComponent<sdItemIcon>();

        Transform mergepanel = this.gameObject.transform.FindChild("mergepanel");
        FMergeItem[0] = mergepanel.FindChild("item1").GetComponent<sdItemIcon>();
        FMergeItem[1] = mergepanel.FindChild("item2").GetComponent<sdItemIcon>();
        FMergeItem[2] = mergepanel.FindChild("merger").GetComponent<sdItemIcon>();
        FMergeItem[3] = mergepanel.FindChild("itemnew").GetComponent<sdItemIcon>();

        //打开合成界面时，所有的成份物品都显示（合成后不显示），色块显示   
        GameObject mcolor1 = mergepanel.FindChild("item1/color").gameObject;
        GameObject mcolor2 = mergepanel.FindChild("item2/color").gameObject;
        GameObject mcolor3 = mergepanel.FindChild("merger/color").gameObject;
        GameObject mcolor4 = mergepanel.FindChild("itemnew/color").gameObject;
        mcolor1.SetActive(true);
        mcolor2.SetActive(true);
        mcolor3.SetActive(true);
        mcolor4.SetActive(true);

        UISprite mergerItem1 = mergepanel.FindChild("item1/Sprite").gameObject.GetComponent<UISprite>();
        UISprite mergerItem2 = mergepanel.FindChild("item2/Sprite").gameObject.GetComponent<UISprite>();
        UISprite mergerItem3 = mergepanel.FindChild("merger/Sprite").gameObject.GetComponent<UISprite>();
        mergerItem1.depth = 15;
        mergerItem2.depth = 15;
        mergerItem3.depth = 15;

        //更换面板页签 时装商城 时装背包
        GameObject mall = this.gameObject.transform.FindChild("Sprite_bg/Sprite_bottom/Sprite_mall").gameObject;
        m_lb_Mall_desc = mall.transform.FindChild("lb_desc").GetComponent<UILabel>();
        UIEventListener.Get(mall).onClick = mall_Click;

        //邀我一起
        GameObject btn_avatarSummon = this.gameObject.transform.Find("Sprite_bg/Sprite_bottom/Sprite_summon").gameObject;
        UIEventListener.Get(btn_avatarSummon).onClick = AvatarSummon_Click;
        UILabel lb_avatarSummon = btn_avatarSummon.transform.FindChild("lb_desc").GetComponent<UILabel>();
        if (null != lb_avatarSummon)
        {
            lb_avatarSummon.text = EyeLocale.GetLocalText("6246");
        }

        //合成确认按钮
        GameObject mergeConfirm = this.gameObject.transform.FindChild("mergepanel/Sprite_bottom/Btn_merge").gameObject;
        UIEventListener.Get(mergeConfirm).onClick = mergeConfirm_Click;

        //进入合成界面
        GameObject merge = this.gameObject.transform.FindChild("clothespanel/Sprite_bottom/Btn_merge").gameObject;
        UIEventListener.Get(merge).onClick = merge_Click;

        // Every tab shares one handler, which works out the tab from the clicked object's name.
        for (int i = 0; i < tab_name.Length; i++)
        {
            GameObject tabGroup = this.gameObject.transform.FindChild(tab_name[i]).gameObject;
            if (tabGroup != null)
            {
                UIEventListener.Get(tabGroup).onClick = Tab_Click;
            }
        }

        //问号 合成说明
        GameObject Question = this.gameObject.transform.FindChild("mergepanel/question").gameObject;
        UIEventListener.Get(Question).onClick = Question_Click;

        //返回fashionbag
        GameObject back = transform.FindChild("mergepanel/Sprite_bottom/Btn_backfbag").gameObject;
        UIEventListener.Get(back).onClick = Back_Click;

        m_FMergeEffect = this.gameObject.transform.FindChild("Effect").gameObject;      //获取布料合成的特效
        m_SafeCover = transform.FindChild("mergepanel/Sprite_safecover").gameObject;    //获取安全区的遮罩

        // The cover stays hidden until a merge result starts the animation.
        m_SafeCover.SetActive(false);

        m_NewItemLabel = this.gameObject.transform.FindChild("mergepanel/itemnew/Label").gameObject; 
        m_NewItemLabel.SetActive(true);

        //隐藏时装的按钮
        GameObject btn_hidefashion = this.gameObject.transform.FindChild("clothespanel/btn_hidefashion").gameObject;
        UIEventListener.Get(btn_hidefashion).onClick = HideFashion_Click;   //设置隐藏时装的点击事件
        m_hideFashion = btn_hidefashion.transform.FindChild("gou").GetComponent<UISprite>();

        // These events belong to singletons that can outlive this window, which is why
        // RefreshFMall and BuyItemOKAck test this against null before doing any work.
        Singleton<sdMysteryShopMgr>.Instance.RefreshGoodlist += RefreshFMallEvent;
        Singleton<sdMysteryShopMgr>.Instance.BuyItemOK += BuyItemOKAck;
    }

    //隐藏fbag tab上的new图片
    void Hide_Tab_New_Icon()
    {
        for (int i = 0; i < tab_new.Length; i++)
        {
            tab_new[i].SetActive(false);
        }
    }

    //显示fbag tab上的new图片
    void Show_Tab_New_Icon(int flag)
    {
        // Only turns a marker on. Clearing is left to Hide_Tab_New_Icon, which RefreshFEquip
        // calls.
        tab_new[flag].SetActive(true);
    }

    void Start()
    {
        UIEventListener.Get(btn_viewProperty).onClick = viewProperty_Click;
        UIEventListener.Get(btn_buyall).onClick = buyAll_Click;
        UIEventListener.Get(btn_restore).onClick = Restore_Click;
        m_GO_avatar_mall.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the mall list whenever the shop manager raises RefreshGoodlist, keeping the scroll
    /// position so a background refresh does not make the view jump.
    /// </summary>
    void RefreshFMallEvent(HeaderProto.ENotifyState state)
    {
        RefreshFMall(false);
    }

    /// <summary>
    /// Returns from the merge view to the bag and keeps the tab the bag was on.
    /// </summary>
    void Back_Click(GameObject obj)
    {
        ShowFBag(true);
    }

    /// <summary>
    /// Indexes 0 to 2 fill the input slots. Index 3 with a nonzero ID starts the merge animation,
    /// and index 3 with zero only empties the result slot. Any other index is ignored.
    /// </summary>
    public void SetMergeItem(int index, ulong instanceID)
    {
        if (index >= 0 && index <= 2)
        {
            FMergeItem[index].SetInfo(instanceID, 1);
        }
        else if (index == 3)
        {
            if (instanceID != 0)
            {
                m_SafeCover.SetActive(true);
                m_NewItemLabel.SetActive(false);
                newMergeID = instanceID;
                // The result slot is emptied now and is only filled by Update after three seconds;
                // an empty slot 3 is also the condition Update waits on before revealing.
                FMergeItem[3].SetInfo(0);
                // Removing before creating keeps at most one running effect copy when merges
                // follow each other.
                RemoveMergeEffect();
                CreateMergeEffect();
                // Resetting the timer means a new result that arrives during an animation restarts
                // the timeline from zero.
                m_fFMergeTime = 0f;
                m_bFMergeStart = true;
                //合成音效

                Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/fashionmerge.wav", 1.0f);
            }
            else
            {
                FMergeItem[3].SetInfo(0);
            }
        }
    }

    /// <summary>
    /// Instantiate names the copy "Effect(Clone)" and CreateMergeEffect parents it to this object.
    /// This lookup therefore finds the running copy and not the hidden template named "Effect".
    /// </summary>
    void RemoveMergeEffect()
    {
        Transform effect = this.gameObject.transform.FindChild("Effect(Clone)");
        if (effect != null)
        {
            Destroy(effect.gameObject);
        }
    }

    void CreateMergeEffect()
    {
        // Copies the template and leaves it untouched, then resets the copy's local transform so
        // it sits at this object's origin.
        GameObject effect = Instantiate(m_FMergeEffect) as GameObject;
        effect.transform.parent = this.gameObject.transform;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localRotation = Quaternion.identity;
        effect.transform.localScale = Vector3.one;
        effect.SetActive(true);
    }

    /// <summary>
    /// Finds the clicked tab's index. When the toggle sprite reads "fs2" it refreshes the mall
    /// list; otherwise it refreshes the bag. Only one of m_nFMallType and m_nFBagType changes, so
    /// each view remembers its own tab.
    /// </summary>
    void Tab_Click(GameObject obj)
    {
        // Stays -1 if the name matches no tab.
        int nTabIndex = -1;
        for (int i = 0; i < tab_name.Length; i++)
        {
            if (obj.name == tab_name[i])
            {
                nTabIndex = i;
            }
        }

        UISprite sprite = this.gameObject.transform.FindChild("Sprite_bg/Sprite_bottom/Sprite_mall").GetComponent<UISprite>();
        if (sprite.spriteName == "fs2")
        {
            m_nFMallType = nTabIndex;
            RefreshFMall(true);
        }
        else
        {
            m_nFBagType = nTabIndex;
            RefreshFBag();
        }
    }

    /// <summary>
    /// Opens the mall on a given tab from outside this window. The snapshot and cart reset happen
    /// only when IsMallOpen is false, so a call while the mall already shows keeps the current
    /// try-ons and just switches the tab.
    /// </summary>
    public void ChangeToMall(int nMallType)
    {
        if (!IsMallOpen())
        {
            SaveFashionEquip();
            m_shoppingcart.Clear();

            UISprite sprite = this.gameObject.transform.FindChild("Sprite_bg/Sprite_bottom/Sprite_mall").GetComponent<UISprite>();
            sprite.spriteName = "fs2";
            m_lb_Mall_desc.text = EyeLocale.GetLocalText("135");
        }
        ShowFMall(nMallType);
    }

    /// <summary>
    /// Flips between the two views. Going to the mall snapshots the outfit and empties the cart
    /// before showing it, so the Restore_Click at the end does nothing on that path. Going to the
    /// bag with a non-empty cart puts the snapshot back through that Restore_Click.
    /// </summary>
    void mall_Click(GameObject obj)
    {
        UISprite sprite = obj.GetComponent<UISprite>();
        
        // An equipment list request goes out on every toggle, before either branch runs.
        sdActorMsg.Send_CS_ROLE_EQUIP_LIST_REQ();
        
        if (sprite.spriteName == "fs2")
        {//切2

            sprite.spriteName = "fs1";

            m_lb_Mall_desc.text = EyeLocale.GetLocalText("6320");
            ShowFBag(false);
        }
        else if (sprite.spriteName == "fs1")
        {//切1

            sprite.spriteName = "fs2";

            m_lb_Mall_desc.text = EyeLocale.GetLocalText("135");
            SaveFashionEquip();
            m_shoppingcart.Clear();
            ShowFMall();
        }

        Restore_Click(null);
    }

    //显示限定商城
    public void ShowAvatarShop()
    {
        // Forces the toggle to "fs1" first, so the following mall_Click always takes the
        // bag-to-mall branch, whatever state the window was in.
        GameObject btn = this.gameObject.transform.FindChild("Sprite_bg/Sprite_bottom/Sprite_mall").gameObject;
        UISprite sprite = btn.GetComponent<UISprite>();
        sprite.spriteName = "fs1";
        m_lb_Mall_desc.text = EyeLocale.GetLocalText("6320");
        mall_Click(btn);
    }

    void merge_Click(GameObject obj)
    {
        m_NewItemLabel.SetActive(true);
        ShowFMerge();
    }

    /// <summary>
    /// Checks that slot 0 and slot 2 still name items known to the item manager before it sends the
    /// merge request with all three instance IDs. A missing slot 0 item empties both cloth slots, a
    /// missing slot 2 item empties only the merger slot, and each case shows its own message.
    /// </summary>
    void mergeConfirm_Click(GameObject obj)
    {
        sdGameItem part = Singleton<sdGameItemMgr>.Instance.getItem(FMergeItem[0].itemId);

        if (part == null)
        {
            FMergeItem[0].SetInfo(0);
            FMergeItem[1].SetInfo(0);
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5888"), MSGCOLOR.Yellow);
            return;
        }

        part = Singleton<sdGameItemMgr>.Instance.getItem(FMergeItem[2].itemId);

        if (part == null)
        {
            FMergeItem[2].SetInfo(0);
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5889"), MSGCOLOR.Yellow);
            return;
        }

        //带入3个布料的Instance ID
        sdItemMsg.Send_CS_ROLE_AVATAR_MERGE_REQ(FMergeItem[0].itemId, FMergeItem[1].itemId, FMergeItem[2].itemId);
    }

    void Question_Click(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowGuildActivityIntroduce(true, 2);
    }

    /// <summary>
    /// Opens the purchase window over the cart when the cart has entries. An empty cart only shows
    /// a message.
    /// </summary>
    void buyAll_Click(GameObject obj)
    {
        if (m_shoppingcart.Count > 0)
        {
            Singleton<sdUICharacter>.Instance.ShowFashionBuyWnd(true, m_shoppingcart);
        }
        else
        {//购物车没有时装
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5753"), null, false);
        }
    }

    /// <summary>
    /// Sends one buy request for each cart entry whose uid is still present in shop list 8, using
    /// that entry's position from the list. Entries not found in the list get no request. The cart
    /// is then emptied and the outfit is restored to the snapshot before any reply arrives.
    /// </summary>
    public void PayShoppingCart()
    {
        foreach (System.Collections.DictionaryEntry p in m_shoppingcart)
        {
            sdGameItem item = p.Value as sdGameItem;
            if (Singleton<sdMysteryShopMgr>.Instance.ShopItem[8] != null)
            {
                List<SCommonItemInfo> items = Singleton<sdMysteryShopMgr>.Instance.ShopItem[8];
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].m_UID == (int)p.Key)
                    {
                        sdMysteryShopMsg.Send_COMMON_SHOP_BUY_REQ(8, (int)p.Key, items[i].m_Pos);
                        break;
                    }
                }
            }
        }
        // Restore_Fashion clears the cart again. Clearing here first means RefreshFEquip draws no
        // cart markers.
        m_shoppingcart.Clear();
        RefreshFEquip();

        Restore_Fashion();
    }

    /// <summary>
    /// Handles a purchase acknowledgment from the shop manager. Only shop 8 with extraData 2 is
    /// acted on, and a bought uid that is still in the cart is taken off, with its slot given back
    /// to the snapshot item.
    /// </summary>
    void BuyItemOKAck(int shoptype, int uid, int pos, int extraData)
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so a
        // callback that arrives after this window is destroyed stops here.
        if (this == null)
            return;

        if (shoptype != 8 || extraData != 2)
            return;

        foreach (System.Collections.DictionaryEntry p in m_shoppingcart)
        {
            sdGameItem item = (sdGameItem)p.Value;
            if (uid == (int)p.Key)
            {
                // FMallTakeOff removes this key from the cart, so the loop must break right after.
                // Continuing would advance an enumerator over a changed Hashtable, which throws.
                FMallTakeOff(uid);

                break;
            }
        }
    }

    /// <summary>
    /// Takes off every item in the character's fashionInfo and empties it, then puts on each
    /// snapshot item, so the outfit returns to what was worn when the mall was entered.
    /// </summary>
    public void Restore_Fashion()
    {
        foreach (System.Collections.DictionaryEntry p in Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo)
        {
            sdGameItem item = p.Value as sdGameItem;
            item.TryTakeOff(Singleton<sdGlobalDatabase>.Instance.mainChar);
        }
        // Clearing after the loop matters, because removing entries inside the foreach would break
        // the enumeration.
        Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo.Clear();

        foreach (System.Collections.DictionaryEntry p in m_saveFashionEquip)
        {
            sdGameItem item = p.Value as sdGameItem;
            item.takeOn(Singleton<sdGlobalDatabase>.Instance.mainChar);
        }

        m_shoppingcart.Clear();

        RefreshFEquip();
    }

    /// <summary>
    /// Restores only when something was tried on, so toggling views with an empty cart leaves the
    /// outfit alone.
    /// </summary>
    public void Restore_Click(GameObject obj)
    {
        if (m_shoppingcart.Count > 0)
        {
            Restore_Fashion();
        }
    }

    /// <summary>
    /// Runs the merge timeline on unscaled time, so it still advances when the game's time scale is
    /// zero. Example: at 1.2 s the cloth slots are empty, at 2.1 s the merger slot is empty too,
    /// and on the first frame past 3 s the result appears, the cover lifts and the success window
    /// opens.
    /// </summary>
    void Update()
    {
        if (m_bFMergeStart)
        {
            m_fFMergeTime += Time.unscaledDeltaTime;

            if (m_fFMergeTime > 1.0f)
            {
                if (FMergeItem[0].itemId != 0)
                    FMergeItem[0].SetInfo(0);
                if (FMergeItem[1].itemId != 0)
                    FMergeItem[1].SetInfo(0);
            }

            if (m_fFMergeTime > 2.0f)
            {
                if (FMergeItem[2].itemId != 0)
                    FMergeItem[2].SetInfo(0);
            }

            if (m_fFMergeTime > 3.0f)
            {
                // The reveal runs only while the result slot is still empty. It fills the slot and
                // clears the flag in the same pass, so the reveal runs once.
                if (FMergeItem[3].itemId == 0)
                {
                    RemoveMergeEffect();
                    m_SafeCover.SetActive(false);
                    FMergeItem[3].SetInfo(newMergeID);
                    //这时候打开界面布料获取提示界面
                    Singleton<sdUICharacter>.Instance.ShowFMergeOkWnd(true, newMergeID);
                    m_bFMergeStart = false;
                    m_fFMergeTime = 0f;
                }
            }
        }
    }

    /// <summary>
    /// Enters the fashion page on the bag view. It sets the toggle to "fs1", switches the role
    /// window to its fashion tab, resets the bag to the first tab and puts the character's fashion
    /// on.
    /// </summary>
    public void ShowFashion()
    {
        UISprite sprite = this.gameObject.transform.FindChild("Sprite_bg/Sprite_bottom/Sprite_mall").GetComponent<UISprite>();
        sprite.spriteName = "fs1";
        m_lb_Mall_desc.text = EyeLocale.GetLocalText("6320");

        GameObject go_roleWnd = Singleton<sdUICharacter>.Instance.GetRoleWnd();
        if (go_roleWnd != null)
        {
            sdRoleWnd roleWnd = go_roleWnd.GetComponent<sdRoleWnd>();
            if (roleWnd != null)
            {
                roleWnd.ShowFashion();
            }
        }
        ShowFBag(false);

        //改角色的主武器
        if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
        {
            Singleton<sdGlobalDatabase>.Instance.mainChar.TakeFashionOn(true);
        }
    }

    /// <summary>
    /// Reports whether the toggle sprite reads "fs1". ShowFashion, ShowAvatarShop and the
    /// mall-to-bag branch of mall_Click set that value.
    /// </summary>
    public bool IsMallVisible()
    {
        UISprite sprite = this.gameObject.transform.FindChild("Sprite_bg/Sprite_bottom/Sprite_mall").GetComponent<UISprite>();
        return sprite.spriteName == "fs1";
    }

    /// <summary>
    /// Redraws the six slot icons and the tab new markers. With the toggle at "fs1", the slots show
    /// the character's fashionInfo. Otherwise they show cart items with a cart marker, plus the
    /// shop uid and position. Slots are found by the item's SubClass, and values outside 0 to 5 are
    /// skipped.
    /// </summary>
    public void RefreshFEquip()
    {
        if (this == null)
            return;

        UISprite sprite = this.gameObject.transform.FindChild("Sprite_bg/Sprite_bottom/Sprite_mall").GetComponent<UISprite>();
        bool isMall = (sprite.spriteName == "fs1");

        // All slots are blanked first, so a slot with nothing to show ends up empty rather than
        // stale.
        for (int i = 0; i < FEquips.Length; i++)
        {
            FEquips[i].gameObject.transform.FindChild("shoppingcart").gameObject.SetActive(false);
            FEquips[i].SetInfo(0);
        }

        if (isMall)
        {//在时装界面

            //清除列表中上次试穿的装备
            if (Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo.ContainsKey(Singleton<sdUICharacter>.Instance.lastFashionUid.ToString()))
            {
                // The last try-on entry, keyed by lastFashionUid as a string, is removed from
                // fashionInfo before the slots are filled.
                Debug.Log("아이템 삭제 : " + Singleton<sdUICharacter>.Instance.lastFashionUid);
                Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo.Remove(Singleton<sdUICharacter>.Instance.lastFashionUid.ToString());
            }


            //当前时装界面
            foreach (System.Collections.DictionaryEntry p in Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo)
            {
                sdGameItem fashionItem = (sdGameItem)p.Value;
                if (fashionItem == null)
                    continue;

                sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(fashionItem.templateID);
                if (pro == null)
                    continue;

                if (pro.SubClass >= 0 && pro.SubClass < FEquips.Length)
                {
                    FEquips[pro.SubClass].SetInfo(fashionItem.instanceID);
                }
            }
        }
        else
        {//商城界面
            List<SCommonItemInfo>[] shopItems = Singleton<sdMysteryShopMgr>.Instance.ShopItem;
            // Without shop list 8 the method returns here, which also skips the new-marker update
            // further down.
            if (shopItems[8] == null) return;

            foreach (System.Collections.DictionaryEntry p in m_shoppingcart)
            {
                sdGameItem fashionItem = (sdGameItem)p.Value;
                if (fashionItem == null)
                    continue;

                sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(fashionItem.templateID);
                if (pro == null)
                    continue;

                if (pro.SubClass >= 0 && pro.SubClass < FEquips.Length)
                {
                    FEquips[pro.SubClass].gameObject.transform.FindChild("shoppingcart").gameObject.SetActive(true);
                    FEquips[pro.SubClass].SetInfo(fashionItem.instanceID);

                    // Uid and position are copied onto the slot icon, the same fields RefreshFMall
                    // sets on mall cells.
                    FEquips[pro.SubClass].fashionUid = (int)p.Key;
                    //find pos

                    List<SCommonItemInfo> info = shopItems[8];
                    for (int j = 0; j < info.Count; j++)
                    {
                        SCommonItemInfo itemInfo = info[j];
                        if (itemInfo.m_UID == (int)p.Key)
                        {
                            FEquips[pro.SubClass].fashionPos = itemInfo.m_Pos;
                            break;
                        }
                    }
                }
            }
        }

        // New markers come from dress-state items: a tab's marker shows if any item of that
        // SubClass is flagged new. Example: one new hat and nothing else lights only tab_new[0].
        Hashtable items = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)sdGameItemMgr.ItemState.eItemState_Dress, -1);
        bool[] is_new = new bool[6];
        Hide_Tab_New_Icon();
        foreach (System.Collections.DictionaryEntry p in items)
        {
            sdGameItem fashionItem = (sdGameItem)p.Value;
            if (fashionItem == null)
                continue;

            sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(fashionItem.templateID);
            if (pro.SubClass >= 0 && pro.SubClass < 6)
            {
                // 显示 New 图片
                if (fashionItem.isNew && !is_new[pro.SubClass])
                {
                    is_new[pro.SubClass] = true;
                }
            }
        }
        for (int i = 0; i < tab_new.Length; i++)
        {
            tab_new[i].SetActive(is_new[i]);
        }
    }

    /// <summary>
    /// Shows the mall panel on the given tab, or on the first tab when none is given. It sends the
    /// goods request and draws at once from the cached list; RefreshFMallEvent redraws when the
    /// manager raises RefreshGoodlist.
    /// </summary>
    void ShowFMall(int mallType = -1)
    {

        sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(8);

        // Passing no type resets the mall to the first tab (hat). An explicit type selects that
        // tab.
        if (mallType == -1)
        {
            m_nFMallType = 0;
        }
        else
        {
            m_nFMallType = mallType;
        }
        // Selects the radio button before drawing, so the highlighted tab matches m_nFMallType.
        SetRadioBtnStatus(m_nFMallType);

        if (clothesPanel != null)
        {
            clothesPanel.SetActive(false);
        }

        if (mallPanel != null)
        {
            mallPanel.SetActive(true);
        }

        if (mergePanel != null)
        {
            mergePanel.SetActive(false);
        }

        // The scroll position is reset here because the tab may have changed.
        RefreshFMall(true);

        btn_buyall.SetActive(true);
        btn_restore.SetActive(true);
        btn_viewProperty.SetActive(false);
        // RefreshFEquip reads the toggle sprite, so callers must set the sprite before calling
        // ShowFMall.
        RefreshFEquip();

        SetTabVisible(true);
    }

    /// <summary>
    /// Rebuilds the snapshot from the items the item manager reports as worn. Items are keyed by
    /// Character, so a later item with the same key replaces an earlier one, and items without
    /// config data are left out.
    /// </summary>
    public void SaveFashionEquip()
    {
        Hashtable items = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)sdGameItemMgr.ItemState.eItemState_Wear, -1);
        m_saveFashionEquip.Clear();
        foreach (System.Collections.DictionaryEntry p in items)
        {
            sdGameItem item = p.Value as sdGameItem;
            sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(item.templateID);
            if (pro != null)
            {
                m_saveFashionEquip[pro.Character] = item;
            }
        }
    }

    /// <summary>
    /// Puts every cart item on the character through TryTakeOn. The cart itself is not changed.
    /// </summary>
    public void TakeOnShoppingCart()
    {
        foreach (System.Collections.DictionaryEntry p in m_shoppingcart)
        {
            sdGameItem item = p.Value as sdGameItem;
            item.TryTakeOn(Singleton<sdGlobalDatabase>.Instance.mainChar);
        }
    }

    /// <summary>
    /// Out-of-range indexes are ignored. The chosen tab gets its radio button's OnClick, and every
    /// other tab is set to its off texture. Tabs without a radio button are skipped.
    /// </summary>
    public void SetRadioBtnStatus(int index)
    {
        if (index < 0 || index >= tab_name.Length)
            return;

        Transform tab = this.gameObject.transform;
        for (int i = 0; i < tab_name.Length; i++)
        {
            sdRadioButton rdBtn = tab.FindChild(tab_name[i]).GetComponent<sdRadioButton>();
            if (rdBtn != null)
            {
                if (i == index)
                {
                    rdBtn.OnClick();
                }
                else
                {
                    rdBtn.SetTextureStatus(false);
                }
            }
        }
    }

    /// <summary>
    /// Shows the bag panel. With bKeepType false, the bag goes back to the first tab and that tab's
    /// radio button is selected. The merge view's back button passes true so the bag stays on the
    /// tab that was open.
    /// </summary>
    private void ShowFBag(bool bKeepType = false)
    {
        if (!bKeepType)
        {
            m_nFBagType = 0;
        }
        // RefreshFEquip runs first because it hides every new marker before setting them.
        // RefreshFBag can then only add the current tab's marker.
        RefreshFEquip();

        RefreshFBag();

        if (clothesPanel != null)
        {
            clothesPanel.SetActive(true);
        }

        if (mallPanel != null)
        {
            mallPanel.SetActive(false);
        }

        if (mergePanel != null)
        {
            mergePanel.SetActive(false);
        }

        btn_buyall.SetActive(false);
        btn_restore.SetActive(false);
        btn_viewProperty.SetActive(true);

        // Brings back the tabs the merge view hid. The hide-fashion checkmark is then synced:
        // WithAvatar 0 hides it, and any other value shows it.
        SetTabVisible(true);

        // 处理隐藏时装
        SetHideFashion(Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.WithAvatar == 0 ? true : false);

        if (!bKeepType)
        {
            SetRadioBtnStatus(m_nFBagType);
        }
    }

    /// <summary>
    /// Flips the checkmark locally and sends the new checkmark state at once, without waiting for a
    /// reply.
    /// </summary>
    void HideFashion_Click(GameObject obj)
    {
        bool show = m_hideFashion.gameObject.activeSelf;
        m_hideFashion.gameObject.SetActive(!show);
        sdActorMsg.Send_CS_SET_AVATAR_REQ(!show);
    }

    /// <summary>
    /// bShow true hides the checkmark, so the parameter is the inverse of the checkmark's
    /// visibility.
    /// </summary>
    public void SetHideFashion(bool bShow)
    {
        m_hideFashion.gameObject.SetActive(!bShow);
    }

    /// <summary>
    /// Shows only the merge panel with all four slots emptied, and hides the tabs and the three
    /// bottom buttons.
    /// </summary>
    private void ShowFMerge()
    {
        for (int i = 0; i < FMergeItem.Length; i++)
        {
            FMergeItem[i].SetInfo(0);
        }

        if (clothesPanel != null)
        {
            clothesPanel.SetActive(false);
        }

        if (mallPanel != null)
        {
            mallPanel.SetActive(false);
        }

        if (mergePanel != null)
        {
            mergePanel.SetActive(true);
        }

        btn_buyall.SetActive(false);
        btn_restore.SetActive(false);
        btn_viewProperty.SetActive(false);

        SetTabVisible(false);

        m_NewItemLabel.SetActive(true);
    }


    /// <summary>
    /// Rebuilds the mall grid from shop list 8. It keeps the entries whose goods-pool config exists
    /// and whose item SubClass matches m_nFMallType. Nothing happens while the role window is
    /// missing or inactive.
    /// </summary>
    public void RefreshFMall(bool bResetPos)
    {
        if (this == null)
            return;

        GameObject go = Singleton<sdUICharacter>.Instance.GetRoleWnd();
        if (null == go || !go.activeSelf)
        {
            return;
        }

        // The grid has three columns: cell n sits at column n % 3 and row n / 3, measured from
        // item0. Example: the fifth match, n = 4, lands at x + 210, y - 250.
        float offsetX = 210;
        float offsetY = -250;

        List<SCommonItemInfo>[] mallItems = Singleton<sdMysteryShopMgr>.Instance.ShopItem;

        Transform scroll = this.gameObject.transform.FindChild("mallpanel/panel");
        GameObject goitem0 = scroll.FindChild("item0").gameObject;
        // item0 is both the hidden clone template and the first cell. When there is a first match,
        // the lookup for "item0" returns it and makes it active again.
        goitem0.SetActive(false);
        int count = 0;

        if (mallItems[8] != null)
        {
            sdHashtable mallConf = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");

            List<SCommonItemInfo> items = mallItems[8];
            for (int i = 0; i < items.Count; i++)
            {
                SCommonItemInfo itemInfo = items[i];
                if (mallConf.ContainsKey(itemInfo.m_UID))
                {
                    sdHashtable mallItem = mallConf[itemInfo.m_UID] as sdHashtable;
                    int itemnum = (int)mallItem["ItemNum"];
                    int itemID = (int)mallItem["ItemId"];

                    sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(itemID);
                    if (pro == null)
                    {
                        Debug.Log("refreshfmall item = null");
                    }
                    else
                    {
                        if (pro.SubClass != m_nFMallType)
                            continue;

                        if (pro != null)
                        {
                            GameObject goitem = null;
                            // Existing cells are reused by name and keep their position. Only
                            // newly cloned cells are placed on the grid.
                            Transform it = scroll.FindChild("item" + count.ToString());
                            if (it != null)
                            {
                                goitem = it.gameObject;
                            }
                            else
                            {
                                goitem = Instantiate(goitem0) as GameObject;
                                goitem.transform.parent = scroll;
                                goitem.transform.localRotation = Quaternion.identity;
                                goitem.transform.localScale = Vector3.one;
                                goitem.transform.localPosition = new Vector3(goitem0.transform.localPosition.x + (count % 3) * offsetX,
                                    goitem0.transform.localPosition.y + (count / 3) * offsetY,
                                    goitem0.transform.localPosition.z);
                            }
                            goitem.name = "item" + count.ToString();
                            goitem.SetActive(true);
                            goitem.transform.FindChild("Sprite_bg/item").GetComponent<sdItemIcon>().SetInfo((ulong)itemID, itemnum);
                            goitem.transform.FindChild("Sprite_bg/item").GetComponent<sdItemIcon>().fashionUid = itemInfo.m_UID;
                            goitem.transform.FindChild("Sprite_bg/item").GetComponent<sdItemIcon>().fashionPos = itemInfo.m_Pos;

                            UISprite moneySprite = goitem.transform.FindChild("Sprite_bg/Button_buy/costtype").GetComponent<UISprite>();

                            ECostType costType = (ECostType)((int)mallItem["CostType"]);
                            int cost = (int)mallItem["CostNum"];
                            goitem.transform.FindChild("Sprite_bg/Button_buy/Label").GetComponent<UILabel>().text = cost.ToString();

                            bool bEnough = false;
                            int nLimit = int.Parse(mallItem["RefreshBuyLimit"].ToString());
                            // Only cash and avatar coin prices are checked. Any other cost type
                            // leaves bEnough false, so its buy button stays disabled.
                            switch(costType)
                            {
                                case ECostType.ECostType_Cash:
                                    moneySprite.atlas = sdConfDataMgr.Instance().commonAtlas;
                                    moneySprite.spriteName = "icon_xz";
                                    bEnough = Singleton<sdUICharacter>.Instance.CheckMoney(EMoneyType.MONEYTYPE_CASH, (uint)cost);
                                    break;
				                case ECostType.ECostType_AvatarCoin:
                                    Singleton<sdUICharacter>.Instance.LoadAtlas("UI/$role/roleimg.prefab", moneySprite, "icon_szsp");
                                    bEnough = Singleton<sdUICharacter>.Instance.CheckMoney(EMoneyType.MONEYTYPE_NEWCOIN4, (uint)cost);
				                    break;
                            }

                            // With enough money, a limit of 0 means no limit. Otherwise the item
                            // stays buyable while purchases are below the limit. Example: limit 3
                            // with 2 bought is buyable; with 3 bought it is not.
                            if (bEnough)
                            {
                                if (nLimit == 0)
                                {
                                    bEnough = true;
                                }
                                else
                                {
                                    bEnough = (nLimit - itemInfo.m_Bought) > 0;
                                }
                            }


                            UISprite btnSprite = goitem.transform.FindChild("Sprite_bg/Button_buy/Background").GetComponent<UISprite>();
                            btnSprite.spriteName = bEnough ? "btn" : "btn_2d";

                            // Disabling the collider is what blocks clicks. The grey sprite and
                            // the red price only show that state.
                            goitem.transform.FindChild("Sprite_bg/Button_buy").GetComponent<Collider>().enabled = bEnough;
                            goitem.transform.FindChild("Sprite_name/Label_name").GetComponent<UILabel>().text = pro.ShowName;
                            goitem.transform.FindChild("Sprite_name/Label_name").GetComponent<UILabel>().color = sdConfDataMgr.Instance().GetItemQuilityColor(pro.Quility);
                            goitem.transform.FindChild("Sprite_bg/Button_buy/Label").GetComponent<UILabel>().color = bEnough ? Color.white : Color.red;
                            // Assigning onClick, rather than adding to it, keeps a reused cell
                            // from stacking handlers.
                            UIEventListener.Get(goitem.transform.FindChild("Sprite_bg/Button_buy").gameObject).onClick = Buy_Click;
                            count++;
                        }
                    }
                }
            }
        }

        // Event-driven refreshes pass false, so the list does not jump.
        if (bResetPos)
        {
            scroll.GetComponent<UIScrollView>().ResetPosition();
            scroll.GetComponent<UIScrollView>().RestrictWithinBounds(false);
        }

        // Every named cell from the first unused index up to the child count is hidden, which
        // clears cells left over from a longer previous list.
        for (; count < scroll.childCount; count++)
        {
            Transform goitem = scroll.FindChild("item" + count.ToString());
            if (goitem != null)
            {
                goitem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The buy button and the "item" icon share a parent, so the click is forwarded to that icon's
    /// own OnClick. That icon holds the uid and position set in RefreshFMall.
    /// </summary>
    void Buy_Click(GameObject obj)
    {
        if (obj == null)
        {
            Debug.LogError("Buy_Click obj is null!");
            return;
        }
        obj.transform.parent.FindChild("item").GetComponent<sdItemIcon>().OnClick();
    }

    void SetTabVisible(bool bVisible)
    {
        Transform tab = this.gameObject.transform;
        for (int i = 0; i < tab_name.Length; i++)
        {
            GameObject tabGroup = tab.FindChild(tab_name[i]).gameObject;
            if (tabGroup != null)
            {
                tabGroup.SetActive(bVisible);
            }
        }
    }

    /// <summary>
    /// Fills the bag grid with dress-state items whose SubClass matches m_nFBagType, pads it with
    /// empty cells up to 20, and hides any cells beyond that. Example: 7 matches fill cells 0 to 6,
    /// cells 7 to 19 show empty, and cell 20 onward is hidden. Nothing happens while the role
    /// window is missing or inactive.
    /// </summary>
    public void RefreshFBag()
    {
        if (this == null)
            return;

        GameObject go = Singleton<sdUICharacter>.Instance.GetRoleWnd();
        if (null == go || !go.activeSelf)
        {
            return;
        }

        // Five columns of 120 units: cell n sits at column n % 5 and row n / 5, measured from
        // item0. Example: cell 12 is at x + 240, y - 240.
        float offsetX = 120;
        float offsetY = -120;

        Transform scroll = this.gameObject.transform.FindChild("clothespanel/panel");
        GameObject goitem0 = scroll.FindChild("item0").gameObject;
        goitem0.SetActive(false);

        Hashtable items = Singleton<sdGameItemMgr>.Instance.GetAllFashionItem((int)sdGameItemMgr.ItemState.eItemState_Dress, -1);

        int count = 0;
        bool hasNew = false;
        foreach (System.Collections.DictionaryEntry p in items)
        {
            sdGameItem fashionItem = (sdGameItem)p.Value;
            if (fashionItem == null)
                continue;

            sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(fashionItem.templateID);
            if (pro.SubClass != m_nFBagType)
                continue;

            if (fashionItem.isNew)
                hasNew = true;

            GameObject goitem = null;
            Transform it = scroll.FindChild("item" + count.ToString());

            if (it != null)
            {
                goitem = it.gameObject;
            }
            else
            {
                goitem = Instantiate(goitem0) as GameObject;
                goitem.transform.parent = scroll;
                goitem.transform.localRotation = Quaternion.identity;
                goitem.transform.localScale = Vector3.one;

                goitem.transform.localPosition = new Vector3(goitem0.transform.localPosition.x + (count % 5) * offsetX,
                           goitem0.transform.localPosition.y + (count / 5) * offsetY,
                           goitem0.transform.localPosition.z);
            }
            goitem.name = "item" + count.ToString();
            // The cell's position in the grid is stored on the icon as index.
            goitem.GetComponent<sdItemIcon>().index = count;
            goitem.SetActive(true);
            goitem.GetComponent<sdItemIcon>().SetInfo(fashionItem.instanceID, fashionItem.count);
            ++count;
        }

        // Only turns on the current tab's marker. Markers for other tabs are left as RefreshFEquip
        // set them.
        if (hasNew)
        {
            Show_Tab_New_Icon(m_nFBagType);
        }

        // With 20 or more matches, this padding loop does nothing.
        for (; count < 20; count++)
        {
            GameObject goitem = null;
            Transform it = scroll.FindChild("item" + count.ToString());

            if (it != null)
            {
                goitem = it.gameObject;
            }
            else
            {
                goitem = Instantiate(goitem0) as GameObject;
                goitem.transform.parent = scroll;
                goitem.transform.localRotation = Quaternion.identity;
                goitem.transform.localScale = Vector3.one;

                goitem.transform.localPosition = new Vector3(goitem0.transform.localPosition.x + (count % 5) * offsetX,
                           goitem0.transform.localPosition.y + (count / 5) * offsetY,
                           goitem0.transform.localPosition.z);
            }
            goitem.name = "item" + count.ToString();
            goitem.GetComponent<sdItemIcon>().index = count;
            goitem.SetActive(true);
            goitem.GetComponent<sdItemIcon>().SetInfo(0);
        }

        // The bag always resets its scroll position, while the mall lets its callers choose.
        scroll.GetComponent<UIScrollView>().ResetPosition();


        for (; count < scroll.childCount; count++)
        {
            Transform goitem = scroll.FindChild("item" + count.ToString());
            if (goitem != null)
            {
                goitem.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Creates a local sdGameItem for the last item tip, using lastTipId as both instance and
    /// template ID and filling model, slot and quality fields from the item config. It then puts
    /// the item in the cart under lastFashionUid and onto the character. Without config data it
    /// returns before touching the cart.
    /// </summary>
    public void FMallTryOn()
    {
        Debug.Log("FMallTryOn");

        sdGameItem item = new sdGameItem();
        item.instanceID = Singleton<sdUICharacter>.Instance.lastTipId;
        item.templateID = (int)Singleton<sdUICharacter>.Instance.lastTipId;
        item.upLevel = 1;
        item.count = 1;
        item.upExp = 0;
        item.isLock = false;
        item.gemNum = 0;
        item.iRDNum = 0;
        item.iRDNum2 = 0;

        sdItemProperty pro = sdConfDataMgr.Instance().GetItemById(item.templateID);
        if (pro != null)
        {
            item.mdlPath = pro.Filename;
            item.femalemdlPath = pro.FilenameW;
            item.mdlPartName = pro.FilePart;
            item.anchorNodeName = sdGameActor.WeaponDummy(pro.Character);
            item.itemClass = pro.Class;
            item.subClass = pro.SubClass;
            item.level = pro.Level;
            item.quility = pro.Quility;
            item.equipPos = pro.Character;
            item.suitId = pro.SuitID;
            item.isGem = false;
            item.canUse = (pro.CanUse == 1) ? true : false;
            item.canSell = (pro.Value > 0) ? true : false;
            item.maxUpLevel = pro.MaxUp;
        }
        else
        {
            Debug.Log("FMallTryOn info == null");
            return;
        }

        // A cart entry with the same equipPos is dropped first, so each slot holds one try-on. The
        // break right after Remove stops iteration over the changed Hashtable.
        foreach (System.Collections.DictionaryEntry p in m_shoppingcart)
        {
            sdGameItem it = (sdGameItem)p.Value;
            Debug.Log("Item : " + it.mdlPartName + " - " + it.equipPos);
            if (it.equipPos == item.equipPos)
            {
                m_shoppingcart.Remove(p.Key);
                break;
            }
        }

        // The indexer overwrites an entry with the same uid instead of throwing, as Add would.
        m_shoppingcart[Singleton<sdUICharacter>.Instance.lastFashionUid] = item;
        item.TryTakeOn(Singleton<sdGlobalDatabase>.Instance.mainChar);
        RefreshFEquip();
    }

    /// <summary>
    /// Undoes one try-on: it takes the cart item off, puts back the first snapshot item with the
    /// same equipPos, removes the cart entry and redraws. It returns false and changes nothing when
    /// the uid is not in the cart.
    /// </summary>
    public bool FMallTakeOff(int fashionUid)
    {
        Debug.Log("FMallTakeOff : " + fashionUid);

        if (m_shoppingcart.ContainsKey(fashionUid))
        {
            sdGameItem item = (sdGameItem)m_shoppingcart[fashionUid];
            item.TryTakeOff(Singleton<sdGlobalDatabase>.Instance.mainChar, true);

            foreach (System.Collections.DictionaryEntry p in m_saveFashionEquip)
            {
                sdGameItem org = (sdGameItem)p.Value;
                if (org.equipPos == item.equipPos)
                {
                    org.TryTakeOn(Singleton<sdGlobalDatabase>.Instance.mainChar);
                    break;
                }
            }

            m_shoppingcart.Remove(fashionUid);

            RefreshFEquip();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Maps a slot name to its index in the shared 0 to 5 order. Unknown names give -1.
    /// </summary>
    public int GetEquipPosByname(string name)
    {
        string[] partsName = new string[] { "hat", "clothes", "pants", "cloak", "accessory", "wing" };
        for (int i = 0; i < partsName.Length; ++i)
        {
            if (partsName[i] == name)
            {
                return i;
            }
        }
        return -1;
    }

    //返回时装界面是否已经打开
    public bool IsFPanelOpen()
    {
        // The role window is looked up by its clone name only while the cached reference is unset.
        // Unity's null equality also makes a destroyed cached window count as unset. The page
        // counts as open when the window is active and its fashion tab label sprite is "sz".
        if (RoleWnd == null)
        {
            RoleWnd = GameObject.Find("RoleWnd(Clone)");
        }
        
        if (RoleWnd == null)
		{
			return false;
		}

        if (!RoleWnd.activeSelf)
        {
            return false;
        }

        string mstatus = RoleWnd.transform.FindChild("background/bg2/avatarbg/Panel/tab_fashion/word").GetComponent<UISprite>().spriteName;
        if(mstatus == "sz")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when the role window's fashion tab label reads "sz" and this window's toggle reads
    /// "fs2". Unlike IsFPanelOpen, it searches for the window on every call and does not check
    /// whether the window is active.
    /// </summary>
    public bool IsMallOpen()
    {
        GameObject go_roleWnd = GameObject.Find("RoleWnd(Clone)");
        if (go_roleWnd == null)
        {
            return false;
        }

        string tab = go_roleWnd.transform.FindChild("background/bg2/avatarbg/Panel/tab_fashion/word").GetComponent<UISprite>().spriteName;
        UISprite sprite = this.gameObject.transform.FindChild("Sprite_bg/Sprite_bottom/Sprite_mall").GetComponent<UISprite>();
        if (tab == "sz" && sprite.spriteName == "fs2")
        {
            return true;
        }
        return false;
    }

    private void viewProperty_Click(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowFPropertyWnd(true);
    }

    /// <summary>
    /// Queues the summon-period popup with the player's level, then opens the avatar gacha UI.
    /// </summary>
    private void AvatarSummon_Click(GameObject obj)
    {
        UIPopupWWWSingleton<UIPopupWWWManager>.Instance.AddShowPopupByPeriodType(eWWWShowPeriodType.SUMMON_AVATAR, Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level);
        UIMgr.Show(eUI.GACHA_AVATAR, null);
    }
}
