// Stand-in for the game's server: the arena's rivals, challenges, duels, military level and reward cards.
using System;
using System.Collections.Generic;

public partial class GameSession
{
	/// <summary>
	/// What one role keeps in the arena: its challenges used today, its record, its military level,
	/// the rivals of its match, the rival of its duel and the won cards it has still to open.
	/// </summary>
	public class ArenaRole
	{
		public int m_Times;
		public int m_Wins;
		public int m_Loses;
		public int m_MilitaryLevel;
		public List<ulong> m_Rivals = new List<ulong>();
		public ulong m_Rival;
		public List<int> m_Cards = new List<int>();
	}

	const int ArenaCard = 1010;
	const int ArenaRivals = 3;
	const int ArenaWinPoints = 10;

	/// <summary>
	/// The scene type of the arena's level ($Abattoir_2) in the client's scene types.
	/// </summary>
	const int ArenaScene = 11;

	/// <summary>
	/// The items of a won duel's four cards: the first is won, the others only shown.
	/// </summary>
	static readonly int[] ArenaCards = { 1103, 500, 1101, 1002 };

	ArenaRole Arena()
	{
		lock (m_Server.m_ArenaRoles)
		{
			ArenaRole role;
			if (!m_Server.m_ArenaRoles.TryGetValue(m_Role.m_DBRoleId, out role))
			{
				role = new ArenaRole();
				m_Server.m_ArenaRoles[m_Role.m_DBRoleId] = role;
			}
			return role;
		}
	}

	/// <summary>
	/// The role's arena values: the challenges left of the arena card's day (its iMaxTimes), the
	/// purchases left of the purchase table's rows.
	/// </summary>
	CliProto.SC_SELF_PVP_PRO_ACK ArenaPro(ArenaRole role)
	{
		CliProto.SC_SELF_PVP_PRO_ACK pro = new CliProto.SC_SELF_PVP_PRO_ACK();
		pro.m_MilitaryLevel = role.m_MilitaryLevel;
		pro.m_Points = role.m_Wins * ArenaWinPoints;
		pro.m_Times = Int(Table("actcenter"), ArenaCard, "iMaxTimes") - role.m_Times;
		pro.m_Wins = role.m_Wins;
		pro.m_Loses = role.m_Loses;
		pro.m_BuyTimesLeft = Table("dmdscreatureconfig.pvpbuytime").Count;
		return pro;
	}

	/// <summary>
	/// The match: the other roles of the server, the role's own mirror in the places they leave.
	/// </summary>
	void OnArenaMatch()
	{
		CliProto.SC_GET_PVP_MATCH_ACK ack = new CliProto.SC_GET_PVP_MATCH_ACK();
		ArenaRole role = Arena();
		role.m_Rivals.Clear();
		foreach (HeaderProto.SRoleInfo other in m_Server.AllRoles(m_Login.m_ServerID))
		{
			if (other.m_DBRoleId != m_Role.m_DBRoleId && role.m_Rivals.Count < ArenaRivals)
			{
				role.m_Rivals.Add(other.m_DBRoleId);
			}
		}
		while (role.m_Rivals.Count < ArenaRivals)
		{
			role.m_Rivals.Add(m_Role.m_DBRoleId);
		}
		foreach (ulong rival in role.m_Rivals)
		{
			ack.m_PVPMatchList.m_Roles[ack.m_PVPMatchList.m_Count++] = RoleServerInfo(FindRole(rival)).m_BaseInfo;
		}
		Send(ack);
	}

	/// <summary>
	/// A challenge of a rival of the match, with one left, takes it and brings the rival's stored
	/// role to fight in the arena's level, out of the town.
	/// </summary>
	void OnArenaEnter(CliProto.CS_ENTER_PVP_REQ msg)
	{
		CliProto.SC_ENTER_PVP_ACK ack = new CliProto.SC_ENTER_PVP_ACK();
		ArenaRole role = Arena();
		if (!role.m_Rivals.Contains(msg.m_RoleID) || ArenaPro(role).m_Times <= 0)
		{
			ack.m_Result = 1;
		}
		else
		{
			role.m_Times++;
			role.m_Rival = msg.m_RoleID;
			ack.m_BasePro = BaseProperty(FindRole(msg.m_RoleID));
			HeaderProto.SSkillInfos skills = RoleServerInfo(FindRole(msg.m_RoleID)).m_Skills;
			ack.m_Skill.m_Count = skills.m_Count;
			Array.Copy(skills.m_SkillsInfo, ack.m_Skill.m_SkillsInfo, skills.m_Count);
			m_SceneType = ArenaScene;
		}
		Send(ack);
	}

	/// <summary>
	/// The duel's end: a win raises the military level while its table has a next row, gives the
	/// money and experience of the level reached and deals the cards; a loss or a time-out counts.
	/// </summary>
	void OnArenaResult(CliProto.CS_PVP_RETULT_REQ msg)
	{
		ArenaRole role = Arena();
		if (role.m_Rival == 0)
		{
			return;
		}
		role.m_Rival = 0;
		CliProto.SC_PVP_RETULT_ACK ack = new CliProto.SC_PVP_RETULT_ACK();
		ack.m_Result = (uint)msg.m_Result;
		if (msg.m_Result != 0)
		{
			role.m_Loses++;
			ack.m_Pro = ArenaPro(role);
			Send(ack);
			return;
		}
		role.m_Wins++;
		if (Table("militarylevel").ContainsKey(role.m_MilitaryLevel + 1))
		{
			role.m_MilitaryLevel++;
		}
		ack.m_Pro = ArenaPro(role);
		ack.m_Points = ArenaWinPoints;
		Send(ack);
		CliProto.SC_TREASURE_CHEST_NTF chest = new CliProto.SC_TREASURE_CHEST_NTF();
		chest.m_LevelID = 100;
		chest.m_CurGetStar = 1;
		chest.m_Money = (uint)Int(Table("militarylevel"), role.m_MilitaryLevel, "money");
		chest.m_Experience = (uint)Int(Table("militarylevel"), role.m_MilitaryLevel, "experience");
		chest.m_GetCount = 1;
		chest.m_TempCount = (byte)(ArenaCards.Length - 1);
		for (int i = 0; i < ArenaCards.Length; i++)
		{
			CliProto.SLevelSelectCardInfo card = new CliProto.SLevelSelectCardInfo();
			card.m_IndexID = (byte)(i + 1);
			card.m_ItemID = (uint)ArenaCards[i];
			card.m_Count = 1;
			if (i == 0)
			{
				chest.m_CardInfos[i] = card;
				role.m_Cards.Add(ArenaCards[i]);
			}
			else
			{
				chest.m_TempCardInfos[i - 1] = card;
			}
		}
		for (int i = 0; i < chest.m_PremiumCardInfo.Length; i++)
		{
			chest.m_PremiumCardInfo[i] = new CliProto.SLevelPremiumCardInfo();
			chest.m_PremiumCardInfo[i].m_Image = new byte[0];
		}
		Send(chest);
		RoleItems items = Items();
		items.m_Money += chest.m_Money;
		items.m_Experience += chest.m_Experience;
		SendMoney();
	}

	/// <summary>
	/// A card opened gives the role the items of the cards it won.
	/// </summary>
	void OnArenaOpenCard(CliProto.CS_PVP_OPEN_CARD_REQ msg)
	{
		ArenaRole role = Arena();
		foreach (int item in role.m_Cards)
		{
			GiveItem(item, 1);
		}
		role.m_Cards.Clear();
		CliProto.SC_PVP_OPEN_CARD_ACK ack = new CliProto.SC_PVP_OPEN_CARD_ACK();
		ack.m_ItemIndex = msg.m_ItemIndex;
		Send(ack);
	}
}
