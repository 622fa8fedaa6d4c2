/*
 * Sends the activity requests, all with empty bodies except the world boss result, and handles
 * their replies once init has registered each handler by reply id. Replies write purchase counts
 * into sdPTManager, tries into the activity centre config and boss state into sdActGameMgr; the
 * enter and result replies also drive the scene switch into the boss level and the settlement
 * window back to town. m_iWbAttackValue carries the damage total between those steps.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Activity requests (daily dungeon info, activity times, world boss enter/relive/result and barrage)
/// and the replies that fill sdPTManager and sdActGameMgr.
/// </summary>
public class sdActGameMsg : UnityEngine.Object
{
	/// <summary>
	/// Reset when a fight is entered and recomputed whenever the result is reported.
	/// </summary>
	public static int m_iWbAttackValue = 0;

	public static bool init()
	{
		SDGlobal.Log("sdActGameMsg.init");
		// Each call replaces any handler already set for that id, so calling init again just sets
		// the same handlers.
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GET_PT_BASEINFO_ACK, msg_SCID_GET_PT_BASEINFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GET_MD_BASEINFO_ACK, msg_SCID_GET_MD_BASEINFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GET_FD_BASEINFO_ACK, msg_SCID_GET_FD_BASEINFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_ACTIVITY_TIMES_INFO_ACK, msg_SCID_ACTIVITY_TIMES_INFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_INFO_REFRESH_ACK, msg_SCID_WB_INFO_REFRESH_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_ENTER_ACK, msg_SCID_WB_ENTER_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_KILLED_NTF, msg_SCID_WB_KILLED_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_RUN_NTF, msg_SCID_WB_RUN_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_RESULT_ACK, msg_SCID_WB_RESULT_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_BULLET_SCREEN_ACK, msg_SCID_WB_BULLET_SCREEN_ACK);
		return true;
	}

	public static void Send_CSID_GET_PT_BASEINFO_REQ()
	{
		// Like every send here, dropped with a log line when there is no connection; the returned
		// flag is not checked.
		SDNetGlobal.SendMessage(new CliProto.CS_GET_PT_BASEINFO_REQ());
	}

	public static void Send_CSID_GET_MD_BASEINFO_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_GET_MD_BASEINFO_REQ());
	}

	public static void Send_CSID_GET_FD_BASEINFO_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_GET_FD_BASEINFO_REQ());
	}

	public static void Send_CS_ACTIVITY_TIMES_INFO_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_ACTIVITY_TIMES_INFO_REQ());
	}

	public static void Send_CS_WB_INFO_REFRESH_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_WB_INFO_REFRESH_REQ());
	}

	public static void Send_CS_WB_ENTER_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_WB_ENTER_REQ());
	}

	public static void Send_CS_WB_RELIVE_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_WB_RELIVE_REQ());
	}

	public static void Send_CS_WB_BULLET_SCREEN_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_WB_BULLET_SCREEN_REQ());
	}

	/// <summary>
	/// Reports the end of the world boss fight with the damage dealt in it: the HP the level's
	/// monsters lost.
	/// </summary>
	public static void Send_CS_WB_RESULT_REQ(int iResult)
	{
		m_iWbAttackValue = 0;
		// Only monsters still in the scene at call time count: two with 300 and 200 damage
		// received send 500.
		foreach (sdGameMonster monster in Object.FindObjectsOfType<sdGameMonster>())
		{
			m_iWbAttackValue += monster.receiveDamage;
		}
		CliProto.CS_WB_RESULT_REQ req = new CliProto.CS_WB_RESULT_REQ();
		req.m_Result = iResult;
		req.m_Damage = m_iWbAttackValue;
		SDNetGlobal.SendMessage(req);
	}

	public static void KillAllMonster()
	{
		foreach (sdGameMonster monster in Object.FindObjectsOfType<sdGameMonster>())
		{
			// Each monster is given the negative of its current HP, leaving it with none.
			monster.AddHP(-monster.GetCurrentHP());
		}
	}

	/// <summary>
	/// The monsters left stand still and cast nothing, as while a result is shown.
	/// </summary>
	public static void MonsterStopAttack()
	{
		foreach (sdGameMonster monster in Object.FindObjectsOfType<sdGameMonster>())
		{
			monster.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STAY);
			monster.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL);
		}
	}

	private static void msg_SCID_GET_PT_BASEINFO_ACK(int iMsgID, ref CMessage msg)
	{
		// The cast is unchecked: init ties this handler to the matching reply id, and any other
		// type would throw.
		Singleton<sdPTManager>.Instance.m_BuyTimes = ((CliProto.SC_GET_PT_BASEINFO_ACK)msg).m_Buys;
	}

	private static void msg_SCID_GET_MD_BASEINFO_ACK(int iMsgID, ref CMessage msg)
	{
		Singleton<sdPTManager>.Instance.m_MDBuyTimes = ((CliProto.SC_GET_MD_BASEINFO_ACK)msg).m_Buys;
	}

	private static void msg_SCID_GET_FD_BASEINFO_ACK(int iMsgID, ref CMessage msg)
	{
		Singleton<sdPTManager>.Instance.m_FDBuyTimes = ((CliProto.SC_GET_FD_BASEINFO_ACK)msg).m_Buys;
	}

	/// <summary>
	/// The tries left and bought today go to the activity centre's cards of each activity.
	/// </summary>
	private static void msg_SCID_ACTIVITY_TIMES_INFO_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_ACTIVITY_TIMES_INFO_ACK ack = (CliProto.SC_ACTIVITY_TIMES_INFO_ACK)msg;
		// Nine activities, each copied from its own field of the reply.
		SetActTimes(enumActID.Act_ID_WorldBoss, ack.m_WorldBoss);
		SetActTimes(enumActID.Act_ID_PetTrain, ack.m_PetTrain);
		SetActTimes(enumActID.Act_ID_MoneyDungeon, ack.m_MoneyDungeon);
		SetActTimes(enumActID.Act_ID_EquipTrain, ack.m_EquipTrain);
		SetActTimes(enumActID.Act_ID_FMTower, ack.m_FMTower);
		SetActTimes(enumActID.Act_ID_Team, ack.m_Team);
		SetActTimes(enumActID.Act_ID_PVP, ack.m_PVP);
		SetActTimes(enumActID.Act_ID_SkyRank, ack.m_SkyRank);
		SetActTimes(enumActID.Act_ID_Chaos, ack.m_Chaos);
	}

	static void SetActTimes(enumActID eActID, CliProto.SActivityTimesInfo info)
	{
		// Every config entry with this activity id gets the values; if none matches, that
		// activity's values are dropped.
		foreach (ActCenterItem item in sdConfDataMgr.Instance().m_actCenterDB)
		{
			if (item.iActID == (int)eActID)
			{
				item.iCurTimes = info.m_AvailableTimes;
				item.iBuyTimes = info.m_Buys;
			}
		}
	}

	private static void msg_SCID_WB_INFO_REFRESH_ACK(int iMsgID, ref CMessage msg)
	{
		// The refresh reply only calls SetBossInfo; the kill flag and ending are left as they are.
		Singleton<sdActGameMgr>.Instance.SetBossInfo(((CliProto.SC_WB_INFO_REFRESH_ACK)msg).m_Info);
	}

	/// <summary>
	/// A fight entered starts with no damage dealt and no ending yet, in the boss's level, an open
	/// ticket window reading the tickets left; a refusal (2: no tries left, else the boss is not up)
	/// says so.
	/// </summary>
	private static void msg_SCID_WB_ENTER_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_WB_ENTER_ACK ack = (CliProto.SC_WB_ENTER_ACK)msg;
		if (ack.m_Result != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText(ack.m_Result == 2 ? "5270" : "5269"), MSGCOLOR.Yellow);
			return;
		}
		// Cleared together with the kill flag and ending so nothing from an earlier fight carries
		// over.
		m_iWbAttackValue = 0;
		sdActGameMgr mgr = Singleton<sdActGameMgr>.Instance;
		mgr.m_bIsKilledBoss = false;
		mgr.m_EBossJiesuanType = EBossJiesuanType.EBJ_NONE;
		mgr.SetBossInfo(ack.m_Info);
		sdPVPTimeBuyWnd tickets = Object.FindObjectOfType<sdPVPTimeBuyWnd>();
		if (tickets != null)
		{
			tickets.Refresh(Singleton<sdPVPManager>.Instance.m_buyWndType);
		}
		int levelid = mgr.GetWorldBossLevelID();
		sdLevelProperty level = Singleton<eyeLevelMgr>.Instance.GetLevelProperty(levelid);
		// All level state is set before the scene switch requested on the last line.
		sdLevelInfo.SetCurLevelId(levelid);
		Singleton<sdNewPetMgr>.Instance.OnEnterLevel();
		Singleton<sdUICharacter>.Instance.iCurrentLevelID = levelid;
		Singleton<sdUICharacter>.Instance.SetBattleType(2);
		// The loading screen gets the level's display name before the scene switch.
		sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.WorldBoss, level.ShowName);
		// The bundle is the scene path plus .unity.unity3d and the scene name is the part after
		// the last '/': "a/b/c" gives "c"; with no slash LastIndexOf is -1 and the whole path is
		// used.
		sdUICharacter.SwitchSceneOnlyClient(level.Scene + ".unity.unity3d", level.Scene.Substring(level.Scene.LastIndexOf("/") + 1));
	}

	/// <summary>
	/// The fight's result with the cards the server gave, and the way back to the town; a lost
	/// fight reopens the world boss window there.
	/// </summary>
	private static void msg_SCID_WB_RESULT_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_WB_RESULT_ACK ack = (CliProto.SC_WB_RESULT_ACK)msg;
		// Boss info from the result is stored first, as in the other boss replies.
		Singleton<sdActGameMgr>.Instance.SetBossInfo(ack.m_Info);
		// The card data is copied into a chest notice so SetJiesuanMsg, which takes that type, can
		// show it.
		CliProto.SC_TREASURE_CHEST_NTF end = new CliProto.SC_TREASURE_CHEST_NTF();
		end.m_GetCount = ack.m_CardInfo.m_GetCount;
		end.m_CardInfos = ack.m_CardInfo.m_CardInfos;
		end.m_TempCount = ack.m_CardInfo.m_TempCount;
		end.m_TempCardInfos = ack.m_CardInfo.m_TempCardInfos;
		sdUICharacter ui = Singleton<sdUICharacter>.Instance;
		ui.SetBattleType(0);
		ui.SetJiesuanMsg(end);
		if (ack.m_Result != 0)
		{
			// Set only on a loss, so a win keeps whatever failType was there before.
			ui.failType = FailChooseType.RAID;
		}
		ui.SetJiesuanInfo(ack.m_Result == 0 ? ResultType.Success : ResultType.Fail, "fhzc", new EventDelegate(sdUICharacter.JumpToMainCity), null, null, false, null, null, null, null);
		ui.ShowJiesuanWnd(1);
	}

	/// <summary>
	/// The damage roles dealt the world boss joins the barrage, lowest first.
	/// </summary>
	private static void msg_SCID_WB_BULLET_SCREEN_ACK(int iMsgID, ref CMessage msg)
	{
		HeaderProto.SWBBulletScreens info = ((CliProto.SC_WB_BULLET_SCREEN_ACK)msg).m_Info;
		// Items are appended to the manager's list, which is not cleared here, so each reply adds
		// to what is already there and the sort runs over all of it.
		List<SWBBulletScreenItem> list = Singleton<sdActGameMgr>.Instance.m_listWBBullet;
		// m_Count bounds the loop, so unused slots of m_Items are not read.
		for (int i = 0; i < info.m_Count; i++)
		{
			SWBBulletScreenItem item = new SWBBulletScreenItem();
			// Role names are fixed-size UTF-8 bytes padded with NULs, trimmed off here.
			item.strName = System.Text.Encoding.UTF8.GetString(info.m_Items[i].m_RoleName).TrimEnd('\0');
			item.iDamage = info.m_Items[i].m_Damage;
			list.Add(item);
		}
		list.Sort(SWBBulletScreenItem.wBBulletSort);
	}

	private static void msg_SCID_WB_KILLED_NTF(int iMsgID, ref CMessage msg)
	{
		sdActGameMgr mgr = Singleton<sdActGameMgr>.Instance;
		// Only the first kill notice counts; repeats change nothing.
		if (!mgr.m_bIsKilledBoss)
		{
			mgr.m_bIsKilledBoss = true;
			mgr.m_EBossJiesuanType = EBossJiesuanType.EBJ_WB_BOSS_BEKILLED;
		}
	}

	private static void msg_SCID_WB_RUN_NTF(int iMsgID, ref CMessage msg)
	{
		// Set even after a kill, overwriting the ending while m_bIsKilledBoss stays true.
		Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType = EBossJiesuanType.EBJ_WB_BOSS_RUN;
	}
}
