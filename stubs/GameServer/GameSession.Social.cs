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
	public const int WelcomeItemTID = 1103;
	public const int KICK_ERR_NOT_LEADER = 1;
	public const int KICK_ERR_SELF_NOT_MEMBER = 2;
	public const int KICK_ERR_NOT_MEMBER = 3;
	public const int SOLO_ERR_NOT_NEAR = 1;
	const int President = (int)HeaderProto.EGuildPosition.EGuildPosition_President;
	const int Common = (int)HeaderProto.EGuildPosition.EGuildPosition_Common;
	public const int GUILD_BOSS_ERR_NOT_LEADER = 4;

	const int SceneWorldMap = 2;
	const int SceneGuild = 90;

	uint m_SceneType = 1;
	bool m_InScene;
	ulong m_SoloFrom;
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
			if (!Social.m_Mails.ContainsKey(m_Role.m_DBRoleId))
			{
				Social.Post(m_Role.m_DBRoleId, "Welcome to the town, " + GameServer.Text(m_Role.m_RoleName) + "!", Item(0, WelcomeItemTID, 5));
			}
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
		Send(AllBanners());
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
		m_SceneType = 1;
		if (m_Role != null)
		{
			TellFriendsOf();
		}
	}

	List<GameSession> SceneMates()
	{
		return Social.m_Online.FindAll(s => s != this && s.m_SceneType == m_SceneType && (m_SceneType != SceneGuild || Social.GuildOf(s.m_Role.m_DBRoleId) == Social.GuildOf(m_Role.m_DBRoleId)));
	}

	/// <summary>
	/// Tells everyone in the role's scene, the role too.
	/// </summary>
	void TellScene(CMessage msg)
	{
		List<GameSession> scene;
		lock (Social.m_Lock)
		{
			scene = SceneMates();
		}
		scene.Add(this);
		foreach (GameSession s in scene)
		{
			s.Tell(msg);
		}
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
				ntf.m_Info.m_Lists[ntf.m_Info.m_Count++] = FriendInfo(FindRole(id));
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
			HeaderProto.SRoleInfo role = FindRole(GameServer.Text(msg.m_Info.m_Name));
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

	/// <summary>
	/// What a role wears, for its role tip; a role never selected wears nothing yet.
	/// </summary>
	static void FillEquip(HeaderProto.SRSRoleEquipData equip, HeaderProto.SRoleInfo role)
	{
		RoleItems items;
		lock (s_RoleItems)
		{
			if (!s_RoleItems.TryGetValue(role, out items))
			{
				return;
			}
		}
		foreach (RoleItem item in items.m_Items)
		{
			if (item.m_Pos == HeaderProto.EItemPos.ItemPos_Equip)
			{
				equip.m_EquipInfo[equip.m_Count++] = item.m_Item;
			}
		}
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
		if (!BagHasRoom(mail.m_ItemCount))
		{
			return MAIL_ERR_BAG_FULL;
		}
		for (int i = 0; i < mail.m_ItemCount; i++)
		{
			GiveItem(mail.m_Items[i].m_TID, mail.m_Items[i].m_CT);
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

	string Name
	{
		get { return GameServer.Text(m_Role.m_RoleName); }
	}

	/// <summary>
	/// The guilds of one page as a role sees them (0 to ask to join, 1 while it has asked), those
	/// whose name holds the key only when there is one, and what a new guild costs.
	/// </summary>
	CliProto.SC_GUILD_LIST_ACK GuildList(int page, string key)
	{
		CliProto.SC_GUILD_LIST_ACK ack = new CliProto.SC_GUILD_LIST_ACK();
		ack.m_GoldPrice = GameSocial.GuildGoldPrice;
		ack.m_CashPrice = GameSocial.GuildCashPrice;
		ack.m_Ack.m_Page = page;
		lock (Social.m_Lock)
		{
			List<GameGuild> guilds = Social.m_Guilds.FindAll(g => key == null || g.m_Name.Contains(key));
			ack.m_Ack.m_EnterRequestCount = guilds.Count;
			for (int i = page * HeaderProto.MAX_GUILD_LIST_PER_PAGE; i < guilds.Count && ack.m_Ack.m_Count < HeaderProto.MAX_GUILD_LIST_PER_PAGE; i++)
			{
				GameGuild guild = guilds[i];
				HeaderProto.SGuildListInfo info = new HeaderProto.SGuildListInfo();
				info.m_GuildDBId = guild.m_DBID;
				info.m_GuildId = guild.m_ID;
				info.m_Status = (byte)(guild.m_Applicants.Contains(m_Role.m_DBRoleId) ? 1 : 0);
				GameServer.Copy(info.m_GuildName, guild.m_Name);
				info.m_GuildLv = guild.m_Level;
				foreach (KeyValuePair<ulong, int> member in guild.m_Members)
				{
					if (member.Value == President)
					{
						info.m_PresidentName = (byte[])FindRole(member.Key).m_RoleName.Clone();
					}
				}
				info.m_MemberCount = guild.m_Members.Count;
				info.m_MemberMax = GameSocial.GuildMemberMax;
				GameServer.Copy(info.m_GuildAim, guild.m_Aim);
				ack.m_Ack.m_Info[ack.m_Ack.m_Count++] = info;
			}
		}
		return ack;
	}

	CliProto.SC_GUILD_BASEINFO_ACK GuildBaseInfo(GameGuild guild, ulong dbID, byte opType)
	{
		CliProto.SC_GUILD_BASEINFO_ACK ack = new CliProto.SC_GUILD_BASEINFO_ACK();
		HeaderProto.SGuildBaseInfo info = ack.m_Ack;
		info.m_OpType = opType;
		info.m_GuildDBId = guild.m_DBID;
		info.m_GuildId = guild.m_ID;
		GameServer.Copy(info.m_GuildName, guild.m_Name);
		GameServer.Copy(info.m_GuildAim, guild.m_Aim);
		GameServer.Copy(info.m_GuildNotice, guild.m_Notice);
		info.m_MemberCount = guild.m_Members.Count;
		info.m_MemberMax = GameSocial.GuildMemberMax;
		info.m_Position = guild.m_Members[dbID];
		info.m_MyContribution = Contribution(guild, dbID);
		info.m_AvaPrayTimes = GuildPrayMax - Prayed(guild, dbID);
		info.m_MaxPrayTimes = GuildPrayMax;
		info.m_DayActivity = guild.m_DayActivity;
		return ack;
	}

	CliProto.SC_GUILD_DETAIL_ACK GuildDetail(GameGuild guild, ulong dbID)
	{
		CliProto.SC_GUILD_DETAIL_ACK ack = new CliProto.SC_GUILD_DETAIL_ACK();
		HeaderProto.SGuildDetailAck info = ack.m_Ack;
		info.m_GuildDBId = guild.m_DBID;
		info.m_GuildId = guild.m_ID;
		GameServer.Copy(info.m_GuildName, guild.m_Name);
		info.m_GuildLevel = guild.m_Level;
		info.m_GuildActivity = guild.m_Activity;
		GameServer.Copy(info.m_GuildAim, guild.m_Aim);
		info.m_MemberCount = guild.m_Members.Count;
		info.m_MemberMax = GameSocial.GuildMemberMax;
		info.m_Position = guild.m_Members[dbID];
		foreach (KeyValuePair<ulong, int> member in guild.m_Members)
		{
			HeaderProto.SRoleInfo role = FindRole(member.Key);
			HeaderProto.SGuildMemberListInfo m = new HeaderProto.SGuildMemberListInfo();
			m.m_RoleId = role.m_DBRoleId;
			m.m_Name = (byte[])role.m_RoleName.Clone();
			m.m_Level = role.m_Level;
			m.m_Job = role.m_Job;
			m.m_Sex = role.m_Gender;
			m.m_HairStyle = role.m_HairStyle;
			m.m_HairColor = role.m_SkinColor;
			m.m_Attack = BaseProperty(role).m_TotalAttack;
			m.m_Position = member.Value;
			m.m_IsOnline = (byte)(Social.FindOnline(role.m_DBRoleId) != null ? 1 : 0);
			info.m_MemberList[info.m_Count++] = m;
			info.m_GuildAttack += m.m_Attack;
		}
		return ack;
	}

	CliProto.SC_GUILD_ENTERLIST_ACK GuildEnterList(GameGuild guild)
	{
		CliProto.SC_GUILD_ENTERLIST_ACK ack = new CliProto.SC_GUILD_ENTERLIST_ACK();
		foreach (ulong id in guild.m_Applicants)
		{
			HeaderProto.SRoleInfo role = FindRole(id);
			HeaderProto.SGuildEnterInfo info = new HeaderProto.SGuildEnterInfo();
			info.m_RoleId = id;
			info.m_Name = (byte[])role.m_RoleName.Clone();
			info.m_Level = role.m_Level;
			info.m_BaseJob = role.m_BaseJob;
			info.m_Job = role.m_Job;
			info.m_Attack = BaseProperty(role).m_TotalAttack;
			ack.m_Ack.m_EnterList[ack.m_Ack.m_Count++] = info;
		}
		return ack;
	}

	CliProto.SC_GUILD_LOG_ACK GuildLog(GameGuild guild)
	{
		CliProto.SC_GUILD_LOG_ACK ack = new CliProto.SC_GUILD_LOG_ACK();
		foreach (HeaderProto.SGuildLog log in guild.m_Logs)
		{
			ack.m_Ack.m_LogInfo[ack.m_Ack.m_Count++] = log;
		}
		return ack;
	}

	/// <summary>
	/// The guild's members on line.
	/// </summary>
	List<GameSession> OnlineMembers(GameGuild guild)
	{
		List<GameSession> online = new List<GameSession>();
		foreach (ulong id in guild.m_Members.Keys)
		{
			GameSession s = Social.FindOnline(id);
			if (s != null)
			{
				online.Add(s);
			}
		}
		return online;
	}

	/// <summary>
	/// Every member on line gets the guild's members again; the leaders also its requests to join,
	/// and a red point when there are some.
	/// </summary>
	void TellGuild(GameGuild guild)
	{
		foreach (GameSession s in OnlineMembers(guild))
		{
			ulong id = s.m_Role.m_DBRoleId;
			s.Tell(GuildDetail(guild, id));
			s.Tell(GuildBosses(guild));
			s.Tell(GuildParties(guild, id));
			s.Tell(GuildLog(guild));
			if (guild.IsLeader(id))
			{
				s.Tell(GuildEnterList(guild));
				if (guild.m_Applicants.Count > 0)
				{
					s.Tell(RedPoint(HeaderProto.ERedPointType.ERedPointType_Guild_EnterReq));
				}
			}
		}
	}

	static CliProto.SC_REDPOINT_NTF RedPoint(HeaderProto.ERedPointType type)
	{
		CliProto.SC_REDPOINT_NTF ntf = new CliProto.SC_REDPOINT_NTF();
		ntf.m_Ntf.m_Type = (byte)type;
		return ntf;
	}

	/// <summary>
	/// A member's guild and its scene; a role with none sees the first page of guilds.
	/// </summary>
	void OnGuildInfo()
	{
		CMessage answer;
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			answer = guild == null ? null : GuildBaseInfo(guild, m_Role.m_DBRoleId, 1);
		}
		Send(answer ?? GuildList(0, null));
	}

	/// <summary>
	/// A guild costs its price in gold or cash; its name must be free and neither too short nor too
	/// long; the role that makes it leads it and goes to its scene.
	/// </summary>
	void OnGuildCreate(CliProto.CS_GUILD_CREATE_REQ msg)
	{
		string name = GameServer.Text(msg.m_Req.m_GuildName).Trim();
		string aim = GameServer.Text(msg.m_Req.m_GuildAim).Trim();
		CliProto.SC_GUILD_CREATE_ACK ack = new CliProto.SC_GUILD_CREATE_ACK();
		CliProto.SC_GUILD_BASEINFO_ACK info = null;
		lock (Social.m_Lock)
		{
			HeaderProto.EGuildCreateResult result = HeaderProto.EGuildCreateResult.EGuildCreateResult_OK;
			if (Social.GuildOf(m_Role.m_DBRoleId) != null)
			{
				result = HeaderProto.EGuildCreateResult.EGuildCreateResult_InGuild;
			}
			else if (name.Length < 2)
			{
				result = HeaderProto.EGuildCreateResult.EGuildCreateResult_NameShort;
			}
			else if (System.Text.Encoding.UTF8.GetByteCount(name) >= HeaderProto.MAX_GUILD_NAME_LEN)
			{
				result = HeaderProto.EGuildCreateResult.EGuildCreateResult_NameLong;
			}
			else if (Social.m_Guilds.Exists(g => g.m_Name == name))
			{
				result = HeaderProto.EGuildCreateResult.EGuildCreateResult_NameExist;
			}
			else if (msg.m_Req.m_CostType != 0)
			{
				result = HeaderProto.EGuildCreateResult.EGuildCreateResult_Cash;
			}
			else if (CanPay((int)HeaderProto.ECostType.ECostType_Money, GameSocial.GuildGoldPrice, 0) != SHOP_OK)
			{
				result = HeaderProto.EGuildCreateResult.EGuildCreateResult_Money;
			}
			ack.m_Ack.m_Result = (int)result;
			if (result == HeaderProto.EGuildCreateResult.EGuildCreateResult_OK)
			{
				Pay((int)HeaderProto.ECostType.ECostType_Money, GameSocial.GuildGoldPrice, 0);
				GameGuild guild = new GameGuild();
				guild.m_DBID = Social.m_NextGuildDBID++;
				guild.m_ID = Social.m_Guilds.Count + 1;
				guild.m_Name = name;
				guild.m_Aim = aim;
				guild.m_Members[m_Role.m_DBRoleId] = President;
				guild.Log(HeaderProto.EGuildLogType.EGuildLogType_MemberEnter, Name);
				Social.m_Guilds.Add(guild);
				foreach (GameGuild other in Social.m_Guilds)
				{
					other.m_Applicants.Remove(m_Role.m_DBRoleId);
				}
				info = GuildBaseInfo(guild, m_Role.m_DBRoleId, 1);
			}
		}
		Send(ack);
		if (info != null)
		{
			Send(info);
		}
	}

	void OnGuildListPage(int page, string key)
	{
		Send(GuildList(page, key));
	}

	/// <summary>
	/// A role without a guild asks to join one; its leaders on line see the request.
	/// </summary>
	void OnGuildEnter(CliProto.CS_GUILD_ENTER_REQ msg)
	{
		CliProto.SC_GUILD_ENTER_ACK ack = new CliProto.SC_GUILD_ENTER_ACK();
		ack.m_Ack.m_GuildDBId = msg.m_Req.m_GuildDBId;
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.m_Guilds.Find(g => g.m_DBID == msg.m_Req.m_GuildDBId);
			if (Social.GuildOf(m_Role.m_DBRoleId) != null)
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildEnterResult.EGuildEnterResult_InGuild;
			}
			else if (guild == null || guild.m_Members.Count >= GameSocial.GuildMemberMax)
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildEnterResult.EGuildEnterResult_MemberMax;
			}
			else if (guild.m_Applicants.Count >= HeaderProto.MAX_GUILD_ENTER_COUNT)
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildEnterResult.EGuildEnterResult_ApplyMax;
			}
			else
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildEnterResult.EGuildEnterResult_OK;
				if (!guild.m_Applicants.Contains(m_Role.m_DBRoleId))
				{
					guild.m_Applicants.Add(m_Role.m_DBRoleId);
				}
				TellGuild(guild);
			}
		}
		Send(ack);
	}

	/// <summary>
	/// A leader takes a request to join into the guild or turns it down; the role taken in hears of
	/// its guild at once, or by mail.
	/// </summary>
	void OnGuildEnterAccept(CliProto.CS_GUILD_ENTER_ACCEPT_REQ msg)
	{
		CliProto.SC_GUILD_ENTER_ACCEPT_ACK ack = new CliProto.SC_GUILD_ENTER_ACCEPT_ACK();
		ulong id = msg.m_Req.m_RoleId;
		ack.m_Ack.m_RoleId = id;
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			HeaderProto.EGuildEnterAcceptResult result = HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_OK;
			if (guild == null || !guild.IsLeader(m_Role.m_DBRoleId))
			{
				result = HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_SysError;
			}
			else if (!guild.m_Applicants.Remove(id))
			{
				result = HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_NotInList;
			}
			else if (msg.m_Req.m_Accept != 1)
			{
				result = HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_OK;
			}
			else if (Social.GuildOf(id) != null)
			{
				result = HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_InGuild;
			}
			else if (guild.m_Members.Count >= GameSocial.GuildMemberMax)
			{
				result = HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_MemberFull;
			}
			else
			{
				guild.m_Members[id] = Common;
				guild.Log(HeaderProto.EGuildLogType.EGuildLogType_MemberEnter, GameServer.Text(FindRole(id).m_RoleName));
				foreach (GameGuild other in Social.m_Guilds)
				{
					other.m_Applicants.Remove(id);
				}
				Social.Post(id, "You are now a member of " + guild.m_Name + ".");
				GameSession joined = Social.FindOnline(id);
				if (joined != null)
				{
					joined.Tell(GuildBaseInfo(guild, id, 0));
					joined.Tell(RedPoint(HeaderProto.ERedPointType.ERedPointType_Guild_Accepted));
				}
			}
			ack.m_Ack.m_Result = (int)result;
			if (guild != null)
			{
				TellGuild(guild);
			}
		}
		Send(ack);
	}

	/// <summary>
	/// A leader turns down every request to join at once; the leaders get the emptied list.
	/// </summary>
	void OnGuildEnterClear()
	{
		CliProto.SC_GUILD_ENTER_CLEAR_ACK ack = new CliProto.SC_GUILD_ENTER_CLEAR_ACK();
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			if (guild != null && guild.IsLeader(m_Role.m_DBRoleId))
			{
				guild.m_Applicants.Clear();
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildEnterResult.EGuildEnterResult_OK;
				TellGuild(guild);
			}
		}
		Send(ack);
	}

	/// <summary>
	/// The guild's bosses, one for each row of the boss table, each waiting (6) to be summoned.
	/// </summary>
	static List<HeaderProto.SGuildBoss> Bosses(GameGuild guild)
	{
		if (guild.m_Bosses == null)
		{
			guild.m_Bosses = new List<HeaderProto.SGuildBoss>();
			foreach (int tid in Table("guildbosslevel").Keys)
			{
				HeaderProto.SGuildBoss boss = new HeaderProto.SGuildBoss();
				boss.m_UID = guild.m_Bosses.Count + 1;
				boss.m_TID = tid;
				boss.m_State = 6;
				guild.m_Bosses.Add(boss);
			}
		}
		return guild.m_Bosses;
	}

	static CliProto.SC_GUILD_BOSSES_NTF GuildBosses(GameGuild guild)
	{
		CliProto.SC_GUILD_BOSSES_NTF ntf = new CliProto.SC_GUILD_BOSSES_NTF();
		foreach (HeaderProto.SGuildBoss boss in Bosses(guild))
		{
			ntf.m_Ntf.m_GuildBoss[ntf.m_Ntf.m_Count++] = boss;
		}
		return ntf;
	}

	/// <summary>
	/// A president or vice president summons a waiting boss of the guild's level for its cost in
	/// guild activity while summons are left; every member on line hears of it.
	/// </summary>
	void OnGuildBossOpen(CliProto.CS_GUILD_BOSS_OPEN_REQ msg)
	{
		CliProto.SC_GUILD_BOSS_OPEN_ACK ack = new CliProto.SC_GUILD_BOSS_OPEN_ACK();
		ack.m_Ack.m_TID = msg.m_Req.m_TID;
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			Dictionary<string, string> level;
			Table("guildbosslevel").TryGetValue(msg.m_Req.m_TID, out level);
			HeaderProto.SGuildBoss boss = guild == null ? null : Bosses(guild).Find(b => b.m_TID == msg.m_Req.m_TID);
			if (boss == null || level == null)
			{
				ack.m_Ack.m_Result = 1;
			}
			else if (!guild.IsLeader(m_Role.m_DBRoleId))
			{
				ack.m_Ack.m_Result = GUILD_BOSS_ERR_NOT_LEADER;
			}
			else if (boss.m_State != 6 || boss.m_SummonCount >= Int(level, "iSummonCount") || guild.m_Level < Int(level, "iNeedGuildLevel") || guild.m_Activity < Int(level, "iCostGuildActivity"))
			{
				ack.m_Ack.m_Result = 1;
			}
			else
			{
				guild.m_Activity -= Int(level, "iCostGuildActivity");
				boss.m_State = 1;
				boss.m_SummonCount++;
				boss.m_Sponsor = m_Role.m_DBRoleId;
				boss.m_StartTime = (ulong)System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				boss.m_CanEnter = 1;
				TimeGuildBoss(guild, boss, Int(level, "iExistSeconds"));
				CliProto.SC_GUILD_BOSS_NTF ntf = new CliProto.SC_GUILD_BOSS_NTF();
				ntf.m_Ntf = boss;
				foreach (GameSession s in OnlineMembers(guild))
				{
					s.Tell(ntf);
				}
			}
			ack.m_Ack.m_GuildActivity = guild == null ? 0 : guild.m_Activity;
		}
		Send(ack);
	}

	void OnGuildDetail()
	{
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			if (guild != null)
			{
				TellGuild(guild);
			}
		}
	}

	/// <summary>
	/// Only a leader kicks, and not the guild's president; the one kicked hears of it by mail.
	/// </summary>
	void OnGuildKickout(CliProto.CS_GUILD_KICKOUT_REQ msg)
	{
		CliProto.SC_GUILD_KICKOUT_ACK ack = new CliProto.SC_GUILD_KICKOUT_ACK();
		ulong id = msg.m_Req.m_RoleId;
		ack.m_Ack.m_RoleId = id;
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			int position;
			if (guild == null)
			{
				ack.m_Ack.m_Result = KICK_ERR_SELF_NOT_MEMBER;
			}
			else if (!guild.m_Members.TryGetValue(id, out position))
			{
				ack.m_Ack.m_Result = KICK_ERR_NOT_MEMBER;
			}
			else if (!guild.IsLeader(m_Role.m_DBRoleId) || position == President || id == m_Role.m_DBRoleId)
			{
				ack.m_Ack.m_Result = KICK_ERR_NOT_LEADER;
			}
			else
			{
				guild.m_Members.Remove(id);
				guild.Log(HeaderProto.EGuildLogType.EGuildLogType_MemberKick, GameServer.Text(FindRole(id).m_RoleName), Name);
				Social.Post(id, "You were removed from " + guild.m_Name + ".");
				GameSession kicked = Social.FindOnline(id);
				if (kicked != null)
				{
					CliProto.SC_GUILD_LEAVE_ACK gone = new CliProto.SC_GUILD_LEAVE_ACK();
					gone.m_Ack.m_Result = (int)HeaderProto.EGuildLeaveResult.EGuildLeaveResult_OK;
					kicked.Tell(gone);
				}
				Send(ack);
				TellGuild(guild);
				return;
			}
		}
		Send(ack);
	}

	/// <summary>
	/// A member leaves; the president only when no one else is left, and the guild goes with them.
	/// </summary>
	void OnGuildLeave()
	{
		CliProto.SC_GUILD_LEAVE_ACK ack = new CliProto.SC_GUILD_LEAVE_ACK();
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			if (guild == null)
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildLeaveResult.EGuildLeaveResult_SysError;
			}
			else if (guild.m_Members[m_Role.m_DBRoleId] == President && guild.m_Members.Count > 1)
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildLeaveResult.EGuildLeaveResult_President;
			}
			else
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildLeaveResult.EGuildLeaveResult_OK;
				guild.m_Members.Remove(m_Role.m_DBRoleId);
				guild.Log(HeaderProto.EGuildLogType.EGuildLogType_Leave, Name);
				if (guild.m_Members.Count == 0)
				{
					Social.m_Guilds.Remove(guild);
				}
				TellGuild(guild);
			}
		}
		Send(ack);
	}

	/// <summary>
	/// The president names a member vice president or common member, or hands it the presidency
	/// and becomes a common member.
	/// </summary>
	void OnGuildSetPosition(CliProto.CS_GUILD_SET_POSITION_REQ msg)
	{
		CliProto.SC_GUILD_SET_POSITION_ACK ack = new CliProto.SC_GUILD_SET_POSITION_ACK();
		ulong id = msg.m_Req.m_RoleId;
		ack.m_Ack.m_RoleId = id;
		ack.m_Ack.m_Position = msg.m_Req.m_Position;
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			if (guild == null || guild.m_Members[m_Role.m_DBRoleId] != President)
			{
				ack.m_Ack.m_Result = 2;
			}
			else if (!guild.m_Members.ContainsKey(id) || id == m_Role.m_DBRoleId || msg.m_Req.m_Position < President || msg.m_Req.m_Position > Common)
			{
				ack.m_Ack.m_Result = 1;
			}
			else
			{
				guild.m_Members[id] = msg.m_Req.m_Position;
				if (msg.m_Req.m_Position == President)
				{
					guild.m_Members[m_Role.m_DBRoleId] = Common;
				}
				guild.Log(HeaderProto.EGuildLogType.EGuildLogType_PotitionChange, Name, GameServer.Text(FindRole(id).m_RoleName), msg.m_Req.m_Position);
				TellGuild(guild);
			}
		}
		Send(ack);
	}

	/// <summary>
	/// A leader changes the guild's notice (or its aim); the guild's log keeps who did.
	/// </summary>
	void OnGuildChangeText(bool bNotice, byte[] text)
	{
		int result;
		string value = GameServer.Text(text);
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			result = (int)(guild == null || !guild.IsLeader(m_Role.m_DBRoleId) ? HeaderProto.EGuildChangeNoticeResult.EGuildChangeNoticeResult_NotMember : HeaderProto.EGuildChangeNoticeResult.EGuildChangeNoticeResult_OK);
			if (result == (int)HeaderProto.EGuildChangeNoticeResult.EGuildChangeNoticeResult_OK)
			{
				if (bNotice)
				{
					guild.m_Notice = value;
				}
				else
				{
					guild.m_Aim = value;
				}
				guild.Log(bNotice ? HeaderProto.EGuildLogType.EGuildLogType_NoticeChange : HeaderProto.EGuildLogType.EGuildLogType_AimChange, Name);
				TellGuild(guild);
			}
		}
		if (bNotice)
		{
			CliProto.SC_GUILD_CHANGE_NOTICE_ACK ack = new CliProto.SC_GUILD_CHANGE_NOTICE_ACK();
			ack.m_Ack.m_Result = result;
			GameServer.Copy(ack.m_Ack.m_NewNotice, value);
			Send(ack);
		}
		else
		{
			CliProto.SC_GUILD_CHANGE_AIM_ACK ack = new CliProto.SC_GUILD_CHANGE_AIM_ACK();
			ack.m_Ack.m_Result = result;
			GameServer.Copy(ack.m_Ack.m_NewAim, value);
			Send(ack);
		}
	}

	/// <summary>
	/// A member goes to the guild's scene, or any role back to the town: the scene of the template it
	/// asks for, the world map being the town the role entered the game in; a role already in that scene stays.
	/// </summary>
	void OnSwitchScene(CliProto.GSPKG_SWITCHSCENE_REQ msg)
	{
		if (msg.m_SceneTemplateID == SceneGuild)
		{
			lock (Social.m_Lock)
			{
				if (Social.GuildOf(m_Role.m_DBRoleId) == null)
				{
					return;
				}
			}
		}
		uint sceneType = msg.m_SceneTemplateID == SceneWorldMap ? 1 : msg.m_SceneTemplateID;
		if (sceneType == m_SceneType)
		{
			return;
		}
		GetStageRole(m_Server, m_Role.m_DBRoleId).m_CurLevel = 0;
		m_SceneType = sceneType;
		CliProto.SC_SELF_LOADSCENE load = new CliProto.SC_SELF_LOADSCENE();
		load.m_SceneId = (uint)m_Role.m_SceneId;
		load.m_SceneType = msg.m_SceneTemplateID;
		Send(load);
	}

	/// <summary>
	/// A leader invites a role near it into the guild: the role is asked if it is on line and has no
	/// guild.
	/// </summary>
	void OnGuildInvite(CliProto.CS_GUILD_QUICKADD_REQ msg)
	{
		CliProto.SC_GUILD_QUICKADD_ACK ack = new CliProto.SC_GUILD_QUICKADD_ACK();
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			GameSession target = Social.FindOnline(msg.m_Req.m_RoleId);
			if (guild == null || !guild.IsLeader(m_Role.m_DBRoleId))
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildOpResult.EGuildOpResult_NotInGuild;
			}
			else if (target == null)
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildOpResult.EGuildOpResult_NotOnline;
			}
			else if (Social.GuildOf(target.m_Role.m_DBRoleId) != null)
			{
				ack.m_Ack.m_Result = (int)HeaderProto.EGuildOpResult.EGuildOpResult_Already;
			}
			else
			{
				CliProto.SC_GUILD_QUICKADD_REQ ask = new CliProto.SC_GUILD_QUICKADD_REQ();
				ask.m_Req.m_Type = msg.m_Req.m_Type;
				ask.m_Req.m_RoleId = m_Role.m_DBRoleId;
				ask.m_Req.m_Name = (byte[])m_Role.m_RoleName.Clone();
				ask.m_Req.m_GuildDBId = guild.m_DBID;
				ask.m_Req.m_GuildName = System.Text.Encoding.UTF8.GetBytes(guild.m_Name);
				target.Tell(ask);
			}
		}
		Send(ack);
	}

	/// <summary>
	/// The invited role says yes (2) and joins the guild, or no.
	/// </summary>
	void OnGuildInviteAnswer(CliProto.CS_GUILD_QUICKADD_ACK msg)
	{
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.m_Guilds.Find(g => g.m_DBID == msg.m_Ack.m_GuildDBId);
			if (msg.m_Ack.m_Type != 2 || guild == null || Social.GuildOf(m_Role.m_DBRoleId) != null || guild.m_Members.Count >= GameSocial.GuildMemberMax)
			{
				return;
			}
			guild.m_Members[m_Role.m_DBRoleId] = Common;
			guild.Log(HeaderProto.EGuildLogType.EGuildLogType_MemberEnter, Name);
			Send(GuildBaseInfo(guild, m_Role.m_DBRoleId, 0));
			TellGuild(guild);
		}
	}

	/// <summary>
	/// A role asks another in its scene for a duel; that role is asked, and the asker told if it
	/// is not there.
	/// </summary>
	void OnSoloApply(CliProto.CS_SOLO_APPLY_REQ msg)
	{
		CliProto.SC_SOLO_APPLY_ACK ack = new CliProto.SC_SOLO_APPLY_ACK();
		ack.m_RoleDBID = msg.m_RoleDBID;
		lock (Social.m_Lock)
		{
			GameSession target = SceneMates().Find(s => s.m_Role.m_DBRoleId == msg.m_RoleDBID);
			if (target == null)
			{
				ack.m_Result = SOLO_ERR_NOT_NEAR;
			}
			else
			{
				target.m_SoloFrom = m_Role.m_DBRoleId;
				CliProto.SC_SOLO_APPLY_NTF ask = new CliProto.SC_SOLO_APPLY_NTF();
				GameServer.Copy(ask.m_RoleName, Name);
				ask.m_RoleDBID = m_Role.m_DBRoleId;
				target.Tell(ask);
			}
		}
		Send(ack);
	}

	/// <summary>
	/// The role asked says yes (1) or no to the duel it was asked for; both hear the answer, the
	/// asker at position 0, and a yes starts their match.
	/// </summary>
	void OnSoloReply(CliProto.CS_SOLO_REPLY_REQ msg)
	{
		GameSession asker;
		lock (Social.m_Lock)
		{
			asker = m_SoloFrom == msg.m_RoleDBID ? Social.FindOnline(msg.m_RoleDBID) : null;
			m_SoloFrom = 0;
		}
		if (asker == null)
		{
			return;
		}
		asker.Tell(SoloReply(msg.m_Result, this, 0));
		Send(SoloReply(msg.m_Result, asker, 1));
		if (msg.m_Result == 1)
		{
			StartChaos(new List<GameSession> { asker, this });
		}
	}

	static CliProto.SC_SOLO_REPLY_NTF SoloReply(int result, GameSession other, int position)
	{
		CliProto.SC_SOLO_REPLY_NTF ntf = new CliProto.SC_SOLO_REPLY_NTF();
		ntf.m_Result = result;
		ntf.m_RoleDBID = other.m_Role.m_DBRoleId;
		GameServer.Copy(ntf.m_RoleName, other.Name);
		ntf.m_Position = position;
		return ntf;
	}
}
