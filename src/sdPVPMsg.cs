/// <summary>
/// Arena requests and the replies that fill sdPVPManager.
/// </summary>
public class sdPVPMsg : UnityEngine.Object
{
	public static bool init()
	{
		SDGlobal.Log("sdPVPMsg.init");
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_SELF_PVP_PRO_ACK, msg_SCID_SELF_PVP_PRO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_INFO_ACK, msg_SCID_CHAOS_INFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_APPLY_ACK, msg_SCID_CHAOS_APPLY_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_CALCLE_APPLY_ACK, msg_SCID_CHAOS_CALCLE_APPLY_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_BUY_TIMES_ACK, msg_SCID_CHAOS_BUY_TIMES_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_START_NTF, msg_SCID_CHAOS_START_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_TIME_INFO_NTF, msg_SCID_CHAOS_TIME_INFO_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_KILL_NTF, msg_SCID_CHAOS_KILL_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_BATTLE_DATA_NTF, msg_SCID_CHAOS_BATTLE_DATA_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAOS_RESULT_NTF, msg_SCID_CHAOS_RESULT_NTF);
		return true;
	}

	public static void Send_CSID_SELF_PVP_PRO_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_SELF_PVP_PRO_REQ());
	}

	public static void Send_CSID_GET_PVP_MATCH_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_GET_PVP_MATCH_REQ());
	}

	public static void Send_CSID_ENTER_PVP_REQ(ulong roleID)
	{
		CliProto.CS_ENTER_PVP_REQ req = new CliProto.CS_ENTER_PVP_REQ();
		req.m_RoleID = roleID;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CSID_PVP_RETULT_REQ(int iResult, int iTimeout)
	{
		CliProto.CS_PVP_RETULT_REQ req = new CliProto.CS_PVP_RETULT_REQ();
		req.m_Result = iResult;
		req.m_Timeout = iTimeout;
		SDNetGlobal.SendMessage(req);
	}

	private static void msg_SCID_SELF_PVP_PRO_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_SELF_PVP_PRO_ACK ack = (CliProto.SC_SELF_PVP_PRO_ACK)msg;
		sdPVPManager mgr = Singleton<sdPVPManager>.Instance;
		mgr.nMilitaryLevel = ack.m_MilitaryLevel;
		mgr.m_ChallengeBought = ack.m_AlreadyBuys;
		mgr.m_ChallengeBuyLeft = ack.m_BuyTimesLeft;
	}

	private static void msg_SCID_CHAOS_INFO_ACK(int iMsgID, ref CMessage msg)
	{
		Singleton<ChaosEnterPanel>.Instance.OnChaosInfoAck((CliProto.SC_CHAOS_INFO_ACK)msg);
	}

	/// <summary>
	/// A refused apply leaves the entry screen as it is and says why: the battle is closed, or no
	/// tries are left.
	/// </summary>
	private static void msg_SCID_CHAOS_APPLY_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_CHAOS_APPLY_ACK ack = (CliProto.SC_CHAOS_APPLY_ACK)msg;
		if (ack.m_Result == 0)
		{
			Singleton<ChaosEnterPanel>.Instance.OnChaosApplyAck(ack);
		}
		else
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr(ack.m_Result == 1 ? "activityclose" : "PVPTimesError"), MSGCOLOR.Yellow);
		}
	}

	private static void msg_SCID_CHAOS_CALCLE_APPLY_ACK(int iMsgID, ref CMessage msg)
	{
		Singleton<ChaosEnterPanel>.Instance.OnChaosCancleApplyAck((CliProto.SC_CHAOS_CANCLE_APPLY_ACK)msg);
	}

	private static void msg_SCID_CHAOS_BUY_TIMES_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_CHAOS_BUY_TIMES_ACK ack = (CliProto.SC_CHAOS_BUY_TIMES_ACK)msg;
		if (ack.m_Result == 0)
		{
			Singleton<ChaosEnterPanel>.Instance.m_AvaBuyResult = ack.m_Buys;
		}
	}

	private static void msg_SCID_CHAOS_START_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<ChaosEnterPanel>.Instance.OnChaosStartNtf((CliProto.SC_CHAOS_START_NTF)msg);
	}

	private static void msg_SCID_CHAOS_TIME_INFO_NTF(int iMsgID, ref CMessage msg)
	{
		ChaosFightPanel panel = UnityEngine.Object.FindObjectOfType<ChaosFightPanel>();
		if (panel != null)
		{
			panel.OnChaosTimeInfoNtf((CliProto.SC_CHAOS_TIME_INFO_NTF)msg);
		}
	}

	private static void msg_SCID_CHAOS_KILL_NTF(int iMsgID, ref CMessage msg)
	{
		ChaosFightPanel panel = UnityEngine.Object.FindObjectOfType<ChaosFightPanel>();
		if (panel != null)
		{
			panel.OnChaosKillNtf((CliProto.SC_CHAOS_KILL_NTF)msg);
		}
	}

	private static void msg_SCID_CHAOS_BATTLE_DATA_NTF(int iMsgID, ref CMessage msg)
	{
		ChaosFightPanel panel = UnityEngine.Object.FindObjectOfType<ChaosFightPanel>();
		if (panel != null)
		{
			panel.Refresh_Score((CliProto.SC_CHAOS_BATTLE_DATA_NTF)msg);
		}
	}

	private static void msg_SCID_CHAOS_RESULT_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<ChaosResultPanel>.Instance.OnChaosResultNtf((CliProto.SC_CHAOS_RESULT_NTF)msg);
	}
}
