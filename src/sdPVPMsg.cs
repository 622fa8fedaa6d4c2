/// <summary>
/// Arena requests and the replies that fill sdPVPManager.
/// </summary>
public class sdPVPMsg : UnityEngine.Object
{
	public static bool init()
	{
		SDGlobal.Log("sdPVPMsg.init");
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_SELF_PVP_PRO_ACK, msg_SCID_SELF_PVP_PRO_ACK);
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
}
