/*
 * Connects the guild boss feature to the network layer: outgoing requests open, enter and report a
 * boss fight, and the matching replies and notifications update the shared sdGuildBossMgr state
 * and any guild boss windows that are open. init must run first so that the five handlers are
 * registered for their message IDs. Each Send method turns on the small loading indicator, and the
 * matching ack handler turns it off. The enter reply records the current boss UID, and later
 * notifications compare against it to stop a fight still in progress.
 */
using UnityEngine;
using static HeaderProto;

public class sdGuildBossMsg : Object
{
	public sdGuildBossMsg()
	{

	}

	//初始化
	public static bool init()
	{
		SDGlobal.Log("sdGuildBossMsg.init");
		SDNetGlobal.setCallBackFunc((int)CliProto.CM_GUILD_BOSSES_NTF, msg_SC_GUILD_BOSSES_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.CM_GUILD_BOSS_NTF, msg_SC_GUILD_BOSS_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.CM_GUILD_BOSS_OPEN_ACK, msg_SC_GUILD_BOSS_OPEN_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.CM_GUILD_BOSS_ENTER_ACK, msg_SC_GUILD_BOSS_ENTER_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.CM_GUILD_BOSS_RESULT_ACK, msg_SC_GUILD_BOSS_RESULT_ACK);
		return true;
	}

	/// <summary>
	/// Replaces the whole cached boss list with the server's snapshot, then redraws the list window
	/// if it is showing.
	/// </summary>
	private static void msg_SC_GUILD_BOSSES_NTF(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_GUILD_BOSSES_NTF ack = (CliProto.SC_GUILD_BOSSES_NTF)msg;
		Singleton<sdGuildBossMgr>.Instance.m_GuildBossList.Clear();
		// The list is rebuilt from the first m_Count entries of m_GuildBoss; a count of 0 leaves
		// it empty.
		byte count = ack.m_Ntf.m_Count;
		for(byte jdx = 0; jdx < count; ++jdx)
		{
			Singleton<sdGuildBossMgr>.Instance.m_GuildBossList.Add(ack.m_Ntf.m_GuildBoss[jdx]);
		}
		
		if(sdGuildBossControl.m_GuildBossListWnd != null && sdGuildBossControl.m_GuildBossListWnd.activeSelf)
		{
			sdGuildBossListWnd guildbosslistwnd = sdGuildBossControl.m_GuildBossListWnd.GetComponent<sdGuildBossListWnd>() as sdGuildBossListWnd;
			if(guildbosslistwnd != null)
				guildbosslistwnd.RefreshBossCardList();
		}
	}
	
	private static void msg_SC_GUILD_BOSS_NTF(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_GUILD_BOSS_NTF ack = (CliProto.SC_GUILD_BOSS_NTF)msg;
		int iUID = ack.m_Ntf.m_UID;
		int iTID = ack.m_Ntf.m_TID;
		// Looked up before any insertion, so a boss seen for the first time here leaves pGuildBoss
		// null for the rest of the method.
		HeaderProto.SGuildBoss pGuildBoss = Singleton<sdGuildBossMgr>.Instance.GetGuildBossByUID(iUID);
		
		// A known boss is updated field by field, so any code already holding this object sees the
		// new values; an unknown one is added as the notification's own object.
		if(pGuildBoss != null)
		{
			pGuildBoss.m_UID = ack.m_Ntf.m_UID;
			pGuildBoss.m_TID = ack.m_Ntf.m_TID;
			pGuildBoss.m_Sponsor = ack.m_Ntf.m_Sponsor;
			pGuildBoss.m_Damage = ack.m_Ntf.m_Damage;
			pGuildBoss.m_Count = ack.m_Ntf.m_Count;
			pGuildBoss.m_Participants = ack.m_Ntf.m_Participants;
			pGuildBoss.m_StartTime = ack.m_Ntf.m_StartTime;
			pGuildBoss.m_State = ack.m_Ntf.m_State;
			pGuildBoss.m_CanEnter = ack.m_Ntf.m_CanEnter;
			pGuildBoss.m_SummonCount = ack.m_Ntf.m_SummonCount;
		}
		else
		{
			Singleton<sdGuildBossMgr>.Instance.m_GuildBossList.Add(ack.m_Ntf);
		}
		
		if(sdGuildBossControl.m_GuildBossListWnd != null && sdGuildBossControl.m_GuildBossListWnd.activeSelf)
		{
			sdGuildBossListWnd guildbosslistwnd = sdGuildBossControl.m_GuildBossListWnd.GetComponent<sdGuildBossListWnd>() as sdGuildBossListWnd;
			if(guildbosslistwnd != null)
				guildbosslistwnd.RefreshBossCardList();
		}
		
		if(sdGuildBossControl.m_GuildBossWnd != null && sdGuildBossControl.m_GuildBossWnd.activeSelf)
		{
			sdGuildBossWnd guildbosswnd = sdGuildBossControl.m_GuildBossWnd.GetComponent<sdGuildBossWnd>() as sdGuildBossWnd;
			// The detail window is refreshed only when it shows the same boss template as the
			// notification.
			if(guildbosswnd != null && guildbosswnd.m_iBossTID == iTID)
			{
				guildbosswnd.ShowGuildBossUI();
				guildbosswnd.RefreshBossAwardList();
				guildbosswnd.RefreshBossRankList();
				guildbosswnd.ShowRightUIPanel();
			}
		}

		// The fight is stopped only if this boss was already cached, the player is in a guild boss
		// level, it is the boss entered through the enter ack, and the battle is not already
		// marked ended. States 4 and 2 differ only in the text shown.
		if(pGuildBoss != null && sdGameLevel.instance.levelType == sdGameLevel.LevelType.GuildBoss)
		{
			if(pGuildBoss.m_UID == Singleton<sdGuildBossMgr>.Instance.m_iCurBossUID && !Singleton<sdGuildBossMgr>.Instance.m_bBattleEnd)
			{
				if(pGuildBoss.m_State == 4)
				{
					Singleton<sdGuildBossMgr>.Instance.StopPK();
					Singleton<sdUICharacter>.Instance.ShowGuildBossAwardMsgDlg(true, EyeLocale.GetLocalText("6336"));
				}
				else if(pGuildBoss.m_State == 2)
				{
					Singleton<sdGuildBossMgr>.Instance.StopPK();
					Singleton<sdUICharacter>.Instance.ShowGuildBossAwardMsgDlg(true, EyeLocale.GetLocalText("6337"));
				}
			}
		}
	}
	
	/// <summary>
	/// Asks the server to open a boss by its template and monster template IDs; the reply arrives
	/// in msg_SC_GUILD_BOSS_OPEN_ACK.
	/// </summary>
	public static bool Send_CS_GUILD_BOSS_OPEN_REQ(int iTID, int iMonsterTID)
	{
		CliProto.CS_GUILD_BOSS_OPEN_REQ msg = new CliProto.CS_GUILD_BOSS_OPEN_REQ();
		msg.m_Req.m_TID = iTID;
		msg.m_Req.m_MonsterTemplateID = iMonsterTID;

		SDNetGlobal.SendMessage(msg);
		
		sdUILoading.ActiveSmallLoadingUI(true, 10);

		return true;
	}
	
	private static void msg_SC_GUILD_BOSS_OPEN_ACK(int iMsgID, ref CMessage msg)
	{	
		CliProto.SC_GUILD_BOSS_OPEN_ACK ack = (CliProto.SC_GUILD_BOSS_OPEN_ACK)msg;
		// Guild activity is copied from the ack whatever the result, so the base info refreshes on
		// failure too.
		Singleton<sdGuildManager>.Instance.m_activity = (uint)ack.m_Ack.m_GuildActivity;
		Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
		int iGuildBossTID = ack.m_Ack.m_TID;

		GuildBossLevelItem item = sdConfDataMgr.Instance().GetGuildBossLevelItem(iGuildBossTID);

		// Result 0 and any result other than 4 prefix the boss name when its config entry exists;
		// result 4 shows its text without a name.
		if (ack.m_Ack.m_Result == 0)
		{
			string sMsg = EyeLocale.GetLocalText("5687");
			if (item != null)
			{
				sMsg = item.strName + sMsg;
			}
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sMsg, MSGCOLOR.Yellow);
		}
		else if (ack.m_Ack.m_Result == 4)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5688"), MSGCOLOR.Red);
		}
		else
		{
			string sMsg = EyeLocale.GetLocalText("5689");
			if (item != null)
			{
				sMsg = item.strName + sMsg;
			}
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sMsg, MSGCOLOR.Red);
		}

		sdUILoading.ActiveSmallLoadingUI(false, 10);
	}
	
	/// <summary>
	/// Requests entry to the boss instance with the given UID; the reply is handled by
	/// msg_SC_GUILD_BOSS_ENTER_ACK.
	/// </summary>
	public static bool Send_CS_GUILD_BOSS_ENTER_REQ(int iUID)
	{
		CliProto.CS_GUILD_BOSS_ENTER_REQ msg = new CliProto.CS_GUILD_BOSS_ENTER_REQ();
		msg.m_Req.m_UID = iUID;

		SDNetGlobal.SendMessage(msg);
		
		sdUILoading.ActiveSmallLoadingUI(true, 10);

		return true;
	}
	
	private static void msg_SC_GUILD_BOSS_ENTER_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_GUILD_BOSS_ENTER_ACK ack = (CliProto.SC_GUILD_BOSS_ENTER_ACK)msg;
		if ( ack.m_Ack.m_Result == 0 )
		{
			int iUID = ack.m_Ack.m_UID;
			HeaderProto.SGuildBoss pGuildBoss = Singleton<sdGuildBossMgr>.Instance.GetGuildBossByUID(iUID);
			int iGuildBossTID = 0;
			// If the boss is not in the cached list, the config lookup uses TID 0.
			if (pGuildBoss != null)
			{
				iGuildBossTID = pGuildBoss.m_TID;
			}
			GuildBossLevelItem item = sdConfDataMgr.Instance().GetGuildBossLevelItem(iGuildBossTID);
			if (item != null)
			{
				int levelid = item.iLevelID;
				if ( levelid > 0 )
				{
					// The difficulty comes from the last decimal digit of the level ID: 30023
					// gives 3 and LevelDifficulty 2, while an ID ending in 0 gives -1.
					int nDiff = levelid % 10;
					sdLevelInfo.SetCurLevelId(levelid);
					Singleton<sdNewPetMgr>.Instance.OnEnterLevel();
					Singleton<sdUICharacter>.Instance.iCurrentLevelID = levelid;
					Singleton<sdUICharacter>.Instance.bCampaignLastLevel = false;
					Singleton<sdUICharacter>.Instance.SetBattleType(17);
					Singleton<sdGlobalDatabase>.Instance.LevelDifficulty = nDiff-1;
					BundleGlobal.SetBundleDontUnload("UI/UIPrefab/$FightUI.unity3d");
					Singleton<sdResourceMgr>.Instance.LoadResource("UI/UIPrefab/$Fight.prefab", sdUIWorldBossWndBtn.OnLoadFightUI, null);
					sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.GuildBoss, EyeLocale.GetLocalText("5690"), null, string.Empty, string.Empty);
					if(sdGuildBossControl.m_GuildBossWnd != null && sdGuildBossControl.m_GuildBossWnd.activeSelf)
					{
						sdGuildBossWnd guildbosswnd = sdGuildBossControl.m_GuildBossWnd.GetComponent<sdGuildBossWnd>() as sdGuildBossWnd;
						// The flag is set and the model hidden before both windows are closed.
						if(guildbosswnd != null){
							//用于关掉公会长老3d模型
							guildbosswnd.setbossmodelVisible(false);
							guildbosswnd.m_bGuildBossAck = true;
						}
						sdGuildBossControl.CloseGuildBossWnd();
						sdGuildBossControl.CloseGuildBossListWnd();
					}
					// These values are what msg_SC_GUILD_BOSS_NTF checks to decide whether a state
					// change ends the current fight.
					Singleton<sdGuildBossMgr>.Instance.m_iCurBossTID = iGuildBossTID;
					Singleton<sdGuildBossMgr>.Instance.m_iCurBossUID = iUID;
					Singleton<sdGuildBossMgr>.Instance.m_bBattleEnd = false;
				}
			}
		}
		// Runs on every result, so a failed or unmatched entry still clears the indicator.
		sdUILoading.ActiveSmallLoadingUI(false, 10);
	}

	/// <summary>
	/// Records the win flag, sends the total battle damage for this boss UID and stops the fight;
	/// always returns true.
	/// </summary>
	public static bool Send_CS_GUILD_BOSS_RESULT_REQ(int iUID, bool bWin)
	{
		sdUILoading.ActiveSmallLoadingUI(true, 10);
		Singleton<sdGuildBossMgr>.Instance.m_bWin = bWin;

		CliProto.CS_GUILD_BOSS_RESULT_REQ msg = new CliProto.CS_GUILD_BOSS_RESULT_REQ();
		msg.m_Req.m_UID = iUID;
		// The damage total is read before StopPK is called.
		int d = Singleton<sdGuildBossMgr>.Instance.GetBattleAllDmg();
		msg.m_Req.m_Damage = d;
		SDNetGlobal.SendMessage(msg);
		Singleton<sdGuildBossMgr>.Instance.StopPK();
		
		return true;
	}

	/// <summary>
	/// Handles the server's reply to the result request; the result code is only logged. The battle
	/// type is reset to 0, and the settlement info is set before the window is shown.
	/// </summary>
	private static void msg_SC_GUILD_BOSS_RESULT_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_GUILD_BOSS_RESULT_ACK ack = (CliProto.SC_GUILD_BOSS_RESULT_ACK)msg;
		EyeSDK.Log("msg_SC_GUILD_BOSS_RESULT_ACK: " + ack.m_Ack.m_Result);
		Singleton<sdGuildBossMgr>.Instance.SetGuildBossCardInfo();
		Singleton<sdUICharacter>.Instance.SetBattleType(0);

		Debug.Log("SetGuildBossJiesuanInfo!");
		Singleton<sdUICharacter>.Instance.SetGuildBossJiesuanInfo();
		Debug.Log("ShowJiesuanWnd!");
		Singleton<sdUICharacter>.Instance.ShowJiesuanWnd(1);
		sdUILoading.ActiveSmallLoadingUI(false, 10);
	}
}
