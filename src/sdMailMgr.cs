using System.Collections.Generic;

/// <summary>
/// The role's mails as the server sends them, whether the mail button should flash for mail not
/// yet looked at, and the requests to read a mail and take its attachments into the bag.
/// </summary>
public class sdMailMgr : Singleton<sdMailMgr>
{
	public bool m_bMailNeedFlash = false;
	public List<HeaderProto.SMailDetail> m_Mails = new List<HeaderProto.SMailDetail>();

	/// <summary>
	/// The mail whose attachments were last asked for, as it was before they were taken.
	/// </summary>
	public HeaderProto.SMailDetail m_Taking = null;

	public static bool init()
	{
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_MAIL_LIST_NTF, msg_SCID_MAIL_LIST_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_UPDATE_MAIL_NTF, msg_SCID_UPDATE_MAIL_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_READ_MAIL_ACK, msg_SCID_READ_MAIL_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GET_ITEM_FROM_MAIL_ACK, msg_SCID_GET_ITEM_FROM_MAIL_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GET_ALL_MAIL_ITEM_ACK, msg_SCID_GET_ALL_MAIL_ITEM_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_DELETE_MAIL_ACK, msg_SCID_DELETE_MAIL_ACK);
		return true;
	}

	public void ResetMailNeedFlash()
	{
		m_bMailNeedFlash = false;
	}

	public HeaderProto.SMailDetail GetMail(ulong mailID)
	{
		return m_Mails.Find(m => m.m_MailID == mailID);
	}

	public void Send_CS_READ_MAIL_REQ(ulong mailID)
	{
		CliProto.CS_READ_MAIL_REQ req = new CliProto.CS_READ_MAIL_REQ();
		req.m_MailID = mailID;
		SDNetGlobal.SendMessage(req);
	}

	public void Send_CS_GET_ITEM_FROM_MAIL_REQ(ulong mailID)
	{
		m_Taking = GetMail(mailID);
		CliProto.CS_GET_ITEM_FROM_MAIL_REQ req = new CliProto.CS_GET_ITEM_FROM_MAIL_REQ();
		req.m_MailID = mailID;
		SDNetGlobal.SendMessage(req);
	}

	public void Send_CS_GET_ALL_MAIL_ITEM_REQ()
	{
		m_Taking = null;
		SDNetGlobal.SendMessage(new CliProto.CS_GET_ALL_MAIL_ITEM_REQ());
	}

	static void Refresh()
	{
		sdMailMgr mgr = Singleton<sdMailMgr>.Instance;
		mgr.m_bMailNeedFlash = mgr.m_Mails.Exists(m => m.m_ReadTime == 0);
		sdMailWnd wnd = UIMgr.Get(eUI.MAIL) as sdMailWnd;
		if (wnd != null && wnd.Is_visible())
		{
			wnd.Refresh();
		}
	}

	static void msg_SCID_MAIL_LIST_NTF(int iMsgID, ref CMessage msg)
	{
		HeaderProto.MAIL_LIST list = ((CliProto.SC_MAIL_LIST_NTF)msg).m_List;
		sdMailMgr mgr = Singleton<sdMailMgr>.Instance;
		mgr.m_Mails.Clear();
		for (int i = 0; i < list.m_Count; ++i)
		{
			mgr.m_Mails.Add(list.m_Mails[i]);
		}
		Refresh();
	}

	/// <summary>
	/// New or changed mails: each takes the place of the one with its id, or is added.
	/// </summary>
	static void msg_SCID_UPDATE_MAIL_NTF(int iMsgID, ref CMessage msg)
	{
		HeaderProto.MAIL_LIST list = ((CliProto.SC_UPDATE_MAIL_NTF)msg).m_List;
		List<HeaderProto.SMailDetail> mails = Singleton<sdMailMgr>.Instance.m_Mails;
		for (int i = 0; i < list.m_Count; ++i)
		{
			int index = mails.FindIndex(m => m.m_MailID == list.m_Mails[i].m_MailID);
			if (index < 0)
			{
				mails.Add(list.m_Mails[i]);
			}
			else
			{
				mails[index] = list.m_Mails[i];
			}
		}
		Refresh();
	}

	static void msg_SCID_READ_MAIL_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_READ_MAIL_ACK ack = (CliProto.SC_READ_MAIL_ACK)msg;
		HeaderProto.SMailDetail mail = Singleton<sdMailMgr>.Instance.GetMail(ack.m_MailID);
		if (mail != null)
		{
			mail.m_ReadTime = ack.m_ReadTime;
		}
		Refresh();
	}

	/// <summary>
	/// The attachments came into the bag: the window shows what they were; a full bag keeps them in
	/// the mail.
	/// </summary>
	static void msg_SCID_GET_ITEM_FROM_MAIL_ACK(int iMsgID, ref CMessage msg)
	{
		if (((CliProto.SC_GET_ITEM_FROM_MAIL_ACK)msg).m_Result != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("bagfull"), null, false);
			return;
		}
		sdMailWnd wnd = UIMgr.Get(eUI.MAIL) as sdMailWnd;
		if (wnd != null && Singleton<sdMailMgr>.Instance.m_Taking != null)
		{
			wnd.ShowGetItem(Singleton<sdMailMgr>.Instance.m_Taking);
		}
	}

	static void msg_SCID_GET_ALL_MAIL_ITEM_ACK(int iMsgID, ref CMessage msg)
	{
		if (((CliProto.SC_GET_ALL_MAIL_ITEM_ACK)msg).m_Result != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("bagfull"), null, false);
		}
	}

	static void msg_SCID_DELETE_MAIL_ACK(int iMsgID, ref CMessage msg)
	{
		HeaderProto.MAIL_ID_LIST ids = ((CliProto.SC_DELETE_MAIL_ACK)msg).m_Mails;
		for (int i = 0; i < ids.m_Count; ++i)
		{
			Singleton<sdMailMgr>.Instance.m_Mails.Remove(Singleton<sdMailMgr>.Instance.GetMail(ids.m_MailIDs[i]));
		}
		Refresh();
	}
}
