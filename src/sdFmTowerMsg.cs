/*
 * Registers the tower message handlers and pairs each request sender with its reply handler.
 * Senders show a small loading overlay with a 10 second argument, and replies hide it again.
 * Successful replies update the shared sdFmTowerManager state, then branch on m_CurTowerType: 0
 * loads a tower scene, 2 enters with the selected buff and reports a result at once, and 1 drives
 * the box window and its animation. Handlers often chain further requests, mostly the step-next
 * request. The static fields carry state from a send to a later reply, and init must run before
 * any reply is dispatched.
 */
using System;
using UnityEngine;
using static CliProto;

public class sdFmTowerMsg : UnityEngine.Object
{
    /// <summary>
    /// Set when an enter request goes out for tower type 1. While it is true, the enter reply
    /// leaves the overlay visible, and the result reply later clears it and hides the overlay.
    /// </summary>
    public static bool bOpenBoxing = false;
	/// <summary>
	/// Buff ID that replaces the whole of m_BuffList when a type 2 result succeeds; it is not
	/// assigned in this class.
	/// </summary>
	public static int iBuffID = 0;
	/// <summary>
	/// Star cost subtracted from m_Stars on a successful type 2 result; it is not assigned in this
	/// class.
	/// </summary>
	public static int iNeedStar = 0;
	/// <summary>
	/// Binds each odd server message ID to its handler and always returns true. Replies arriving
	/// before this runs reach none of these handlers.
	/// </summary>
	public static bool init()
	{
		SDGlobal.Log("sdFmTowerMsg.init");
		SDNetGlobal.setCallBackFunc(4401, msg_SC_FMTOWER_INFO_ACK);
		SDNetGlobal.setCallBackFunc(4403, msg_SC_FMTOWER_OPENLEVEL_ACK);
		SDNetGlobal.setCallBackFunc(4405, msg_SC_FMTOWER_ENTERLEVEL_ACK);
		SDNetGlobal.setCallBackFunc(4407, msg_SC_FMTOWER_RESULT_ACK);
		SDNetGlobal.setCallBackFunc(4409, msg_SC_FMTOWER_FRESH_ACK);
		SDNetGlobal.setCallBackFunc(4411, msg_SC_FMTOWER_BUY_TIME_ACK);
		SDNetGlobal.setCallBackFunc(4413, msg_SC_FMTOWER_STEP_NEXT_ACK);
		return true;
	}

	public static bool Send_CS_FMTOWER_INFO_REQ()
	{
		CliProto.CS_FMTOWER_INFO_REQ GameMsg = new CliProto.CS_FMTOWER_INFO_REQ();
		SDNetGlobal.SendMessage(GameMsg);
		sdUILoading.ActiveSmallLoadingUI(true, 10f);
		return true;
	}

	private static void msg_SC_FMTOWER_INFO_ACK(int iMsgID, ref CMessage msg)
	{
		SC_FMTOWER_INFO_ACK sC_FMTOWER_INFO_ACK = (SC_FMTOWER_INFO_ACK)msg;
		EyeUtil.Log("msg_SC_ACTIVITY_TIMES_INFO_ACK");
		// Manager state is stored first because every check below reads m_CurTowerType,
		// m_CurKillCount, m_CurPassed or m_CurTowerID from it.
		sdFmTowerManager.Instance.SetFmTowerInfo(sC_FMTOWER_INFO_ACK);
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
		// The two conditions test different tower types, so at most one step-next request goes
		// out: type 1 with kills recorded, or type 0 with a pass recorded.
		if (sdFmTowerManager.Instance.m_CurTowerType == 1 && sdFmTowerManager.Instance.m_CurKillCount > 0)
		{
			Send_CS_FMTOWER_STEP_NEXT_REQ();
		}
		if (sdFmTowerManager.Instance.m_CurTowerType == 0 && sdFmTowerManager.Instance.m_CurPassed > 0)
		{
			Send_CS_FMTOWER_STEP_NEXT_REQ();
		}
		// These two flags are static on sdFmTowerManager, so they persist between replies. The
		// failure flag is cleared here, so the reopen happens once, and only when the current
		// tower ID is positive.
		if (sdFmTowerManager.bFmTowerFail && sdFmTowerManager.m_isOpenRevengeWindow)
		{
			sdFmTowerManager.Instance.m_LastTowerID = -1;
			sdFmTowerManager.bFmTowerFail = false;
			if (sdFmTowerManager.Instance.m_CurTowerID > 0)
			{
				Send_CS_FMTOWER_OPENLEVEL_REQ(sdFmTowerManager.Instance.m_CurTowerID);
			}
		}
	}

	public static bool Send_CS_FMTOWER_OPENLEVEL_REQ(int iTowerID)
	{
		// Unlike the other senders, this one shows the overlay before sending rather than after.
		sdUILoading.ActiveSmallLoadingUI(true, 10f);
		CliProto.CS_FMTOWER_OPENLEVEL_REQ GameMsg = new CliProto.CS_FMTOWER_OPENLEVEL_REQ();
		GameMsg.m_TowerID = iTowerID;
		SDNetGlobal.SendMessage(GameMsg);
		return true;
	}

	private static void msg_SC_FMTOWER_OPENLEVEL_ACK(int iMsgID, ref CMessage msg)
	{
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
		SC_FMTOWER_OPENLEVEL_ACK sC_FMTOWER_OPENLEVEL_ACK = (SC_FMTOWER_OPENLEVEL_ACK)msg;
		// A nonzero result only hides the overlay, and no window opens.
		if (sC_FMTOWER_OPENLEVEL_ACK.m_Result == 0)
		{
			sdFmTowerManager.Instance.SetFmTowerCurBattleInfo(sC_FMTOWER_OPENLEVEL_ACK.m_Cur);
			if (sdFmTowerManager.Instance.m_CurTowerType == 0)
			{
				sdUIFmTowerControl.Instance.ActiveFmTowerKillWnd(null);
				sdFmTowerManager.Instance.FmTowerGetKillerDataReq();
			}
			else if (sdFmTowerManager.Instance.m_CurTowerType == 2)
			{
				GameObject root = sdGlobalDatabase.Instance.NGUIRoot;
				if (root)
				{
					sdUIFmTowerWnd towerPnl = root.GetComponentInChildren<sdUIFmTowerWnd>();
					if (towerPnl != null)
					{
						// A negative index is only logged, and it is still sent as the battle
						// type.
						if (towerPnl.m_iSelectBuffIndex < 0)
						{
							Debug.LogWarning("towerPnl.m_iSelectBuffIndex<0....");
						}
						// Type 2 skips any window and enters at once, with the chosen buff index
						// as battle type and 0 as the last argument; the enter reply then sends
						// the result.
						Send_CS_FMTOWER_ENTERLEVEL_REQ(sdFmTowerManager.Instance.m_CurTowerID, towerPnl.m_iSelectBuffIndex, 0);
					}
				}
			}
			else if (sdFmTowerManager.Instance.m_CurTowerType == 1)
			{
				// Type 1 stops here with the box window open, and this handler sends no further
				// request.
				sdUIFmTowerControl.Instance.ActiveFmTowerBoxWnd(null);
			}
		}
	}

	public static bool Send_CS_FMTOWER_ENTERLEVEL_REQ(int iTowerID, int iBattleType, int iIsSaoDang)
	{
		CliProto.CS_FMTOWER_ENTERLEVEL_REQ GameMsg = new CliProto.CS_FMTOWER_ENTERLEVEL_REQ();
		GameMsg.m_TowerID = iTowerID;
		GameMsg.m_BattleType = iBattleType;
		GameMsg.m_IsSaoDang = iIsSaoDang;
		SDNetGlobal.SendMessage(GameMsg);
		sdUILoading.ActiveSmallLoadingUI(true, 10f);
		// The flag stays set until the result reply resets it.
		if (sdFmTowerManager.Instance.m_CurTowerType == 1)
		{
			bOpenBoxing = true;
		}
		return true;
	}

	private static void msg_SC_FMTOWER_ENTERLEVEL_ACK(int iMsgID, ref CMessage msg)
	{
		SC_FMTOWER_ENTERLEVEL_ACK sC_FMTOWER_ENTERLEVEL_ACK = (SC_FMTOWER_ENTERLEVEL_ACK)msg;
		if (sC_FMTOWER_ENTERLEVEL_ACK.m_Result == 0)
		{
			// Type 0 resets the current level ID to 0 and switches scenes on the client. Every
			// other type sends a result of 0 straight away.
			if (sdFmTowerManager.Instance.m_CurTowerType == 0)
			{
				sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.FmTower, string.Format(EyeLocale.GetLocalText("5064"), new object[0]), null, string.Empty, string.Empty);
				sdUICharacter.Instance.iCurrentLevelID = 0;
				sdUICharacter.SwitchSceneOnlyClient("Level/Tower/SealTower_1F/$SealTower_1F.unity.unity3d", "$SealTower_1F");
				sdNewPetMgr.Instance.OnEnterLevel();
			}
			else
			{
				Send_CS_FMTOWER_RESULT_REQ(0);
			}
		}
        // For type 1 the overlay is left showing here, so it covers the wait until the result
        // reply.
        if (!bOpenBoxing)
        {
            sdUILoading.ActiveSmallLoadingUI(false, 10f);
        }
	}

	public static bool Send_CS_FMTOWER_RESULT_REQ(int iResult)
	{
		CliProto.CS_FMTOWER_RESULT_REQ GameMsg = new CliProto.CS_FMTOWER_RESULT_REQ();
		GameMsg.m_Result = iResult;
		SDNetGlobal.SendMessage(GameMsg);
		sdUILoading.ActiveSmallLoadingUI(true, 10f);
		return true;
	}

	private static void msg_SC_FMTOWER_RESULT_ACK(int iMsgID, ref CMessage msg)
	{
		SC_FMTOWER_RESULT_ACK sC_FMTOWER_RESULT_ACK = (SC_FMTOWER_RESULT_ACK)msg;
		if (sC_FMTOWER_RESULT_ACK.m_Result == 0)
		{
			sdFmTowerManager.Instance.SetFmTowerCurBattleInfo(sC_FMTOWER_RESULT_ACK.m_Cur);
			// Counts reward entries whose UID is zero; one message line is shown whenever the
			// count is above zero.
			int iNewItemCount = 0;
			if (sdFmTowerManager.Instance.m_CurTowerType == 0)
			{
				sdFmTowerManager.Instance.m_Stars += sC_FMTOWER_RESULT_ACK.m_CurGetStar;
				// A local chest notification is built so the shared settlement window can show
				// tower rewards. Only the earned stars and items are copied, and level, money,
				// experience and card counts are zero.
				SC_TREASURE_CHEST_NTF sC_TREASURE_CHEST_NTF = new SC_TREASURE_CHEST_NTF();
				sC_TREASURE_CHEST_NTF.m_PetAbout = new uint[60];
				sC_TREASURE_CHEST_NTF.m_CardInfos = new SLevelSelectCardInfo[5];
				sC_TREASURE_CHEST_NTF.m_TempCardInfos = new SLevelSelectCardInfo[5];
				sC_TREASURE_CHEST_NTF.m_Items = new HeaderProto.SXITEMS();
				// Only the first m_ItemCount slots are filled by the loop below; the remaining
				// slots stay null.
				sC_TREASURE_CHEST_NTF.m_Items.m_Items = new HeaderProto.SXITEM[500];
				sC_TREASURE_CHEST_NTF.m_LevelID = 0u;
				sC_TREASURE_CHEST_NTF.m_CurGetStar = (byte)sC_FMTOWER_RESULT_ACK.m_CurGetStar;
				sC_TREASURE_CHEST_NTF.m_QuickEnd = 0;
				sC_TREASURE_CHEST_NTF.m_Money = 0u;
				sC_TREASURE_CHEST_NTF.m_Experience = 0u;
				sC_TREASURE_CHEST_NTF.m_PetAboutCount = 0;
				sC_TREASURE_CHEST_NTF.m_GetCount = 0;
				sC_TREASURE_CHEST_NTF.m_TempCount = 0;
				sC_TREASURE_CHEST_NTF.m_Items.m_ItemCount = (byte)sC_FMTOWER_RESULT_ACK.m_Items.m_ItemCount;
				for (int i = 0; i < sC_FMTOWER_RESULT_ACK.m_Items.m_ItemCount; i++)
				{
					sC_TREASURE_CHEST_NTF.m_Items.m_Items[i] = new HeaderProto.SXITEM();
					sC_TREASURE_CHEST_NTF.m_Items.m_Items[i].m_UID = sC_FMTOWER_RESULT_ACK.m_Items.m_Items[i].m_UID;
					sC_TREASURE_CHEST_NTF.m_Items.m_Items[i].m_TID = sC_FMTOWER_RESULT_ACK.m_Items.m_Items[i].m_TID;
					sC_TREASURE_CHEST_NTF.m_Items.m_Items[i].m_CT = sC_FMTOWER_RESULT_ACK.m_Items.m_Items[i].m_CT;
					// This compares the copied UID, which equals the reply's UID for the same
					// entry.
					if (sC_TREASURE_CHEST_NTF.m_Items.m_Items[i].m_UID == 0L)
					{
						iNewItemCount++;
					}
				}
				if (iNewItemCount > 0)
				{
					sdUICharacter.Instance.ShowMsgLine(EyeLocale.GetLocalText("6338"), Color.yellow, 0, b_FlyAnm: false);
				}
				sdUICharacter.Instance.SetJiesuanMsg(sC_TREASURE_CHEST_NTF);
				sdUICharacter.Instance.ShowJiesuanWnd(1);
				// The settlement window is shown before the tower advances a step.
				Send_CS_FMTOWER_STEP_NEXT_REQ();
			}
			else if (sdFmTowerManager.Instance.m_CurTowerType == 2)
			{
				// Example: with m_Stars at 12 and iNeedStar at 5, m_Stars becomes 7, and
				// m_BuffList then holds only iBuffID.
				sdFmTowerManager.Instance.m_Stars -= iNeedStar;
				sdFmTowerManager.Instance.m_BuffList.Clear();
				sdFmTowerManager.Instance.m_BuffList.Add(iBuffID);
				GameObject root2 = sdGlobalDatabase.Instance.NGUIRoot;
				if (root2)
				{
					sdUIFmTowerWnd towerPnl = root2.GetComponentInChildren<sdUIFmTowerWnd>();
					if (towerPnl != null)
					{
						towerPnl.OnBuffFlashAnm(sdUIFmTowerWnd.iBuffFlyIndex);
					}
				}
				Send_CS_FMTOWER_STEP_NEXT_REQ();
			}
			else if (sdFmTowerManager.Instance.m_CurTowerType == 1)
			{
				GameObject root = sdGlobalDatabase.Instance.NGUIRoot;
				if (root)
				{
					sdUIFmTowerBoxWnd boxPnl = root.GetComponentInChildren<sdUIFmTowerBoxWnd>();
					if (boxPnl != null)
					{
						boxPnl.ReflashBoxWndUI();
					}
					sdUIFmTowerWnd towerPnl2 = root.GetComponentInChildren<sdUIFmTowerWnd>();
					if (towerPnl2 != null)
					{
						// When the box is opened again, it moves to the center with a 1.5
						// animation time and state 1. Otherwise its position resets with time 0
						// and state 0. Both paths start playback.
						if (sdUIFmTowerWnd.m_bBoxOpenAgain)
						{
							towerPnl2.MoveBoxToCenter();
							towerPnl2.m_bPlayBoxMoveAnm = true;
							towerPnl2.m_fPlayBoxAnmTime = 1.5f;
							towerPnl2.m_iBoxAnmState = 1;
						}
						else
						{
							towerPnl2.ReSetBoxModelPostion();
							towerPnl2.m_bPlayBoxMoveAnm = true;
							towerPnl2.m_fPlayBoxAnmTime = 0f;
							towerPnl2.m_iBoxAnmState = 0;
						}
						// The award list is rebuilt from the reply items, each built from its TID
						// and count and then tagged with its UID.
						towerPnl2.m_AwardList.Clear();
						for (int j = 0; j < sC_FMTOWER_RESULT_ACK.m_Items.m_ItemCount; j++)
						{
							GetItemTips.ItemInfo info = new GetItemTips.ItemInfo(sC_FMTOWER_RESULT_ACK.m_Items.m_Items[j].m_TID, sC_FMTOWER_RESULT_ACK.m_Items.m_Items[j].m_CT);
							towerPnl2.m_AwardList.Add(info);
							info.m_itemUID = sC_FMTOWER_RESULT_ACK.m_Items.m_Items[j].m_UID;
						}
					}
				}
			}
		}
		// Runs whatever the result is, ending any type 1 hold started by the enter request and
		// hiding the overlay.
		bOpenBoxing = false;
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
	}

	public static bool Send_CS_FMTOWER_FRESH_REQ(int iResult)
	{
		CliProto.CS_FMTOWER_FRESH_REQ GameMsg = new CliProto.CS_FMTOWER_FRESH_REQ();
		GameMsg.m_Result = iResult;
		SDNetGlobal.SendMessage(GameMsg);
		sdUILoading.ActiveSmallLoadingUI(true, 10f);
		return true;
	}

	private static void msg_SC_FMTOWER_FRESH_ACK(int iMsgID, ref CMessage msg)
	{
		SC_FMTOWER_FRESH_ACK sC_FMTOWER_FRESH_ACK = (SC_FMTOWER_FRESH_ACK)msg;
		// Only hides the overlay opened by Send_CS_FMTOWER_FRESH_REQ; no state is updated.
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
	}

	public static bool Send_CS_FMTOWER_BUY_TIME_REQ(int iBuyTimes)
	{
		CliProto.CS_FMTOWER_BUY_TIME_REQ GameMsg = new CliProto.CS_FMTOWER_BUY_TIME_REQ();
		GameMsg.m_BuyTimes = iBuyTimes;
		SDNetGlobal.SendMessage(GameMsg);
		sdUILoading.ActiveSmallLoadingUI(true, 10f);
		return true;
	}

	private static void msg_SC_FMTOWER_BUY_TIME_ACK(int iMsgID, ref CMessage msg)
	{
		SC_FMTOWER_BUY_TIME_ACK sC_FMTOWER_BUY_TIME_ACK = (SC_FMTOWER_BUY_TIME_ACK)msg;
		// Only hides the overlay opened by Send_CS_FMTOWER_BUY_TIME_REQ.
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
	}

	/// <summary>
	/// Called from the info reply and from the type 0 and type 2 result replies to advance the
	/// tower.
	/// </summary>
	public static bool Send_CS_FMTOWER_STEP_NEXT_REQ()
	{
		CliProto.CS_FMTOWER_STEP_NEXT_REQ GameMsg = new CliProto.CS_FMTOWER_STEP_NEXT_REQ();
		SDNetGlobal.SendMessage(GameMsg);
		sdUILoading.ActiveSmallLoadingUI(true, 10f);
		return true;
	}

	private static void msg_SC_FMTOWER_STEP_NEXT_ACK(int iMsgID, ref CMessage msg)
	{
		// Hidden before the result check, so a failed reply also clears the overlay.
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
		SC_FMTOWER_STEP_NEXT_ACK sC_FMTOWER_STEP_NEXT_ACK = (SC_FMTOWER_STEP_NEXT_ACK)msg;
		if (sC_FMTOWER_STEP_NEXT_ACK.m_Result == 0)
		{
			sdFmTowerManager.Instance.SetFmTowerCurBattleInfo(sC_FMTOWER_STEP_NEXT_ACK.m_Cur);
			// For type 2 the new step starts with an empty buff list, and the current buff icon is
			// hidden to match.
			if (sdFmTowerManager.Instance.m_CurTowerType == 2)
			{
				sdFmTowerManager.Instance.m_BuffList.Clear();
				GameObject root = sdGlobalDatabase.Instance.NGUIRoot;
				if (root)
				{
					sdUIFmTowerWnd towerPnl = root.GetComponentInChildren<sdUIFmTowerWnd>();
					if (towerPnl != null)
					{
						towerPnl.HideCurBuffIcon();
					}
				}
			}
		}
	}
}
