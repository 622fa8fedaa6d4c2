using UnityEngine;

/// <summary>
/// The star-box window of a stage: what the box holds, the stars won against those it needs, and
/// a button that takes the box once it is earned.
/// </summary>
public class LevelReward : MonoBehaviour
{
	public UILabel m_lbStar;

	public UILabel m_lbMoney;

	public UILabel m_lbCash;

	public UILabel m_lbItemCount;

	public GameObject m_btnGet;

	private BattleBoxItem m_box;

	public void ShowLevelRewardWnd(BattleBoxItem box, int iStar, int iNeedStar)
	{
		m_box = box;
		m_lbStar.text = iStar + "/" + iNeedStar;
		m_lbMoney.text = box == null ? "0" : box.NonMoney.ToString();
		m_lbCash.text = box == null ? "0" : box.NonCash.ToString();
		m_lbItemCount.text = box == null ? "0" : box.Item1Count.ToString();
		m_btnGet.SetActive(box != null && !box.IsTake && iStar >= iNeedStar);
		UIEventListener.Get(m_btnGet).onClick = OnClickGet;
	}

	void OnClickGet(GameObject go)
	{
		SDNetGlobal.setCallBackFunc(CliProto.SC_GET_BATTLE_BOX_ACK.static_id, OnMessage_SC_GET_BATTLE_BOX_ACK);
		CliProto.CS_GET_BATTLE_BOX_REQ req = new CliProto.CS_GET_BATTLE_BOX_REQ();
		req.m_BattleboxID = m_box.BoxID;
		SDNetGlobal.SendMessage(req);
		m_btnGet.SetActive(false);
	}

	void OnMessage_SC_GET_BATTLE_BOX_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_GET_BATTLE_BOX_ACK ack = (CliProto.SC_GET_BATTLE_BOX_ACK)msg;
		if (ack.m_Result == 0 && m_box != null && m_box.BoxID == ack.m_BattleboxID)
		{
			m_box.IsTake = true;
		}
	}
}
