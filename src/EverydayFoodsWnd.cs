/*
 * Tracks whether a daily stamina meal can be claimed. An info request asks the server; its reply
 * stores the first ready meal ID and shows the eat button. OnEatBtn sends that ID back, and a
 * successful claim hides the button again. m_dirt mirrors the button's visibility.
 */
using UnityEngine;

/// <summary>
/// The daily meal of stamina: the server says which meal is ready now, the eat button claims it.
/// </summary>
public class EverydayFoodsWnd : Singleton<EverydayFoodsWnd>
{
	public UIButton _eatBtn = null;
	public bool m_dirt = false;
	/// <summary>
	/// Only the info reply sets this. It stays 0 until a reply arrives, and OnEatBtn sends whatever
	/// it holds.
	/// </summary>
	int m_iDayFoodID = 0;

	void Awake()
	{
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GIFT_EP_INFO_ACK, msg_SCID_GIFT_EP_INFO_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_GIFT_RECEIVE_EP_ACK, msg_SCID_GIFT_RECEIVE_EP_ACK);
	}

	public void Send_CS_GIFT_EP_INFO_REQ()
	{
		SDNetGlobal.SendMessage(new CliProto.CS_GIFT_EP_INFO_REQ());
	}

	public void OnEatBtn(GameObject go)
	{
		CliProto.CS_GIFT_RECEIVE_EP_REQ req = new CliProto.CS_GIFT_RECEIVE_EP_REQ();
		req.m_DayFoodID = m_iDayFoodID;
		SDNetGlobal.SendMessage(req);
	}

	void ShowEatBtn(bool bShow)
	{
		m_dirt = bShow;
		if (_eatBtn != null)
		{
			_eatBtn.gameObject.SetActive(bShow);
		}
	}

	void msg_SCID_GIFT_EP_INFO_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_GIFT_EP_INFO_ACK ack = (CliProto.SC_GIFT_EP_INFO_ACK)msg;
		if (ack.m_Count > 0)
		{
			// When the reply lists several meals, only the first is kept; a count of zero leaves
			// the previous ID in place.
			m_iDayFoodID = ack.m_DayFoodID[0];
		}
		ShowEatBtn(ack.m_Count > 0);
	}

	void msg_SCID_GIFT_RECEIVE_EP_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_GIFT_RECEIVE_EP_ACK ack = (CliProto.SC_GIFT_RECEIVE_EP_ACK)msg;
		if (ack.m_Result == (byte)HeaderProto.EReceiveEPResult.EReceiveEPResult_Success)
		{
			ShowEatBtn(false);
		}
	}
}
