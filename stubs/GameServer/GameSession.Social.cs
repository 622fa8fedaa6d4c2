// Stand-in for the game's server: a session's social requests (other players in the scene, chat, friends), answered from GameSocial.
using System.Collections.Generic;

public partial class GameSession
{
	public const int CHAT_ERR_OFFLINE = 1;
	public const int FRIEND_ERR_NOT_FOUND = 1;
	public const int FRIEND_ERR_EXIST = 2;
	public const int FRIEND_ERR_SELF = 3;
	public const int FRIEND_ERR_FULL = 4;
	public const byte MAIL_ERR_BAG_FULL = 1;
	public const byte MAIL_ERR_NOT_FOUND = 2;
	public const int WelcomeItemTID = 1101;

	uint m_SceneType = 1;
	bool m_InScene;
	HeaderProto.SPosInfo m_Pos = new HeaderProto.SPosInfo();

	public HeaderProto.SRoleInfo Role
	{
		get { return m_Role; }
	}

	GameSocial Social
	{
		get { return m_Server.m_Social; }
	}

	public void Tell(CMessage msg)
	{
		try
		{
			Send(msg);
		}
		catch (System.Exception)
		{
		}
	}

	/// <summary>
	/// The role enters its scene: it is told of the others there and they of it, and it gets its
	/// friend list; the roles who count it as a friend see it online.
	/// </summary>
	void OnEnterSceneSocial(CliProto.CS_ENTERSCENE msg)
	{
		List<GameSession> others;
		lock (Social.m_Lock)
		{
			LeaveScene();
			m_Pos = msg.m_EnterPos;
			m_InScene = true;
			if (!Social.m_Roles.ContainsKey(m_Role.m_DBRoleId))
			{
				Social.Post(m_Role.m_DBRoleId, "Welcome to the town, " + GameServer.Text(m_Role.m_RoleName) + "!", Social.NewItem(WelcomeItemTID, 5));
			}
			Social.m_Roles[m_Role.m_DBRoleId] = m_Role;
			Social.m_Online.Add(this);
			others = SceneMates();
		}
		CliProto.SC_OTHER_APPEAR them = new CliProto.SC_OTHER_APPEAR();
		foreach (GameSession other in others)
		{
			if (them.m_Count < them.m_RoleInfo.Length)
			{
				them.m_RoleInfo[them.m_Count++] = other.Appearance();
			}
			CliProto.SC_OTHER_APPEAR me = new CliProto.SC_OTHER_APPEAR();
			me.m_RoleInfo[me.m_Count++] = Appearance();
			other.Tell(me);
		}
		if (them.m_Count > 0)
		{
			Send(them);
		}
		Send(FriendList());
		TellFriendsOf();
		CliProto.SC_MAIL_LIST_NTF mails = new CliProto.SC_MAIL_LIST_NTF();
		lock (Social.m_Lock)
		{
			foreach (HeaderProto.SMailDetail mail in GameSocial.Of(Social.m_Mails, m_Role.m_DBRoleId))
			{
				mails.m_List.m_Mails[mails.m_List.m_Count++] = mail;
			}
		}
		Send(mails);
	}

	/// <summary>
	/// Takes the role out of its scene (and off line when the session ends): the others there see
	/// it go.
	/// </summary>
	void LeaveScene()
	{
		if (!m_InScene)
		{
			return;
		}
		m_InScene = false;
		Social.m_Online.Remove(this);
		CliProto.SC_OTHER_DISAPPEAR gone = new CliProto.SC_OTHER_DISAPPEAR();
		gone.m_ObjID[gone.m_Count++] = m_Role.m_DBRoleId;
		foreach (GameSession other in SceneMates())
		{
			other.Tell(gone);
		}
	}

	void OnLeaveSocial()
	{
		lock (Social.m_Lock)
		{
			LeaveScene();
		}
		if (m_Role != null)
		{
			TellFriendsOf();
		}
	}

	List<GameSession> SceneMates()
	{
		return Social.m_Online.FindAll(s => s != this && s.m_SceneType == m_SceneType);
	}

	CliProto.SOtherInfoWithPos Appearance()
	{
		CliProto.SOtherInfoWithPos info = new CliProto.SOtherInfoWithPos();
		info.m_RoleInfo.m_ObjID = m_Role.m_DBRoleId;
		info.m_RoleInfo.m_RoleInfo.m_RoleInfo = m_Role;
		info.m_Pos = m_Pos;
		return info;
	}

	/// <summary>
	/// A line goes to the roles its channel reaches, not back to its speaker, who shows it at
	/// once; a line to one role goes to both, and is refused while that role is off line.
	/// </summary>
	void OnChat(CliProto.CS_CHAT msg)
	{
		HeaderProto.SCHAT chat = msg.m_Chat;
		GameServer.Copy(chat.m_Who, GameServer.Text(m_Role.m_RoleName));
		chat.m_WhoRoleDBID = m_Role.m_DBRoleId;
		List<GameSession> to;
		lock (Social.m_Lock)
		{
			switch ((HeaderProto.EChatType)chat.m_ChatType)
			{
			case HeaderProto.EChatType.CHAT_TYPE_PRIVATE:
				GameSession target = Social.FindOnline(GameServer.Text(chat.m_ToWho));
				to = target == null ? null : new List<GameSession> { target, this };
				break;
			case HeaderProto.EChatType.CHAT_TYPE_SCENE:
			case HeaderProto.EChatType.CHAT_TYPE_EMOTICON:
				to = SceneMates();
				break;
			case HeaderProto.EChatType.CHAT_TYPE_GROUP:
				to = new List<GameSession>();
				break;
			default:
				to = Social.m_Online.FindAll(s => s != this);
				break;
			}
		}
		if (to == null)
		{
			CliProto.SC_CHAT_ACK ack = new CliProto.SC_CHAT_ACK();
			ack.m_Error = CHAT_ERR_OFFLINE;
			Send(ack);
			return;
		}
		CliProto.SC_CHAT relay = new CliProto.SC_CHAT();
		relay.m_Chat = chat;
		foreach (GameSession s in to)
		{
			s.Tell(relay);
		}
	}

	HeaderProto.SFriendInfo FriendInfo(HeaderProto.SRoleInfo role)
	{
		HeaderProto.SFriendInfo info = new HeaderProto.SFriendInfo();
		info.m_RoleDBID = role.m_DBRoleId;
		System.Array.Copy(role.m_RoleName, info.m_Name, System.Math.Min(role.m_RoleName.Length, info.m_Name.Length));
		info.m_Sex = role.m_Gender;
		info.m_HairStyle = role.m_HairStyle;
		info.m_SkinColor = role.m_SkinColor;
		info.m_FaceType = role.m_FaceType;
		info.m_Job = role.m_Job;
		info.m_Level = role.m_Level;
		info.m_Attack = (uint)BaseProperty(role).m_TotalAttack;
		info.m_IsOnline = (byte)(Social.FindOnline(role.m_DBRoleId) != null ? 1 : 0);
		return info;
	}

	CliProto.SC_FRIENDS_LIST_NTF FriendList()
	{
		CliProto.SC_FRIENDS_LIST_NTF ntf = new CliProto.SC_FRIENDS_LIST_NTF();
		lock (Social.m_Lock)
		{
			foreach (ulong id in Social.Friends(m_Role.m_DBRoleId))
			{
				ntf.m_Info.m_Lists[ntf.m_Info.m_Count++] = FriendInfo(Social.m_Roles[id]);
			}
		}
		return ntf;
	}

	/// <summary>
	/// The roles on line who count this one as a friend get their list again.
	/// </summary>
	void TellFriendsOf()
	{
		List<GameSession> fans;
		lock (Social.m_Lock)
		{
			fans = Social.m_Online.FindAll(s => s != this && Social.Friends(s.m_Role.m_DBRoleId).Contains(m_Role.m_DBRoleId));
		}
		foreach (GameSession s in fans)
		{
			s.Tell(s.FriendList());
		}
	}

	void OnAddFriend(CliProto.CS_ADD_FRIEND_REQ msg)
	{
		CliProto.SC_ADD_FRIEND_ACK ack = new CliProto.SC_ADD_FRIEND_ACK();
		lock (Social.m_Lock)
		{
			HeaderProto.SRoleInfo role = Social.FindRole(GameServer.Text(msg.m_Info.m_Name));
			List<ulong> friends = Social.Friends(m_Role.m_DBRoleId);
			if (role == null)
			{
				ack.m_Info.m_Result = FRIEND_ERR_NOT_FOUND;
			}
			else if (role.m_DBRoleId == m_Role.m_DBRoleId)
			{
				ack.m_Info.m_Result = FRIEND_ERR_SELF;
			}
			else if (friends.Contains(role.m_DBRoleId))
			{
				ack.m_Info.m_Result = FRIEND_ERR_EXIST;
			}
			else if (friends.Count >= HeaderProto.MAX_FRIENDS_COUNT)
			{
				ack.m_Info.m_Result = FRIEND_ERR_FULL;
			}
			else
			{
				friends.Add(role.m_DBRoleId);
				ack.m_Info.m_Count = 1;
				ack.m_Info.m_Friends[0] = FriendInfo(role);
			}
		}
		Send(ack);
	}

	void OnRemoveFriend(CliProto.CS_REMOVE_FRIEND_REQ msg)
	{
		CliProto.SC_REMOVE_FRIEND_ACK ack = new CliProto.SC_REMOVE_FRIEND_ACK();
		lock (Social.m_Lock)
		{
			ack.m_Info.m_Result = Social.Friends(m_Role.m_DBRoleId).Remove(msg.m_Info.m_RoleDBID) ? 0 : FRIEND_ERR_NOT_FOUND;
		}
		ack.m_Info.m_RoleDBID = msg.m_Info.m_RoleDBID;
		Send(ack);
	}

	/// <summary>
	/// Another role as its tip shows it: looks, level and power.
	/// </summary>
	void OnRoleInfo(CliProto.CS_ROLE_INF_REQ msg)
	{
		CliProto.SC_ROLE_INF_ACK ack = new CliProto.SC_ROLE_INF_ACK();
		ack.m_Ack.m_ReqType = msg.m_Req.m_ReqType;
		HeaderProto.SRoleInfo role;
		lock (Social.m_Lock)
		{
			Social.m_Roles.TryGetValue(msg.m_Req.m_RoleId, out role);
		}
		if (role == null)
		{
			ack.m_Ack.m_Result = FRIEND_ERR_NOT_FOUND;
			Send(ack);
			return;
		}
		HeaderProto.SRoleBaseInfo info = ack.m_Ack.m_Info.m_BaseInfo;
		info.m_DBID = role.m_DBRoleId;
		info.m_Name = (byte[])role.m_RoleName.Clone();
		info.m_Sex = role.m_Gender;
		info.m_SkinColor = role.m_SkinColor;
		info.m_HairStyle = role.m_HairStyle;
		info.m_FaceType = role.m_FaceType;
		info.m_Level = role.m_Level;
		info.m_BaseJob = role.m_BaseJob;
		info.m_Job = role.m_Job;
		info.m_Attack = (uint)BaseProperty(role).m_TotalAttack;
		info.m_IsOnline = (byte)(Social.FindOnline(role.m_DBRoleId) != null ? 1 : 0);
		Send(ack);
	}

	HeaderProto.SMailDetail FindMail(ulong mailID)
	{
		return GameSocial.Of(Social.m_Mails, m_Role.m_DBRoleId).Find(m => m.m_MailID == mailID);
	}

	void OnReadMail(CliProto.CS_READ_MAIL_REQ msg)
	{
		CliProto.SC_READ_MAIL_ACK ack = new CliProto.SC_READ_MAIL_ACK();
		ack.m_BoxType = msg.m_BoxType;
		ack.m_MailID = msg.m_MailID;
		lock (Social.m_Lock)
		{
			HeaderProto.SMailDetail mail = FindMail(msg.m_MailID);
			if (mail != null && mail.m_ReadTime == 0)
			{
				mail.m_ReadTime = (uint)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			}
			ack.m_ReadTime = mail == null ? 0 : mail.m_ReadTime;
		}
		Send(ack);
	}

	/// <summary>
	/// Moves a mail's attachments into the bag, all or none, while the bag has room for them.
	/// </summary>
	byte TakeMailItems(HeaderProto.SMailDetail mail, CliProto.SC_UPDATE_MAIL_NTF update)
	{
		if (mail == null)
		{
			return MAIL_ERR_NOT_FOUND;
		}
		List<HeaderProto.SXITEM> bag = GameSocial.Of(Social.m_Bags, m_Role.m_DBRoleId);
		if (bag.Count + mail.m_ItemCount > BagSize)
		{
			return MAIL_ERR_BAG_FULL;
		}
		for (int i = 0; i < mail.m_ItemCount; i++)
		{
			bag.Add(mail.m_Items[i]);
			CliProto.SC_ROLE_BAG_SINGLE_ENTER_NTF enter = new CliProto.SC_ROLE_BAG_SINGLE_ENTER_NTF();
			enter.m_Item = mail.m_Items[i];
			Send(enter);
			mail.m_Items[i] = null;
		}
		mail.m_ItemCount = 0;
		update.m_List.m_Mails[update.m_List.m_Count++] = mail;
		return 0;
	}

	void OnTakeMailItems(CliProto.CS_GET_ITEM_FROM_MAIL_REQ msg)
	{
		CliProto.SC_GET_ITEM_FROM_MAIL_ACK ack = new CliProto.SC_GET_ITEM_FROM_MAIL_ACK();
		CliProto.SC_UPDATE_MAIL_NTF update = new CliProto.SC_UPDATE_MAIL_NTF();
		lock (Social.m_Lock)
		{
			ack.m_Result = TakeMailItems(FindMail(msg.m_MailID), update);
		}
		Send(update);
		Send(ack);
	}

	void OnTakeAllMailItems(CliProto.CS_GET_ALL_MAIL_ITEM_REQ msg)
	{
		CliProto.SC_GET_ALL_MAIL_ITEM_ACK ack = new CliProto.SC_GET_ALL_MAIL_ITEM_ACK();
		CliProto.SC_UPDATE_MAIL_NTF update = new CliProto.SC_UPDATE_MAIL_NTF();
		ack.m_BoxType = msg.m_BoxType;
		lock (Social.m_Lock)
		{
			foreach (HeaderProto.SMailDetail mail in GameSocial.Of(Social.m_Mails, m_Role.m_DBRoleId))
			{
				if (mail.m_ItemCount > 0 && ack.m_Result == 0)
				{
					ack.m_Result = TakeMailItems(mail, update);
					if (ack.m_Result == 0)
					{
						ack.m_Mails.m_MailIDs[ack.m_Mails.m_Count++] = mail.m_MailID;
					}
				}
			}
		}
		Send(update);
		Send(ack);
	}

	void OnDeleteMail(CliProto.CS_DELETE_MAIL_REQ msg)
	{
		CliProto.SC_DELETE_MAIL_ACK ack = new CliProto.SC_DELETE_MAIL_ACK();
		ack.m_BoxType = msg.m_BoxType;
		lock (Social.m_Lock)
		{
			for (int i = 0; i < msg.m_Mails.m_Count; i++)
			{
				if (GameSocial.Of(Social.m_Mails, m_Role.m_DBRoleId).Remove(FindMail(msg.m_Mails.m_MailIDs[i])))
				{
					ack.m_Mails.m_MailIDs[ack.m_Mails.m_Count++] = msg.m_Mails.m_MailIDs[i];
				}
			}
		}
		Send(ack);
	}
}
