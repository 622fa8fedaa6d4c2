/*
 * Chat lines enter through AddChatInfo, which routes each by channel into its own list and also
 * into a combined list, each holding only the newest 50 lines. MainCharSendChat builds a line from
 * the main character's data, sends it, and adds it locally unless it is private. While the big
 * panel is locked, new lines only raise a counter; otherwise the open big panel is refreshed. The
 * player's own sent texts and snapshots of their link data are kept in two separate uncapped
 * lists, each read back by index.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Chat lines per channel as they come and go, the channel in use, the lock of the big panel and
/// the player's own sent lines (with their links) for recall.
/// </summary>
public class sdChatMgr : Singleton<sdChatMgr>
{
	public static Vector3 BigPanelBeginPos = new Vector3(0f, -720f, 0f);
	public static Vector3 BigPanelEndPos = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Each list keeps at most this many lines; adding the 51st drops the oldest.
	/// </summary>
	const int MAX_CHAT_NUM = 50;

	public List<sdChatInfo> chatListSys = new List<sdChatInfo>();
	public List<sdChatInfo> chatListWorld = new List<sdChatInfo>();
	public List<sdChatInfo> chatListScene = new List<sdChatInfo>();
	public List<sdChatInfo> chatListGuild = new List<sdChatInfo>();
	public List<sdChatInfo> chatListGroup = new List<sdChatInfo>();
	public List<sdChatInfo> chatListPrivate = new List<sdChatInfo>();
	/// <summary>
	/// Every routed line is also added here, so GetChatInfo can print all channels together in
	/// arrival order.
	/// </summary>
	List<sdChatInfo> chatListAll = new List<sdChatInfo>();

	public HeaderProto.EChatType curChatType = HeaderProto.EChatType.CHAT_TYPE_WORLD;
	public string curPrivateToName = string.Empty;
	public EChatWndType m_EChatWndType = EChatWndType.CWT_Town;
	public bool bIsChatPanelLock = false;
	public int iNewMsgNumber = 0;
	/// <summary>
	/// Link data being edited; setTempLinkTempDataList stores a new object filled by Copy from it,
	/// so later edits here do not reach the stored entry.
	/// </summary>
	public sdChatLinkTempData linkTempData = new sdChatLinkTempData();

	List<string> m_SentList = new List<string>();
	List<sdChatLinkTempData> m_SentLinkList = new List<sdChatLinkTempData>();

	/// <summary>
	/// Sends a line as the player's own, as the big chat panel does; a line to one player is
	/// shown when the server relays it back, any other at once.
	/// </summary>
	public void MainCharSendChat(HeaderProto.EChatType type, string txt, HeaderProto.EChatDataType dataType, string userData = "", string toName = "")
	{
		sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		sdChatInfo info = new sdChatInfo();
		info.channelType = (byte)type;
		info.from = mainChar.Name;
		info.to = toName;
		info.txt = txt;
		info.m_WhoRoleDBID = mainChar.DBID;
		info.m_GmLevel = (byte)Singleton<sdUICharacter>.Instance.gmLevel;
		info.m_WhoSex = mainChar.Gender;
		info.m_WhoSkinColor = mainChar.SkinColor;
		info.m_WhoHairStyle = mainChar.HairStyle;
		info.m_WhoMilitaryLevel = mainChar.MilitaryLevel;
		info.m_WhoLevel = mainChar.Level;
		info.m_ChatDataType = (byte)dataType;
		info.m_ChatUserData = userData;
		sdChatMsg.SendChat(info);
		if (type != HeaderProto.EChatType.CHAT_TYPE_PRIVATE)
		{
			AddChatInfo(info);
		}
	}

	public void AddChatInfo(sdChatInfo info)
	{
		List<sdChatInfo> list = null;
		// System and busy-text lines share the system list, and guild and guild-system lines share
		// the guild list; any other channel type matches no case, so list stays null and the line
		// is dropped below.
		switch ((HeaderProto.EChatType)info.channelType)
		{
			case HeaderProto.EChatType.CHAT_TYPE_SYSTEM:
			case HeaderProto.EChatType.CHAT_TYPE_BUSYTEXT:
				list = chatListSys;
				break;
			case HeaderProto.EChatType.CHAT_TYPE_WORLD:
				list = chatListWorld;
				break;
			case HeaderProto.EChatType.CHAT_TYPE_SCENE:
				list = chatListScene;
				break;
			case HeaderProto.EChatType.CHAT_TYPE_GUILD:
			case HeaderProto.EChatType.CHAT_TYPE_GUILD_SYS:
				list = chatListGuild;
				break;
			case HeaderProto.EChatType.CHAT_TYPE_GROUP:
				list = chatListGroup;
				break;
			case HeaderProto.EChatType.CHAT_TYPE_PRIVATE:
				list = chatListPrivate;
				break;
		}
		if (list == null)
		{
			return;
		}

		Append(list, info);
		Append(chatListAll, info);
		// A locked panel is not refreshed; the count of unseen lines grows instead. With no big
		// panel open, nothing more happens.
		if (bIsChatPanelLock)
		{
			++iNewMsgNumber;
		}
		else if (sdChatControl.m_ChatBigPanel != null)
		{
			sdChatControl.m_ChatBigPanel.GetComponent<sdChatBigPanel>().RefreshChat();
		}
	}

	static void Append(List<sdChatInfo> list, sdChatInfo info)
	{
		list.Add(info);
		if (list.Count > MAX_CHAT_NUM)
		{
			list.RemoveAt(0);
		}
	}

	/// <summary>
	/// Every channel's lines, oldest first, as the strips print them; with the speaker's name in
	/// front when bWithName.
	/// </summary>
	public List<string> GetChatInfo(bool bWithName)
	{
		List<string> lines = new List<string>(chatListAll.Count);
		for (int i = 0; i < chatListAll.Count; ++i)
		{
			sdChatInfo info = chatListAll[i];
			// A line with an empty sender prints as its text alone even when bWithName is set, so
			// it never starts with ": ".
			lines.Add(bWithName && info.from != string.Empty ? info.from + ": " + info.txt : info.txt);
		}
		return lines;
	}

	public void setChatList(string txt)
	{
		m_SentList.Add(txt);
	}

	public void setTempLinkTempDataList()
	{
		sdChatLinkTempData data = new sdChatLinkTempData();
		data.Copy(linkTempData);
		m_SentLinkList.Add(data);
	}

	public int getChatListNums()
	{
		return m_SentList.Count;
	}

	/// <summary>
	/// no must be from 0 to getChatListNums() - 1, or the List indexer throws.
	/// </summary>
	public string findChatListTxtByno(int no)
	{
		return m_SentList[no];
	}

	public sdChatLinkTempData findTempLinkTempDataByno(int no)
	{
		return m_SentLinkList[no];
	}

	public void OnPveChat()
	{
		// Only the window type changes; the stored lines stay as they are.
		m_EChatWndType = EChatWndType.CWT_PVE;
	}

	public void OnReturnTownChat()
	{
		m_EChatWndType = EChatWndType.CWT_Town;
	}
}
