// Stand-in for the game's server: the stages of a role (which are open, their stars and tries), entering a stage for its energy and its result with the money, experience and reward cards.
using System;
using System.Collections.Generic;

public partial class GameSession
{
	public class StageRole
	{
		public uint m_CurLevel;
		public CliProto.CS_SELF_H_CHECK_NTF m_Check;
		public int m_CardCount;
		public CliProto.SC_TREASURE_CHEST_NTF m_Chest;
		public List<uint> m_Boxes = new List<uint>();
		public Dictionary<uint, HeaderProto.SLevelInfo> m_Levels = new Dictionary<uint, HeaderProto.SLevelInfo>();
	}

	public const uint LEVEL_NONE = 1;
	public const uint LEVEL_NO_ENERGY = 2;
	public const uint LEVEL_NO_TIMES = 3;
	public const uint LEVEL_NO_CASH = 6;

	const int CardCount = 4;
	const int BuyEnergy = 100;
	const int BuyEnergyCost = 50;

	public static StageRole GetStageRole(GameServer server, ulong dbID)
	{
		lock (server.m_StageRoles)
		{
			StageRole role;
			if (!server.m_StageRoles.TryGetValue(dbID, out role))
			{
				role = new StageRole();
				server.m_StageRoles[dbID] = role;
			}
			return role;
		}
	}

	/// <summary>
	/// A stage is open when it has no stage before it or the one before it has been cleared.
	/// </summary>
	static bool IsStageOpen(StageRole role, Dictionary<string, string> row)
	{
		uint precedent = (uint)Int(row, "PrecedentID");
		return precedent == 0 || (role.m_Levels.ContainsKey(precedent) && role.m_Levels[precedent].m_Crystal > 0);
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
		StageRole role = GetStageRole(m_Server, m_Role.m_DBRoleId);
		CliProto.SC_LEVEL_INFO info = new CliProto.SC_LEVEL_INFO();
		foreach (KeyValuePair<int, Dictionary<string, string>> row in Table("level"))
		{
			if (IsStageOpen(role, row.Value))
			{
				info.m_Info[info.m_Count++] = GetLevelInfo(role, (uint)row.Key);
			}
		}
		foreach (uint box in role.m_Boxes)
		{
			info.m_GotBattleBox[info.m_BoxCount++] = box;
		}
		Send(info);
	}

	/// <summary>
	/// The skills of the role's job (and those every job has) that its level has reached; passive
	/// skills are learnt instead.
	/// </summary>
	void SendSkillInfo()
	{
		foreach (KeyValuePair<int, Dictionary<string, string>> row in Table("skill"))
		{
			int job = Int(row.Value, "byJob");
			if ((job == 0 || job == m_Role.m_BaseJob) && Int(row.Value, "byIsPassive") == 0 && Int(row.Value, "nLearnLevel") <= m_Role.m_Level)
			{
				CliProto.SC_SKILL_INFO_NTF ntf = new CliProto.SC_SKILL_INFO_NTF();
				ntf.m_Info.m_SkillID = (ushort)row.Key;
				Send(ntf);
			}
		}
	}

	/// <summary>
	/// Entering a stage takes its energy and one of today's tries, and the crystals of the buff
	/// chosen for it (its row's Cost in the stage buff table), which the hero starts the stage with.
	/// A sweep (m_QuickEnd, the tries it uses) of a three-star stage takes the energy and a try for
	/// each, and each is rewarded as the stage won with three stars.
	/// </summary>
	void OnLevel(CliProto.CS_LEVEL_REQ msg)
	{
		if (!DailyDungeonOpen(msg))
		{
			return;
		}
		StageRole role = GetStageRole(m_Server, m_Role.m_DBRoleId);
		Dictionary<string, string> row;
		Table("level").TryGetValue((int)msg.m_LevelID, out row);
		int buffCost = Int(Table("stagebuff"), (int)msg.m_BuffID, "Cost");
		int tries = Math.Max((int)msg.m_QuickEnd, 1);
		CliProto.SC_LEVEL_ACK ack = new CliProto.SC_LEVEL_ACK();
		ack.m_LevelBattleType = msg.m_LevelBattleType;
		ack.m_QuickEnd = msg.m_QuickEnd;
		if (row == null || !IsStageOpen(role, row) || (msg.m_QuickEnd != 0 && GetLevelInfo(role, msg.m_LevelID).m_Crystal < 3))
		{
			ack.m_Result = LEVEL_NONE;
		}
		else if (Items().m_EP < Int(row, "Energy") * tries)
		{
			ack.m_Result = LEVEL_NO_ENERGY;
		}
		else if (GetLevelInfo(role, msg.m_LevelID).m_UsedTimes + tries > Int(row, "DailyTimes"))
		{
			ack.m_Result = LEVEL_NO_TIMES;
		}
		else if (CanPay((int)HeaderProto.ECostType.ECostType_Cash, buffCost, 0) != SHOP_OK)
		{
			ack.m_Result = LEVEL_NO_CASH;
		}
		else
		{
			if (buffCost > 0)
			{
				Pay((int)HeaderProto.ECostType.ECostType_Cash, buffCost, 0);
				ack.m_InitialBuffID[ack.m_InitialBuffCount++] = msg.m_BuffID;
			}
			Items().m_EP -= Int(row, "Energy") * tries;
			GetLevelInfo(role, msg.m_LevelID).m_UsedTimes += (ushort)tries;
			if (msg.m_QuickEnd == 0)
			{
				role.m_CurLevel = msg.m_LevelID;
				m_SceneType = msg.m_LevelID;
			}
			SendMoney();
		}
		Send(ack);
		if (ack.m_Result == 0 && msg.m_QuickEnd != 0)
		{
			for (int i = 0; i < tries; i++)
			{
				RewardStage(role, msg.m_LevelID, row, 3, msg.m_QuickEnd);
			}
			SendLevelInfo();
		}
	}

	/// <summary>
	/// A stage won with its stars (its goals met, one to three) is rewarded; a lost stage gives
	/// nothing.
	/// </summary>
	void OnLevelResult(CliProto.CS_LEVEL_RESULT_NTF msg)
	{
		StageRole role = GetStageRole(m_Server, m_Role.m_DBRoleId);
		uint levelID = role.m_CurLevel;
		Dictionary<string, string> row;
		Table("level").TryGetValue((int)levelID, out row);
		role.m_CurLevel = 0;
		if (row == null || msg.m_Result != 0)
		{
			return;
		}
		int stars = Math.Min(Math.Max((int)msg.m_CompleteResult, 1), 3);
		HeaderProto.SLevelInfo info = GetLevelInfo(role, levelID);
		info.m_Crystal = (byte)Math.Max(info.m_Crystal, stars);
		m_Server.RecordStageClear((int)levelID, m_Role.m_DBRoleId, msg.m_CompleteSec);
		RewardStage(role, levelID, row, stars, 0);
	}

	/// <summary>
	/// A won stage's rewards: the experience of the stage's row in proportion to the stars, money by
	/// its energy and the stars, and a reward card for each star with an item of the row's drops
	/// into the bag, the other cards only shown; quickEnd marks a sweep's.
	/// </summary>
	void RewardStage(StageRole role, uint levelID, Dictionary<string, string> row, int stars, byte quickEnd)
	{
		int[] drops = Array.ConvertAll(row["Drop"].Split('|'), int.Parse);
		CliProto.SC_TREASURE_CHEST_NTF chest = new CliProto.SC_TREASURE_CHEST_NTF();
		chest.m_LevelID = levelID;
		chest.m_CurGetStar = (byte)stars;
		chest.m_QuickEnd = quickEnd;
		chest.m_Experience = (uint)(Int(row, "Experience") * stars / 3);
		chest.m_Money = (uint)(Int(row, "Energy") * 10 * stars);
		chest.m_GetCount = (byte)stars;
		chest.m_TempCount = (byte)(CardCount - stars);
		for (int i = 0; i < CardCount; i++)
		{
			CliProto.SLevelSelectCardInfo card = new CliProto.SLevelSelectCardInfo();
			card.m_IndexID = (byte)(i + 1);
			card.m_ItemID = (uint)drops[i % drops.Length];
			card.m_Count = 1;
			if (i < stars)
			{
				chest.m_CardInfos[i] = card;
				chest.m_Items.m_Items[chest.m_Items.m_ItemCount++] = Item(0, (int)card.m_ItemID, (int)card.m_Count);
			}
			else
			{
				chest.m_TempCardInfos[i - stars] = card;
			}
		}
		for (int i = 0; i < chest.m_PremiumCardInfo.Length; i++)
		{
			chest.m_PremiumCardInfo[i] = new CliProto.SLevelPremiumCardInfo();
			chest.m_PremiumCardInfo[i].m_Item.m_TemplateId = drops[0];
			chest.m_PremiumCardInfo[i].m_Item.m_Num = 1;
			chest.m_PremiumCardInfo[i].m_CostType = 1;
			chest.m_PremiumCardInfo[i].m_Cost = 50;
			chest.m_PremiumCardInfo[i].m_Image = new byte[0];
		}
		role.m_CardCount = stars;
		role.m_Chest = chest;
		Send(chest);
		for (int i = 0; i < chest.m_Items.m_ItemCount; i++)
		{
			GiveItem(chest.m_Items.m_Items[i].m_TID, chest.m_Items.m_Items[i].m_CT);
		}
		RoleItems items = Items();
		items.m_Money += chest.m_Money;
		items.m_Experience += chest.m_Experience;
		bool levelUp = false;
		for (int need = Int(Table("levelexp"), m_Role.m_Level, "Job1"); need > 0 && items.m_Experience >= need; need = Int(Table("levelexp"), m_Role.m_Level, "Job1"))
		{
			items.m_Experience -= need;
			m_Role.m_Level++;
			levelUp = true;
		}
		if (levelUp)
		{
			Send(BaseProperty(m_Role));
		}
		SendMoney();
	}

	void OnOpenTreasureChest(CliProto.CS_OPEN_TREASURE_CHEST_REQ msg)
	{
		StageRole role = GetStageRole(m_Server, m_Role.m_DBRoleId);
		CliProto.SC_OPEN_TREASURE_CHEST_ACK ack = new CliProto.SC_OPEN_TREASURE_CHEST_ACK();
		ack.m_ItemIndexID = msg.m_ItemIndexID;
		ack.m_Result = (byte)(msg.m_ItemIndexID >= 1 && msg.m_ItemIndexID <= role.m_CardCount ? 0 : 1);
		Send(ack);
	}

	/// <summary>
	/// One premium card of the last won stage: its cost taken and its item given; another card, or
	/// too few crystals, answer 1.
	/// </summary>
	void OnPremiumCard(CliProto.CS_LEVEL_PREMIUMCARD_OPEN_REQ msg)
	{
		StageRole role = GetStageRole(m_Server, m_Role.m_DBRoleId);
		CliProto.SLevelPremiumCardInfo card = role.m_Chest != null && role.m_Chest.m_LevelID == (uint)msg.m_LevelId && msg.m_Order >= 0 && msg.m_Order < CardCount ? role.m_Chest.m_PremiumCardInfo[msg.m_Order] : null;
		CliProto.SC_LEVEL_PREMIUMCARD_OPEN_ACK ack = new CliProto.SC_LEVEL_PREMIUMCARD_OPEN_ACK();
		ack.m_Order = msg.m_Order;
		if (card == null || CanPay(card.m_CostType, card.m_Cost, 0) != SHOP_OK)
		{
			ack.m_ResultCode = 1;
		}
		else
		{
			Pay(card.m_CostType, card.m_Cost, 0);
			GiveItem(card.m_Item.m_TemplateId, card.m_Item.m_Num);
			ack.m_ItemId = card.m_Item.m_TemplateId;
			ack.m_ItemCount = card.m_Item.m_Num;
			role.m_Chest = null;
		}
		Send(ack);
	}

	/// <summary>
	/// A campaign's star box, once, when the stars of its stages at its difficulty reach its
	/// NeedStar: it gives its money, crystals and item.
	/// </summary>
	void OnBattleBox(CliProto.CS_GET_BATTLE_BOX_REQ msg)
	{
		StageRole role = GetStageRole(m_Server, m_Role.m_DBRoleId);
		Dictionary<string, string> row;
		Table("battlebox").TryGetValue((int)msg.m_BattleboxID, out row);
		int stars = 0;
		foreach (HeaderProto.SLevelInfo info in role.m_Levels.Values)
		{
			if (row != null && info.m_LevelID / 1000 == Int(row, "BattleID") && info.m_LevelID % 10 == Int(row, "Difficulty"))
			{
				stars += info.m_Crystal;
			}
		}
		CliProto.SC_GET_BATTLE_BOX_ACK ack = new CliProto.SC_GET_BATTLE_BOX_ACK();
		ack.m_BattleboxID = msg.m_BattleboxID;
		if (row == null || stars < Int(row, "NeedStar") || role.m_Boxes.Contains(msg.m_BattleboxID))
		{
			ack.m_Result = 1;
			Send(ack);
			return;
		}
		role.m_Boxes.Add(msg.m_BattleboxID);
		Items().m_Money += (uint)Int(row, "NonMoney");
		Items().m_NonCash += (uint)Int(row, "NonCash");
		if (Int(row, "Item1Count") > 0)
		{
			GiveItem(Int(row, "Item1ID"), Int(row, "Item1Count"));
		}
		SendMoney();
		Send(ack);
		SendLevelInfo();
	}

	/// <summary>
	/// Energy bought: BuyEnergy of it for BuyEnergyCost crystals, refused when they are short.
	/// </summary>
	void OnBuyEnergy()
	{
		CliProto.SC_SHOP_BUY_ACTION_POINT_ACK ack = new CliProto.SC_SHOP_BUY_ACTION_POINT_ACK();
		ack.m_Result = CanPay((int)HeaderProto.ECostType.ECostType_Cash, BuyEnergyCost, 0);
		if (ack.m_Result == SHOP_OK)
		{
			Items().m_EP += BuyEnergy;
			Pay((int)HeaderProto.ECostType.ECostType_Cash, BuyEnergyCost, 0);
		}
		Send(ack);
	}

	/// <summary>
	/// Chests opened from the bag: each takes a chest and the keys its row asks (UseCostItemID,
	/// UseCostItemNum) and gives what its row makes (GenItemID, GenItemCount); the use's end is
	/// answered either way.
	/// </summary>
	void OnUseItem(CliProto.CS_ROLE_USEITEM_REQ msg)
	{
		RoleItem item = FindItem(msg.m_UUID);
		int tid = item == null ? 0 : item.m_Item.m_TID;
		int key = Int(Table("item"), tid, "UseCostItemID");
		int keys = Int(Table("item"), tid, "UseCostItemNum") * msg.m_Count;
		CliProto.SC_ROLE_USEITEM_END_ACK ack = new CliProto.SC_ROLE_USEITEM_END_ACK();
		ack.m_UseType = msg.m_UseType;
		if (msg.m_UseType != (byte)eUseType.eUT_OpenTreasure || Int(Table("item"), tid, "SubClass") != (int)HeaderProto.EItemSubClass_Role_Item.ItemSubClass_Role_Item_Baoxiang || msg.m_Count <= 0 || Held(tid) < msg.m_Count || Held(key) < keys || !BagHasRoom(1))
		{
			ack.m_Error = ERR_ITEM;
			Send(ack);
			return;
		}
		TakeItems(tid, msg.m_Count);
		TakeItems(key, keys);
		GiveItem(Int(Table("item"), tid, "GenItemID"), Int(Table("item"), tid, "GenItemCount") * msg.m_Count);
		Send(ack);
	}

	/// <summary>
	/// A reset gives back the day's tries for the crystals of the next reset (its ResetCost column),
	/// up to the stage's resets; 1 answers the limit, 2 too few crystals.
	/// </summary>
	void OnResetLevel(CliProto.CS_RESET_LEVEL_REQ msg)
	{
		StageRole role = GetStageRole(m_Server, m_Role.m_DBRoleId);
		Dictionary<string, string> row;
		Table("level").TryGetValue((int)msg.m_LevelID, out row);
		CliProto.SC_RESET_LEVEL_ACK ack = new CliProto.SC_RESET_LEVEL_ACK();
		ack.m_LevelID = msg.m_LevelID;
		HeaderProto.SLevelInfo info = GetLevelInfo(role, msg.m_LevelID);
		int cost = row == null ? 0 : Int(row, "ResetCost" + (info.m_ResetTimes + 1));
		if (row == null || info.m_ResetTimes >= Int(row, "MaxResetTime"))
		{
			ack.m_Result = 1;
		}
		else if (CanPay((int)HeaderProto.ECostType.ECostType_Cash, cost, 0) != SHOP_OK)
		{
			ack.m_Result = 2;
		}
		else
		{
			Pay((int)HeaderProto.ECostType.ECostType_Cash, cost, 0);
			info.m_ResetTimes++;
			info.m_UsedTimes = 0;
			SendLevelInfo();
		}
		Send(ack);
	}

	/// <summary>
	/// A buff picked up in a stage: the pickup's index names the buff (the first stage buff of the
	/// buff table, 5101, and those after it).
	/// </summary>
	void OnEatBuff(CliProto.CS_EAT_BUFF_REQ msg)
	{
		int buffID = 5101 + msg.m_ID;
		if (Table("buff").ContainsKey(buffID))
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
		GetStageRole(m_Server, m_Role.m_DBRoleId).m_Check = msg;
	}
}
