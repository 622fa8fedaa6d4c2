using System.Collections.Generic;

/// <summary>
/// Rank list requests: a page of one ranking, and the clear-time ranking of a stage.
/// </summary>
public class sdRankLisrMsg : UnityEngine.Object
{
	static Queue<int> s_Pages = new Queue<int>();

	public static bool init()
	{
		SDGlobal.Log("sdRankLisrMsg.init");
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_ROLE_RANK_ACK, msg_SCID_ROLE_RANK_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_STAGE_RANK_LIST_ACK, msg_SCID_STAGE_RANK_LIST_ACK);
		return true;
	}

	public static void Send_CS_ROLE_RANK_REQ(ulong roleDBID, int iRankType, int iPage)
	{
		CliProto.CS_ROLE_RANK_REQ req = new CliProto.CS_ROLE_RANK_REQ();
		req.m_Req.m_RoleDBID = roleDBID;
		req.m_Req.m_RankType = iRankType;
		req.m_Req.m_Page = iPage;
		Singleton<sdRankListMgr>.Instance.rankType = (HeaderProto.ERankType)iRankType;
		if (iPage == 0)
		{
			s_Pages.Clear();
		}
		s_Pages.Enqueue(iPage);
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_STAGE_RANK_LIST_REQ(int iStageID)
	{
		CliProto.CS_STAGE_RANK_LIST_REQ req = new CliProto.CS_STAGE_RANK_LIST_REQ();
		req.m_RoleDBID = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole].mDBID;
		req.m_StageID = iStageID;
		SDNetGlobal.SendMessage(req);
	}

	/// <summary>
	/// A first page starts the rank list and the next pages (answered in the order asked; a new
	/// first page drops those still unanswered) add to it, one sdFriend a row in rank order.
	/// </summary>
	private static void msg_SCID_ROLE_RANK_ACK(int iMsgID, ref CMessage msg)
	{
		HeaderProto.SRankRoleAck ack = ((CliProto.SC_ROLE_RANK_ACK)msg).m_Ack;
		sdRankListMgr mgr = Singleton<sdRankListMgr>.Instance;
		if (s_Pages.Count == 0 || s_Pages.Dequeue() == 0)
		{
			mgr.m_Avatar.Clear();
		}
		for (int i = 0; i < ack.m_RankCount && mgr.m_Avatar.Count < mgr.m_Max; ++i)
		{
			HeaderProto.SRoleBaseInfo info = ack.m_Rank[i].m_RoleInfo.m_BaseInfo;
			sdFriend fri = new sdFriend();
			fri.id = info.m_DBID.ToString();
			fri.name = System.Text.Encoding.UTF8.GetString(info.m_Name).Trim('\0');
			fri.level = info.m_Level.ToString();
			fri.power = info.m_Attack.ToString();
			fri.job = info.m_Job;
			fri.gender = info.m_Sex;
			fri.hairStyle = info.m_HairStyle;
			fri.color = info.m_SkinColor;
			fri.faceType = info.m_FaceType;
			fri.militaryLevel = info.m_MilitaryLevel;
			fri.vipLevel = info.m_VIPLevel;
			fri.isOnline = info.m_IsOnline != 0;
			mgr.m_Avatar.Add(fri);
		}
		mgr.m_Count = mgr.m_Avatar.Count;
		mgr.Refresh();
		WorldHeroRank(ack, mgr.rankType);
		ChaosEnterUI chaos = UIMgr.Get<ChaosEnterUI>(eUI.PVP_DEATH);
		if (chaos != null && chaos.Is_visible())
		{
			Singleton<ChaosEnterPanel>.Instance.OnRoleRankAck((CliProto.SC_ROLE_RANK_ACK)msg);
		}
	}

	/// <summary>
	/// The world heroes' pages: the rivals to challenge, with the role's own place among them, the
	/// three to worship and the ranking.
	/// </summary>
	static void WorldHeroRank(HeaderProto.SRankRoleAck ack, HeaderProto.ERankType rankType)
	{
		sdWorldHeroesMgr heroes = Singleton<sdWorldHeroesMgr>.Instance;
		List<HeaderProto.SRoleRsServerInfo> list = rankType == HeaderProto.ERankType.RANKTYPE_SKYRANK_WAR ? heroes.m_listRival : rankType == HeaderProto.ERankType.RANKTYPE_SKYRANK_WORSHIP ? heroes.m_listWorship : rankType == HeaderProto.ERankType.RANKTYPE_SKYRANK_TOP ? heroes.m_listRank : null;
		if (list == null)
		{
			return;
		}
		list.Clear();
		for (int i = 0; i < ack.m_RankCount; ++i)
		{
			HeaderProto.SRoleRsServerInfo info = ack.m_Rank[i].m_RoleInfo;
			if (list == heroes.m_listRival && info.m_BaseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
			{
				heroes.m_Rank = (uint)info.m_SkyRank.m_Rank;
				continue;
			}
			list.Add(info);
		}
		if (list == heroes.m_listRival)
		{
			heroes.NotifyRefreshRival();
		}
		else if (list == heroes.m_listWorship)
		{
			heroes.NotifyRefreshWorship();
		}
		else
		{
			heroes.NotifyRefreshRank();
		}
	}

	/// <summary>
	/// The stage's clear times become its rank list, shown in the open stage window.
	/// </summary>
	private static void msg_SCID_STAGE_RANK_LIST_ACK(int iMsgID, ref CMessage msg)
	{
		Singleton<StageRankMgr>.Instance.SetStageRankList((CliProto.SC_STAGE_RANK_LIST_ACK)msg);
		Singleton<StageRankMgr>.Instance.SetRankList();
	}
}
