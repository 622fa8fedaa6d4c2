// Stand-in for the game's server: the guild parties a member holds for its row's cost and the other members join while seats and the day's parties are left; the recruiting banners of the dungeon parties in the town.
using System;
using System.Collections.Generic;
using System.IO;

public partial class GameSession
{
	static string[] s_Config;

	/// <summary>
	/// A number of the client's ConfigTxt, read once; 0 for a missing key.
	/// </summary>
	static int ConfigValue(string key)
	{
		if (s_Config == null)
		{
			s_Config = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "ConfigTxt.txt"));
		}
		foreach (string line in s_Config)
		{
			string[] cells = line.Split(',');
			int value;
			if (cells[0] == key && cells.Length > 1 && int.TryParse(cells[1], out value))
			{
				return value;
			}
		}
		return 0;
	}

	static string PartyDay(ulong dbID)
	{
		return dbID + "/" + DateTime.Today.ToString("yyyyMMdd");
	}

	/// <summary>
	/// The parties a role may still hold or join today (MaxGuildPartyEnterCount a day).
	/// </summary>
	int PartiesLeft(ulong dbID)
	{
		int used;
		Social.m_PartyEntries.TryGetValue(PartyDay(dbID), out used);
		return Math.Max(0, ConfigValue("MaxGuildPartyEnterCount") - used);
	}

	/// <summary>
	/// The guild's parties still on; a party ends guildpartytime seconds after it starts.
	/// </summary>
	static List<HeaderProto.SGuildParty> Parties(GameGuild guild)
	{
		ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		guild.m_Parties.RemoveAll(p => p.m_StartTime + (ulong)ConfigValue("guildpartytime") * 1000 <= now);
		return guild.m_Parties;
	}

	static bool InParty(HeaderProto.SGuildParty party, ulong dbID)
	{
		return Array.Exists(party.m_Participants, p => p != null && p.m_RoleDBID == dbID);
	}

	CliProto.SC_GUILD_PARTIES_NTF GuildParties(GameGuild guild, ulong dbID)
	{
		CliProto.SC_GUILD_PARTIES_NTF ntf = new CliProto.SC_GUILD_PARTIES_NTF();
		ntf.m_Ntf.m_DayPartySponsorRemain = ntf.m_Ntf.m_DayPartyEnterRemain = PartiesLeft(dbID);
		foreach (HeaderProto.SGuildParty party in Parties(guild))
		{
			ntf.m_Ntf.m_GuildParty[ntf.m_Ntf.m_Count++] = party;
		}
		return ntf;
	}

	/// <summary>
	/// The role takes a seat at the party and uses one of its parties of the day; every member on
	/// line hears of the party, with the parties each has left.
	/// </summary>
	void SitAtParty(GameGuild guild, HeaderProto.SGuildParty party)
	{
		HeaderProto.SPartyParticipant guest = new HeaderProto.SPartyParticipant();
		guest.m_RoleDBID = m_Role.m_DBRoleId;
		guest.m_Name = (byte[])m_Role.m_RoleName.Clone();
		guest.m_Sex = m_Role.m_Gender;
		guest.m_HairStyle = m_Role.m_HairStyle;
		guest.m_HairColor = m_Role.m_SkinColor;
		party.m_Participants[party.m_Count++] = guest;
		int used;
		Social.m_PartyEntries.TryGetValue(PartyDay(m_Role.m_DBRoleId), out used);
		Social.m_PartyEntries[PartyDay(m_Role.m_DBRoleId)] = used + 1;
		TellParty(guild, party);
	}

	void TellParty(GameGuild guild, HeaderProto.SGuildParty party)
	{
		foreach (GameSession s in OnlineMembers(guild))
		{
			CliProto.SC_GUILD_PARTY_NTF ntf = new CliProto.SC_GUILD_PARTY_NTF();
			ntf.m_Ntf = party;
			party.m_DayPartySponsorRemain = party.m_DayPartyEnterRemain = PartiesLeft(s.m_Role.m_DBRoleId);
			s.Tell(ntf);
		}
	}

	static int PartyCost(Dictionary<string, string> row, string column)
	{
		return Int(row, column) == (int)HeaderProto.EMoneyType.MONEYTYPE_CASH ? (int)HeaderProto.ECostType.ECostType_Cash : (int)HeaderProto.ECostType.ECostType_Money;
	}

	/// <summary>
	/// A member not at a party holds one of a type of the table for its cost, while the guild has
	/// room for it.
	/// </summary>
	void OnGuildPartyOpen(CliProto.CS_GUILD_PARTY_OPEN_REQ msg)
	{
		CliProto.SC_GUILD_PARTY_OPEN_ACK ack = new CliProto.SC_GUILD_PARTY_OPEN_ACK();
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			Dictionary<string, string> row;
			Table("dmdsguildconfig.guildparty").TryGetValue(msg.m_Req.m_PartyType, out row);
			HeaderProto.EGuildParty result = HeaderProto.EGuildParty.EGuildParty_Success;
			if (guild == null || row == null)
			{
				result = HeaderProto.EGuildParty.EGuildParty_SysError;
			}
			else if (Parties(guild).Exists(p => InParty(p, m_Role.m_DBRoleId)))
			{
				result = HeaderProto.EGuildParty.EGuildParty_Already;
			}
			else if (guild.m_Parties.Count >= HeaderProto.MAX_GUILD_PARTY_COUNT)
			{
				result = HeaderProto.EGuildParty.EGuildParty_Full;
			}
			else if (PartiesLeft(m_Role.m_DBRoleId) == 0)
			{
				result = HeaderProto.EGuildParty.EGuildParty_DayLimit;
			}
			else if (CanPay(PartyCost(row, "SponsorCostType"), Int(row, "SponsorCostNum"), 0) != SHOP_OK)
			{
				result = HeaderProto.EGuildParty.EGuildParty_Cost;
			}
			else
			{
				Pay(PartyCost(row, "SponsorCostType"), Int(row, "SponsorCostNum"), 0);
				HeaderProto.SGuildParty party = new HeaderProto.SGuildParty();
				party.m_UID = Social.m_NextPartyUID++;
				party.m_PartyType = msg.m_Req.m_PartyType;
				party.m_StartTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				party.m_State = (int)HeaderProto.EGuildPartyState.EGuildPartyState_Start;
				party.m_CanEnter = 1;
				guild.m_Parties.Add(party);
				SitAtParty(guild, party);
				ack.m_Ack.m_UID = party.m_UID;
			}
			ack.m_Ack.m_Result = (int)result;
		}
		Send(ack);
	}

	/// <summary>
	/// A member not at a party joins one of its guild's while it has seats and the member parties
	/// left today.
	/// </summary>
	void OnGuildPartyEnter(CliProto.CS_GUILD_PARTY_ENTER_REQ msg)
	{
		CliProto.SC_GUILD_PARTY_ENTER_ACK ack = new CliProto.SC_GUILD_PARTY_ENTER_ACK();
		ack.m_Ack.m_UID = msg.m_Req.m_UID;
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			HeaderProto.SGuildParty party = guild == null ? null : Parties(guild).Find(p => p.m_UID == msg.m_Req.m_UID);
			HeaderProto.EGuildParty result = HeaderProto.EGuildParty.EGuildParty_Success;
			if (party == null)
			{
				result = HeaderProto.EGuildParty.EGuildParty_Null;
			}
			else if (guild.m_Parties.Exists(p => InParty(p, m_Role.m_DBRoleId)))
			{
				result = HeaderProto.EGuildParty.EGuildParty_Already;
			}
			else if (party.m_Count >= Int(Table("dmdsguildconfig.guildparty"), party.m_PartyType, "MaxParticipants"))
			{
				result = HeaderProto.EGuildParty.EGuildParty_Full;
			}
			else if (PartiesLeft(m_Role.m_DBRoleId) == 0)
			{
				result = HeaderProto.EGuildParty.EGuildParty_DayLimit;
			}
			else
			{
				SitAtParty(guild, party);
			}
			ack.m_Ack.m_Result = (int)result;
		}
		Send(ack);
	}

	/// <summary>
	/// A guest adds a dish to its party for the dish's cost, up to the party's most dishes.
	/// </summary>
	void OnGuildPartyAddSauce(CliProto.CS_GUILD_PARTY_ADDSAUCE_REQ msg)
	{
		CliProto.SC_GUILD_PARTY_ADDSAUCE_ACK ack = new CliProto.SC_GUILD_PARTY_ADDSAUCE_ACK();
		lock (Social.m_Lock)
		{
			GameGuild guild = Social.GuildOf(m_Role.m_DBRoleId);
			HeaderProto.SGuildParty party = guild == null ? null : Parties(guild).Find(p => p.m_UID == msg.m_Req.m_UID);
			HeaderProto.SPartyParticipant guest = party == null ? null : Array.Find(party.m_Participants, p => p != null && p.m_RoleDBID == m_Role.m_DBRoleId);
			Dictionary<string, string> row = null;
			int dishes = 0;
			if (party != null)
			{
				Table("dmdsguildconfig.guildparty").TryGetValue(party.m_PartyType, out row);
				for (int i = 0; i < party.m_Count; i++)
				{
					dishes += party.m_Participants[i].m_AddedSauce;
				}
			}
			HeaderProto.EGuildParty result = HeaderProto.EGuildParty.EGuildParty_Success;
			if (party == null || row == null)
			{
				result = HeaderProto.EGuildParty.EGuildParty_Null;
			}
			else if (guest == null)
			{
				result = HeaderProto.EGuildParty.EGuildParty_NoPosition;
			}
			else if (dishes >= Int(row, "MaxAddSauceCount"))
			{
				result = HeaderProto.EGuildParty.EGuildParty_AddSauceMax;
			}
			else if (CanPay(PartyCost(row, "AddSauceCostType"), Int(row, "AddSauceCostNum"), 0) != SHOP_OK)
			{
				result = HeaderProto.EGuildParty.EGuildParty_Cost;
			}
			else
			{
				Pay(PartyCost(row, "AddSauceCostType"), Int(row, "AddSauceCostNum"), 0);
				guest.m_AddedSauce++;
				TellParty(guild, party);
			}
			ack.m_Ack.m_Result = (int)result;
		}
		Send(ack);
	}

	/// <summary>
	/// The banners of the parties still gathering whose hosts raised one, as the town is told of them.
	/// </summary>
	CliProto.SC_ALL_BANNER_LIST_NTF AllBanners()
	{
		CliProto.SC_ALL_BANNER_LIST_NTF ntf = new CliProto.SC_ALL_BANNER_LIST_NTF();
		lock (PartyPvp)
		{
			foreach (PartyTeam team in PartyPvp.m_Teams.Values)
			{
				if (team.m_Banner && !team.m_Playing && !team.m_HostLeft && ntf.m_TeamBannerCnt < ntf.m_TeamBannerList.Length)
				{
					HeaderProto.STeamBanner banner = new HeaderProto.STeamBanner();
					banner.m_RoleId = team.m_Members[0].m_Role.m_DBRoleId;
					banner.m_TeamId = team.m_TeamID;
					banner.m_SceneId = team.m_SceneID;
					banner.m_MemberCnt = (byte)team.m_Members.Count;
					ntf.m_TeamBannerList[ntf.m_TeamBannerCnt++] = banner;
				}
			}
		}
		return ntf;
	}

	/// <summary>
	/// The host of a gathering party raises or lowers its banner; everyone in the town is told.
	/// </summary>
	void OnTeamBanner(bool bOpen)
	{
		int result = 0;
		lock (PartyPvp)
		{
			if (m_Team == null || m_Team.m_Members[0] != this)
			{
				result = (int)PartyBannerMgr.eErrorType.ERR_TEAM_BANNER_TEAM_NOT_EXIST;
			}
			else
			{
				m_Team.m_Banner = bOpen;
			}
		}
		if (bOpen)
		{
			CliProto.SC_TEAM_BANNER_OPEN_ACK ack = new CliProto.SC_TEAM_BANNER_OPEN_ACK();
			ack.m_ResultCode = result;
			Send(ack);
		}
		else
		{
			CliProto.SC_TEAM_BANNER_CLOSE_ACK ack = new CliProto.SC_TEAM_BANNER_CLOSE_ACK();
			ack.m_ResultCode = result;
			Send(ack);
		}
		TellScene(AllBanners());
	}
}
