using UnityEngine;

/// <summary>
/// Buying action points: the player confirms, then the shop is asked for them.
/// </summary>
public class BuyActionPanel : Singleton<BuyActionPanel>
{
	public void OpenPanel()
	{
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("BuyActionPoint"), OnBuy);
	}

	void OnBuy()
	{
		SDNetGlobal.setCallBackFunc(CliProto.SC_SHOP_BUY_ACTION_POINT_ACK.static_id, OnBought);
		SDNetGlobal.SendMessage(new CliProto.CS_SHOP_BUY_ACTION_POINT_REQ());
	}

	void OnBought(int iMsgID, ref CMessage msg)
	{
		if (((CliProto.SC_SHOP_BUY_ACTION_POINT_ACK)msg).m_Result != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5624"));
		}
	}
}
