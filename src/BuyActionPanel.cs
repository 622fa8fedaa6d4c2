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
		SDNetGlobal.SendMessage(new CliProto.CS_SHOP_BUY_ACTION_POINT_REQ());
	}
}
