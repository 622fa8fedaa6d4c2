/*
 * Feeds hand-built server messages for chat, ranks, friends and activity counts through
 * ItemTests.Receive, then checks what each manager files from them. The constructor registers the
 * protocol encoders before any message is built. Each test calls its message class's init before
 * receiving, so a handler is in place when the message arrives. The managers are shared
 * singletons, so the tests compare counts before and after rather than assume empty lists.
 */
using System.Text;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SocialTests
{
	public SocialTests()
	{
		// xUnit makes a new instance for each test, so this registration runs ahead of every
		// test's hand-built CliProto message.
		CliProto.AddEncode_Decode();
	}

	[Fact]
	public void RelayedChatLineIsFiledInItsChannelWithBannedWordsMasked()
	{
		sdChatMsg.init();
		// The banned-word list fills on later frames. Up to 50 frames of 0.05 s are stepped,
		// stopping as soon as it is non-empty, so the mask checked below is in force.
		for (int i = 0; i < 50 && sdConfDataMgr.Instance().m_bannedChatList.Count == 0; i++)
		{
			PlayerLoop.Frame(0.05f);
		}
		sdChatMgr mgr = Singleton<sdChatMgr>.Instance;
		// The world list may already hold lines from other tests, so its count is taken first and
		// the new line is expected one past it.
		int iWorld = mgr.chatListWorld.Count;
		CliProto.SC_CHAT chat = new CliProto.SC_CHAT();
		chat.m_Chat.m_ChatType = (byte)HeaderProto.EChatType.CHAT_TYPE_WORLD;
		chat.m_Chat.m_Who = Encoding.UTF8.GetBytes("Rena");
		chat.m_Chat.m_Content = Encoding.UTF8.GetBytes("ask the admin");
		ItemTests.Receive(chat);

		Assert.Equal(iWorld + 1, mgr.chatListWorld.Count);
		sdChatInfo info = mgr.chatListWorld[mgr.chatListWorld.Count - 1];
		Assert.Equal("Rena", info.from);
		// Only the banned word is replaced, letter for letter: five letters become five asterisks
		// and the rest of the line is kept.
		Assert.Equal("ask the *****", info.txt);
		// GetChatInfo(true) gives the lines formatted as sender, colon and text, and its last
		// entry is the line just filed.
		Assert.Equal("Rena: ask the *****", mgr.GetChatInfo(true)[mgr.GetChatInfo(true).Count - 1]);
	}

	[Fact]
	public void RankPageReplaysIntoTheRankListInOrder()
	{
		sdRankLisrMsg.init();
		sdRankListMgr mgr = Singleton<sdRankListMgr>.Instance;
		int iRefreshed = 0;
		// Counts RefreshEvent firings. It is unhooked right after the message so that later tests'
		// refreshes are not counted here.
		sdRankListMgr.RefreshData onRefresh = () => iRefreshed++;
		mgr.RefreshEvent += onRefresh;
		CliProto.SC_ROLE_RANK_ACK ack = new CliProto.SC_ROLE_RANK_ACK();
		ack.m_Ack.m_RankCount = 2;
		for (int i = 0; i < 2; i++)
		{
			ack.m_Ack.m_Rank[i] = new HeaderProto.SRankRole();
			HeaderProto.SRoleBaseInfo info = ack.m_Ack.m_Rank[i].m_RoleInfo.m_BaseInfo;
			info.m_DBID = (ulong)(100 + i);
			info.m_Name = Encoding.UTF8.GetBytes(i == 0 ? "First" : "Second");
			// Entry 1 gets id 101, level 29 and attack 8999, which the asserts read back as
			// strings from m_Avatar[1].
			info.m_Level = 30 - i;
			info.m_Attack = (uint)(9000 - i);
		}
		ItemTests.Receive(ack);
		mgr.RefreshEvent -= onRefresh;

		// One refresh is raised for the whole page, not one per entry.
		Assert.Equal(1, iRefreshed);
		Assert.Equal(2, mgr.m_Count);
		Assert.Equal("101", mgr.m_Avatar[1].id);
		Assert.Equal("Second", mgr.m_Avatar[1].name);
		Assert.Equal("29", mgr.m_Avatar[1].level);
		Assert.Equal("8999", mgr.m_Avatar[1].power);
	}

	[Fact]
	public void FriendListNoticeReplacesTheListAndOnlyOnlineFriendsAreOffered()
	{
		sdFriendMsg.init();
		sdFriendMgr mgr = Singleton<sdFriendMgr>.Instance;
		// A friend under key 1 that the notice does not carry. The count of 2 below shows the
		// notice replaced the list rather than adding to it.
		mgr.GetFriends()["1"] = new sdFriend();
		CliProto.SC_FRIENDS_LIST_NTF ntf = new CliProto.SC_FRIENDS_LIST_NTF();
		ntf.m_Info.m_Count = 2;
		for (int i = 0; i < 2; i++)
		{
			ntf.m_Info.m_Lists[i] = new HeaderProto.SFriendInfo();
			ntf.m_Info.m_Lists[i].m_RoleDBID = (ulong)(7 + i);
			ntf.m_Info.m_Lists[i].m_Name = Encoding.UTF8.GetBytes(i == 0 ? "Mira" : "Oskar");
			ntf.m_Info.m_Lists[i].m_Level = 12;
			// Mira is sent offline (0) and Oskar online (1), so only key 8 is expected among the
			// online friends.
			ntf.m_Info.m_Lists[i].m_IsOnline = (byte)i;
		}
		ItemTests.Receive(ntf);

		Assert.Equal(2, mgr.GetFriendNum());
		Assert.True(mgr.IsFriend("Mira"));
		System.Collections.Hashtable online = mgr.GetOnlineFriends();
		Assert.Single(online);
		Assert.Equal("Oskar", ((sdFriend)online["8"]).name);
		// Removing the entry from the returned table still leaves friend 8 reachable through
		// GetFriend.
		online.Remove("8");
		Assert.Equal("12", mgr.GetFriend("8").level);
	}

	[Fact]
	public void ActivityTimesReachTheActivityCentreCardOfEachActivity()
	{
		sdActGameMsg.init();
		ActCenterItem boss = new ActCenterItem();
		boss.iActID = (int)enumActID.ACTID_BOSSDW;
		// The card is added to the shared config table and removed straight after the message, so
		// the table is left as other tests expect.
		sdConfDataMgr.Instance().m_actCenterDB.Add(boss);
		CliProto.SC_ACTIVITY_TIMES_INFO_ACK ack = new CliProto.SC_ACTIVITY_TIMES_INFO_ACK();
		ack.m_WorldBoss.m_AvailableTimes = 2;
		ack.m_WorldBoss.m_Buys = 1;
		// Chaos times are sent too but have no card here, so only the boss card's counts are
		// checked.
		ack.m_Chaos.m_AvailableTimes = 5;
		ItemTests.Receive(ack);
		sdConfDataMgr.Instance().m_actCenterDB.Remove(boss);

		Assert.Equal(2, boss.iCurTimes);
		Assert.Equal(1, boss.iBuyTimes);
	}
}
