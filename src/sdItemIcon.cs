/*
 * Draws one NGUI item slot (icon, quality border and effect, count label, stars, pet grade and
 * element) and turns clicks on it into the matching window or tooltip. Callers fill it through one
 * of the SetInfo variants, by instance id, template id or a config entry. These look the item up
 * in the item manager, fall back to the config template, set sprite names, then call
 * UpdateIconDepth to restack the layers. OnClick reads the same itemId, m_template_id, index and
 * panelType to pick what to open, and may clear the item's new flag and its tab's red tip. Each
 * instance registers with the icon manager in Awake and removes itself in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class sdItemIcon : MonoBehaviour{
	
	/// <summary>
	/// The sprite name is set at once by the SetInfo variants, but the atlas arrives later through
	/// OnSetAtlas once LoadItemAtlas finishes.
	/// </summary>
	public UISprite icon;
	public UISprite bg;							// icon背景
	public UISprite quility;					// 品质边框
	public UISprite quilityEffect;				// 品质背景
    public UILabel count;						// 数量
    public UISprite countBG;                    // 数量的框
    /// <summary>
    /// Five star slots. SetInfo lights the first Quility entries for gear classes, and its
    /// empty-item branch reads each entry's enabled flag, so every slot is expected to be assigned.
    /// </summary>
    public UISprite[] starList = new UISprite[5]; // 星
    public UISprite petBorder;					// pet框
    public UILabel up;							// 宝石属性substat
    public UILabel name;						// 道具名称(合成界面宝石name暂时换成宝石属性)
	public UISprite newquility;					// 新边框
	public UISprite grade;						// tier，对应sGrade table
	public UISprite element;					// element element， 对应rElement table

	/// <summary>
	/// Selects both how SetInfo fills the labels and which branch OnClick takes, so it must be set
	/// before either is used.
	/// </summary>
	public PanelType panelType;

    /// <summary>
    /// 0 marks an empty slot for both SetInfo and OnClick. When no instance is found for a value,
    /// it is cast to int and tried as a template id. It starts at ulong.MaxValue, so the first
    /// SetInfo(0) is not skipped by SetInfo's early return.
    /// </summary>
    public ulong itemId = ulong.MaxValue;
    /// <summary>
    /// Copied into sdUICharacter.lastfashionPos just before any fashion tooltip is shown.
    /// </summary>
    public int fashionPos = -1;
	/// <summary>
	/// In the gem set panel a value above 0 is a 1-based hole number, turned zero-based for
	/// OnGemOff and gemIndex. In the gem merge panel 0 marks the slot that opens the selection
	/// window.
	/// </summary>
	public int index;

	public UISprite update;						// 升级提示

    public UISprite newFlag;					// new标记

    public GameObject selectObj;				// for gem set. 宝石装配界面,指示当前scrollview中的单位被选中的图片
    public bool isSelected;

    /// <summary>
    /// Cleared by SetInfo(ulong) and refilled from the item or the config entry. OnClick uses it as
    /// the last fallback for the config lookup and as the template argument of several tooltips.
    /// </summary>
    public int m_template_id = 0;
    public int fashionUid = 0;


    /// <summary>
    /// OnClick returns without any action when itemId equals one of these values.
    /// </summary>
    List<ulong> ignoreList = new List<ulong>{98,99,100,101,102,103};

    public bool useForcedNomalTooltip = false;

    private int itemIdForDebug;
    /// <summary>
    /// Set by SetInfo(ulong) only for class 101 subclass 1 entries, and reset on every such call.
    /// When it is true, OnClick opens the pet tip instead of an item tip.
    /// </summary>
    private bool isPet;
    public GameObject btn_minus;
    /// <summary>
    /// Stored by SetInfo_DisplaySelectCount and reapplied to btn_minus by SetInfo(ulong) on the
    /// exchange panel.
    /// </summary>
    private bool enable_btnminus;
    /// <summary>
    /// Last required or shown count passed to SetInfo(ulong, int). OnClickPickAgain sends it on.
    /// </summary>
    private int countNum;


    /// <summary>
    /// Assigning through this property also restacks the sprite depths, which assigning bg directly
    /// does not do.
    /// </summary>
    public UISprite iconBg
    {
        get { return bg; }
        set {
            bg = value;
            UpdateIconDepth();
        }
    }

    /// <summary>
    /// Callback for LoadItemAtlas. Unity's overloaded == makes this null after the component is
    /// destroyed, so a late load is ignored. Non-atlas results are ignored too.
    /// </summary>
    void OnSetAtlas(ResLoadParams param, UnityEngine.Object obj)
    {
        if (this == null)
        {
            return;
        }

        UIAtlas atlas = obj as UIAtlas;
        if (atlas != null)
        {
            if (icon != null)
            {
                icon.atlas = atlas;
            }
        }
    }

    /// <summary>
    /// Depths are computed from the inspector-assigned sprites here, and again after every SetInfo.
    /// </summary>
    void Awake()
    {
        Singleton<sdIconMgr>.Instance.Register(this);
		UpdateIconDepth();
    }

    void Start()
    {

    }

    void ClearPetInfo()
    {
        if(grade != null)
        {
            grade.enabled = false;
        }
        if(element != null)
        {
            element.enabled = false;
        }
    }

    /// <summary>
    /// Stacks the layers relative to bg and icon. Example with bg enabled at depth 10: icon 13,
    /// effect 11, quility 14, petBorder 15, countBG 16, count 17. It does nothing unless bg, icon,
    /// quility, count and petBorder are all assigned.
    /// </summary>
    void UpdateIconDepth()
    {
        if (bg == null || icon == null || quility == null || count == null || petBorder == null) {
            return;
        }
        

        // GameObject.Find searches the whole scene for an active object of this name. While one
        // exists, icon keeps its depth and only the effect is put below it and grade above it.
        if (GameObject.Find("MagicTowerPanel2RE(Clone)")) {
            if (null != quilityEffect)
            {
                quilityEffect.depth = icon.depth - 1;
            }
            if (grade != null)
            {
                grade.depth = icon.depth + 1;
            }

        }
        // 如果没有背景
        else if (!bg.enabled)
        {
            if (null != quilityEffect)
            {
                quilityEffect.depth = icon.depth - 1;
            }
        }
        // 有背景
        else
        {
            icon.depth = bg.depth + 3;

            if (null != quilityEffect)
            {
                quilityEffect.depth = bg.depth + 1;
            }
        }

        // These offsets always follow icon, so count (+4) sits above countBG (+3) in every branch.
        quility.depth = icon.depth + 1;
		petBorder.depth   = icon.depth + 2;
        count.depth = icon.depth + 4;
        if (countBG != null)
        {
            // countBG visibility is refreshed only here. A change to count.text after this call
            // leaves the frame in its old state until UpdateIconDepth runs again.
            if (count.text.Length > 0)
            {
                countBG.depth = icon.depth + 3;
                countBG.gameObject.SetActive(true);
            }
            else 
            {//如果数量为空，则隐藏数量框
                countBG.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Lazily clones the quility sprite into a sibling at the same local position and size, then
    /// switches it to commonAtlas3. SetInfo and SetResultItemInfo call this when quilityEffect is
    /// unassigned, and set its sprite name afterwards.
    /// </summary>
    void CreateQuilityEffect()
    {
        GameObject quilityEffectObj = Instantiate(quility.gameObject) as GameObject;
        quilityEffectObj.transform.parent = quility.transform.parent;
        quilityEffectObj.transform.localPosition = quility.transform.localPosition;
        quilityEffectObj.transform.localScale = Vector3.one;

        quilityEffect = quilityEffectObj.GetComponent<UISprite>();

        if (quilityEffect != null)
        {
            quilityEffect.atlas = sdConfDataMgr.Instance().commonAtlas3;
            quilityEffect.width = quility.width;
            quilityEffect.height = quility.height;
        }
        else 
        {
            Debug.LogWarning("Quility effect is null");
        }
    }

	/// <summary>
	/// Removal is skipped when the manager instance is already null.
	/// </summary>
	void OnDestroy() {
        if (null == Singleton<sdIconMgr>.Instance)
        {
            return;
        }
		Singleton<sdIconMgr>.Instance.Remove (this);
	}

    /// <summary>
    /// Confirm callback from the gem set branch of OnClick. index is 1-based, so slot index 2
    /// removes hole 1 of the item the manager holds as upItem.
    /// </summary>
    void OnGemOff()
    {
        sdItemMsg.notifyGemOff(index-1, Singleton<sdGameItemMgr>.Instance.upItem.instanceID);
    }

    /// <summary>
    /// Callback of the item select window opened from OnClick. It uses gemIndex, which OnClick
    /// stores when it opens the window, and sends only the first selected key.
    /// </summary>
    void SelectGemSet()
    {
        Dictionary<ulong, int> select = Singleton<sdUICharacter>.Instance.GetSelectList();
        if (null == select)
        {
            Debug.LogError("(VALLELIA)sdItemIcon:SelectGemSet.select is null");
            return;
        }
        IEnumerator enumer = select.Keys.GetEnumerator();
        if (enumer.MoveNext())
        {
            // Comparing the string forms equals comparing the numbers, so a first key of
            // ulong.MaxValue sends nothing.
            if (enumer.Current.ToString() != ulong.MaxValue.ToString())
            {
                sdItemMsg.notifyGemOn(Singleton<sdGameItemMgr>.Instance.gemIndex, Singleton<sdGameItemMgr>.Instance.upItem.instanceID, (ulong)enumer.Current);
            }
        }
    }

    /// <summary>
    /// 检查是否可以合成, 符合后更新界面，以刷新按钮状态
    /// </summary>
    public void SelectGemMerge()
    {
        // selGemList is rebuilt from the current selection on every call, so earlier selections
        // never accumulate.
        Singleton<sdGameItemMgr>.Instance.selGemList.Clear();
        Dictionary<ulong, int> select = Singleton<sdUICharacter>.Instance.GetSelectList();
        if (null != select)
        {
            foreach (KeyValuePair<ulong, int> pair in select)
            {
                ulong uid = pair.Key;
                if (Singleton<sdGameItemMgr>.Instance.selGemList.ContainsKey(uid))
                {
                    Singleton<sdGameItemMgr>.Instance.selGemList[uid]++;
                }
                else
                {
                    Singleton<sdGameItemMgr>.Instance.selGemList.Add(uid, 1);
                }

                sdGameItem sgItem = Singleton<sdGameItemMgr>.Instance.getItem(uid);
                if (null == sgItem)
                {
                    Debug.LogWarning("(VALLELIA)sdItemIcon:SelectGemMerge.item is null");
                    continue;
                }

                sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(sgItem.templateID);
                if (null == itemInfo)
                {
                    Debug.LogWarning("(VALLELIA)sdItemIcon:SelectGemMerge.info is null");
                    continue;
                }

                sdHashtable gemInfo = sdConfDataMgr.Instance().GetGemLevel(itemInfo.Level);//读取等级配置合成金币基础值
                if (null == gemInfo)
                {
                    Debug.LogWarning("(VALLELIA)sdItemIcon:SelectGemMerge.gemInfo is null");
                    continue;
                }

                // HoleMergeMoney is the cost of one merge at this gem level. The count of possible
                // merges is the stack size divided by 3 and capped at 10000. Example: cost 500 and
                // 10 gems give 3 merges, so the labels show 500 and 1500.
                int mergeCost = (int)gemInfo["HoleMergeMoney"];
                int mergeCount = sgItem.count/3;//一次最大合成数量
                if (mergeCount > 10000)
                {
                    mergeCount = 10000;
                }
                // Each loop pass overwrites the money labels and calls SetInfo, so with several
                // selected entries the last valid one decides what is shown.
                Singleton<sdUICharacter>.Instance.SetGemMergeMoney(mergeCost.ToString(), (mergeCost * mergeCount).ToString());

                SetInfo(uid);
            }
        }
    }

	

	/// <summary>
	/// Static, so it is shared by every icon: a click on any throttled icon restarts the window for
	/// all of them.
	/// </summary>
	private static float fLastClick = 0;
    /// <summary>
    /// Returns false when less than time seconds have passed since the last recorded click. The
    /// timestamp is updated even on rejection, so clicks at 1.00, 1.15 and 1.30 with a 0.2 window
    /// are all rejected after the first, since each gap is only 0.15.
    /// </summary>
    private bool CheckValidClickTime(float time = 1.0f)
    {
        float clickTime = Time.realtimeSinceStartup;
        if (clickTime - sdItemIcon.fLastClick < time)
        {
            Debug.LogWarning("No valid Click Time! ");
			fLastClick = clickTime;
            return false;
        }
		fLastClick = clickTime;
        return true;
    }
	
    public void OnClick()
    {
        Debug.Log("[OnClick] : " + panelType);
        if (panelType == PanelType.Panel_Bag || panelType == PanelType.Panel_FBag)
        {
            // Only the bag and fashion bag panels are throttled, with a 0.2 second window.
            if (!CheckValidClickTime(0.2f)) return;
        }
        Singleton<sdUICharacter>.Instance.Show_collected_go_when_ui_popup(false);

        // 装备进化中，禁用装配相关操作
        if (Singleton<sdUICharacter>.Instance.IsRoleWndEvolving())
        {
            return;
        }
        // The three fashion merge panels are handled first and always return, so none of the
        // checks below apply to them.
        if (panelType == PanelType.Panel_FMerge)
        {
            // The "merger" slot opens the select window with the instance id of its current item,
            // or 0 when the manager has none for itemId.
            if (gameObject.name == "merger")
            {
                ulong overWriteItemId = 0;
                sdGameItem overWriteItem = Singleton<sdGameItemMgr>.Instance.getItem(itemId);
                if (null != overWriteItem)
                {
                    overWriteItemId = overWriteItem.instanceID;
                }
                Singleton<sdUICharacter>.Instance.ShowFMergeSelectWnd(true, overWriteItemId);
            }
            else
            {
                string name = gameObject.name;
                int slotIndex = int.Parse(name.Substring(4));
                slotIndex -= 1;
                // Maps the clicked slot to the other slot of the pair. "item1" gives slotIndex 1, then
                // 0, then ((0+1)%2)+1 = 2. "item2" gives 1, then ((1+1)%2)+1 = 1. The sibling
                // "itemN" must exist under the same parent or FindChild returns null.
                slotIndex = ((slotIndex + 1) % 2) + 1;
                // Both the clicked and the sibling item ids are turned into instance ids, each
                // left at 0 when the manager has no such item.
                ulong mergerItemId = transform.parent.FindChild("item" + slotIndex.ToString()).GetComponent<sdItemIcon>().itemId;
                ulong overWriteItemId = 0;
                ulong mergerItemId_updata = 0;
                sdGameItem overWriteItem = Singleton<sdGameItemMgr>.Instance.getItem(itemId);
                if (null != overWriteItem)
                {
                    overWriteItemId = overWriteItem.instanceID;
                }
                overWriteItem = Singleton<sdGameItemMgr>.Instance.getItem(mergerItemId);
                if (null != overWriteItem)
                {
                    mergerItemId_updata = overWriteItem.instanceID;
                }
                Singleton<sdUICharacter>.Instance.ShowFMergeSelectItemWnd(true, overWriteItemId, mergerItemId_updata);
            }
            return;
        }
        else if (panelType == PanelType.Panel_FMergeSelect)
        {
            GameObject fmergeSelectWnd = Singleton<sdUICharacter>.Instance.FMergeSelectWnd;
            if (null != fmergeSelectWnd)
            {
                FMergeSelectWnd fmsw = fmergeSelectWnd.GetComponent<FMergeSelectWnd>();
                if (null != fmsw)
                {
                    string name = gameObject.name;
                    // The digits after the first four characters of the object name are passed on
                    // unchanged (1-based), and int.Parse throws if they are not a number.
                    int slotIndex = int.Parse(name.Substring(4));
                    fmsw.SetInstanceID(slotIndex);
                }
            }
            return;
        }
        else if (panelType == PanelType.Panel_FMergeSelectItem)
        {
            GameObject fmergeSelectWnd = Singleton<sdUICharacter>.Instance.FMergeSelectItemWnd;
            if (null != fmergeSelectWnd)
            {
                FMergeSelectItemWnd fmsw = fmergeSelectWnd.GetComponent<FMergeSelectItemWnd>();
                if (null != fmsw)
                {
                    string name = gameObject.name;
                    int slotIndex = int.Parse(name.Substring(4));
                    fmsw.SetInstanceID(slotIndex);
                }
            }
            return;
        }
        else if (itemId == 0)
        {
			switch(panelType)
			{
			case(PanelType.Panel_GemMerge):
			case(PanelType.Panel_GemSet):
				break;
			case(PanelType.Panel_FEquip):
                GameObject fashionObj = Singleton<sdUICharacter>.Instance.fashionWnd;
                if (null != fashionObj)
                {
                    FashionWnd fw = fashionObj.GetComponent<FashionWnd>();
                    if (null != fw)
                    {
                        int type = fw.GetEquipPosByname(gameObject.name);
                        if (-1 != type)//启动快切换
                        {
                            // When IsMallVisible is true the bag list is refreshed with this
                            // position; otherwise the mall list is refreshed. The method returns
                            // either way.
                            if (fw.IsMallVisible())
                            {
                                fw.m_nFBagType = type;
                                fw.SetRadioBtnStatus(type);
                                fw.RefreshFBag();
                            }
                            else
                            {
                                fw.m_nFMallType = type;
                                fw.SetRadioBtnStatus(type);
                                fw.RefreshFMall(true);
                            }
                            return;
                        }
                    }
                }
				break;
			case(PanelType.Panel_FBag):
				if(0 == m_template_id)
				{
					return;
				}
				break;
            default:
				return;
			}
        }

        if (ignoreList.Contains(itemId))
        {
            return;
        }
		
        switch (panelType)
        {
            case(PanelType.Panel_ItemSelect):
				Singleton<sdUICharacter>.Instance.AddSelectItem(itemId);
                return;
            case(PanelType.Panel_GemSet):
                // For a gem hole, a filled hole asks for removal. An empty hole opens the
                // selection window only while the update marker is active, and stores the
                // zero-based hole for SelectGemSet.
                if (0 < index)
                {
                    if (0 != itemId)
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("GemOffConfirm"), OnGemOff, null);
                    }
                    else
                    {
                        if (!update.gameObject.activeSelf)
                        {
                            return;
                        }

                        Singleton<sdUICharacter>.Instance.ShowItemSelectWnd(SelectType.GemOn, new EventDelegate(SelectGemSet));
                        Singleton<sdGameItemMgr>.Instance.gemIndex = index - 1;
                    }
                    return;
                }
                break;
            case (PanelType.Panel_GemMerge):
                // Slot 0 opens the merge selection window; empty slots other than 0 do nothing.
                if (index == 0)
                {
                    Singleton<sdUICharacter>.Instance.ShowItemSelectWnd(SelectType.GemMerge, new EventDelegate(SelectGemMerge));
                    return;
                }

                if (0 == itemId)
                {
                    return;
                }
                
                break;
            case(PanelType.Panel_ExchangeItem):
                return;
        }

        sdGameItem item = null;

        // Role tip panels read items from a separate store, which matches the lookup SetInfo uses.
        if (panelType == PanelType.Panel_RoleTipItem)
        {
            item = Singleton<sdGameItemMgr>.Instance.GetRoleTipItem(itemId);
        }
        else
        {
            item = Singleton<sdGameItemMgr>.Instance.getItem(itemId);
        }

		sdItemProperty itemInfo = null;

        // With no instance, itemId is tried as a template id, and m_template_id is the last
        // fallback. Example: after SetInfo_by_Tid, itemId is 0, so the lookup fails and
        // m_template_id supplies the entry.
        if (null == item)
        {
			itemInfo = sdConfDataMgr.Instance().GetItemById((int)itemId);
        }
        else
        {
			itemInfo = sdConfDataMgr.Instance().GetItemById(item.templateID);
        }

        if (itemInfo == null)
        {
            itemInfo = sdConfDataMgr.Instance().GetItemById(m_template_id);
            if (itemInfo == null)
            {
                return;
            }
        }


		int useCostItemID = itemInfo.UseCostItemID;
		
		//判断，某些特殊物品能不能使用， 比如宝箱
		if (useCostItemID != 0)
		{
			string eventName = itemInfo.EventUse;
			if (eventName.Length != 0)
			{
				switch (itemInfo.SubClass)
				{
					case 8:
					{
						// 宝箱 和宝箱钥匙 的ID
						ulong specialItemID = Singleton<sdGameItemMgr>.Instance.getItemUIDByTID(useCostItemID);
						if (specialItemID != ulong.MaxValue)
						{
							Singleton<sdUICharacter>.Instance.ShowOpenTreasureWnd(true, specialItemID);
						}
						else
						{
							Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5256")));
						}
						break;
					}
					
					// For SubClass 7 the clicked instance itself is opened, and nothing happens
					// when there is no instance.
					case 7:
					{
						if(item != null)
						{
							Singleton<sdUICharacter>.Instance.ShowOpenTreasureWnd(true, item.instanceID);
						}
						
						break;
					}
				}
				
				return;
			}
		}


        // Equip panels always return in this block. Class 4 owned items get the fashion tip; other
        // owned items open the up panel.
        if (panelType == PanelType.Panel_Equip || panelType == PanelType.Panel_FEquip)
        {
            if (item != null)
            {
				if(itemInfo.Class == 4)
				{
                    Singleton<sdUICharacter>.Instance.lastfashionPos = fashionPos;
                    Singleton<sdUICharacter>.Instance.lastFashionUid = fashionUid;
                    Singleton<sdUICharacter>.Instance.ShowTip(TipType.Fashion, item.instanceID, false, true, panelType, item.templateID);
				}
				else
				{
                	Singleton<sdUICharacter>.Instance.ShowUpPanel(item.instanceID);
				}
            }
			else 
			{
				// Without an inventory instance, the main character's fashion table is checked by
				// itemId before falling back to a template-only tip.
				if (Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo.ContainsKey(itemId))
				{
					sdGameItem fasionItem = (sdGameItem)Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo[itemId];
					if(fasionItem != null)
					{
						Singleton<sdUICharacter>.Instance.lastfashionPos = fashionPos;
						Singleton<sdUICharacter>.Instance.lastFashionUid = fashionUid;
						Singleton<sdUICharacter>.Instance.ShowTip(TipType.Fashion, fasionItem.instanceID, false, true, panelType, fasionItem.templateID);
					}
				}
                else if (panelType == PanelType.Panel_FEquip)
                {
                    // Template-only fashion tip, with instance id 0 and m_template_id.
                    Singleton<sdUICharacter>.Instance.ShowTip(TipType.Fashion, 0, false, true, panelType, m_template_id);
                    return;
                }
			}
			
			return;
        }

        else if (panelType == PanelType.Panel_ItemMake && index == 0)
        {
            return;
        }
        else if (panelType == PanelType.Panel_RoleTipItem)
        {
            // Role tip items show the role fashion tip for class 4 and the item tip otherwise;
            // itemId 0 shows nothing.
            if (itemId != 0)
            {
                sdGameItem tempItem = Singleton<sdGameItemMgr>.Instance.GetRoleTipItem(itemId);
                if (tempItem != null && tempItem.itemClass == 4)
                {
                    Singleton<sdUICharacter>.Instance.ShowTip(TipType.RoleTipFashion, itemId, 0);
                }
                else
                {
                    Singleton<sdUICharacter>.Instance.ShowTip(TipType.Item, itemId, 0);
                }
            }
            return;
        }

        if (isPet)
        {
			sdItemProperty petInfo = null;

            if (item == null)
            {
				// Uses the same template resolution as above, and passes the template's Expend
				// value, the value SetInfo uses to fetch the pet template.
				petInfo = sdConfDataMgr.Instance().GetItemById((int)itemId);
            }
            else
            {
				petInfo = sdConfDataMgr.Instance().GetItemById(item.templateID);
            }
			Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(null ,(uint)petInfo.Expend, 0, 1, 0);
        }
		else if (item != null)
        {
            //修复符文从bag打开tips方式不同问题
            if (item.itemClass == 3 && item.iRealSpell == 1)
            {
                Singleton<sdUICharacter>.Instance.ShowTip(TipType.Fuwen, itemId, false, false);
            }
            else
            {
                if (item.itemClass == 4)
                {
                    Singleton<sdUICharacter>.Instance.lastFashionUid = fashionUid;
                    Singleton<sdUICharacter>.Instance.lastfashionPos = fashionPos;
                    CollectingBookUI collWnd = UIMgr.Get<CollectingBookUI>(eUI.COLLECTING_BOOK);
                    // An open collecting book window takes priority over the normal fashion tip.
                    if (collWnd && collWnd.gameObject.activeSelf)
                    {
                        Singleton<sdUICharacter>.Instance.ShowTip(TipType.CollectingBook, itemId, false, true, panelType, m_template_id);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.ShowTip(TipType.Fashion, itemId, false, true, panelType, m_template_id);
                    }
                }
                else
                {
                    // The fourth argument is true only for the bag, equip and item make panels.
                    Singleton<sdUICharacter>.Instance.ShowTip(TipType.Item, itemId, false, (panelType == PanelType.Panel_Bag || panelType == PanelType.Panel_Equip || panelType == PanelType.Panel_ItemMake), panelType, m_template_id);
                }
            }
        }
  
		else
		{
			// Owned-nothing path: the tip type depends only on the config entry's Class and
			// IntExtra2.
			if(itemInfo.Class == 3 && itemInfo.IntExtra2 == 1)
			{
				Singleton<sdUICharacter>.Instance.ShowTip(TipType.FuwenSimple, itemId, false, false);
			}
			else if(itemInfo.Class == 4)
			{
                Singleton<sdUICharacter>.Instance.lastFashionUid = fashionUid;
                Singleton<sdUICharacter>.Instance.lastfashionPos = fashionPos;
				GameObject wndRole = Singleton<sdUICharacter>.Instance.GetRoleWnd();
				GameObject wndTreasureResult = Singleton<sdUICharacter>.Instance.GetTreasureResultWnd();
                CollectingBookUI collWnd = UIMgr.Get<CollectingBookUI>(eUI.COLLECTING_BOOK);
                // Checked in order: an open collecting book, then a missing or hidden role window,
                // then an active treasure result window over an active role window; each of the
                // first three gives a collecting book or gacha tip, and the fashion tip is the
                // last fallback.
                if (collWnd && collWnd.gameObject.activeSelf)
				{
					Singleton<sdUICharacter>.Instance.ShowTip(TipType.CollectingBook, itemId, false, true, panelType, m_template_id);
				}
                else if (wndRole == null || !wndRole.activeSelf)
                {
                    Singleton<sdUICharacter>.Instance.ShowTip(TipType.GachaFashion, itemId, false, true, panelType, m_template_id);
                }
                else if (wndTreasureResult != null && wndRole != null && wndTreasureResult.activeSelf && wndRole.activeSelf && null == item)
				{
                    Singleton<sdUICharacter>.Instance.ShowTip(TipType.GachaFashion, itemId, false, true, panelType, m_template_id);
				}
				else
				{
					Singleton<sdUICharacter>.Instance.ShowTip(TipType.Fashion, itemId, false, true, panelType, m_template_id);
				}
			}
			else
			{
			    // Template tip; its fourth argument is true for the bag, equip, item make and
			    // activity panels.
			    Singleton<sdUICharacter>.Instance.ShowTip(TipType.TempItem, itemId, false, 
			                                              (panelType == PanelType.Panel_Bag 
			     || panelType == PanelType.Panel_Equip 
			                                              || panelType == PanelType.Panel_ItemMake 
			                                              || panelType == PanelType.Panel_Activity
			                                              ));
		    }
		}
		// After the tip, clicking a bag item marks it read under each active tab. The tab's red
		// tip is hidden once a rescan finds no item still new. The second GetAllItem argument
		// differs per tab and the first stays 1.
		if (panelType == PanelType.Panel_Bag && item != null)
		{
			sdRoleWnd roleWndCom = Singleton<sdUICharacter>.Instance.GetRoleWnd().GetComponent<sdRoleWnd>();
			if (roleWndCom != null)
			{
				// 如果当前是道具分类界面，则该道具程式为已读道具
				if(roleWndCom.otherBtn.isActive)
				{
					item.isNew = false;
					
					if(newFlag != null)
					{
						newFlag.gameObject.SetActive(false);
					}
					
					//生成界面上新道具提示
					bool isHaveNewItem = false;
					Hashtable itemHT = Singleton<sdGameItemMgr>.Instance.GetAllItem(1, 2);
					foreach (DictionaryEntry pair in itemHT)
					{
						sdGameItem sgItem = pair.Value as sdGameItem;
						// Entries are cast with as, and each one is expected to be an sdGameItem.
						if (sgItem.isNew)
						{
							isHaveNewItem = true;
							break;
						}
					}
					
					if (!isHaveNewItem)
					{
						roleWndCom.otherBtn.HideRedTip();
					}
				}

				// 符文
				if(roleWndCom.gemBtn.isActive)
				{
					item.isNew = false;
					
					if(newFlag != null)
					{
						newFlag.gameObject.SetActive(false);
					}

                    bool isHaveNewItem = false;
					Hashtable itemHT = Singleton<sdGameItemMgr>.Instance.GetAllItem(1, 0);
					foreach (DictionaryEntry pair in itemHT)
					{
						sdGameItem sgItem = pair.Value as sdGameItem;
						if (sgItem.isNew)
						{
							isHaveNewItem = true;
							break;
						}
					}

					if (!isHaveNewItem)
					{
						roleWndCom.gemBtn.HideRedTip();
					}
				}

				// 消耗品
				if(roleWndCom.useBtn.isActive)
				{
					item.isNew = false;
					
					if(newFlag != null)
					{
						newFlag.gameObject.SetActive(false);
					}

                    bool isHaveNewItem = false;
					Hashtable itemHT = Singleton<sdGameItemMgr>.Instance.GetAllItem(1, -1);
					foreach (DictionaryEntry pair in itemHT)
					{
						sdGameItem sgItem = pair.Value as sdGameItem;
						if (sgItem.isNew)
						{
							isHaveNewItem = true;
							break;
						}
					}
					
					if (!isHaveNewItem)
					{
						roleWndCom.useBtn.HideRedTip();
					}
				}
			}
		}

        // Same read-marking as the bag block, but the rescans pass 7 as the first GetAllItem
        // argument.
        if (panelType == PanelType.Panel_FBag && item != null)
        {
            GameObject wndRole = Singleton<sdUICharacter>.Instance.GetRoleWnd();
            if (wndRole != null)
            {
                sdRoleWnd roleWndCom = wndRole.GetComponent<sdRoleWnd>();
                if (roleWndCom != null)
                {
                    // 如果当前是道具分类界面，则该道具程式为已读道具
                    if (roleWndCom.otherBtn.isActive)
                    {
                        item.isNew = false;

                        if(newFlag != null)
                        {
                            newFlag.gameObject.SetActive(false);
                        }

                        //生成界面上新道具提示
                        bool isHaveNewItem = false;
                        Hashtable itemHT = Singleton<sdGameItemMgr>.Instance.GetAllItem(7, 2);
                        foreach (DictionaryEntry pair in itemHT)
                        {
                            sdGameItem sgItem = pair.Value as sdGameItem;
                            if (sgItem.isNew)
                            {
                                isHaveNewItem = true;
                                break;
                            }
                        }

                        if (!isHaveNewItem)
                        {
                            roleWndCom.otherBtn.HideRedTip();
                        }
                    }

                    // 符文
                    if (roleWndCom.gemBtn.isActive)
                    {
                        item.isNew = false;

                        if(newFlag != null)
                        {
                            newFlag.gameObject.SetActive(false);
                        }

                        bool isHaveNewItem = false;
                        Hashtable itemHT = Singleton<sdGameItemMgr>.Instance.GetAllItem(7, 0);
                        foreach (DictionaryEntry pair in itemHT)
                        {
                            sdGameItem sgItem = pair.Value as sdGameItem;
                            if (sgItem.isNew)
                            {
                                isHaveNewItem = true;
                                break;
                            }
                        }

                        if (!isHaveNewItem)
                        {
                            roleWndCom.gemBtn.HideRedTip();
                        }
                    }

                    // 消耗品
                    if (roleWndCom.useBtn.isActive)
                    {
                        item.isNew = false;

                        if(newFlag != null)
                        {
                            newFlag.gameObject.SetActive(false);
                        }

                        bool isHaveNewItem = false;
                        Hashtable itemHT = Singleton<sdGameItemMgr>.Instance.GetAllItem(7, -1);
                        foreach (DictionaryEntry pair in itemHT)
                        {
                            sdGameItem sgItem = pair.Value as sdGameItem;
                            if (sgItem.isNew)
                            {
                                isHaveNewItem = true;
                                break;
                            }
                        }

                        if (!isHaveNewItem)
                        {
                            roleWndCom.useBtn.HideRedTip();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows a template with no instance: itemId becomes 0, so OnClick falls back to m_template_id.
    /// The white tint undoes the gray from Set_not_in_my_bag. Stars, count and the effect's enabled
    /// state are left as they were.
    /// </summary>
    public void SetInfo_by_Tid(int _template_id, PanelType _panel_type = PanelType.Panel_FBag)
    {
        itemId = 0;
        m_template_id = _template_id;
        sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(_template_id);
        if (itemInfo == null)
        {
            return;
        }
        if (icon != null)
        {
            sdConfDataMgr.Instance().LoadItemAtlas(itemInfo.IconID, OnSetAtlas);
            icon.color = Color.white;
            icon.spriteName = itemInfo.IconPath;
        }
        if (quility != null)
        {
            quility.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(itemInfo.Quility);
        }

        if (newquility != null)
        {
            int temp = EyeGlobal.GetCrystalLevel(itemInfo);
            newquility.spriteName = sdConfDataMgr.Instance().GetNewItemQuilityBorder(temp);
        }

        if (quilityEffect != null)
        {
            quilityEffect.spriteName = sdConfDataMgr.Instance().GetItemQuilityEffect(itemInfo.Quility);
        }

        if (petBorder != null)
        {
            petBorder.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Like SetInfo_by_Tid, but grays the icon and passes fixed arguments to the border and effect
    /// getters (1, 0 and 1) instead of values from the template.
    /// </summary>
    public void Set_not_in_my_bag(int _template_id, PanelType _panel_type = PanelType.Panel_FBag)
    {
        itemId = 0;
        m_template_id = _template_id;
        sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(_template_id);
        if (itemInfo == null)
        {
            return;
        }
        if (icon != null)
        {
            sdConfDataMgr.Instance().LoadItemAtlas(itemInfo.IconID, OnSetAtlas);
			icon.color = Color.gray;
            icon.spriteName = itemInfo.IconPath;
        }
        if (quility != null)
        {
			quility.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(1);
        }

        if (newquility != null)
        {
            newquility.spriteName = sdConfDataMgr.Instance().GetNewItemQuilityBorder(0);
        }

        if (quilityEffect != null)
        {
			quilityEffect.spriteName = sdConfDataMgr.Instance().GetItemQuilityEffect(1);
        }

        if (petBorder != null)
        {
            petBorder.gameObject.SetActive(false);
        }
    }
    public void SetInfo(ulong id, int num, int _extraMoney)
    {
        SetInfo(id);
        SetCountNum(num, _extraMoney);

    }

    /// <summary>
    /// Replaces the label text. A positive extra is appended on a new line as a green NGUI color
    /// tag holding "(+" plus the formatted extra. Zero or a negative extra adds nothing.
    /// </summary>
    public void SetCountNum(int num, int _extraMoney = 0)
    {
        count.text = EyeGlobal.GetToTenThousand(num);
        // 加速卡或者会员重新计算收益后比以前高出多少
        if (_extraMoney > 0)
        {
            string incomeExtra = "\n["
                 + sdConfDataMgr.Instance().GetColorHex(Color.green)
                 + "](+" + EyeGlobal.GetToTenThousand(_extraMoney) + ")";
            count.text += incomeExtra;
        }
    }

    /// <summary>
    /// SetInfo runs first and may clear the label. On the item make panel the owned count comes
    /// from GetItemCount with id used as a template id. Example: 3 owned of 5 needed gives
    /// "[red]3/[white]5". With id 0 it returns early, so countNum is not updated.
    /// </summary>
    public void SetInfo(ulong id, int num)
    {
        this.SetInfo(id);
        if (panelType == PanelType.Panel_ItemMake)
        {
            if (0 == id)
            {
                return;
            }

            int numNow = Singleton<sdGameItemMgr>.Instance.GetItemCount((int)id);
            Color numColor;
            if (numNow < num)
            {
				numColor = Color.red;
            }
            else
            {
				numColor = Color.green;
			}
            count.GetComponent<UILabel>().text = string.Format("[{0}]{1}/[{2}]{3}",
                                                            sdConfDataMgr.Instance().GetColorHex(numColor), numNow,
                                                             sdConfDataMgr.Instance().GetColorHex(Color.white), num);
        }
        else if (panelType == PanelType.Panel_PVPRankReward)
        {
            count.text = num.ToString();
        }
        else
        {
            SetCountNum(num, 0);
        }

        this.countNum = num;
    }

    /// <summary>
    /// btn_minus must be assigned. With a selection the label shows "selected/total", with the
    /// selected part green; with no selection it shows only the total in white.
    /// </summary>
    public void SetInfo_DisplaySelectCount(ulong id, int totcount, int selcount,bool btnminus)
    {
        enable_btnminus = btnminus;
        btn_minus.SetActive(enable_btnminus);

        this.SetInfo(id);
        if (0 == id)
        {
            return;
        }

        itemId = id;

        Color numColor = new Color();
        if (totcount < selcount)
        {
            numColor = Color.red;
        }
        else
        {
            numColor = Color.green;
        }

        if (selcount > 0)
        {
            count.GetComponent<UILabel>().text = string.Format("[{0}]{1}/[{2}]{3}",
                                                                sdConfDataMgr.Instance().GetColorHex(Color.green), selcount,
                                                                     sdConfDataMgr.Instance().GetColorHex(Color.white), totcount);
        }
        else
        {
            count.GetComponent<UILabel>().text = string.Format("[{0}]{1}",
                                                                sdConfDataMgr.Instance().GetColorHex(Color.white),totcount);
        }

    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Deactivates the whole label object. SetResultItemInfo activates it again; SetInfo(ulong)
    /// does not.
    /// </summary>
    public void HideCount()
    {
        if (null != this.count)
        {
            NGUITools.SetActive(this.count.gameObject, false);
        }
    }

	/// <summary>
	/// Core display routine; the other SetInfo variants call it before changing the count label.
	/// Repeated SetInfo(0) calls on a slot that is already empty return here without touching any
	/// sprite.
	/// </summary>
	public void SetInfo(ulong id)
	{
        if (id == 0 && itemId == id)
        {
            return;
        }
		fashionUid = 0;
        itemId = id;
        m_template_id = 0;
		itemIdForDebug = (int)id;
        sdGameItem item = null;
        // Id 0 skips the lookup, so the template fallback below also fails and the slot is
        // blanked.
        if (id != 0)
        {
            if (panelType == PanelType.Panel_RoleTipItem)
            {
                item = Singleton<sdGameItemMgr>.Instance.GetRoleTipItem(id);
            }
            else
            {
                item = Singleton<sdGameItemMgr>.Instance.getItem(id);
            }
        }

        if (quilityEffect == null)
        {
            CreateQuilityEffect();
        }

		if (newFlag != null)
		{
		    // The new marker is shown only on the bag panel.
		    bool isNew = item != null && item.isNew && (panelType == PanelType.Panel_Bag);

		    newFlag.gameObject.SetActive(isNew);
		}
	
		if (update != null)
		{
			// The upgrade marker needs a formula item that has its materials, a required level at
			// or below the player's level, and an equip or fashion equip panel.
			bool isUpdate = (item != null && item.isFormulaItem 
			                 && item.hasMaterial 
			                 && item.makeItemLv <= Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level
			                 && (panelType == PanelType.Panel_Equip 
			    || panelType == PanelType.Panel_FEquip)
			                 );

			update.gameObject.SetActive(isUpdate);
		}
		
		if (petBorder != null)
		{
			petBorder.gameObject.SetActive(false);
		}

        // Cleared on every call and refilled only in the pet branch at the end.
        if (grade != null) { grade.spriteName = string.Empty; }
        if (element != null) { element.spriteName = string.Empty; }

		int lv = 0;
		int itemNum = 0;
        sdItemProperty itemInfo = null;

		if(item != null)
		{
			lv = item.upLevel;
			itemNum = item.count;
            itemInfo = sdConfDataMgr.Instance().GetItemById(item.templateID);
			m_template_id = item.templateID;
		}
		else 
		{
            // Without an instance, id is tried as a template id. A value above int.MaxValue wraps
            // on the int cast.
            itemInfo = sdConfDataMgr.Instance().GetItemById((int)id);
            if (itemInfo != null)
			{
				m_template_id = itemInfo.ID;
			}
		}

        // No config entry means an empty slot: every visual is hidden or emptied. Depths are not
        // restacked and isPet keeps its previous value.
        if (null == itemInfo)
        {
            if (icon.enabled)
            {
                icon.enabled = false;
            }

            if (quility.enabled)
            {
                quility.enabled = false;
            }

            if (quilityEffect.enabled)
            {
                quilityEffect.enabled = false;
            }

            for (int i = 0; i < starList.Length; i++)
            {
                if (starList[i].enabled)
                {
                    starList[i].enabled = false;
                }
            }

            count.text = string.Empty;

            if (petBorder != null)
            {
                petBorder.gameObject.SetActive(false);
            }

            if (up != null)
            {
                up.text = string.Empty;
            }
            if (name != null)
            {
                name.text = string.Empty;
            }
            return;
        }
		// The item make panel leaves name and up untouched here; its count is written by
		// SetInfo(ulong, int).
		if(PanelType.Panel_ItemMake == panelType)
		{
		    
		}
		else if (PanelType.Panel_GemSet == panelType)
        {
            if (0 < index)
            {
                // A maxLineCount of 0 lets the NGUI label grow to as many lines as the text needs.
                name.maxLineCount = 0;

                string substat = itemInfo.ShowName + "\n";
                substat += string.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(Color.green));

                // Lines follow Hashtable order, with no newline after the last. Example with two
                // entries valued 10 and 5: name, newline, green tag, first label "+10", newline,
                // second label "+5".
                Hashtable property = sdConfDataMgr.Instance().GetGemProperty((int)id);
                int count = 0;
                int ListCount = property.Count;
                foreach (DictionaryEntry p in property)
                {
                    substat += sdConfDataMgr.Instance().GetShowStr(p.Key.ToString());
                    substat += "+";
                    substat += p.Value;
                    count++;
                    if (count < ListCount)
                    {
                        substat += "\n";
                    }
                }

                name.text = substat;
            }
            else
            {
                // This branch and the item select branch read item.quility, so they expect an
                // inventory instance rather than a template-only id.
                if (name != null)
                {
                    name.text = string.Format("[{0}]{1}",
                                          sdConfDataMgr.Instance().GetColorHex(
                                          sdConfDataMgr.Instance().GetItemQuilityColor(item.quility)), itemInfo.ShowName);
                }
            }
        }
        else if (PanelType.Panel_ItemSelect == panelType)
        {
            if (name != null)
            {
                name.text = string.Format("[{0}]{1}",
                                          sdConfDataMgr.Instance().GetColorHex(
                                          sdConfDataMgr.Instance().GetItemQuilityColor(item.quility)), itemInfo.ShowName);
            }
        }
        else if (PanelType.Panel_ExchangeItem == panelType)
        {
            if (this.btn_minus != null)
            {
                this.btn_minus.SetActive(this.enable_btnminus);
            }
        }

		sdConfDataMgr.Instance().LoadItemAtlas(itemInfo.IconID,OnSetAtlas);
		icon.spriteName = itemInfo.IconPath;
        icon.enabled = true;

        int quilityType = itemInfo.Quility;
        
		quility.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(quilityType);
        quility.enabled = true;

        if (newquility != null)
        {
            int temp = EyeGlobal.GetCrystalLevel(itemInfo);
            newquility.spriteName = sdConfDataMgr.Instance().GetNewItemQuilityBorder(temp);
            newquility.enabled = true;
        }

        quilityEffect.spriteName = sdConfDataMgr.Instance().GetItemQuilityEffect(quilityType);
        // The effect sprite name is always set, but the effect is visible only for class 4.
        if (itemInfo.Class == 4)
		{
			quilityEffect.enabled = true;
		}
		else
		{
            quilityEffect.enabled = false;
        }

        UpdateIconDepth();

        //设置星级
        int j = 0;
        bool bIsGear = false;

        // Only classes 0, 1 and 2 count as gear; they get stars and a level label.
        if (
            itemInfo.Class == 0 ||
            itemInfo.Class == 1 ||
            itemInfo.Class == 2)
        {
            bIsGear = true;
        }

        // j counts up with i, so the first quilityType slots light up. Example: Quility 3 lights
        // stars 0 to 2 and turns off 3 and 4; a value above 5 lights all five.
        for (int i = 0; i < starList.Length; i++)
        {
            if (j++ < quilityType && bIsGear)
            {
                if (!starList[i].enabled)
                {
                    starList[i].enabled = true;
                }
            }
            else
            {
                if (starList[i] != null && starList[i].enabled)
                {
                    starList[i].enabled = false;
                }
            }
        }

        ////强化界面要求显示居中
        if (starList.Length > 0 && starList[0] != null)
        {
            Vector3 _temp = starList[0].transform.parent.transform.localPosition;
            _temp.x = (quilityType - 1)*-10;
            starList[0].transform.parent.transform.localPosition = _temp;
        }

        //RoleTip界面需要隐藏星级
        if (panelType == PanelType.Panel_RoleTipItem)
        {
            for (int i = 0; i < starList.Length; i++)
            {
                if (starList[i] != null)
                {
                    starList[i].gameObject.SetActive(false);
                }
            }
        }
        // Lists raw property keys with "+value", one per line; this also relies on item being an
        // instance.
        if (panelType == PanelType.Panel_ItemSelect)
        {
            up.maxLineCount = 0;
            string substat = string.Empty;

            Hashtable property = sdConfDataMgr.Instance().GetProperty(item.templateID);

            int count = 0;
            int ListCount = property.Count;
            foreach (DictionaryEntry p in property)
            {
                substat += p.Key;
                substat += "+";
                substat += p.Value;
                count++;
                if (count < ListCount)
                {
                    substat += "\n";
                }
            }

            up.text = substat;
        }

        // Gear shows "Lv." plus the upgrade level. Gems show any positive count; other items show
        // a count only above 1. Example: a stack of 1 shows "1" for a gem and nothing otherwise.
        // Non-gear without an instance keeps the old text.
        if (bIsGear)
        {
			count.text = string.Format("Lv.{0}", lv);
		}
		else if (item != null)
		{
			// 符文
			if(item.isGem)
			{
                count.text = itemNum > 0 ? itemNum.ToString() : string.Empty;
            }
			else
			{
				count.text = itemNum > 1 ? itemNum.ToString() : string.Empty;
			}
		}

        isPet = false;

        if (element != null)
        {
            element.enabled = false;
        }

		// Class 101: SubClass 2 shows the pet border, SubClass 1 marks a pet for OnClick. Expend
		// is cast to uint as the pet template id, and a missing template leaves grade and element
		// empty.
		if (itemInfo.Class == 101)
        {
			if (itemInfo.SubClass == 2)
            {
                if (petBorder != null)
                {
                    petBorder.gameObject.SetActive(true);
                }
			}
			else if (itemInfo.SubClass == 1)
            {
                isPet = true;
            }

			sdPetProperty petInfo = sdConfDataMgr.Instance().GetPetTemplate((uint)itemInfo.Expend);
			if (null == petInfo)
            {
                return;
            }

            if (grade != null)
            {
				grade.spriteName = sdConfDataMgr.Instance().Get_pet_grade_sprite_id((int)petInfo.Grade);
            }

            if (element != null)
            {
				element.spriteName = petInfo.get_element_sprite_name(1);
            }
        }
    }

    //设置服务器源数据
    private int serverIndex;
    private int UI_index;
    public void SetServerIndex(int serverIndex, int UI_index)
    {
        this.serverIndex = serverIndex;
        this.UI_index = UI_index;
    }
    //再抽一次 按钮触发
    public void OnClickPickAgain()
    {
        Debug.Log(string.Format("OnClickPickAgain ID:{0}, count:{1}", m_template_id, countNum));

        GameObject magicObj = Singleton<sdMallManager>.Instance.m_magicTowerPanel;
        if (null != magicObj)
        {
            MagicTowerPanel comp = magicObj.GetComponent<MagicTowerPanel>();
            if (null != comp)
            {
                comp.ShowPickAgain(m_template_id, countNum, serverIndex, UI_index);
            }
        }
    }

    /// <summary>
    /// Shows a config entry directly with a fixed level label and sets itemId to 0. A null entry
    /// blanks the slot for the flashing state. Unlike SetInfo, it leaves stars, grade and name as
    /// they were.
    /// </summary>
    public void SetResultItemInfo(sdItemProperty item, int lv)
    {
        itemId = 0;

        if (quilityEffect == null)
        {
            CreateQuilityEffect();
        }

        int itemRealLv = lv;

        if (item == null)
        {
            // 闪烁状态。设置一定为null
            if (icon.enabled)
            {
                icon.enabled = false;
            }

            if (quility.enabled)
            {
                quility.enabled = false;
            }

            if (quilityEffect.enabled)
            {
                quilityEffect.enabled = false;
            }

            for (int i = 0; i < starList.Length; i++)
            {
                if (starList[i].enabled)
                {
                    starList[i].enabled = false;
                }
            }
            count.text = string.Empty;

            if (name != null)
            {
                name.text = string.Empty;
            }
            return;
        }
        
		sdConfDataMgr.Instance().LoadItemAtlas(item.IconID,OnSetAtlas);
		icon.spriteName = item.IconPath;
        icon.enabled = true;

        int quilityType = item.Quility;
        
		quility.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(quilityType);
        quility.enabled = true;

        if (newquility != null)
        {
            int temp = EyeGlobal.GetCrystalLevel(item);
            newquility.spriteName = sdConfDataMgr.Instance().GetNewItemQuilityBorder(temp);
            newquility.enabled = true;
        }

        quilityEffect.spriteName = sdConfDataMgr.Instance().GetItemQuilityEffect(quilityType);
        if (item.Class == 4)
        {
            quilityEffect.enabled = true;
        }
        else
        {
            quilityEffect.enabled = false;
        }

        UpdateIconDepth();

        count.text = string.Format("Lv.{0}", itemRealLv);

        // The label object is reactivated here in case HideCount deactivated it earlier.
        count.gameObject.SetActive(true);
    }

    /// <summary>
    /// 物品播放完出现动画后调用
    /// </summary>
    public void OnFinished_scale_tween()
    {
        // 播出音效
        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/get_item.wav");
    }
}
