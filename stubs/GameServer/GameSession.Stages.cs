// Stand-in for the game's server: the stages of a role (which are open, their stars and tries), its energy, experience and money, entering a stage and its result with the reward cards.
using System;
using System.Collections.Generic;
using System.IO;

public partial class GameSession
{
	public class StageRow
	{
		public uint m_ID;
		public uint m_Precedent;
		public int m_Energy;
		public int m_DailyTimes;
		public int m_Level;
		public int m_Experience;
		public int m_MaxResetTime;
		public int[] m_Drop;
	}

	public class StageRole
	{
		public int m_EP = 100;
		public long m_Experience;
		public uint m_NonMoney = 1000;
		public uint m_CurLevel;
		public CliProto.CS_SELF_H_CHECK_NTF m_Check;
		public int m_CardCount;
		public Dictionary<uint, HeaderProto.SLevelInfo> m_Levels = new Dictionary<uint, HeaderProto.SLevelInfo>();
	}

	public const uint LEVEL_NONE = 1;
	public const uint LEVEL_NO_ENERGY = 2;
	public const uint LEVEL_NO_TIMES = 3;

	const int CardCount = 4;

	static Dictionary<uint, StageRow> s_StageRows;
	static Dictionary<ulong, StageRole> s_StageRoles = new Dictionary<ulong, StageRole>();
	static ulong s_NextItemUID = 90001;

	/// <summary>
	/// A table the client ships, as rows of cells by column name.
	/// </summary>
	static List<Dictionary<string, string>> ReadTable(string name)
	{
		List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
		string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "$Conf", name + ".txt"));
		string[] header = lines[0].Split(',');
		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].Split(',');
			if (cells.Length < header.Length)
			{
				continue;
			}
			Dictionary<string, string> row = new Dictionary<string, string>();
			for (int j = 0; j < header.Length; j++)
			{
				row[header[j]] = cells[j];
			}
			rows.Add(row);
		}
		return rows;
	}

	public static StageRow GetStageRow(uint levelID)
	{
		lock (s_StageRoles)
		{
			if (s_StageRows == null)
			{
				s_StageRows = new Dictionary<uint, StageRow>();
				foreach (Dictionary<string, string> cells in ReadTable("level"))
				{
					StageRow row = new StageRow();
					row.m_ID = uint.Parse(cells["ID"]);
					row.m_Precedent = uint.Parse(cells["PrecedentID"]);
					row.m_Energy = int.Parse(cells["Energy"]);
					row.m_DailyTimes = int.Parse(cells["DailyTimes"]);
					row.m_Level = int.Parse(cells["Level"]);
					row.m_Experience = int.Parse(cells["Experience"]);
					row.m_MaxResetTime = int.Parse(cells["MaxResetTime"]);
					row.m_Drop = Array.ConvertAll(cells["Drop"].Split('|'), int.Parse);
					s_StageRows[row.m_ID] = row;
				}
			}
			StageRow found;
			return s_StageRows.TryGetValue(levelID, out found) ? found : null;
		}
	}

	public static StageRole GetStageRole(ulong dbID)
	{
		lock (s_StageRoles)
		{
			StageRole role;
			if (!s_StageRoles.TryGetValue(dbID, out role))
			{
				role = new StageRole();
				s_StageRoles[dbID] = role;
			}
			return role;
		}
	}

	/// <summary>
	/// A stage is open when it has no stage before it or the one before it has been cleared.
	/// </summary>
	static bool IsStageOpen(StageRole role, StageRow row)
	{
		return row.m_Precedent == 0 || (role.m_Levels.ContainsKey(row.m_Precedent) && role.m_Levels[row.m_Precedent].m_Crystal > 0);
	}

	static HeaderProto.SLevelInfo GetLevelInfo(StageRole role, uint levelID)
	{
		HeaderProto.SLevelInfo info;
		if (!role.m_Levels.TryGetValue(levelID, out info))
		{
			info = new HeaderProto.SLevelInfo();
			info.m_LevelID = levelID;
			role.m_Levels[levelID] = info;
		}
		return info;
	}

	void SendLevelInfo()
	{
		StageRole role = GetStageRole(m_Role.m_DBRoleId);
		CliProto.SC_LEVEL_INFO info = new CliProto.SC_LEVEL_INFO();
		GetStageRow(0);
		foreach (StageRow row in s_StageRows.Values)
		{
			if (IsStageOpen(role, row))
			{
				info.m_Info[info.m_Count++] = GetLevelInfo(role, row.m_ID);
			}
		}
		Send(info);
	}

	/// <summary>
	/// The skills of the role's job (and those every job has) that its level has reached; passive
	/// skills are learnt instead.
	/// </summary>
	void SendSkillInfo()
	{
		foreach (Dictionary<string, string> cells in ReadTable("skill"))
		{
			int job = int.Parse(cells["byJob"]);
			if ((job == 0 || job == m_Role.m_BaseJob) && cells["byIsPassive"] == "0" && int.Parse(cells["nLearnLevel"]) <= m_Role.m_Level)
			{
				CliProto.SC_SKILL_INFO_NTF ntf = new CliProto.SC_SKILL_INFO_NTF();
				ntf.m_Info.m_SkillID = ushort.Parse(cells["dwTemplateID"]);
				Send(ntf);
			}
		}
	}

	void SendVolatile(StageRole role)
	{
		CliProto.SC_SELF_VOLATILE_PRO pro = new CliProto.SC_SELF_VOLATILE_PRO();
		pro.m_Level = m_Role.m_Level;
		pro.m_NonMoney = role.m_NonMoney;
		pro.m_EP = role.m_EP;
		pro.m_Experience = role.m_Experience;
		pro.m_AP = 100;
		Send(pro);
	}

	/// <summary>
	/// Entering a stage takes its energy and one of today's tries.
	/// </summary>
	void OnLevel(CliProto.CS_LEVEL_REQ msg)
	{
		StageRole role = GetStageRole(m_Role.m_DBRoleId);
		StageRow row = GetStageRow(msg.m_LevelID);
		CliProto.SC_LEVEL_ACK ack = new CliProto.SC_LEVEL_ACK();
		ack.m_LevelBattleType = msg.m_LevelBattleType;
		if (row == null || !IsStageOpen(role, row))
		{
			ack.m_Result = LEVEL_NONE;
		}
		else if (role.m_EP < row.m_Energy)
		{
			ack.m_Result = LEVEL_NO_ENERGY;
		}
		else if (GetLevelInfo(role, row.m_ID).m_UsedTimes >= row.m_DailyTimes)
		{
			ack.m_Result = LEVEL_NO_TIMES;
		}
		else
		{
			role.m_EP -= row.m_Energy;
			GetLevelInfo(role, row.m_ID).m_UsedTimes++;
			role.m_CurLevel = row.m_ID;
			m_SceneType = row.m_ID;
			SendVolatile(role);
		}
		Send(ack);
	}

	/// <summary>
	/// A stage won with its stars (its goals met, one to three): the experience of the stage's row in
	/// proportion to the stars, money by its energy and the stars, and a reward card for each star
	/// with an item of the row's drops, the other cards only shown. A lost stage gives nothing.
	/// </summary>
	void OnLevelResult(CliProto.CS_LEVEL_RESULT_NTF msg)
	{
		StageRole role = GetStageRole(m_Role.m_DBRoleId);
		StageRow row = GetStageRow(role.m_CurLevel);
		role.m_CurLevel = 0;
		if (row == null || msg.m_Result != 0)
		{
			return;
		}
		int stars = Math.Min(Math.Max((int)msg.m_CompleteResult, 1), 3);
		HeaderProto.SLevelInfo info = GetLevelInfo(role, row.m_ID);
		info.m_Crystal = (byte)Math.Max(info.m_Crystal, stars);
		CliProto.SC_TREASURE_CHEST_NTF chest = new CliProto.SC_TREASURE_CHEST_NTF();
		chest.m_LevelID = row.m_ID;
		chest.m_CurGetStar = (byte)stars;
		chest.m_Experience = (uint)(row.m_Experience * stars / 3);
		chest.m_Money = (uint)(row.m_Energy * 10 * stars);
		chest.m_GetCount = (byte)stars;
		chest.m_TempCount = (byte)(CardCount - stars);
		for (int i = 0; i < CardCount; i++)
		{
			CliProto.SLevelSelectCardInfo card = new CliProto.SLevelSelectCardInfo();
			card.m_IndexID = (byte)(i + 1);
			card.m_ItemID = (uint)row.m_Drop[i % row.m_Drop.Length];
			card.m_Count = 1;
			if (i < stars)
			{
				chest.m_CardInfos[i] = card;
				HeaderProto.SXITEM item = new HeaderProto.SXITEM();
				item.m_UID = s_NextItemUID++;
				item.m_TID = (int)card.m_ItemID;
				item.m_CT = 1;
				chest.m_Items.m_Items[chest.m_Items.m_ItemCount++] = item;
			}
			else
			{
				chest.m_TempCardInfos[i - stars] = card;
			}
		}
		for (int i = 0; i < chest.m_PremiumCardInfo.Length; i++)
		{
			chest.m_PremiumCardInfo[i] = new CliProto.SLevelPremiumCardInfo();
			chest.m_PremiumCardInfo[i].m_Item.m_TemplateId = row.m_Drop[0];
			chest.m_PremiumCardInfo[i].m_Item.m_Num = 1;
			chest.m_PremiumCardInfo[i].m_CostType = 1;
			chest.m_PremiumCardInfo[i].m_Cost = 50;
			chest.m_PremiumCardInfo[i].m_Image = new byte[0];
		}
		role.m_CardCount = stars;
		Send(chest);
		for (int i = 0; i < chest.m_Items.m_ItemCount; i++)
		{
			CliProto.SC_ROLE_BAG_SINGLE_ENTER_NTF enter = new CliProto.SC_ROLE_BAG_SINGLE_ENTER_NTF();
			enter.m_Item = chest.m_Items.m_Items[i];
			Send(enter);
		}
		role.m_NonMoney += chest.m_Money;
		role.m_Experience += chest.m_Experience;
		bool levelUp = false;
		for (int need = LevelExp(m_Role.m_Level); need > 0 && role.m_Experience >= need; need = LevelExp(m_Role.m_Level))
		{
			role.m_Experience -= need;
			m_Role.m_Level++;
			levelUp = true;
		}
		if (levelUp)
		{
			Send(BaseProperty(m_Role));
		}
		SendVolatile(role);
	}

	static int LevelExp(int level)
	{
		foreach (Dictionary<string, string> cells in ReadTable("levelexp"))
		{
			if (cells["Level"] == level.ToString())
			{
				return int.Parse(cells["Job1"]);
			}
		}
		return 0;
	}

	void OnOpenTreasureChest(CliProto.CS_OPEN_TREASURE_CHEST_REQ msg)
	{
		StageRole role = GetStageRole(m_Role.m_DBRoleId);
		CliProto.SC_OPEN_TREASURE_CHEST_ACK ack = new CliProto.SC_OPEN_TREASURE_CHEST_ACK();
		ack.m_ItemIndexID = msg.m_ItemIndexID;
		ack.m_Result = (byte)(msg.m_ItemIndexID >= 1 && msg.m_ItemIndexID <= role.m_CardCount ? 0 : 1);
		Send(ack);
	}

	/// <summary>
	/// A reset gives back the day's tries for the cash of the next reset; the role has no cash of
	/// its own, so only the reset limit and the price are checked.
	/// </summary>
	void OnResetLevel(CliProto.CS_RESET_LEVEL_REQ msg)
	{
		StageRole role = GetStageRole(m_Role.m_DBRoleId);
		StageRow row = GetStageRow(msg.m_LevelID);
		CliProto.SC_RESET_LEVEL_ACK ack = new CliProto.SC_RESET_LEVEL_ACK();
		ack.m_LevelID = msg.m_LevelID;
		ack.m_Result = (byte)((row == null || GetLevelInfo(role, row.m_ID).m_ResetTimes >= row.m_MaxResetTime) ? 1 : 2);
		Send(ack);
	}

	/// <summary>
	/// A buff picked up in a stage: the pickup's index names the buff (the first stage buff of the
	/// buff table, 5101, and those after it).
	/// </summary>
	void OnEatBuff(CliProto.CS_EAT_BUFF_REQ msg)
	{
		int buffID = 5101 + msg.m_ID;
		if (ReadTable("buff").Exists(cells => cells["dwTemplateId"] == buffID.ToString()))
		{
			CliProto.SC_EAT_BUFF_ACK ack = new CliProto.SC_EAT_BUFF_ACK();
			ack.m_RoleDBID = msg.m_RoleDBID;
			ack.m_BuffID = buffID;
			Send(ack);
		}
	}

	/// <summary>
	/// The client's own counters of the stage, sent as a boss enters; kept with the stage.
	/// </summary>
	void OnCheck(CliProto.CS_SELF_H_CHECK_NTF msg)
	{
		GetStageRole(m_Role.m_DBRoleId).m_Check = msg;
	}
}
