using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Arena state: the own record from the server, the offered rivals, the chosen one and the duel
/// clock (a ready phase, then the fight; running out of time or falling loses).
/// </summary>
public class sdPVPManager : Singleton<sdPVPManager>
{
	static public float ms_ReadyTime = 5.9f;
	static public float ms_pkTime = 120.0f;

	List<stPVPRival> m_Rivallist = new List<stPVPRival>();

	public bool m_bRequestMatch = true;
	public int nMilitaryLevel = 0;
	public int m_ChallengeTimes = 0;
	public int m_ChallengeBought = 0;
	public int m_ChallengeBuyLeft = 0;
	public int m_ChoiceIndex = 0;
	public int m_RivalIndex = 0;
	public int m_nItemIndex = -1;
	public byte m_buyWndType = 0;
	public sdPlayerProperty m_RivalProperty;
	public sdHashtable m_RivalSkill;

	eCountDownType m_eCountDownType = eCountDownType.eCDT_None;
	float m_fCountDown = 0.0f;

	public List<stPVPRival> GetRivallist()
	{
		return m_Rivallist;
	}

	public void StartPK()
	{
		m_eCountDownType = eCountDownType.eCDT_pvpReady;
		m_fCountDown = ms_ReadyTime;
	}

	public void TickEnd()
	{
		m_eCountDownType = eCountDownType.eCDT_pvp;
		m_fCountDown = ms_pkTime;
	}

	public void KillPVPRival(sdActorInterface actor)
	{
		m_eCountDownType = eCountDownType.eCDT_None;
		sdPVPMsg.Send_CSID_PVP_RETULT_REQ(0, 0);
	}

	public void KillMe()
	{
		m_eCountDownType = eCountDownType.eCDT_None;
		sdPVPMsg.Send_CSID_PVP_RETULT_REQ(1, 0);
	}

	void Update()
	{
		if (m_eCountDownType == eCountDownType.eCDT_None)
		{
			return;
		}

		m_fCountDown -= Time.deltaTime;
		if (m_eCountDownType == eCountDownType.eCDT_pvp && m_fCountDown < 0.0f)
		{
			m_eCountDownType = eCountDownType.eCDT_None;
			sdPVPMsg.Send_CSID_PVP_RETULT_REQ(1, 1);
		}
	}
}
