/*
 * Sends chat lines to the server and turns relayed lines back into sdChatInfo records. init ties
 * the chat and chat-answer messages to their handlers. Outgoing strings go as UTF-8 bytes.
 * Incoming byte fields are decoded by Get, the text is masked for banned words, and the finished
 * record is handed to the chat manager. The answer handler only speaks when the server reports an
 * error.
 */
using System.Text;

/// <summary>
/// Sends chat lines and files the ones the server relays, banned chat words masked.
/// </summary>
public class sdChatMsg : UnityEngine.Object
{
	public static bool init()
	{
		SDGlobal.Log("sdChatMsg.init");
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAT, msg_SCID_CHAT);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_CHAT_ACK, msg_SCID_CHAT_ACK);
		return true;
	}

	public static void SendChat(sdChatInfo info)
	{
		CliProto.CS_CHAT req = new CliProto.CS_CHAT();
		HeaderProto.SCHAT chat = req.m_Chat;
		chat.m_ChatType = info.channelType;
		// from, to, txt and m_ChatUserData must not be null, as Encoding.GetBytes throws on a null
		// string.
		chat.m_Who = Encoding.UTF8.GetBytes(info.from);
		chat.m_ToWho = Encoding.UTF8.GetBytes(info.to);
		chat.m_Content = Encoding.UTF8.GetBytes(info.txt);
		chat.m_WhoRoleDBID = info.m_WhoRoleDBID;
		chat.m_GmLevel = info.m_GmLevel;
		chat.m_SpeakerVIPLevel = info.m_SpeakerVIPLevel;
		chat.m_WhoSex = info.m_WhoSex;
		chat.m_WhoBaseJob = info.m_WhoBaseJob;
		chat.m_WhoSkinColor = info.m_WhoSkinColor;
		chat.m_WhoHairStyle = info.m_WhoHairStyle;
		chat.m_WhoLevel = info.m_WhoLevel;
		chat.m_WhoGuildDBID = info.m_WhoGuildDBID;
		chat.m_WhoMilitaryLevel = info.m_WhoMilitaryLevel;
		chat.m_ChatDataType = info.m_ChatDataType;
		chat.m_ChatUserData = Encoding.UTF8.GetBytes(info.m_ChatUserData);
		SDNetGlobal.SendMessage(req);
	}

	static string Get(byte[] buffer)
	{
		// Trailing zero bytes decode to '\0' characters, which TrimEnd drops.
		return Encoding.UTF8.GetString(buffer).TrimEnd('\0');
	}

	private static void msg_SCID_CHAT(int iMsgID, ref CMessage msg)
	{
		HeaderProto.SCHAT chat = ((CliProto.SC_CHAT)msg).m_Chat;
		sdChatInfo info = new sdChatInfo();
		info.channelType = chat.m_ChatType;
		info.from = Get(chat.m_Who);
		info.to = Get(chat.m_ToWho);
		info.txt = Get(chat.m_Content);
		// Masking works on the decoded text by reference before the record reaches the chat
		// manager, so the stored line is the masked one.
		sdMaskWordMgr.is_BannedWord_Chat(ref info.txt);
		info.m_WhoRoleDBID = chat.m_WhoRoleDBID;
		info.m_GmLevel = chat.m_GmLevel;
		info.m_SpeakerVIPLevel = chat.m_SpeakerVIPLevel;
		info.m_WhoSex = chat.m_WhoSex;
		info.m_WhoBaseJob = chat.m_WhoBaseJob;
		info.m_WhoSkinColor = chat.m_WhoSkinColor;
		info.m_WhoHairStyle = chat.m_WhoHairStyle;
		info.m_WhoLevel = chat.m_WhoLevel;
		info.m_WhoGuildDBID = chat.m_WhoGuildDBID;
		info.m_WhoMilitaryLevel = chat.m_WhoMilitaryLevel;
		info.m_ChatDataType = chat.m_ChatDataType;
		info.m_ChatUserData = Get(chat.m_ChatUserData);
		Singleton<sdChatMgr>.Instance.AddChatInfo(info);
	}

	/// <summary>
	/// The server refused a line: the one it was for is not on line.
	/// </summary>
	private static void msg_SCID_CHAT_ACK(int iMsgID, ref CMessage msg)
	{
		if (((CliProto.SC_CHAT_ACK)msg).m_Error != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("ChatOffline"), MSGCOLOR.Yellow);
		}
	}
}
