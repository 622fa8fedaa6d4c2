/*
 * Fills one source entry from a config hashtable with an icon, a name and a description, and
 * decides whether the player may go to that source. On click, it hides the open windows and shows
 * the matching UI. SetInfo is the entry point and sets m_bCanClick in one of two ways. Type 1 uses
 * a level-validity check. Other types go through CheckSource, which tests either an
 * activity-center open level or a named system lock. OnClick switches on the same type number, so
 * both switches must agree on what each number means. For type 1, the OnLoadAtlas callback also
 * sizes the level picture.
 */
using UnityEngine;

public class sditemsourceicon : MonoBehaviour
{
    //===============================================================成员变量
    private int m_iType;//标签 对应配置表
    /// <summary>
    /// Set by SetInfo or CheckSource. OnClick opens the destination only when this is true and
    /// otherwise shows a localized message line.
    /// </summary>
    private bool m_bCanClick;
    /// <summary>
    /// For type 1 this is a level ID. The map is ID / 1000, the picture index is (ID % 1000) / 10,
    /// and the difficulty is ID % 10. For example, 12065 gives map 12, picture index 6 and
    /// difficulty 5.
    /// </summary>
    private int m_iData;//准备显示的信息 最好是 ID
    private string m_strName = string.Empty;
    private string m_strDesc1 = string.Empty;
    private string m_strDesc2 = string.Empty;

    /// <summary>
    /// The raw "data" value from SetInfo. A boxed int is treated as an activity-center ID; anything
    /// else is passed by ToString to the system-lock check.
    /// </summary>
    private object m_Info;
    /// <summary>
    /// Activity ID that CheckAct copies from the matching activity-center entry, and that types 3
    /// and 4 use in OnClick. It stays 0 when CheckAct has not run or found no entry.
    /// </summary>
    private int iActItemID;

    //=============================================================成员函数
    //显示世界地图
    private void ShowWorldMap()
    {
        // For 12065, this writes difficulty 5 into map 12's battle info, then opens the
        // level-prepare window with the full ID.
        int iMapID = m_iData / 1000;
	    Singleton<sdUICharacter>.Instance.iLastCampaignID = iMapID;
        sdLevelInfo.battleInfos[sdLevelInfo.BattleInfoID(iMapID)].difficulty = m_iData % 10;
        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(m_iData);
    }

    private void OnClick()
    {
        // Clicks on an inactive object are ignored.
        if (!this.gameObject.activeSelf)
        {
            return;
        }
        // In every case, a clickable entry closes all windows and then opens its destination.
        // Otherwise a message line with that type's localized text is shown.
        switch (m_iType)
        {
            case 1:
                if (m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    ShowWorldMap();
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5257"));
                }
                break;
            case 2:
                if (m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.PARTY_DUNGEON);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5848"));
                }
                break;
            case 3:
                if (m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.DAILY_DUNGEON);
					// iActItemID is set only by CheckAct, which SetInfo reaches for types 2 to 11
					// through the level-checked CheckSource.
					sdUIActCard.OnClickActCard(iActItemID);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5849"));
                }
                break;
            case 4:
                if (m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.DAILY_DUNGEON);
					sdUIActCard.OnClickActCard(iActItemID);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5850"));
                }
                break;
            case 5:
                if (m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.PVP_HERO);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5851"));
                }
                break;
            case 6:
                if (m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.PVP_HERO);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5852"));
                }
                break;
            case 7:
                if (m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.RAID);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5853"));
                }
                break;
            case 8:
                   if (m_bCanClick)
                   {
                       Singleton<sdUICharacter>.Instance.HideAllWnd();
                       UIMgr.Show(eUI.STORE);
                   }
                   else
                   {
					   Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5854"));
                   }
                break;
            case 9:
                if(m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.STORE);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5855"));
                }
                break;
            case 10:
                if (m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.STORE);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5856"));
                }
                break;
            case 11:
                if (m_bCanClick)
                {
                    // When the VIP level is below the requirement, an OK/Cancel message built from
                    // four show strings and the role-level value is shown, and no window is
                    // closed.
                    if (Singleton<sdGlobalDatabase>.Instance.mainChar.VipLevel < Singleton<sdMysteryShopMgr>.Instance.openNeedVipLevel)
                    {
					Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("mysteryshop1") + sdConfDataMgr.Instance().GetShowStr("mysteryshop2") + Singleton<sdMysteryShopMgr>.Instance.openNeedRoleLevel + sdConfDataMgr.Instance().GetShowStr("mysteryshop3") + sdConfDataMgr.Instance().GetShowStr("mysteryshop4"), null);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.HideAllWnd();
                        UIMgr.Show(eUI.STORE);
                    }
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5857"));
                }
                break;
            case 12:
                if (m_bCanClick)
                {
                    //抽宠界面 没有做成功 所以不检测
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.GACHA_PET);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("192"));
                }
                break;
            case 13:
                if (m_bCanClick)
                {
                    // When the lock check reports locked, this returns before any window is
                    // hidden.
                    if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("Lottery_Avatar"))
                    {
                        return;
                    }
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.GACHA_AVATAR);
                }
                else
                {
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("192"));
                }
                break;
            case 14:
                if (m_bCanClick)
                {
                    Singleton<sdUICharacter>.Instance.HideAllWnd();
                    UIMgr.Show(eUI.STORE);
                }
                else
                {
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5858"));
                }
                break;

            default:
			    // Types outside 1 to 14 only log an error.
			    Debug.LogError("Not defined item source type =" + m_iType);
                break;
        }
    }


    /// <summary>
    /// 加载回调
    /// </summary>
    private void OnLoadAtlas(ResLoadParams res ,Object obj)
    {
        // A failed load leaves the icon's atlas and size untouched.
        if (obj == null)
        {
            return;
        }
        UIAtlas oAtlas = obj as UIAtlas;
        this.transform.FindChild("icon").GetComponent<UISprite>().atlas = oAtlas;
        int iW = 100;
        int iH = 100;

        // The world map table must hold an sdHashtable for iMapID with b6w and b6h entries;
        // otherwise the lookups or the int unboxing below fail.
        sdHashtable dicMap = sdConfDataMgr.Instance().GetTable("worldmappath");
        int iMapID = m_iData / 1000;
        int iLevel = m_iData % 1000;
        int iIndex = iLevel / 10;

        sdHashtable dicLevel = dicMap[iMapID] as sdHashtable;
        iW = (int)dicLevel["b6w"];
        iH = (int)dicLevel["b6h"];

        // Only picture index 6 gets an aspect-fitted size, and only if its sprite exists in the
        // atlas. For example, b6w 200 and b6h 100 give width 100 and height 50, while b6w 80 and
        // b6h 100 give height 100 and width 80. Every other index gets a fixed 85 by 85.
        if (6 == iIndex)
        {

            if (null != oAtlas)
            {
                UISpriteData pObj = oAtlas.GetSprite("P" + dicLevel["b" + iIndex]);
                if (null != pObj)
                {
                    if (iH >= iW)
                    {
                        float fGap = ((float)iW) / iH * 100.0f;
                        this.transform.FindChild("icon").GetComponent<UISprite>().height = 100;
                        this.transform.FindChild("icon").GetComponent<UISprite>().width = (int)fGap;
                    }
                    else
                    {
                        float fGap = ((float)iH) / iW * 100;
                        this.transform.FindChild("icon").GetComponent<UISprite>().height = (int)fGap;
                        this.transform.FindChild("icon").GetComponent<UISprite>().width = 100;
                    }
                }
            }

        }
        else
        {
            this.transform.FindChild("icon").GetComponent<UISprite>().height = 85;
            this.transform.FindChild("icon").GetComponent<UISprite>().width = 85;
        }

    }

    private void CheckSource(bool isLevelCheck = true)
    {
        int iId = 0;
        // Only a boxed int counts as an ID, so a string such as "5" goes to the system-lock
        // branch.
        if (IsNum(m_Info, out iId))
        {
            string msg = string.Empty;
            if (isLevelCheck)
            {
                m_bCanClick = CheckAct(iId, out msg);
            }
            else
            {
                // With the level check skipped, any int data makes the entry clickable.
                m_bCanClick = true;
            }
            
        }
        else
        {
            int iSubType = 0;
            // Non-int data names a locked system, and the entry is clickable only when that system
            // is unlocked.
            bool Locked = Singleton<sdSystemMgr>.Instance.IsCheckSystemLock_Single(m_Info.ToString(), null, ref iSubType);
            m_bCanClick = !Locked;
        }

        if (m_bCanClick)
        {
            this.transform.FindChild("txtName").GetComponent<UILabel>().text = m_strName;
			this.transform.FindChild("txtClick").GetComponent<UILabel>().text = sdConfDataMgr.Instance().GetShowStr("ClickToGo");
        }
        else
        {
			// A locked entry shows its name in NGUI color tags with the "NoOpen" show string
			// appended, and its click hint is emptied.
			this.transform.FindChild("txtName").GetComponent<UILabel>().text = "[FFDFB0]" + m_strName + "[FF0000]  " + sdConfDataMgr.Instance().GetShowStr("NoOpen");
            this.transform.FindChild("txtClick").GetComponent<UILabel>().text = string.Empty;
        }
        this.transform.FindChild("txtDesc").GetComponent<UILabel>().text = "[FFFFFF]" + m_strDesc1;
    }

    private bool IsNum(object info, out int result)
    {
        result = 0;
        // Only the exact type int passes. A null info throws NullReferenceException here.
        System.Type t = info.GetType();
        if (t != typeof(int))
        {
            return false;
        }
        else
        {
            try
            {
                result = System.Convert.ToInt32(info);
                return true;
            }
            catch (System.Exception ex)
            {
			    Debug.LogError("Exception : " + ex);
                return false;
            }

        }
    }

    private bool CheckAct(int id, out string msg)
    {
		int iCurLevel = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
		System.Collections.Generic.List<ActCenterItem> m_ActDB = sdConfDataMgr.Instance().m_actCenterDB;
		int iID = 0;
        msg = string.Empty;
		// Linear search for the first entry whose iUID equals id. Returns false when none matches,
		// or when the character level is below that entry's open level.
		for (int i = 0; i < m_ActDB.Count; i++)
		{
			ActCenterItem pData = m_ActDB[i];
			iID = pData.iUID;
			if (iID == id)
			{
                    // Recorded before the level test, so an entry that is still locked also sets
                    // the ID.
                    iActItemID = pData.iActID;
					if (iCurLevel < pData.iOpenLevel)
					{
						msg = EyeLocale.GetLocalText("5859");
						return false;
					}
                    else
                    {
					    return true;
                    }
			}
		}
        return false;
    }

    //设置信息
    public void SetInfo(sdHashtable soucreInfo)
    {
        // The hashtable must contain type, data, name, desc1 and desc2, plus icon for every type
        // except 1.
        GetComponent<BoxCollider>().enabled = true;
        m_iType = int.Parse(soucreInfo["type"].ToString());
        m_Info = soucreInfo["data"];
        m_strName = soucreInfo["name"].ToString();
        m_strDesc1 = soucreInfo["desc1"].ToString();
        m_strDesc2 = soucreInfo["desc2"].ToString();
        switch (m_iType)
        {
            case 1://副本
                int iInfoData = int.Parse(soucreInfo["data"].ToString());
                // Labels, icon and m_iData are set only when a level with this ID exists.
                // Otherwise the object is still activated with its previous labels and
                // m_bCanClick.
                foreach (sdLevelProperty property in sdLevelInfo.levelInfos)
                {
                    if (property.ID == iInfoData)
                    {
                        m_iData = iInfoData;
                        
                        int iWorldMap =  iInfoData / 1000;
                        // OnLoadAtlas reads m_iData, which is assigned just above, to pick the
                        // picture size.
                        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/$levelui/LevelUIAtlas.prefab", OnLoadAtlas, new ResLoadParams(), typeof(UIAtlas));

                        // 加载 副本图片
                        sdHashtable dicMap = sdConfDataMgr.Instance().GetTable("worldmappath");
                        sdHashtable dicLevel = dicMap[iWorldMap] as sdHashtable;

                       
                        int iLevel = iInfoData % 1000;
                        int iLevelID = iLevel / 10;
                       // The sprite name is "P" followed by the world map entry "b" plus the
                       // picture index, the same key OnLoadAtlas checks in the atlas.
                       this.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "P" + dicLevel["b" + iLevelID];
                        string strName = soucreInfo["name"].ToString();
                        string strDesc2 = soucreInfo["desc2"].ToString();

                        // Clickability follows sdLevelInfo's validity for this level, and desc2 is
                        // appended to the name label.
                        m_bCanClick  = sdLevelInfo.GetLevelValid(iInfoData);
                        if (m_bCanClick)
                        {
                            this.transform.FindChild("txtName").GetComponent<UILabel>().text = strName + strDesc2;
							this.transform.FindChild("txtClick").GetComponent<UILabel>().text = sdConfDataMgr.Instance().GetShowStr("ClickToGo");
                        }
                        else
                        {
							this.transform.FindChild("txtName").GetComponent<UILabel>().text = "[FFDFB0]" + strName + "[FFFFFF]" + strDesc2 + "[FF0000]  " + sdConfDataMgr.Instance().GetShowStr("NoOpen");
                            this.transform.FindChild("txtClick").GetComponent<UILabel>().text = string.Empty;
                        }
                        this.transform.FindChild("txtDesc").GetComponent<UILabel>().text = "[FFFFFF]" +soucreInfo["desc1"].ToString();
                    }
                }
                break;
            case 2://远征
            case 3://魔域
            case 4://神殿
            case 5://pvp
            case 6://pvp
            case 7://拉特的诅咒
            case 8://商店
            case 9://点券商店
            case 10://点券商店
            case 11://神秘商店
                // Level-checked path: int data is clickable only once the character reaches the
                // activity's open level.
                CheckSource();
                this.transform.FindChild("icon").GetComponent<UISprite>().spriteName = soucreInfo["icon"].ToString();
                break;
            case 12://抽宠
            case 13:
            case 14:
                // No level check: int data is always clickable, and non-int data still goes
                // through the system-lock test.
                CheckSource(false);
                this.transform.FindChild("icon").GetComponent<UISprite>().spriteName = soucreInfo["icon"].ToString();
                break;
            default:
                // Unknown types just fill plain labels and disable the click hint's UILocalize,
                // and m_bCanClick is left as it was.
                GetComponent<BoxCollider>().enabled = true;
                this.transform.FindChild("icon").GetComponent<UISprite>().spriteName = soucreInfo["icon"].ToString();
                this.transform.FindChild("txtName").GetComponent<UILabel>().text = soucreInfo["name"].ToString();
                this.transform.FindChild("txtDesc").GetComponent<UILabel>().text = soucreInfo["desc1"].ToString();
                this.transform.FindChild("txtClick").GetComponent<UILocalize>().active = false;
                break;
        }
        this.gameObject.SetActive(true);
    }
}
