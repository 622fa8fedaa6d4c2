// Stand-in for the game's server: a guild's activity of the day with its gift tiers, and its members' fights against the summoned guild boss.
using System.Collections.Generic;

public partial class GameSession
{
	public const int GUILD_BOSS_ERR_CLOSED = 1;
	public const int GUILD_BOSS_ERR_LEVEL = 2;
	public const int GUILD_BOSS_ERR_NO_TIMES = 3;
	const int GuildBossScene = 41011;

	int m_GuildBossIn;

	/// <summary>
	/// The guild's activity today and the day's gift tiers of the server's gift table.
	/// </summary>
	void OnGuildDayActivity()
	{
		CliProto.SC_GUILD_DAY_ACTIVITY_ACK ack = new CliProto.SC_GUILD_DAY_ACTIVITY_ACK();
		foreach (KeyValuePair<int, Dictionary<string, string>> row in Table("guilddaygift"))
		{
			HeaderProto.SGuildDayActivityGift gift = new HeaderProto.SGuildDayActivityGift();
			gift.m_UID = row.Key;
			gift.m_NeedActivity = Int(row.Value, "NeedActivity");
			gift.m_GiftItems[gift.m_Count] = new HeaderProto.SBaseItemInfo();
			gift.m_GiftItems[gift.m_Count].m_TemplateId = Int(row.Value, "ItemTID");
			gift.m_GiftItems[gift.m_Count++].m_Num = Int(row.Value, "ItemNum");
			ack.m_Ack.m_GiftList[ack.m_Ack.m_Count++] = gift;
		}
		Send(ack);
	}

	/// <summary>
	/// The guild's activity rises for today too; every member on line gets the guild's base info
	/// again with it.
	/// </summary>
	void AddDayActivity(GameGuild guild, int activity)
	{
		guild.m_DayActivity += activity;
		foreach (GameSession s in OnlineMembers(guild))
		{
			s.Tell(GuildBaseInfo(guild, s.m_Role.m_DBRoleId, 0));
		}
	}

	static HeaderProto.SGuildBossParticipant Participant(HeaderProto.SGuildBoss boss, ulong dbID)
	{
		for (int i = 0; i < boss.m_Count; i++)
		{
			if (boss.m_Participants[i].m_RoleDBID == dbID)
			{
				return boss.m_Participants[i];
			}
		}
		HeaderProto.SGuildBossParticipant p = new HeaderProto.SGuildBossParticipant();
		p.m_RoleDBID = dbID;
		boss.m_Participants[boss.m_Count++] = p;
		return p;
	}

	/// <summary>
	/// A member of the boss row's level enters a summoned boss's stage for one of its tries; the
	/// try is counted and every member on line told.
	/// </summary>
	void OnGuildBossEnter(CliProto.CS_GUILD_BOSS_ENTER_REQ msg)
	{
		CliProto.SC_GUILD_BOSS_ENTER_ACK ack = new CliProto.SC_GUILD_BOSS_ENTER_ACK();
		ack.m_Ack.m_UID = msg.m_Req.m_UID;
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			HeaderProto.SGuildBoss boss = guild == null ? null : Bosses(guild).Find(b => b.m_UID == msg.m_Req.m_UID);
			Dictionary<string, string> level = null;
			if (boss == null || !Table("guildbosslevel").TryGetValue(boss.m_TID, out level) || (boss.m_State != 1 && boss.m_State != 3))
			{
				ack.m_Ack.m_Result = GUILD_BOSS_ERR_CLOSED;
			}
			else if (m_Role.m_Level < Int(level, "iPlayerLevel"))
			{
				ack.m_Ack.m_Result = GUILD_BOSS_ERR_LEVEL;
			}
			else if (Participant(boss, m_Role.m_DBRoleId).m_AttackCount >= Int(level, "iAttackCount"))
			{
				ack.m_Ack.m_Result = GUILD_BOSS_ERR_NO_TIMES;
			}
			else
			{
				HeaderProto.SGuildBossParticipant me = Participant(boss, m_Role.m_DBRoleId);
				me.m_AttackCount++;
				me.m_RoleName = (byte[])m_Role.m_RoleName.Clone();
				m_GuildBossIn = boss.m_UID;
				m_SceneType = GuildBossScene;
				TellGuildBoss(guild, boss);
			}
		}
		Send(ack);
		if (ack.m_Ack.m_Result == 0)
		{
			CliProto.SC_SELF_LOADSCENE load = new CliProto.SC_SELF_LOADSCENE();
			load.m_SceneId = (uint)m_Role.m_SceneId;
			load.m_SceneType = GuildBossScene;
			Send(load);
		}
	}

	/// <summary>
	/// The end of a fight: its damage counts to its fighter and, as far as the boss's HP goes, to the
	/// boss, which falls (4) at its row's HP; every member on line is told.
	/// </summary>
	void OnGuildBossResult(CliProto.CS_GUILD_BOSS_RESULT_REQ msg)
	{
		CliProto.SC_GUILD_BOSS_RESULT_ACK ack = new CliProto.SC_GUILD_BOSS_RESULT_ACK();
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			HeaderProto.SGuildBoss boss = guild == null || m_GuildBossIn != msg.m_Req.m_UID ? null : Bosses(guild).Find(b => b.m_UID == msg.m_Req.m_UID);
			if (boss == null)
			{
				ack.m_Ack.m_Result = GUILD_BOSS_ERR_CLOSED;
			}
			else
			{
				ulong hp = (ulong)Int(Table("guildbosslevel"), boss.m_TID, "iMaxHP");
				boss.m_Damage = System.Math.Min(hp, boss.m_Damage + (ulong)msg.m_Req.m_Damage);
				Participant(boss, m_Role.m_DBRoleId).m_Damage += (ulong)msg.m_Req.m_Damage;
				if (boss.m_State == 1 || boss.m_State == 3)
				{
					boss.m_State = boss.m_Damage >= hp ? 4 : 3;
				}
				TellGuildBoss(guild, boss);
			}
			m_GuildBossIn = 0;
		}
		Send(ack);
	}

	void TellGuildBoss(GameGuild guild, HeaderProto.SGuildBoss boss)
	{
		CliProto.SC_GUILD_BOSS_NTF ntf = new CliProto.SC_GUILD_BOSS_NTF();
		ntf.m_Ntf = boss;
		foreach (GameSession s in OnlineMembers(guild))
		{
			s.Tell(ntf);
		}
	}
}
