using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// World boss and lap boss state: the boss the server last reported, how the last boss fight
/// ended and the comment lines shown over the world boss fight.
/// </summary>
public class sdActGameMgr : Singleton<sdActGameMgr>
{
	public HeaderProto.SWorldBossInfo BossInfo = new HeaderProto.SWorldBossInfo();
	public System.Action<HeaderProto.SWorldBossInfo> OnChangedBossInfo;

	public bool m_bIsKilledBoss = false;
	public EBossJiesuanType m_EBossJiesuanType = EBossJiesuanType.EBJ_NONE;
	public ulong m_uuLapBossNowBlood = 0;
	public List<SWBBulletScreenItem> m_listWBBullet = new List<SWBBulletScreenItem>();

	public bool HasBoss()
	{
		return BossInfo.Valid();
	}

	public void SetBossInfo(HeaderProto.SWorldBossInfo info)
	{
		BossInfo = info;
		if (OnChangedBossInfo != null)
		{
			OnChangedBossInfo(info);
		}
	}

	/// <summary>
	/// The town shows the boss the server reports, so it asks for it on every entry.
	/// </summary>
	public void OnEnterTown()
	{
		sdActGameMsg.Send_CS_WB_INFO_REFRESH_REQ();
	}

	public void OnLeaveTown()
	{
	}

	/// <summary>
	/// The stage of the boss the server last reported; 0 when its template has none.
	/// </summary>
	public int GetWorldBossLevelID()
	{
		sdHashtable kTemplate = sdConfDataMgr.Instance().GetWorldBossTemplate((int)BossInfo.m_WBTmpId);
		if (kTemplate == null || kTemplate["StageID"] == null)
		{
			return 0;
		}
		return int.Parse(kTemplate["StageID"].ToString());
	}
}
