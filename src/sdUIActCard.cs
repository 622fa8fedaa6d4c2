/*
 * Runs one card in an activity list. ReflashCardUI takes a config UID and finds its row in the
 * activity-center table. It fills the icon, the name and a used/total count label, applies the
 * gray tint, and sets either the card's red dot or the PVP-center new-info mark. It also stores a
 * gray type, which OnClick reads to open the activity or show one of three notices. Update keeps
 * the dot of two activity kinds in step with two static flags shared by all cards. The static
 * OnClickActCard maps an activity kind to the window it opens or the request it sends.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdUIActCard : MonoBehaviour
{
	public int index;
	/// <summary>
	/// Holds the table UID passed to ReflashCardUI, which is the value GetActID returns.
	/// </summary>
	private int iActID; //活动ID
	/// <summary>
	/// Holds the row's iActID. Update, the dot rules and OnClickActCard all switch on this value.
	/// </summary>
	private int iActItemID; //EnActID
	/// <summary>
	/// GetIsActive returns this flag, so it reports true when the card is grayed.
	/// </summary>
	private bool m_isGray = true; //是否置灰
	/// <summary>
	/// ReflashCardUI sets 1 or 2 only when the card is grayed, and 3 only when it is not.
	/// </summary>
	private int iGrayType; //解释活动置灰情况 0,表活动实际开启  1,缺的是等级 2,表示活动开启时间未到  3,表示活动达到最大次数
	/// <summary>
	/// Copied from the config row. Update touches the dot only while this is above zero.
	/// </summary>
	private int iCurTimes; //活动当前剩余次数
	public GameObject bg;
	public GameObject card; //活动ID对应的图片精灵
	public GameObject name; //卡片名称
	public GameObject dot; //红点
	public GameObject canplay; //可进行
	public GameObject canplay2; //可进行次数
	/// <summary>
	/// Static, so a single value serves every card. Update reads it for activity kind 1002, and
	/// bChaosBegin for 1006.
	/// </summary>
	public static bool bWorldBossBegin = false;
	public static bool bChaosBegin = false;
	
	public int GetActID()
	{
		return iActID;
	}
	
	public bool GetIsActive()
	{
		return m_isGray;
	}
	 
	// Update is called once per frame
	void Update ()
	{
		if (this.gameObject.activeSelf) {
            // At zero remaining times the dot keeps whatever ReflashCardUI left.
            if (iCurTimes > 0) {
                // Only kinds 1002 and 1006 are driven here, and every other kind keeps the dot
                // ReflashCardUI set.
                switch (iActItemID) {
                    case 1002:
                    {
                        if (bWorldBossBegin) {
                            dot.SetActive(true);
                        } else {
                            dot.SetActive(false);
                        }
                        break;
                    }

                    case 1006:
                    {
                        if (bChaosBegin ) {
                            dot.SetActive(true);
                        } else {
                            dot.SetActive(false);
                        }
                        break;
                    }
                }
            }
        }
	}

	void OnClick()
	{
        sdRoleWndButton sButton = this.gameObject.GetComponent <sdRoleWndButton >();
        // A locked button swallows the click before any gray-type handling.
        if (sButton.mSystemLock) {
            return;
        }

		if(this.gameObject)
		{
			// Type 3 still opens the activity, just as type 0 does. Types 1 and 2 show their own
			// notices, and any other value shows the third one.
			if(iGrayType == 0 || iGrayType == 3)
			{
				OnClickActCard(iActItemID);
			}
			else if(iGrayType == 1)
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5268"), MSGCOLOR.Yellow);
			}
			else if(iGrayType == 2)
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5269"), MSGCOLOR.Yellow);
			}
			else
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5270"), MSGCOLOR.Yellow);
			}
			
			
			
		}

	}

	public void ReflashCardUI(int id, bool _isGray)
	{
		// UID 0 marks an empty slot: state is cleared, the tint follows _isGray, and the card is
		// hidden.
		if(id == 0)
		{
			iActID = 0;
			iActItemID = 0;
			m_isGray = _isGray;
			iGrayType = 0;
			iCurTimes = 0;
			ShowGrayUI();
			this.gameObject.SetActive(false);
			return;
		}
		else
		{
			this.gameObject.SetActive(true);
		}

		// Fields are reset before the lookup. If no row matches, the card stays visible with type
		// 0, no activity kind, no times and the dot off.
		iActID = id;
		iActItemID = 0;
		m_isGray = _isGray;
		iGrayType = 0;
		iCurTimes = 0;
		ShowGrayUI();

        if (dot) {
             dot.SetActive(false);
        }
        
        // The level is read once and compared with each matching row's open level below.
        int level = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;        

        List <ActCenterItem > db = sdConfDataMgr.Instance().m_actCenterDB;
        string strTimeRange = string.Empty;
        int  iActUID = 0;
        // This is a linear scan for the first row whose iUID equals id, and the break at the end
        // stops after that row.
        for (int i = 0; i < db.Count; ++i) {
            ActCenterItem item = db[i];            
            iActUID = item.iUID ;
            if(iActUID == id)
            {
                iActItemID = item.iActID;
                iCurTimes = item.iCurTimes;
                // A grayed card below the open level gets type 1, and a grayed card at or above it
                // gets type 2. For example, level 20 with open level 15 gives 2.
                if(m_isGray)
                {
                    if(level < item.iOpenLevel )
                    {
                        iGrayType = 1;
                    }
                    else
                    {
                        iGrayType = 2;
                    }
                }
                else
                {
                     // Type 3 needs zero current times and a positive max. A row with iMaxTimes 0
                     // therefore stays type 0 even at zero times.
                     if(item.iCurTimes == 0 && item.iMaxTimes > 0)
                    {
                        iGrayType = 3;
                    }
                    
                }
                if(card)
                {
                    card.GetComponent<UISprite>().spriteName = (item.strIcon);
                }
                if(name)
                {
                    name.GetComponent<UILabel>().text = (item.strActName);
                }

                switch(iGrayType)
                {
                    case 0:
                        {
                            strTimeRange = GetTimeString(item);
                            if(name.GetComponent<UILabel>().text == EyeLocale.GetLocalText("3150"))
                            {
                                strTimeRange = string.Empty;
                            }

                            if(canplay)
                            {
                                canplay.SetActive(true);
                            }
                            if(canplay2)
                            {
                                // The label reads current / (bought + max). With 2 current, 1
                                // bought and 5 max it shows 2/6 in green.
                                canplay2.GetComponent<UILabel>().text = item.iCurTimes.ToString() + "/" + (item.iBuyTimes + item.iMaxTimes).ToString();
                                canplay2.GetComponent<UILabel>().color = Color.green;
                                canplay2.SetActive(true);
                            }


                            // The dots of BOSSDW and CHAOS are left to Update. BOSSBIGLEAGUE
                            // raises the PVP-center new-info entry rather than using the card's
                            // dot.
                            if (iActItemID != (int)enumActID.ACTID_BOSSDW 
                                && iActItemID != (int)enumActID.ACTID_CHAOS) {
                                if(iActItemID == (int)enumActID.ACTID_BOSSBIGLEAGUE)
                                {
                                    Singleton<sdNewInfoMgr>.Instance .CreateNewInfo (NewInfoType.Type_PVPCenter );
                                }
                                else if(dot)
                                {
                                    dot.SetActive(true);
                                }
                            }

                            
                        }
                        break;
                    // Type 1 hides both count objects and clears the dot or the PVP-center entry.
                    case 1:
                        {
                            if(canplay)
                            {
                                canplay.SetActive(false);
                            }
                            if(canplay2)
                            {
                                canplay2.SetActive(false);
                            }
                            if (iActItemID != (int)enumActID.ACTID_BOSSDW 
                                && iActItemID != (int)enumActID.ACTID_CHAOS) {
                                 if(iActItemID == (int)enumActID.ACTID_BOSSBIGLEAGUE)
                                {
                                    Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_PVPCenter);
                                }                      
                                else if(dot)
                                {
                                    dot.SetActive(false);
                                }
                            }

                        }
                        break;
                    // Type 2 clears the same things as type 1.
                    case 2:
                        {
                            strTimeRange = GetTimeString(item);
                            if(canplay)
                            {
                                canplay.SetActive(false);
                            }
                            if(canplay2)
                            {
                                canplay2.SetActive(false);
                            }
                            if (iActItemID != (int)enumActID.ACTID_BOSSDW 
                                && iActItemID != (int)enumActID.ACTID_CHAOS) {
                                if(iActItemID == (int)enumActID.ACTID_BOSSBIGLEAGUE)
                                {
                                    Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_PVPCenter);
                                }
                                else if(dot)
                                {
                                    dot.SetActive(false);
                                }
                            }
                        }
                        break;
                    // Type 3 keeps the count visible but in red, for example 0/5, and clears the
                    // dot or the PVP-center entry.
                    case 3:
                        {
                            strTimeRange = GetTimeString(item);
                            if(canplay)
                            {
                                canplay.SetActive(true);
                            }
                            if(canplay2)
                            {
                                canplay2.GetComponent<UILabel>().text = item.iCurTimes.ToString() + "/" + (item.iBuyTimes + item.iMaxTimes).ToString();
                                canplay2.GetComponent<UILabel>().color = Color.red;
                                canplay2.SetActive(true);
                            }
                            if (iActItemID != (int)enumActID.ACTID_BOSSDW 
                                && iActItemID != (int)enumActID.ACTID_CHAOS) {
                                if(iActItemID == (int)enumActID.ACTID_BOSSBIGLEAGUE)
                                {
                                    Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_PVPCenter);
                                }
                                else if(dot)
                                {
                                    dot.SetActive(false);
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
                iActItemID = item.iActID;
                break;
            }
        }     
	}

	public void ShowGrayUI()
	{
		// A grayed card tints the background and icon to half gray and drops the name's alpha to
		// 0.7. Otherwise they get white and full alpha.
		if(m_isGray)
		{
			Color cactBG = new Color(0.5f, 0.5f, 0.5f);
			Color cactName = new Color(1, 0.78431374f, 0, 0.7f);
			Color cactChange = new Color(1, 0.8745098f, 0.6901961f, 0.7f);
			if(bg)
			{
				bg.GetComponent<UISprite>().color = cactBG;
			}
			if(card)
			{
				card.GetComponent<UISprite>().color = cactBG;
			}
			if(name)
			{
				name.GetComponent<UILabel>().color = cactName;
			}
		}
		else
		{
			Color cactBG = new Color(1, 1, 1);
			Color cactName = new Color(1, 0.78431374f, 0, 1);
			Color cactChange = new Color(1, 0.8745098f, 0.6901961f, 1);
			if(bg)
			{
				bg.GetComponent<UISprite>().color = cactBG;
			}
			if(card)
			{
				card.GetComponent<UISprite>().color = cactBG;
			}
			if(name)
			{
				name.GetComponent<UILabel>().color = cactName;
			}
		}
	}


	/// <summary>
	/// Builds the localized open-days text. It starts with a prefix, then adds the day text for
	/// each iOpenTime1 to iOpenTime7 equal to 1, joined by commas, then a suffix. Days 1 and 3 give
	/// prefix + day1 + "," + day3 + suffix.
	/// </summary>
	public string GetTimeString(ActCenterItem item)
	{
		//开放时间
		string strTimeRange = EyeLocale.GetLocalText("5272");

		bool bHaveOpenTime = false; //记录是否已经写入了开放时间
		int iAddCount = 0; //开放时间增加了几个
		// The first day needs no comma check, because nothing has been appended before it.
		if(item.iOpenTime1 == 1) //星期一
		{
			strTimeRange += EyeLocale.GetLocalText("5528");
			bHaveOpenTime = true;
			iAddCount++;
		}
		if(item.iOpenTime2 == 1)
		{
			if(bHaveOpenTime)
			{
				strTimeRange = strTimeRange + "," + EyeLocale.GetLocalText("5273");
			}
			else
			{
				strTimeRange += EyeLocale.GetLocalText("5273");
				bHaveOpenTime = true;
			}
			iAddCount++;
		}
		if(item.iOpenTime3 == 1)
		{
			if(bHaveOpenTime)
			{
				strTimeRange = strTimeRange + "," + EyeLocale.GetLocalText("5274");
			}
			else
			{
				strTimeRange += EyeLocale.GetLocalText("5274");
				bHaveOpenTime = true;
			}
			iAddCount++;
		}
		if(item.iOpenTime4 == 1)
		{
			if(bHaveOpenTime)
			{
				strTimeRange = strTimeRange + "," + EyeLocale.GetLocalText("5275");
			}
			else
			{
				strTimeRange += EyeLocale.GetLocalText("5275");
				bHaveOpenTime = true;
			}
			iAddCount++;
		}
		if(item.iOpenTime5 == 1)
		{
			if(bHaveOpenTime)
			{
				strTimeRange = strTimeRange + "," + EyeLocale.GetLocalText("5276");
			}
			else
			{
				strTimeRange += EyeLocale.GetLocalText("5276");
				bHaveOpenTime = true;
			}
			iAddCount++;
		}
		if(item.iOpenTime6 == 1)
		{
			if(bHaveOpenTime)
			{
				strTimeRange = strTimeRange + "," + EyeLocale.GetLocalText("5277");
			}
			else
			{
				strTimeRange += EyeLocale.GetLocalText("5277");
				bHaveOpenTime = true;
			}
			iAddCount++;
		}
		if(item.iOpenTime7 == 1)
		{
			if(bHaveOpenTime)
			{
				strTimeRange = strTimeRange + "," + EyeLocale.GetLocalText("5278");
			}
			else
			{
				strTimeRange += EyeLocale.GetLocalText("5278");
				bHaveOpenTime = true;
			}
			iAddCount++;
		}
		strTimeRange += EyeLocale.GetLocalText("5279");
		// These checks run after the suffix and replace the whole string: one text for all seven
		// days, another for none.
		if(iAddCount == 7)
		{
			strTimeRange = EyeLocale.GetLocalText("5280");
		}
        else if (iAddCount == 0 )
        {
            strTimeRange = EyeLocale.GetLocalText("5281");
        }
		
		return strTimeRange;

	}

	/// <summary>
	/// Static, so it can be called without a card. It stops the window animation, then dispatches
	/// on the activity kind. Kinds not listed only produce the log line.
	/// </summary>
	public static void OnClickActCard(int iActItemID)
	{
		WndAni.StopMove();

        Debug.Log("OnClickActCard iActItemID: " + (enumActID)iActItemID);

		if (iActItemID == (int)(enumActID.ACTID_BOSSNM)) {
			Singleton<sdActGameControl>.Instance.ActiveLapBossWnd(null, 1, "noshow");
		} else if(iActItemID == (int)(enumActID.ACTID_BOSSDW)) {			
			Singleton<sdActGameControl>.Instance.ActiveWorldBossWnd (null);
		} else if(iActItemID == (int)(enumActID.ACTID_USERDEFAULT)) {
			// These three activity windows each open first and then request their base info.
			Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_PT);
			sdActGameMsg.Send_CSID_GET_PT_BASEINFO_REQ();
		} else if(iActItemID == (int)(enumActID.ACTID_ACTMODEL)) {
			Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_MD);
			sdActGameMsg.Send_CSID_GET_MD_BASEINFO_REQ();
		}
		else if(iActItemID == (int)(enumActID.ACTID_ACTDUALITY))	{
			Singleton<sdUICharacter>.Instance.ShowPTWnd(true, eActivityType.eAT_FD);
			sdActGameMsg.Send_CSID_GET_FD_BASEINFO_REQ();
		}
		else if(iActItemID == (int)(enumActID.ACTID_TOWER))
		{
			Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd (null, -1);
		}
		else if(iActItemID == (int)(enumActID.ACTID_PARTY))
		{
			Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(
				eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
		}
		else if(iActItemID == (int)(enumActID.ACTID_BOSSBIGLEAGUE))
		{
			// The big league also checks level 12 here, regardless of the config open level. Below
			// that, an OK message is shown instead.
			if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level >= 12)
			{
				Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
				// The match request goes out only while the manager flag is set, and it is cleared
				// right after. The self PVP request is sent on every open.
				if (Singleton<sdPVPManager>.Instance.m_bRequestMatch)
				{
					sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
					Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
				}
				sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
			}
			else
			{
				Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5313"),null,false);
			}
		}
		else if(iActItemID == (int)(enumActID.ACTID_WORLDHERO))
		{
			Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
		}
		else if(iActItemID == (int)(enumActID.ACTID_CHAOS))
		{
			Singleton<ChaosEnterPanel>.Instance.OpenPanel();
		}

	    else if(iActItemID == (int)(enumActID.ACTID_ACTFOOT))
		{
            // Both foot activities queue a popup by their period type, passing the player's level.
            UIPopupWWWSingleton<UIPopupWWWManager>.Instance.AddShowPopupByPeriodType(eWWWShowPeriodType.LAUNCHING_EVENT, 
                Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level, 
                null, 0);
		}
		else if(iActItemID == (int)(enumActID.ACTID_ACTFOOT2))
		{
            UIPopupWWWSingleton<UIPopupWWWManager>.Instance.AddShowPopupByPeriodType(eWWWShowPeriodType.LAUNCHING_EVENT_2,
                Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level, null , 0);
		}
        else if (iActItemID == (int)enumActID.ACTID_PARTY_DUNGEON)
        {
            UIMgr.Show(eUI.PARTY_DUNGEON, null);
        }
	}
}
