// Stand-in for the game's server: a role's items, money, skills and pets (a new role's from NewRole.txt), the helpers every part gives, takes and pays with, and the character and pet windows' requests on them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using static CliProto;
using static HeaderProto;

public partial class GameServer
{
	/// <summary>
	/// What a new role is given, one thing a line (see NewRole.txt).
	/// </summary>
	public string[] m_NewRole = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "NewRole.txt"));
}

public partial class GameSession
{
	const int ERR_ITEM = 1;

	public class RoleItem
	{
		public SXITEM m_Item;
		public EItemPos m_Pos;
	}

	/// <summary>
	/// The one state the server keeps of a role's goods (its level is in its SRoleInfo): the items in
	/// the bag and worn, skills, pets, gathered pieces, pet decks, money, crystals given and bought,
	/// rune coins, EP and experience, and the sequence of their UIDs.
	/// </summary>
	public class RoleItems
	{
		public List<RoleItem> m_Items = new List<RoleItem>();
		public Dictionary<int, int> m_Skills = new Dictionary<int, int>();
		public List<SPetInfo> m_Pets = new List<SPetInfo>();
		public Dictionary<int, int> m_Gathers = new Dictionary<int, int>();
		public SBattlePetBook[] m_Books = new SBattlePetBook[(int)EBATTLE_PET_BOOK_TYPE.PET_BOOK_MAX];
		public uint m_Money;
		public uint m_NonCash;
		public uint m_Cash;
		public int m_Coin2;
		public int m_EP = 100;
		public long m_Experience;
		public ulong m_NextUID = 1;
		public byte m_WithAvatar;
	}

	static ConditionalWeakTable<SRoleInfo, RoleItems> s_RoleItems = new ConditionalWeakTable<SRoleInfo, RoleItems>();

	public RoleItems Items()
	{
		lock (s_RoleItems)
		{
			RoleItems items;
			if (!s_RoleItems.TryGetValue(m_Role, out items))
			{
				items = new RoleItems();
				s_RoleItems.Add(m_Role, items);
				GiveNewRole(items);
			}
			return items;
		}
	}

	void GiveNewRole(RoleItems items)
	{
		foreach (string line in m_Server.m_NewRole)
		{
			string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 2 || words[0].StartsWith("#"))
			{
				continue;
			}
			int value = int.Parse(words[1]);
			switch (words[0])
			{
			case "level":
				m_Role.m_Level = value;
				break;
			case "money":
				items.m_Money = (uint)value;
				break;
			case "cash":
				items.m_NonCash = (uint)value;
				break;
			case "coin2":
				items.m_Coin2 = value;
				break;
			case "item":
				NewItem(items, value, words.Length > 2 ? int.Parse(words[2]) : 1).m_Pos = words.Length > 3 && words[3] == "equip" ? EItemPos.ItemPos_Equip : EItemPos.ItemPos_Bag;
				break;
			case "skill":
				items.m_Skills[Int(Table("skill"), value, "dwClassID")] = value;
				break;
			case "pet":
				items.m_Pets.Add(NewPet(items, (uint)value, words.Length > 2 ? int.Parse(words[2]) : 1));
				break;
			case "gather":
				items.m_Gathers[value] = int.Parse(words[2]);
				break;
			case "stars":
				GetLevelInfo(GetStageRole(m_Server, m_Role.m_DBRoleId), (uint)value).m_Crystal = byte.Parse(words[2]);
				break;
			}
		}
	}

	public static SXITEM Item(ulong uid, int tid, int count)
	{
		SXITEM item = new SXITEM();
		item.m_UID = uid;
		item.m_TID = tid;
		item.m_CT = count;
		for (int i = 0; i < item.m_GEM.Length; i++)
		{
			item.m_GEM[i] = new SXGEM();
		}
		for (int i = 0; i < item.m_RD.Length; i++)
		{
			item.m_RD[i] = new SXSAP();
			item.m_RD2[i] = new SXSAP();
		}
		return item;
	}

	static RoleItem NewItem(RoleItems items, int tid, int count)
	{
		RoleItem item = new RoleItem();
		item.m_Item = Item(items.m_NextUID++, tid, count);
		item.m_Item.m_GEMCount = (byte)Math.Min(Int(Table("item"), tid, "HoleMax"), MAX_GEM_COUNT);
		item.m_Pos = EItemPos.ItemPos_Bag;
		items.m_Items.Add(item);
		return item;
	}

	/// <summary>
	/// The role's bag and equipment, its skills, pets, pieces and decks, sent when the role is selected.
	/// </summary>
	void SendItems()
	{
		RoleItems items = Items();
		SC_ROLE_BAG_NTF bag = new SC_ROLE_BAG_NTF();
		bag.m_MaxRoleBagCount = BagSize;
		Fill(bag.m_Items, items, EItemPos.ItemPos_Bag);
		Send(bag);
		SC_ROLE_EQUIP_NTF equip = new SC_ROLE_EQUIP_NTF();
		Fill(equip.m_Items, items, EItemPos.ItemPos_Equip);
		Send(equip);
		SC_USER_SKILLS_NTF skills = new SC_USER_SKILLS_NTF();
		for (int i = 0; i < skills.m_SkillsInfo.Length; i++)
		{
			skills.m_SkillsInfo[i] = new SSkillInfo();
		}
		foreach (int skill in items.m_Skills.Values)
		{
			skills.m_SkillsInfo[skills.m_Count++].m_SkillID = (ushort)skill;
		}
		Send(skills);
		SC_USER_PETS_NTF pets = new SC_USER_PETS_NTF();
		pets.m_MaxPetCount = MAX_PET_COUNT;
		for (int i = 0; i < pets.m_PetsInfo.Length; i++)
		{
			pets.m_PetsInfo[i] = i < items.m_Pets.Count ? items.m_Pets[i] : NewPet(items, 0, 0);
		}
		pets.m_PetCount = (ushort)items.m_Pets.Count;
		Send(pets);
		SC_GATHER_INFO_NTF gathers = new SC_GATHER_INFO_NTF();
		for (int i = 0; i < gathers.m_Gathers.Length; i++)
		{
			gathers.m_Gathers[i] = new SC_GATHER_ITEM();
		}
		foreach (KeyValuePair<int, int> gather in items.m_Gathers)
		{
			gathers.m_Gathers[gathers.m_Count].m_ID = gather.Key;
			gathers.m_Gathers[gathers.m_Count++].m_CT = gather.Value;
		}
		Send(gathers);
		SendBooks(items);
	}

	static void Fill(SXITEMS list, RoleItems items, EItemPos pos)
	{
		list.m_ItemCount = 0;
		foreach (RoleItem item in items.m_Items)
		{
			if (item.m_Pos == pos)
			{
				list.m_Items[list.m_ItemCount++] = item.m_Item;
			}
		}
		for (int i = list.m_ItemCount; i < list.m_Items.Length; i++)
		{
			list.m_Items[i] = Item(0, 0, 0);
		}
	}

	void FillMoney(SC_SELF_BASE_PRO pro)
	{
		RoleItems items = Items();
		pro.m_NonMoney = items.m_Money;
		pro.m_NonCash = items.m_NonCash;
		pro.m_Cash = items.m_Cash;
		pro.m_EP = items.m_EP;
		pro.m_Experience = items.m_Experience;
		pro.m_NewCoin2 = items.m_Coin2;
	}

	/// <summary>
	/// Tells the client the role's level, money, coins and the rest that changes in play.
	/// </summary>
	void SendMoney()
	{
		SC_SELF_BASE_PRO pro = BaseProperty(m_Role);
		SC_SELF_VOLATILE_PRO ntf = new SC_SELF_VOLATILE_PRO();
		ntf.m_Level = pro.m_Level;
		ntf.m_NonMoney = pro.m_NonMoney;
		ntf.m_NonCash = pro.m_NonCash;
		ntf.m_Cash = pro.m_Cash;
		ntf.m_EP = pro.m_EP;
		ntf.m_Experience = pro.m_Experience;
		ntf.m_AP = pro.m_AP;
		ntf.m_NewCoin1 = pro.m_NewCoin1;
		ntf.m_NewCoin2 = pro.m_NewCoin2;
		ntf.m_NewCoin3 = pro.m_NewCoin3;
		ntf.m_NewCoin4 = pro.m_NewCoin4;
		ntf.m_NewCoin5 = pro.m_NewCoin5;
		ntf.m_MilitaryLevel = pro.m_MilitaryLevel;
		Send(ntf);
	}

	RoleItem FindItem(ulong uid)
	{
		return Items().m_Items.Find(i => i.m_Item.m_UID == uid);
	}

	/// <summary>
	/// Whether the bag has places for that many more items; pieces (class 101) are gathered, not bagged.
	/// </summary>
	bool BagHasRoom(int count)
	{
		return Items().m_Items.FindAll(i => i.m_Pos == EItemPos.ItemPos_Bag).Count + count <= BagSize;
	}

	static bool IsPiece(int tid)
	{
		return Int(Table("item"), tid, "Class") == (int)EItemClass.ItemClass_Pet_Item;
	}

	/// <summary>
	/// How many of the item the role holds, gathered or in the bag.
	/// </summary>
	int Held(int tid)
	{
		int count = 0;
		if (IsPiece(tid))
		{
			Items().m_Gathers.TryGetValue(tid, out count);
			return count;
		}
		foreach (RoleItem item in Items().m_Items.FindAll(i => i.m_Pos == EItemPos.ItemPos_Bag && i.m_Item.m_TID == tid))
		{
			count += item.m_Item.m_CT;
		}
		return count;
	}

	/// <summary>
	/// Takes count of a template from the gathered pieces or the bag's stacks, telling the client of
	/// each stack that shrinks or goes.
	/// </summary>
	public void TakeItems(int tid, int count)
	{
		if (IsPiece(tid))
		{
			GiveItem(tid, -count);
			return;
		}
		foreach (RoleItem item in Items().m_Items.FindAll(i => i.m_Pos == EItemPos.ItemPos_Bag && i.m_Item.m_TID == tid))
		{
			int take = Math.Min(count, item.m_Item.m_CT);
			item.m_Item.m_CT -= take;
			count -= take;
			if (item.m_Item.m_CT == 0)
			{
				RemoveItem(item);
			}
			else
			{
				SendItem(item, 1);
			}
		}
	}

	/// <summary>
	/// Gathers count of a piece, or puts count of a template in the bag, on its stack if it has one.
	/// </summary>
	public void GiveItem(int tid, int count)
	{
		RoleItems items = Items();
		if (IsPiece(tid))
		{
			int have;
			items.m_Gathers.TryGetValue(tid, out have);
			items.m_Gathers[tid] = have + count;
			if (have + count <= 0)
			{
				items.m_Gathers.Remove(tid);
			}
			SendGather(tid);
			return;
		}
		RoleItem item = items.m_Items.Find(i => i.m_Pos == EItemPos.ItemPos_Bag && i.m_Item.m_TID == tid && Int(Table("item"), tid, "MaxNum") > 1);
		if (item == null)
		{
			item = NewItem(items, tid, count);
		}
		else
		{
			item.m_Item.m_CT += count;
		}
		SendItem(item, 0);
	}

	void RemoveItem(RoleItem item)
	{
		Items().m_Items.Remove(item);
		if (item.m_Pos == EItemPos.ItemPos_Equip)
		{
			SC_ROLE_EQUIP_SINGLE_LEAVE_NTF leave = new SC_ROLE_EQUIP_SINGLE_LEAVE_NTF();
			leave.m_ItemUUID = item.m_Item.m_UID;
			Send(leave);
		}
		else
		{
			SC_ROLE_BAG_SINGLE_LEAVE_NTF leave = new SC_ROLE_BAG_SINGLE_LEAVE_NTF();
			leave.m_ItemUUID = item.m_Item.m_UID;
			Send(leave);
		}
	}

	/// <summary>
	/// Tells the client of an item where it now is; enterType 0 marks a new one in the bag.
	/// </summary>
	void SendItem(RoleItem item, int enterType)
	{
		if (item.m_Pos == ItemPos_Pet)
		{
			SendPet(Items().m_Pets.Find(p => p.m_Equip.m_Items[0] == item.m_Item));
			return;
		}
		if (item.m_Pos == EItemPos.ItemPos_Equip)
		{
			SC_ROLE_EQUIP_SINGLE_ENTER_NTF enter = new SC_ROLE_EQUIP_SINGLE_ENTER_NTF();
			enter.m_Item = item.m_Item;
			Send(enter);
		}
		else
		{
			SC_ROLE_BAG_SINGLE_ENTER_NTF enter = new SC_ROLE_BAG_SINGLE_ENTER_NTF();
			enter.m_Item = item.m_Item;
			enter.m_EnterType = enterType;
			Send(enter);
		}
	}

	void MoveItem(RoleItem item, EItemPos pos)
	{
		Items().m_Items.Remove(item);
		RemoveItem(item);
		item.m_Pos = pos;
		Items().m_Items.Add(item);
		SendItem(item, 1);
	}

	/// <summary>
	/// Equips a bag item in the place its template names, the item there going back to the bag, or
	/// takes an equipped item off into the bag if it has room.
	/// </summary>
	void OnEquip(CS_ROLE_EQUIP_REQ req)
	{
		RoleItem item = FindItem(req.m_ItemUUID);
		if (item == null)
		{
			return;
		}
		if (req.m_IsEquip == 0)
		{
			if (item.m_Pos == EItemPos.ItemPos_Equip && BagHasRoom(1))
			{
				MoveItem(item, EItemPos.ItemPos_Bag);
			}
			return;
		}
		if (item.m_Pos != EItemPos.ItemPos_Bag)
		{
			return;
		}
		int slot = Int(Table("item"), item.m_Item.m_TID, "Character");
		RoleItem old = Items().m_Items.Find(i => i.m_Pos == EItemPos.ItemPos_Equip && Int(Table("item"), i.m_Item.m_TID, "Character") == slot);
		MoveItem(item, EItemPos.ItemPos_Equip);
		if (old != null)
		{
			MoveItem(old, EItemPos.ItemPos_Bag);
		}
	}

	/// <summary>
	/// Enhances an item a level at a time, once or up to the most it may reach, each level taking
	/// the materials and money of the item's enhance row for that level (a rune one level, for the
	/// rune coins and money of its row); refused when not one level can be paid or the item is at
	/// its top or at the role's level.
	/// </summary>
	void OnItemUp(CS_ROLE_ITEMUP_RPT req)
	{
		RoleItems items = Items();
		RoleItem item = FindItem(req.m_ItemUUID);
		SC_ROLE_ITEMUP_NTF ntf = new SC_ROLE_ITEMUP_NTF();
		ntf.m_ItemUUID = req.m_ItemUUID;
		ntf.m_VIPItemUp = req.m_VIPItemUp;
		if (item == null)
		{
			Send(ntf);
			return;
		}
		int tid = item.m_Item.m_TID;
		bool rune = req.m_UpType == (byte)EItemUpEvent.ITEM_UP_RUNE;
		string table = rune ? "runeitemup" : "itemup";
		int top = rune ? Int(Table("item"), tid, "MaxUp") : Math.Min(Int(Table("item"), tid, "MaxUp"), m_Role.m_Level);
		ntf.m_CurUp = item.m_Item.m_UP;
		while (item.m_Item.m_UP < top)
		{
			int row = tid * 100 + item.m_Item.m_UP + 1;
			uint money = (uint)Int(Table(table), row, "UpMoney");
			int coins = Int(Table(table), row, "UpRuneCost");
			bool enough = Table(table).ContainsKey(row) && items.m_Money >= money && items.m_Coin2 >= coins;
			for (int i = 1; i <= 4; i++)
			{
				enough &= Held(Int(Table("itemup"), row, "UseItem" + i + ".ItemID")) >= Int(Table("itemup"), row, "UseItem" + i + ".Count");
			}
			if (!enough)
			{
				break;
			}
			for (int i = 1; i <= 4; i++)
			{
				TakeItems(Int(Table("itemup"), row, "UseItem" + i + ".ItemID"), Int(Table("itemup"), row, "UseItem" + i + ".Count"));
			}
			items.m_Money -= money;
			items.m_Coin2 -= coins;
			item.m_Item.m_UP++;
			ntf.m_OK = 1;
			if (req.m_VIPItemUp == 0 || rune)
			{
				break;
			}
		}
		ntf.m_Up = item.m_Item.m_UP;
		if (ntf.m_OK != 0)
		{
			SendItem(item, 1);
			SendMoney();
		}
		Send(ntf);
	}

	/// <summary>
	/// Sets a bag gem in an open hole of an item, or takes a gem out of its hole into the bag.
	/// </summary>
	void OnGemOn(CS_ROLE_HOLE_ON_REQ req)
	{
		RoleItem item = FindItem(req.m_Hole.m_ItemUUID);
		RoleItem gem = FindItem(req.m_Hole.m_OtherUUID);
		SC_ROLE_HOLE_ON_ACK ack = new SC_ROLE_HOLE_ON_ACK();
		ack.m_Hole = req.m_Hole;
		int hole = req.m_Hole.m_HoleIndex;
		if (item == null || gem == null || gem.m_Pos != EItemPos.ItemPos_Bag || hole >= item.m_Item.m_GEMCount || item.m_Item.m_GEM[hole].m_TID != 0)
		{
			ack.m_Error = ERR_ITEM;
			Send(ack);
			return;
		}
		item.m_Item.m_GEM[hole].m_TID = gem.m_Item.m_TID;
		TakeItems(gem.m_Item.m_TID, 1);
		SendItem(item, 1);
		Send(ack);
	}

	void OnGemOff(CS_ROLE_HOLE_OFF_REQ req)
	{
		RoleItem item = FindItem(req.m_Hole.m_ItemUUID);
		SC_ROLE_HOLE_OFF_ACK ack = new SC_ROLE_HOLE_OFF_ACK();
		ack.m_Hole = req.m_Hole;
		int hole = req.m_Hole.m_HoleIndex;
		if (item == null || hole >= item.m_Item.m_GEMCount || item.m_Item.m_GEM[hole].m_TID == 0 || !BagHasRoom(1))
		{
			ack.m_Error = ERR_ITEM;
			Send(ack);
			return;
		}
		GiveItem(item.m_Item.m_GEM[hole].m_TID, 1);
		item.m_Item.m_GEM[hole].m_TID = 0;
		SendItem(item, 1);
		Send(ack);
	}

	/// <summary>
	/// Merges three gems of a stack into one of the gem it grows into, as many times as asked and
	/// the stack and the money allow.
	/// </summary>
	void OnGemMerge(CS_ROLE_HOLE_MERGE2_REQ req)
	{
		RoleItems items = Items();
		RoleItem gem = FindItem(req.m_Hole.m_ItemUUID);
		SC_ROLE_HOLE_MERGE2_ACK ack = new SC_ROLE_HOLE_MERGE2_ACK();
		ack.m_Hole = req.m_Hole;
		for (int i = 0; i < ack.m_Drops.m_List.Length; i++)
		{
			ack.m_Drops.m_List[i] = new SDropInfo();
		}
		int tid = gem == null ? 0 : gem.m_Item.m_TID;
		int next = Int(Table("item"), tid, "GenItemID");
		uint cost = (uint)Int(Table("gemlevel"), Int(Table("item"), tid, "Level"), "HoleMergeMoney");
		int count = gem == null ? 0 : Math.Min(req.m_Hole.m_Count, gem.m_Item.m_CT / 3);
		if (cost > 0)
		{
			count = (int)Math.Min(count, items.m_Money / cost);
		}
		if (count <= 0 || next == 0)
		{
			ack.m_Error = ERR_ITEM;
			Send(ack);
			return;
		}
		TakeItems(tid, count * 3);
		items.m_Money -= cost * (uint)count;
		GiveItem(next, count);
		SendMoney();
		ack.m_Drops.m_Count = 1;
		ack.m_Drops.m_List[0].m_TemplateID = (uint)next;
		ack.m_Drops.m_List[0].m_Count = count;
		Send(ack);
	}

	/// <summary>
	/// Two outfit pieces of one kind from the bag and one role item for cloth make the piece the first
	/// one's row names (GenItemID), as three gems make the next gem.
	/// </summary>
	void OnAvatarMerge(CS_ROLE_AVATAR_MERGE_REQ req)
	{
		RoleItem a = FindItem(req.m_DBID1);
		RoleItem b = FindItem(req.m_DBID2);
		RoleItem box = FindItem(req.m_BoxID);
		SC_ROLE_AVATAR_MERGE_ACK ack = new SC_ROLE_AVATAR_MERGE_ACK();
		for (int i = 0; i < ack.m_Items.m_Items.Length; i++)
		{
			ack.m_Items.m_Items[i] = Item(0, 0, 0);
		}
		Dictionary<int, Dictionary<string, string>> table = Table("item");
		if (a == null || b == null || box == null || a == b || a.m_Pos != EItemPos.ItemPos_Bag || b.m_Pos != EItemPos.ItemPos_Bag || box.m_Pos != EItemPos.ItemPos_Bag
			|| Int(table, a.m_Item.m_TID, "Class") != (int)EItemClass.ItemClass_Avatar || Int(table, b.m_Item.m_TID, "Class") != (int)EItemClass.ItemClass_Avatar
			|| Int(table, a.m_Item.m_TID, "SubClass") != Int(table, b.m_Item.m_TID, "SubClass")
			|| Int(table, box.m_Item.m_TID, "Class") != (int)EItemClass.ItemClass_Role_Item || Int(table, a.m_Item.m_TID, "GenItemID") == 0)
		{
			Send(ack);
			return;
		}
		int made = Int(table, a.m_Item.m_TID, "GenItemID");
		RemoveItem(a);
		RemoveItem(b);
		TakeItems(box.m_Item.m_TID, 1);
		GiveItem(made, 1);
		ack.m_Items.m_ItemCount = 1;
		ack.m_Items.m_Items[0] = Items().m_Items.FindLast(i => i.m_Item.m_TID == made).m_Item;
		Send(ack);
	}

	/// <summary>
	/// Learns a skill, or its next level, paying its money (or its cash when asked) once the role
	/// has the level.
	/// </summary>
	void OnLearnSkill(CS_LEARN_SKILL req)
	{
		RoleItems items = Items();
		int skill = (int)req.m_SkillID;
		int classID = Int(Table("skill"), skill, "dwClassID");
		int learned;
		bool isNext = items.m_Skills.TryGetValue(classID, out learned) ? Int(Table("skill"), learned, "NextLevel") / 100 == skill : skill == classID;
		int costType = (int)(req.m_LearnType == 0 ? ECostType.ECostType_Money : ECostType.ECostType_Cash);
		int cost = Int(Table("skill"), skill, req.m_LearnType == 0 ? "nNeedMoney" : "nNeedCash");
		if (!Table("skill").ContainsKey(skill) || !isNext || m_Role.m_Level < Int(Table("skill"), skill, "nLearnLevel") || CanPay(costType, cost, 0) != SHOP_OK)
		{
			return;
		}
		Pay(costType, cost, 0);
		items.m_Skills[classID] = skill;
		SC_SKILL_INFO_NTF ntf = new SC_SKILL_INFO_NTF();
		ntf.m_Info.m_SkillID = (ushort)skill;
		Send(ntf);
	}

	/// <summary>
	/// A pet of a template at a level, its stats from the template's coefficients.
	/// </summary>
	static SPetInfo NewPet(RoleItems items, uint tid, int level)
	{
		SPetInfo pet = new SPetInfo();
		for (int i = 0; i < pet.m_Equip.m_Items.Length; i++)
		{
			pet.m_Equip.m_Items[i] = Item(0, 0, 0);
		}
		for (int i = 0; i < pet.m_Skill.m_Skills.Length; i++)
		{
			pet.m_Skill.m_Skills[i] = new SXPSKILL();
		}
		if (tid == 0)
		{
			return pet;
		}
		pet.m_DBID = items.m_NextUID++;
		pet.m_TemplateID = tid;
		pet.m_Level = level;
		pet.m_BattlePos = -1;
		PetStats(pet);
		return pet;
	}

	/// <summary>
	/// A stat at the pet's level from the template's a*lv*lv + b*lv + c, scaled by its quality's
	/// UpCoe in thousandths, and the flat bonus of its break-through tier.
	/// </summary>
	static int PetStat(SPetInfo pet, string stat, string column)
	{
		int tid = (int)pet.m_TemplateID;
		int upCoe = Table("petup").ContainsKey(tid * 100 + pet.m_Up) ? Int(Table("petup"), tid * 100 + pet.m_Up, "UpCoe") : 1000;
		float value = ((float)Int(Table("pet"), tid, "Coe_" + stat + "A") * pet.m_Level * pet.m_Level + (float)Int(Table("pet"), tid, "Coe_" + stat + "B") * pet.m_Level + Int(Table("pet"), tid, "Coe_" + stat + "C")) * upCoe / 1000f;
		return (int)value + Int(Table("petbr"), tid * 100 + Math.Min(pet.m_Br, 5), "CP." + column);
	}

	static void PetStats(SPetInfo pet)
	{
		pet.m_AtkDmgMin = pet.m_AtkDmgMax = PetStat(pet, "Att", "AtkDmgMax");
		pet.m_Def = PetStat(pet, "Def", "Def");
		pet.m_HP = pet.m_MaxHP = PetStat(pet, "HP", "MaxHP");
	}

	SPetInfo FindPet(ulong dbid)
	{
		return Items().m_Pets.Find(p => p.m_DBID == dbid);
	}

	void SendPet(SPetInfo pet)
	{
		PetStats(pet);
		SC_PET_INFO_NTF ntf = new SC_PET_INFO_NTF();
		ntf.m_PetInfo = pet;
		Send(ntf);
	}

	void SendGather(int id)
	{
		int count;
		Items().m_Gathers.TryGetValue(id, out count);
		if (count > 0)
		{
			SC_GATHER_SINGLE_ENTER_NTF enter = new SC_GATHER_SINGLE_ENTER_NTF();
			enter.m_ID = id;
			enter.m_CT = count;
			Send(enter);
		}
		else
		{
			SC_GATHER_SINGLE_LEAVE_NTF leave = new SC_GATHER_SINGLE_LEAVE_NTF();
			leave.m_ID = id;
			Send(leave);
		}
	}

	/// <summary>
	/// The level cap of the pet's break-through tier.
	/// </summary>
	static int PetMaxLevel(SPetInfo pet)
	{
		return Int(Table("petbr"), (int)pet.m_TemplateID * 100 + Math.Min(pet.m_Br, 5), "MaxLevel");
	}

	static int PetNeedExp(SPetInfo pet)
	{
		int tid = (int)pet.m_TemplateID;
		return Int(Table("pet"), tid, "ExpBase") + Int(Table("pet"), tid, "ExpCoe") * pet.m_Level + Int(Table("pet"), tid, "Exp2Coe") * pet.m_Level * pet.m_Level;
	}

	/// <summary>
	/// A pet drinks exp water: its experience grows by the water's PetExp and passes
	/// into levels at each level's threshold, up to its tier's cap.
	/// </summary>
	void OnPetUseExp(CS_PET_USE_EXP_RPT req)
	{
		SPetInfo pet = FindPet(req.m_OwnerDBID);
		if (pet == null || req.m_Count <= 0 || Held(req.m_TID) < req.m_Count || pet.m_Level >= PetMaxLevel(pet))
		{
			return;
		}
		TakeItems(req.m_TID, req.m_Count);
		pet.m_Experience += (long)Int(Table("item"), req.m_TID, "PetExp") * req.m_Count;
		while (pet.m_Level < PetMaxLevel(pet) && pet.m_Experience >= PetNeedExp(pet))
		{
			pet.m_Experience -= PetNeedExp(pet);
			pet.m_Level++;
		}
		if (pet.m_Level >= PetMaxLevel(pet))
		{
			pet.m_Experience = 0;
		}
		SendPet(pet);
	}

	/// <summary>
	/// A pet rises a quality for the fragments its next quality's row asks.
	/// </summary>
	void OnPetUp(CS_PET_UP2_REQ req)
	{
		SPetInfo pet = FindPet(req.m_DBID);
		SC_PET_UP2_ACK ack = new SC_PET_UP2_ACK();
		ack.m_DBID = req.m_DBID;
		int row = pet == null ? 0 : (int)pet.m_TemplateID * 100 + pet.m_Up + 1;
		if (pet == null || !Table("petup").ContainsKey(row) || Held(Int(Table("petup"), row, "Front_TID")) < Int(Table("petup"), row, "Front_Count"))
		{
			ack.m_Error = ERR_ITEM;
			Send(ack);
			return;
		}
		TakeItems(Int(Table("petup"), row, "Front_TID"), Int(Table("petup"), row, "Front_Count"));
		pet.m_Up++;
		SendPet(pet);
		Send(ack);
	}

	/// <summary>
	/// A pet breaks through to its next tier for the six materials of the tier's row.
	/// </summary>
	void OnPetBreak(CS_PET_BR_REQ req)
	{
		SPetInfo pet = FindPet(req.m_DBID);
		SC_PET_BR_ACK ack = new SC_PET_BR_ACK();
		ack.m_DBID = req.m_DBID;
		int row = pet == null ? 0 : (int)pet.m_TemplateID * 100 + Math.Min(pet.m_Br, 5) + 1;
		bool enough = pet != null && Table("petbr").ContainsKey(row);
		for (int i = 1; i <= 6 && enough; i++)
		{
			enough = Held(Int(Table("petbr"), row, "Material" + i + ".ItemID")) >= Int(Table("petbr"), row, "Material" + i + ".Count");
		}
		if (!enough)
		{
			ack.m_Error = ERR_ITEM;
			Send(ack);
			return;
		}
		for (int i = 1; i <= 6; i++)
		{
			TakeItems(Int(Table("petbr"), row, "Material" + i + ".ItemID"), Int(Table("petbr"), row, "Material" + i + ".Count"));
		}
		pet.m_Br++;
		SendPet(pet);
		Send(ack);
	}

	/// <summary>
	/// A pet's skill rises to the next of its line for the books its level asks, once the pet has
	/// the level.
	/// </summary>
	void OnPetLearnSkill(CS_PET_LEARN_SKILL_REQ req)
	{
		SPetInfo pet = FindPet(req.m_PetDBID);
		SC_PET_LEARN_SKILL_ACK ack = new SC_PET_LEARN_SKILL_ACK();
		ack.m_PetDBID = req.m_PetDBID;
		int index = -1;
		for (int i = 0; pet != null && i < pet.m_Skill.m_Count; i++)
		{
			if (Int(Table("petlearnskill"), pet.m_Skill.m_Skills[i].m_ID, "BasePetSkillID") == req.m_SkillID)
			{
				index = i;
			}
		}
		int skill = index < 0 ? req.m_SkillID : pet.m_Skill.m_Skills[index].m_ID;
		int next = Int(Table("petlearnskill"), skill, "NextSkillID");
		int book = Int(Table("petlearnskill"), skill, "CostItemID");
		int count = Int(Table("petlearnskill"), skill, "CostItemCount");
		if (pet == null || next <= 0 || pet.m_Level < Int(Table("petlearnskill"), skill, "NeedPetLevel") || Held(book) < count)
		{
			ack.m_Result = ERR_ITEM;
			Send(ack);
			return;
		}
		TakeItems(book, count);
		if (index < 0)
		{
			index = pet.m_Skill.m_Count++;
		}
		pet.m_Skill.m_Skills[index].m_ID = next;
		ack.m_NewSkillID = next;
		ack.m_RemoveSkillID = skill;
		SendPet(pet);
		Send(ack);
	}

	SBattlePetBook Book(RoleItems items, int type)
	{
		if (items.m_Books[type] == null)
		{
			SBattlePetBook book = new SBattlePetBook();
			book.m_Type = type;
			book.m_Count = book.m_BPetDecks.Length;
			for (int i = 0; i < book.m_BPetDecks.Length; i++)
			{
				book.m_BPetDecks[i] = new SBattlePetDeck();
				book.m_BPetDecks[i].m_ID = i;
			}
			items.m_Books[type] = book;
		}
		return items.m_Books[type];
	}

	void SendBooks(RoleItems items)
	{
		SC_PET_TEAM_NTF ntf = new SC_PET_TEAM_NTF();
		ntf.m_Count = ntf.m_BattlePetBooks.Length;
		for (int i = 0; i < ntf.m_Count; i++)
		{
			ntf.m_BattlePetBooks[i] = Book(items, i);
		}
		Send(ntf);
	}

	/// <summary>
	/// Puts a pet in a slot of a deck (0 empties it), the pet leaving any other slot of that deck.
	/// </summary>
	void OnSetBattlePet(CS_SET_BATTLE_PET_REQ req)
	{
		RoleItems items = Items();
		if (req.m_BookType < 0 || req.m_BookType >= items.m_Books.Length || req.m_PetUID != 0 && FindPet(req.m_PetUID) == null)
		{
			return;
		}
		SBattlePetBook book = Book(items, req.m_BookType);
		if (req.m_DeckID < 0 || req.m_DeckID >= book.m_BPetDecks.Length || req.m_BattlePos < 0 || req.m_BattlePos >= book.m_BPetDecks[req.m_DeckID].m_PetUID.Length)
		{
			return;
		}
		ulong[] slots = book.m_BPetDecks[req.m_DeckID].m_PetUID;
		for (int i = 0; i < slots.Length; i++)
		{
			if (slots[i] == req.m_PetUID)
			{
				slots[i] = 0;
			}
		}
		slots[req.m_BattlePos] = req.m_PetUID;
		SendBooks(items);
	}

	/// <summary>
	/// A book's decks as edited in the party lobby, sent whole: kept when every pet in them is the
	/// role's own.
	/// </summary>
	void OnTeamChangePet(CS_TEAM_CHANGE_PET_NTF req)
	{
		RoleItems items = Items();
		SBattlePetBook sent = req.m_BPetDecks;
		if (sent.m_Type < 0 || sent.m_Type >= items.m_Books.Length)
		{
			return;
		}
		SBattlePetBook book = Book(items, sent.m_Type);
		for (int i = 0; i < book.m_BPetDecks.Length && i < sent.m_BPetDecks.Length; i++)
		{
			foreach (ulong uid in sent.m_BPetDecks[i].m_PetUID)
			{
				if (uid != 0 && FindPet(uid) == null)
				{
					return;
				}
			}
		}
		for (int i = 0; i < book.m_BPetDecks.Length && i < sent.m_BPetDecks.Length; i++)
		{
			sent.m_BPetDecks[i].m_PetUID.CopyTo(book.m_BPetDecks[i].m_PetUID, 0);
		}
		book.m_ActivityDeckID = sent.m_ActivityDeckID;
		SendBooks(items);
	}

	void OnSetDeckActivity(CS_SET_PET_DECK_ACTIVITY_NTF req)
	{
		RoleItems items = Items();
		if (req.m_BookType >= 0 && req.m_BookType < items.m_Books.Length)
		{
			Book(items, req.m_BookType).m_ActivityDeckID = req.m_ID;
		}
	}

	/// <summary>
	/// An item moved to the sale place leaves the bag for its value and what its levels cost, in
	/// rune coins.
	/// </summary>
	void OnMoveItem(CS_MOVE_ITEM_REQ req)
	{
		RoleItems items = Items();
		RoleItem item = FindItem(req.m_UUID);
		if (req.m_ToPos != math.CONTAINER_TYPE.ITEM_SALE || item == null || item.m_Pos != EItemPos.ItemPos_Bag)
		{
			return;
		}
		int tid = item.m_Item.m_TID;
		int price = Int(Table("item"), tid, "Value");
		for (int level = 1; level <= item.m_Item.m_UP; level++)
		{
			price += Int(Table("runeitemup"), tid * 100 + level, "UpRuneCost");
		}
		items.m_Coin2 += price * item.m_Item.m_CT;
		RemoveItem(item);
		SC_MOVE_ITEM_ACK ack = new SC_MOVE_ITEM_ACK();
		ack.m_Info = req;
		Send(ack);
		SendMoney();
	}
}
