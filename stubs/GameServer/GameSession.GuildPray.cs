// Stand-in for the game's server: a guild member's prayers, priced by the client's prayer table, which raise its contribution and the guild's activity, and the contribution paid in the guild's shop.
using System;
using System.Collections.Generic;

public partial class GameSession
{
	public const int GuildPrayMax = 2;
	public const int PRAY_ERR_UNKNOWN = 1;
	public const int PRAY_ERR_NOT_MEMBER = 2;
	public const int PRAY_ERR_COST = 3;
	public const int PRAY_ERR_NONE_LEFT = 4;
	const byte SHOP_NOCONTRIBUTION = 3;

	/// <summary>
	/// The role's prayers in its guild today.
	/// </summary>
	static int Prayed(GameGuild guild, ulong dbID)
	{
		if (guild.m_PrayDay != DateTime.Today)
		{
			guild.m_PrayDay = DateTime.Today;
			guild.m_Prayed.Clear();
			guild.m_DayActivity = 0;
		}
		int prayed;
		guild.m_Prayed.TryGetValue(dbID, out prayed);
		return prayed;
	}

	static int Contribution(GameGuild guild, ulong dbID)
	{
		int contribution;
		guild.m_Contribution.TryGetValue(dbID, out contribution);
		return contribution;
	}

	HeaderProto.SGuildPrayInfo PrayInfo(GameGuild guild)
	{
		HeaderProto.SGuildPrayInfo info = new HeaderProto.SGuildPrayInfo();
		if (guild != null)
		{
			info.m_MyContri = Contribution(guild, m_Role.m_DBRoleId);
			info.m_GuildActivity = guild.m_Activity;
			info.m_AvaPrayTimes = GuildPrayMax - Prayed(guild, m_Role.m_DBRoleId);
			info.m_MaxPrayTimes = GuildPrayMax;
		}
		return info;
	}

	void OnGuildPrayInfo()
	{
		CliProto.SC_GUILD_PRAY_INFO_ACK ack = new CliProto.SC_GUILD_PRAY_INFO_ACK();
		lock (Social.m_Lock)
		{
			ack.m_Ack = PrayInfo(Social.GuildOf(m_Role.m_DBRoleId));
		}
		Send(ack);
	}

	/// <summary>
	/// A member prays the prayer of its type's row: the row's cost (gold or crystals) is taken, and
	/// the member's contribution and the guild's activity rise by the row's contribution, while the
	/// day's prayers last.
	/// </summary>
	void OnGuildPray(CliProto.CS_GUILD_PRAY_REQ msg)
	{
		CliProto.SC_GUILD_PRAY_ACK ack = new CliProto.SC_GUILD_PRAY_ACK();
		Dictionary<string, string> row;
		Table("dmdsguildconfig.guildpray").TryGetValue(msg.m_Req.m_Type, out row);
		lock (Social.m_Lock)
		{
			ulong id = m_Role.m_DBRoleId;
			GameGuild guild = Social.GuildOf(id);
			int costType = row != null && Int(row, "CostType") == (int)HeaderProto.EMoneyType.MONEYTYPE_CASH ? (int)HeaderProto.ECostType.ECostType_Cash : (int)HeaderProto.ECostType.ECostType_Money;
			if (guild == null)
			{
				ack.m_Ack.m_Result = PRAY_ERR_NOT_MEMBER;
			}
			else if (row == null)
			{
				ack.m_Ack.m_Result = PRAY_ERR_UNKNOWN;
			}
			else if (Prayed(guild, id) >= GuildPrayMax)
			{
				ack.m_Ack.m_Result = PRAY_ERR_NONE_LEFT;
			}
			else if (CanPay(costType, Int(row, "Cost"), 0) != SHOP_OK)
			{
				ack.m_Ack.m_Result = PRAY_ERR_COST;
			}
			else
			{
				Pay(costType, Int(row, "Cost"), 0);
				guild.m_Prayed[id] = Prayed(guild, id) + 1;
				guild.m_Contribution[id] = Contribution(guild, id) + Int(row, "Contribution");
				guild.m_Activity += Int(row, "Contribution");
				AddDayActivity(guild, Int(row, "Contribution"));
			}
			ack.m_Ack.m_Info = PrayInfo(guild);
		}
		Send(ack);
	}

	/// <summary>
	/// The shop's result code of paying with the role's contribution in its guild.
	/// </summary>
	byte CanPayContribution(int cost)
	{
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			return guild != null && Contribution(guild, m_Role.m_DBRoleId) >= cost ? SHOP_OK : SHOP_NOCONTRIBUTION;
		}
	}

	/// <summary>
	/// Takes the contribution and tells the role what it has left.
	/// </summary>
	void PayContribution(int cost)
	{
		CliProto.SC_GUILD_SELF_INFO info = new CliProto.SC_GUILD_SELF_INFO();
		lock (Social.m_Lock)
		{
			ulong id = m_Role.m_DBRoleId;
			GameGuild guild = Social.GuildOf(id);
			guild.m_Contribution[id] = Contribution(guild, id) - cost;
			info.m_Ack.m_Position = guild.m_Members[id];
			info.m_Ack.m_Contribution = guild.m_Contribution[id];
			info.m_Ack.m_AvaPrayTimes = GuildPrayMax - Prayed(guild, id);
			info.m_Ack.m_MaxPrayTimes = GuildPrayMax;
		}
		Send(info);
	}
}
