using System.Collections;

/// <summary>
/// The stage in play (its id is set on entering it and 0 in the town), the stages of the level
/// table with the player's progress on them, and the campaigns (battles) of the battle table with
/// their stars and chests.
/// </summary>
public class sdLevelInfo
{
	public static bool NeedReflash = false;

	static int m_CurLevelId = 0;

	public static sdLevelProperty[] levelInfos = new sdLevelProperty[0];

	/// <summary>
	/// Indexed by BattleInfoID; slot 0 stands for no campaign and stays null.
	/// </summary>
	public static BattleItem[] battleInfos = new BattleItem[1];

	static Hashtable m_BattleIndex = new Hashtable();
	static Hashtable m_Boxes = new Hashtable();

	public static void SetCurLevelId(int id)
	{
		m_CurLevelId = id;
	}

	public static int GetCurLevelId()
	{
		return m_CurLevelId;
	}

	public static bool IsOnTheStageMap()
	{
		return m_CurLevelId != 0;
	}

	public static void init()
	{
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_LEVEL_INFO, msg_SCID_LEVEL_INFO);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_LEVEL_ACK, msg_SCID_LEVEL_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_TREASURE_CHEST_NTF, msg_SCID_TREASURE_CHEST_NTF);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_EAT_BUFF_ACK, msg_SCID_EAT_BUFF_ACK);
		SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_LEVEL_PREMIUMCARD_OPEN_ACK, msg_SCID_LEVEL_PREMIUMCARD_OPEN_ACK);
	}

	/// <summary>
	/// A premium card bought: the open result window turns it to the item given; a refusal says
	/// the gems are short.
	/// </summary>
	public static void msg_SCID_LEVEL_PREMIUMCARD_OPEN_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_LEVEL_PREMIUMCARD_OPEN_ACK ack = (CliProto.SC_LEVEL_PREMIUMCARD_OPEN_ACK)msg;
		if (ack.m_ResultCode != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5376"));
			return;
		}
		Singleton<sdUICharacter>.Instance.GetJiesuanWnd().GetComponentInChildren<sdJiesuanWnd_secPanel>().Open_premium_card(ack.m_Order, ack.m_ItemId, ack.m_ItemCount);
	}

	/// <summary>
	/// A buff picked up in the level lands on the actor that took it, for the buff's time.
	/// </summary>
	public static void msg_SCID_EAT_BUFF_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_EAT_BUFF_ACK ack = (CliProto.SC_EAT_BUFF_ACK)msg;
		sdGameActor actor = sdActorMsg.GetActorByDBID(ack.m_RoleDBID);
		SBuffProperty buff = sdConfDataMgr.Instance().m_Buff[ack.m_BuffID] as SBuffProperty;
		if (actor != null && buff != null)
		{
			actor.AddBuff(ack.m_BuffID, buff.nTotalTime, actor);
		}
	}

	/// <summary>
	/// The server has let the player into the stage asked for: the window that asked loads the
	/// stage's scene on its next frame, where the hero starts with the buffs given; a sweep's
	/// rewards follow instead. Too little energy offers to buy more, too few crystals for the buff
	/// say so; any other refusal says so.
	/// </summary>
	public static void msg_SCID_LEVEL_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_LEVEL_ACK ack = (CliProto.SC_LEVEL_ACK)msg;
		if (ack.m_Result == 2)
		{
			Singleton<BuyActionPanel>.Instance.OpenPanel();
			return;
		}
		if (ack.m_Result == 6)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5624"));
			return;
		}
		if (ack.m_Result != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("6808"), ack.m_Result), MSGCOLOR.Yellow);
			return;
		}
		if (ack.m_QuickEnd != 0)
		{
			return;
		}
		int[] buffs = new int[ack.m_InitialBuffCount];
		for (int i = 0; i < buffs.Length; ++i)
		{
			buffs[i] = (int)ack.m_InitialBuffID[i];
		}
		Singleton<sdGlobalDatabase>.Instance.InitBuff = buffs;
		Singleton<sdUICharacter>.Instance.SetBattleType(ack.m_LevelBattleType);
		Singleton<sdGlobalDatabase>.Instance.TuituAck = 1;
	}

	/// <summary>
	/// A won stage's rewards: the result window shows them with the cards to turn, and the stage
	/// leaves the buttons to go on or back to the town; a sweep's try goes to the sweep window.
	/// </summary>
	public static void msg_SCID_TREASURE_CHEST_NTF(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_TREASURE_CHEST_NTF ntf = (CliProto.SC_TREASURE_CHEST_NTF)msg;
		if (ntf.m_QuickEnd != 0)
		{
			UnityEngine.GameObject sweepWnd = Singleton<sdUICharacter>.Instance.GetSweepWnd();
			if (sweepWnd != null)
			{
				sweepWnd.GetComponent<sdSweepWnd>().AddResult(ntf);
			}
			return;
		}
		Singleton<sdUICharacter>.Instance.fightScore = ntf.m_CurGetStar;
		Singleton<sdUICharacter>.Instance.selectTreasure = 0;
		Singleton<sdUICharacter>.Instance.SetJiesuanMsg(ntf);
		Singleton<sdUICharacter>.Instance.SetJiesuanInfo(ResultType.Success, "fhzc", new EventDelegate(sdUICharacter.JumpToMainCity), null, null, false, null, null, null, null);
		Singleton<sdUICharacter>.Instance.ShowJiesuanWnd(1);
	}

	/// <summary>
	/// The stages of the level table (id → sdLevelProperty), in id order.
	/// </summary>
	public static void SetLevelTable(Hashtable table)
	{
		levelInfos = new sdLevelProperty[table.Count];
		table.Values.CopyTo(levelInfos, 0);
		System.Array.Sort(levelInfos, (a, b) => a.ID.CompareTo(b.ID));
	}

	/// <summary>
	/// The campaigns of the battle table (BattleID, LevelLimit1-3) and the chests of the battle box
	/// table (BoxID, BattleID, Difficulty, Index, Job, NeedStar, money, cash and item).
	/// </summary>
	public static void SetBattleTable(sdHashtable battles, sdHashtable boxes)
	{
		battleInfos = new BattleItem[battles.Count + 1];
		m_BattleIndex.Clear();
		for (int i = 0; i < battles.Count; ++i)
		{
			sdHashtable row = battles.ValueByIndex(i) as sdHashtable;
			BattleItem battle = new BattleItem();
			battle.difficulty = 1;
			battle.levelLimit = int.Parse(row["LevelLimit1"] as string);
			battle.levelLimit2 = int.Parse(row["LevelLimit2"] as string);
			battle.levelLimit3 = int.Parse(row["LevelLimit3"] as string);
			battleInfos[i + 1] = battle;
			m_BattleIndex[row.id] = i + 1;
		}
		m_Boxes.Clear();
		for (int i = 0; i < boxes.Count; ++i)
		{
			sdHashtable row = boxes.ValueByIndex(i) as sdHashtable;
			BattleItem battle = battleInfos[BattleInfoID(int.Parse(row["BattleID"] as string))];
			if (battle == null)
				continue;
			BattleBoxItem box = new BattleBoxItem();
			box.BoxID = uint.Parse(row["BoxID"] as string);
			box.Job = uint.Parse(row["Job"] as string);
			box.NeedStar = uint.Parse(row["NeedStar"] as string);
			box.NonMoney = uint.Parse(row["NonMoney"] as string);
			box.NonCash = uint.Parse(row["NonCash"] as string);
			box.Item1ID = uint.Parse(row["Item1ID"] as string);
			box.Item1Count = uint.Parse(row["Item1Count"] as string);
			battle.rewardBox[int.Parse(row["Difficulty"] as string) - 1, int.Parse(row["Index"] as string), box.Job] = box;
			m_Boxes[box.BoxID] = box;
		}
	}

	/// <summary>
	/// The slot of a campaign in battleInfos, 0 for one the battle table has not.
	/// </summary>
	public static int BattleInfoID(int battleID)
	{
		object index = m_BattleIndex[battleID];
		return index == null ? 0 : (int)index;
	}

	static sdLevelProperty GetLevel(int levelID)
	{
		for (int i = 0; i < levelInfos.Length; ++i)
		{
			if (levelInfos[i].ID == levelID)
				return levelInfos[i];
		}
		return null;
	}

	/// <summary>
	/// True for a stage the server has opened to the player.
	/// </summary>
	public static bool GetLevelValid(int levelID)
	{
		sdLevelProperty level = GetLevel(levelID);
		return level != null && level.valid;
	}

	/// <summary>
	/// The stages the player may enter with their stars (crystal) and today's tries; a campaign's
	/// stars at a difficulty are those of its stages (ID = campaign * 1000 + stage * 10 +
	/// difficulty); the chests already opened are listed by id.
	/// </summary>
	public static void msg_SCID_LEVEL_INFO(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_LEVEL_INFO info = (CliProto.SC_LEVEL_INFO)msg;
		for (int i = 0; i < levelInfos.Length; ++i)
		{
			levelInfos[i].valid = false;
			levelInfos[i].crystal = 0;
			levelInfos[i].usedTimes = 0;
			levelInfos[i].resetTimes = 0;
		}
		for (int i = 0; i < info.m_Count; ++i)
		{
			sdLevelProperty level = GetLevel((int)info.m_Info[i].m_LevelID);
			if (level == null)
				continue;
			level.valid = true;
			level.crystal = info.m_Info[i].m_Crystal;
			level.usedTimes = info.m_Info[i].m_UsedTimes;
			level.resetTimes = info.m_Info[i].m_ResetTimes;
		}
		for (int i = 1; i < battleInfos.Length; ++i)
		{
			battleInfos[i].starCount = new int[3];
			foreach (BattleBoxItem box in battleInfos[i].rewardBox)
			{
				if (box != null)
					box.IsTake = false;
			}
		}
		for (int i = 0; i < levelInfos.Length; ++i)
		{
			BattleItem battle = battleInfos[BattleInfoID(levelInfos[i].ID / 1000)];
			int difficulty = levelInfos[i].ID % 10;
			if (battle != null && difficulty >= 1 && difficulty <= 3)
				battle.starCount[difficulty - 1] += levelInfos[i].crystal;
		}
		for (int i = 0; i < info.m_BoxCount; ++i)
		{
			BattleBoxItem box = m_Boxes[info.m_GotBattleBox[i]] as BattleBoxItem;
			if (box != null)
				box.IsTake = true;
		}
		NeedReflash = true;
	}

	public static sdLevelProperty get_info(int levelID)
	{
		return GetLevel(levelID);
	}

	public static int[] GetDrop(int levelID)
	{
		sdLevelProperty level = GetLevel(levelID);
		return level == null ? null : level.Drop;
	}
}
