using System.Text;

/// <summary>
/// Friend requests to the server and the replies that keep sdFriendMgr in step.
/// </summary>
public class sdFriendMsg : UnityEngine.Object
{
	public static bool init()
	{
		SDGlobal.Log("sdFriendMsg.init");
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_FRIENDS_LIST_NTF, msg_SCID_FRIENDS_LIST_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_ADD_FRIEND_ACK, msg_SCID_ADD_FRIEND_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_REMOVE_FRIEND_ACK, msg_SCID_REMOVE_FRIEND_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_QUERY_ROLE_ACK, msg_SCID_QUERY_ROLE_ACK);
		return true;
	}

	/// <summary>
	/// Asks the server to add the role of that name; true when the request went out.
	/// </summary>
	public static bool notifyAddFri(string strName)
	{
		CliProto.CS_ADD_FRIEND_REQ req = new CliProto.CS_ADD_FRIEND_REQ();
		byte[] name = Encoding.UTF8.GetBytes(strName);
		System.Array.Copy(name, req.m_Info.m_Name, System.Math.Min(name.Length, req.m_Info.m_Name.Length));
		return SDNetGlobal.SendMessage(req);
	}

	public static void notifyQueryRole(string strKeyWords, int iPage)
	{
		CliProto.CS_QUERY_ROLE_REQ req = new CliProto.CS_QUERY_ROLE_REQ();
		byte[] keyWords = Encoding.UTF8.GetBytes(strKeyWords);
		System.Array.Copy(keyWords, req.m_Info.m_KeyWords, System.Math.Min(keyWords.Length, req.m_Info.m_KeyWords.Length));
		req.m_Info.m_Page = (uint)iPage;
		Singleton<sdFriendMgr>.Instance.isReceive = false;
		SDNetGlobal.SendMessage(req);
	}

	static sdFriend ToFriend(HeaderProto.SFriendInfo info)
	{
		sdFriend fri = new sdFriend();
		fri.id = info.m_RoleDBID.ToString();
		fri.name = Encoding.UTF8.GetString(info.m_Name).TrimEnd('\0');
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
		return fri;
	}

	/// <summary>
	/// The whole friend list, as the server sends it after login and on every change.
	/// </summary>
	private static void msg_SCID_FRIENDS_LIST_NTF(int iMsgID, ref CMessage msg)
	{
		HeaderProto.FRIENDS_LIST_NTF ntf = ((CliProto.SC_FRIENDS_LIST_NTF)msg).m_Info;
		System.Collections.Hashtable friends = Singleton<sdFriendMgr>.Instance.GetFriends();
		friends.Clear();
		for (int i = 0; i < ntf.m_Count; ++i)
		{
			sdFriend fri = ToFriend(ntf.m_Lists[i]);
			friends[fri.id] = fri;
		}
	}

	private static void msg_SCID_ADD_FRIEND_ACK(int iMsgID, ref CMessage msg)
	{
		HeaderProto.ADD_FRIEND_ACK ack = ((CliProto.SC_ADD_FRIEND_ACK)msg).m_Info;
		if (ack.m_Result != 0)
		{
			return;
		}
		for (int i = 0; i < ack.m_Count; ++i)
		{
			sdFriend fri = ToFriend(ack.m_Friends[i]);
			Singleton<sdFriendMgr>.Instance.GetFriends()[fri.id] = fri;
		}
	}

	private static void msg_SCID_REMOVE_FRIEND_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_REMOVE_FRIEND_ACK ack = (CliProto.SC_REMOVE_FRIEND_ACK)msg;
		if (ack.m_Info.m_Result == 0)
		{
			Singleton<sdFriendMgr>.Instance.GetFriends().Remove(ack.m_Info.m_RoleDBID.ToString());
		}
	}

	/// <summary>
	/// More pages may be asked for while the one received is not the last.
	/// </summary>
	private static void msg_SCID_QUERY_ROLE_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_QUERY_ROLE_ACK ack = (CliProto.SC_QUERY_ROLE_ACK)msg;
		Singleton<sdFriendMgr>.Instance.isReceive = ack.m_Info.m_Page + 1 < ack.m_Info.m_TotalPage;
	}
}
