using static CliProto;
using static HeaderProto;

public class sdMallMsg
{
	public static bool init()
	{
		SDGlobal.Log("sdMallMsg.init");
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SHOP_GATCHA_LIST_NTF, msg_SCID_SHOP_GATCHA_LIST_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SHOP_GATCHA_UPDATE_NTF, msg_SCID_SHOP_GATCHA_UPDATE_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_VIP_INFO_NTF, msg_SCID_VIP_INFO_NTF);
		return true;
	}

	public static void msg_SCID_SHOP_GATCHA_LIST_NTF(int iMsgID, ref CMessage msg)
	{
		SC_SHOP_GATCHA_LIST_NTF ntf = (SC_SHOP_GATCHA_LIST_NTF)msg;
		Singleton<sdMallManager>.Instance.SetGachaList(ntf.m_Datas, ntf.m_Count);
	}

	public static void msg_SCID_SHOP_GATCHA_UPDATE_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<sdMallManager>.Instance.UpdateGacha(((SC_SHOP_GATCHA_UPDATE_NTF)msg).m_Data);
	}

	public static void msg_SCID_VIP_INFO_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel = (uint)((SC_VIP_INFO_NTF)msg).m_VIPLevel;
	}

	public static void Send_CS_SHOP_GATCHA_LIST_REQ()
	{
		CS_SHOP_GATCHA_LIST_REQ req = new CS_SHOP_GATCHA_LIST_REQ();
		req.m_Type = (int)EGatchaType.EGatchaType_Pet;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_DETAIL_REQ(int id)
	{
		CS_SHOP_GATCHA_DETAIL_REQ req = new CS_SHOP_GATCHA_DETAIL_REQ();
		req.m_ID = id;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_BUY_REQ(int id, byte count)
	{
		CS_SHOP_GATCHA_BUY_REQ req = new CS_SHOP_GATCHA_BUY_REQ();
		req.m_ID = id;
		req.m_Count = count;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_RETRY_REQ(int index)
	{
		CS_SHOP_GATCHA_RETRY_REQ req = new CS_SHOP_GATCHA_RETRY_REQ();
		req.m_Index = index;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_PROVIDE_REQ(int id)
	{
		CS_SHOP_GATCHA_PROVIDE_REQ req = new CS_SHOP_GATCHA_PROVIDE_REQ();
		req.m_GatchaId = id;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_RETRY_ALL_REQ()
	{
		SDNetGlobal.SendMessage(new CS_SHOP_GATCHA_RETRY_ALL_REQ());
	}

	/// <summary>
	/// The detail of the avatar gacha.
	/// </summary>
	public static void Send_CS_SHOP_GATCHA_DETAIL_REQ()
	{
		if (Singleton<sdMallManager>.Instance.m_gachaAvatarList.Count > 0)
		{
			Send_CS_SHOP_GATCHA_DETAIL_REQ(Singleton<sdMallManager>.Instance.m_gachaAvatarList[0].m_ID);
		}
	}
}
