/*
 * Sends award centre requests to the server and keeps the daily sign-in and level award windows in
 * step with what the server reports. init must run first to tie the three server messages to their
 * handlers. The Send methods only build and send a request and never wait for a reply. Both the
 * sign notice and the sign answer write sign-in state into the EverydayAwardWnd singleton, and the
 * level notice replaces the LevelAwardWnd singleton's list.
 */
using System.Text;

/// <summary>
/// Award centre requests: a gift coupon, the daily sign-in, a level's award, and the note that a
/// story was shared.
/// </summary>
public class sdAwardCenterMsg : UnityEngine.Object
{
	public static bool init()
	{
		SDGlobal.Log("sdAwardCenterMsg.init");
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GIFT_SIGN_NTF, msg_SCID_GIFT_SIGN_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GIFT_SIGN_ACK, msg_SCID_GIFT_SIGN_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GIFT_LEVEL_NTF, msg_SCID_GIFT_LEVEL_NTF);
		return true;
	}

	public static void Send_CS_GIFT_COUPON_REQ(string strCoupon)
	{
		CliProto.CS_GIFT_COUPON_REQ req = new CliProto.CS_GIFT_COUPON_REQ();
		// The coupon goes as UTF-8 bytes, and a null string makes Encoding.GetBytes throw.
		req.m_Coupon = Encoding.UTF8.GetBytes(strCoupon);
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_GIFT_SIGN_REQ(int iDay)
	{
		CliProto.CS_GIFT_SIGN_REQ req = new CliProto.CS_GIFT_SIGN_REQ();
		// Only the low byte of the day is sent, so 256 arrives as 0.
		req.m_Day = (byte)iDay;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_GIFT_LEVEL(int iLevel)
	{
		CliProto.CS_GIFT_LEVEL req = new CliProto.CS_GIFT_LEVEL();
		req.m_Level = iLevel;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_MAIN_TASK_SNS_NTF(int iParam)
	{
		CliProto.CS_MAIN_TASK_SNS_NTF req = new CliProto.CS_MAIN_TASK_SNS_NTF();
		req.m_Param0 = iParam;
		SDNetGlobal.SendMessage(req);
	}

	private static void msg_SCID_GIFT_SIGN_NTF(int iMsgID, ref CMessage msg)
	{
		// m_dirt marks that a sign-in is open, and any nonzero m_CanSign sets it.
		Singleton<EverydayAwardWnd>.Instance.m_dirt = ((CliProto.SC_GIFT_SIGN_NTF)msg).m_CanSign != 0;
		Singleton<EverydayAwardWnd>.Instance.m_signCount = ((CliProto.SC_GIFT_SIGN_NTF)msg).m_SignCount;
	}

	private static void msg_SCID_GIFT_SIGN_ACK(int iMsgID, ref CMessage msg)
	{
		// A failed sign-in changes nothing. On success the open flag is dropped and the window's
		// sign count becomes the day just signed.
		if (((CliProto.SC_GIFT_SIGN_ACK)msg).m_OK != 0)
		{
			Singleton<EverydayAwardWnd>.Instance.m_dirt = false;
			Singleton<EverydayAwardWnd>.Instance.m_signCount = ((CliProto.SC_GIFT_SIGN_ACK)msg).m_Day;
			CBaseUI wnd = UIMgr.Get(eUI.AWARD_EVERYDAY);
			// The list is redrawn only while the window is shown; otherwise only the stored values
			// change.
			if (wnd != null && wnd.Is_visible())
			{
				Singleton<EverydayAwardWnd>.Instance.RefreshDailyAwardList(true, wnd.gameObject, false);
			}
		}
	}

	private static void msg_SCID_GIFT_LEVEL_NTF(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_GIFT_LEVEL_NTF ntf = (CliProto.SC_GIFT_LEVEL_NTF)msg;
		LevelAwardWnd wnd = Singleton<LevelAwardWnd>.Instance;
		// The list is rebuilt from scratch, so levels from an earlier notice never linger. With
		// m_Count 0 it ends empty and m_dirt is false.
		wnd.m_listLevel.Clear();
		for (int i = 0; i < ntf.m_Count; ++i)
		{
			wnd.m_listLevel.Add(ntf.m_Level[i]);
		}
		wnd.m_dirt = wnd.m_listLevel.Count > 0;
		wnd.RefreshUpgradeAwardList(true);
	}
}
