/*
 * Keeps the stage ranking as a singleton. SetStageRankList rebuilds the list from a server ack,
 * GetStageRankList returns that same list instance to the panel, and SetRankList asks any StageWnd
 * under the NGUI root to redraw. Only entries for known friends or the main character are kept,
 * ranked by clear time with tied times sharing a rank. The main character is always in the list,
 * at least as an unranked placeholder at the end.
 */
using UnityEngine;
using System;
using static CliProto;
using System.Collections.Generic;

public class RankInfo
{
   /// <summary>
   /// 1-based rank after sorting; -1 marks the main character's placeholder.
   /// </summary>
   public int		m_Rank			= 0;
   public int		m_ClearTime		= 0;
   // 好友
   public sdFriend	m_Friend		= new sdFriend();
}

public class StageRankMgr : Singleton<StageRankMgr>
{
   private List<RankInfo>	m_RankList                  = new List<RankInfo>();
	
   public StageRankMgr()
   {
   }
   /// <summary>
   /// Sets the stage rank list.
   /// </summary>
   public void SetStageRankList(CliProto.SC_STAGE_RANK_LIST_ACK _refMSG)
   {
	   m_RankList.Clear();
	   Boolean myselfRank = false;
	   for (int i = 0; i < _refMSG.m_Count; i++)
	   {
		   if (_refMSG.m_RankList[i] == null)
		   {
			   continue;
		   }
		   sdFriend RankFriend = Singleton<sdFriendMgr>.Instance.GetFriend(_refMSG.m_RankList[i].m_RoleDBID.ToString());
		   if (RankFriend == null)
		   {
			   // A non-friend entry is dropped unless it is the main character, who gets an
			   // sdFriend built from the character's own data.
			   if (_refMSG.m_RankList[i].m_RoleDBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
			   {
				   RankFriend = new sdFriend();
				   RankFriend.id = Singleton<sdGlobalDatabase>.Instance.mainChar.DBID.ToString();
				   RankFriend.name = Singleton<sdGlobalDatabase>.Instance.mainChar.Name;
				   RankFriend.job = Singleton<sdGlobalDatabase>.Instance.mainChar.Job;
				   myselfRank = true;
			   }
			   else
			   {
				   continue;
			   }
		   }
		   RankInfo rankinfo = new RankInfo();
		   rankinfo.m_Friend = RankFriend;
		   rankinfo.m_ClearTime = _refMSG.m_RankList[i].m_ClearTime;
		   m_RankList.Add(rankinfo);
	   }
	   // Sorts ascending by clear time, so the lowest time ranks first.
	   m_RankList.Sort(delegate(RankInfo _fist, RankInfo _second)
	                   {
		   if (_fist.m_ClearTime > _second.m_ClearTime)
		   {
			   return 1;
		   }
		   else if (_fist.m_ClearTime < _second.m_ClearTime)
		   {
			   return -1;
		   }
		   else
		   {
			   return 0;
		   }
	   });
	   for (int i = 0; i < m_RankList.Count; i++)
	   {
		   // Equal times share the earlier rank: times 500, 500 and 700 give ranks 1, 1 and 3.
		   m_RankList[i].m_Rank = i + 1;
		   if (i > 0 && m_RankList[i].m_ClearTime == m_RankList[i - 1].m_ClearTime)
		   {
			   m_RankList[i].m_Rank = m_RankList[i - 1].m_Rank;
		   }
	   }
	   
	   // The placeholder is appended after ranking, with rank and time set to -1, which
	   // StageRankPanel shows as "-".
	   if (!myselfRank)
	   {
		   sdFriend RankFriend = new sdFriend();
		   RankFriend.id = Singleton<sdGlobalDatabase>.Instance.mainChar.DBID.ToString();
		   RankFriend.name = Singleton<sdGlobalDatabase>.Instance.mainChar.Name;
		   RankFriend.job = Singleton<sdGlobalDatabase>.Instance.mainChar.Job;
		   
		   RankInfo rankinfo = new RankInfo();
		   rankinfo.m_Rank = -1;
		   rankinfo.m_Friend = RankFriend;
		   rankinfo.m_ClearTime = -1;
		   m_RankList.Add(rankinfo);
	   }
   }
   public List<RankInfo> GetStageRankList()
   {
	   return m_RankList; 
   }
   public void SetRankList()
   {
	   GameObject NGUIRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
	   StageWnd stageWndPanel = NGUIRoot.GetComponentInChildren<StageWnd>();
	   if (stageWndPanel != null)
	   {
		   stageWndPanel.SetRankList();
	   }
   }
}
