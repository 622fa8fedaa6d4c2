using UnityEngine;

/// <summary>
/// Activity requests (daily dungeon info, activity times, world boss enter/relive/result) and the
/// replies that fill sdPTManager and sdActGameMgr.
/// </summary>
public class sdActGameMsg : UnityEngine.Object
{
	public static int m_iWbAttackValue = 0;

	public static bool init()
	{
		SDGlobal.Log("sdActGameMsg.init");
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GET_PT_BASEINFO_ACK, msg_SCID_GET_PT_BASEINFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GET_MD_BASEINFO_ACK, msg_SCID_GET_MD_BASEINFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GET_FD_BASEINFO_ACK, msg_SCID_GET_FD_BASEINFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_ACTIVITY_TIMES_INFO_ACK, msg_SCID_ACTIVITY_TIMES_INFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_INFO_REFRESH_ACK, msg_SCID_WB_INFO_REFRESH_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_ENTER_ACK, msg_SCID_WB_ENTER_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_KILLED_NTF, msg_SCID_WB_KILLED_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_WB_RUN_NTF, msg_SCID_WB_RUN_NTF);
		return true;
	}

	public static void Send_CSID_GET_PT_BASEINFO_REQ()
	{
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

	/// <summary>
	/// Reports the end of the world boss fight with the damage dealt in it.
	/// </summary>
	public static void Send_CS_WB_RESULT_REQ(int iResult)
	{
		CliProto.CS_WB_RESULT_REQ req = new CliProto.CS_WB_RESULT_REQ();
		req.m_Result = iResult;
		req.m_Damage = m_iWbAttackValue;
		SDNetGlobal.SendMessage(req);
	}

	public static void KillAllMonster()
	{
		foreach (sdGameMonster monster in Object.FindObjectsOfType<sdGameMonster>())
		{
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
		Singleton<sdActGameMgr>.Instance.SetBossInfo(((CliProto.SC_WB_INFO_REFRESH_ACK)msg).m_Info);
	}

	/// <summary>
	/// A fight entered starts with no damage dealt and no ending yet.
	/// </summary>
	private static void msg_SCID_WB_ENTER_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_WB_ENTER_ACK ack = (CliProto.SC_WB_ENTER_ACK)msg;
		if (ack.m_Result != 0)
		{
			return;
		}
		m_iWbAttackValue = 0;
		sdActGameMgr mgr = Singleton<sdActGameMgr>.Instance;
		mgr.m_bIsKilledBoss = false;
		mgr.m_EBossJiesuanType = EBossJiesuanType.EBJ_NONE;
		mgr.SetBossInfo(ack.m_Info);
	}

	private static void msg_SCID_WB_KILLED_NTF(int iMsgID, ref CMessage msg)
	{
		sdActGameMgr mgr = Singleton<sdActGameMgr>.Instance;
		if (!mgr.m_bIsKilledBoss)
		{
			mgr.m_bIsKilledBoss = true;
			mgr.m_EBossJiesuanType = EBossJiesuanType.EBJ_WB_BOSS_BEKILLED;
		}
	}

	private static void msg_SCID_WB_RUN_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType = EBossJiesuanType.EBJ_WB_BOSS_RUN;
	}
}
