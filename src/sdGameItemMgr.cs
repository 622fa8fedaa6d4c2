/*
 * Keeps the client's copy of the role's items, keyed by instance id, and answers queries over it.
 * createItem builds an sdGameItem from a server record plus its configured properties and files
 * it. The other methods filter that one table by place (bagIndex), class, sub class or template
 * id. Places are the EItemPos values plus the two fashion places of ItemState, so bag, equipment
 * and fashion share one table. Besides the items, it holds state the item windows share: the item
 * being raised, the last made item and gem, suit counts and the chosen gems.
 */
using System.Collections;
using System.Collections.Generic;
using static HeaderProto;

public class sdGameItemMgr : Singleton<sdGameItemMgr>
{
	public enum ItemState
	{
		/// <summary>
		/// The two fashion places follow each other, with Wear one above ePosFashionPack.
		/// </summary>
		eItemState_Dress = ItemVariable.kItemPos.ePosFashionPack,
		eItemState_Wear,
	}

	public enum ESPELL_ITEM_TYPE
	{
		SPELL_ITEM_SKILLBOOK = EItemPos.ItemPos_Bag,
		SPELL_ITEM_SPET_SKILLBOOK = EItemPos.ItemPos_Equip,
	}

	public Hashtable m_MyItemDB = new Hashtable();
	public Hashtable RoleTipItemDB = new Hashtable();
	public Dictionary<ulong, int> selGemList = new Dictionary<ulong, int>();
	public Hashtable suitInfo = new Hashtable();
	public sdGameItem upItem;
	public ulong createItemId;
	public int createGemId;
	public int createGemCount;
	public int gemIndex;
	public int maxBagNum;

	/// <summary>
	/// This field is only handed out and cleared here; nothing in this class fills it.
	/// </summary>
	Hashtable m_ItemUpId = new Hashtable();

	public sdGameItem createItem(SXITEM xItem, int pos)
	{
		sdGameItem item = new sdGameItem();
		item.templateID = xItem.m_TID;
		item.instanceID = xItem.m_UID;
		item.bagIndex = pos;
		item.count = xItem.m_CT;
		item.upExp = xItem.m_EXP;
		item.upLevel = xItem.m_UP;
		item.isLock = xItem.m_LK != 0;
		item.gemNum = xItem.m_GEMCount;
		// The arrays are sized by the counts, so m_GEM, m_RD and m_RD2 must hold at least that
		// many entries.
		item.gemList = new int[xItem.m_GEMCount];
		for (int i = 0; i < xItem.m_GEMCount; ++i)
		{
			item.gemList[i] = xItem.m_GEM[i].m_TID;
		}
		item.iRDNum = xItem.m_RDCount;
		item.iRDList = new int[xItem.m_RDCount];
		for (int i = 0; i < xItem.m_RDCount; ++i)
		{
			item.iRDList[i] = xItem.m_RD[i].m_SID;
		}
		item.iRDNum2 = xItem.m_RDCount2;
		item.iRDList2 = new int[xItem.m_RDCount2];
		for (int i = 0; i < xItem.m_RDCount2; ++i)
		{
			item.iRDList2[i] = xItem.m_RD2[i].m_SID;
		}
		sdItemProperty info = sdConfDataMgr.Instance().GetItemById(item.templateID);
		// With no configured entry the configured fields keep their defaults, but the score is
		// still taken.
		if (info != null)
		{
			item.mdlPath = info.Filename;
			item.femalemdlPath = info.FilenameW;
			item.mdlPartName = info.FilePart;
			item.anchorNodeName = sdGameActor.WeaponDummy(info.Character);
			item.itemClass = info.Class;
			item.subClass = info.SubClass;
			item.level = info.Level;
			item.quility = info.Quility;
			item.equipPos = info.Character;
			item.suitId = info.SuitID;
			// A gem is a role item of the hole sub class.
			item.isGem = info.Class == (int)EItemClass.ItemClass_Role_Item && info.SubClass == (int)EItemSubClass_Role_Item.ItemSubClass_Role_Item_Hole;
			item.canUse = info.CanUse == 1;
			item.canSell = info.Value > 0;
			item.maxUpLevel = info.MaxUp;
			item.iRealSpell = info.IntExtra2;
			item.isFormulaItem = sdConfDataMgr.Instance().GetFormula(item.templateID) != null;
		}
		item.score = sdConfDataMgr.Instance().GetItemScore(item);
		// An item with the same instance id replaces the old one.
		m_MyItemDB[item.instanceID] = item;
		return item;
	}

	public void removeItem(ulong uid)
	{
		m_MyItemDB.Remove(uid);
	}

	public sdGameItem getItem(ulong uid)
	{
		// A missing id gives null, since a Hashtable answers an unknown key with null.
		return m_MyItemDB[uid] as sdGameItem;
	}

	public sdGameItem GetRoleTipItem(ulong uid)
	{
		return RoleTipItemDB[uid] as sdGameItem;
	}

	public Hashtable GetAllItem(int pos)
	{
		return GetAllItem(pos, -1);
	}

	public Hashtable GetAllItem(int pos, int filter)
	{
		Hashtable table = new Hashtable();
		foreach (DictionaryEntry entry in m_MyItemDB)
		{
			sdGameItem item = (sdGameItem)entry.Value;
			// A filter of -1 takes every item at the place; any other value must match BagFilter.
			if (item.bagIndex == pos && (filter == -1 || filter == BagFilter(item)))
			{
				table[entry.Key] = item;
			}
		}
		return table;
	}

	/// <summary>
	/// Usability is checked first, so a usable gem counts as 1, an unusable gem as 0, and anything
	/// else as 2.
	/// </summary>
	static int BagFilter(sdGameItem item)
	{
		if (item.canUse)
		{
			return 1;
		}
		return item.isGem ? 0 : 2;
	}

	public Hashtable GetAllFashionItem(int state, int subClass)
	{
		Hashtable table = new Hashtable();
		foreach (DictionaryEntry entry in m_MyItemDB)
		{
			sdGameItem item = (sdGameItem)entry.Value;
			if (item.bagIndex == state && (subClass == -1 || item.subClass == subClass))
			{
				table[entry.Key] = item;
			}
		}
		return table;
	}

	public int GetItemCount(int templateID)
	{
		int count = 0;
		foreach (sdGameItem item in m_MyItemDB.Values)
		{
			// Only bag items count; equipped or fashion copies of the template are left out.
			if (item.templateID == templateID && item.bagIndex == (int)EItemPos.ItemPos_Bag)
			{
				count += item.count;
			}
		}
		return count;
	}

	public int GetItemCount(uint templateID)
	{
		return GetItemCount((int)templateID);
	}

	public int GetBagItemCount()
	{
		return GetAllItem((int)EItemPos.ItemPos_Bag).Count;
	}

	/// <summary>
	/// Searches every place and returns the first match in table order, which a Hashtable does not
	/// fix.
	/// </summary>
	public sdGameItem GetItemByTid(int templateID)
	{
		foreach (sdGameItem item in m_MyItemDB.Values)
		{
			if (item.templateID == templateID)
			{
				return item;
			}
		}
		return null;
	}

	public ulong getItemUIDByTID(int templateID)
	{
		foreach (sdGameItem item in GetAllItem((int)EItemPos.ItemPos_Bag).Values)
		{
			if (item.templateID == templateID)
			{
				return item.instanceID;
			}
		}
		// ulong.MaxValue means the bag holds no item of that template.
		return ulong.MaxValue;
	}

	public sdGameItem getItemByClass(int itemClass, int subClass)
	{
		foreach (sdGameItem item in GetAllItem((int)EItemPos.ItemPos_Bag).Values)
		{
			if (item.itemClass == itemClass && item.subClass == subClass)
			{
				return item;
			}
		}
		return null;
	}

	static bool IsGear(sdGameItem item)
	{
		// The range runs from Weapon through Adorn, both ends included.
		return item.itemClass >= (int)EItemClass.ItemClass_Weapon && item.itemClass <= (int)EItemClass.ItemClass_Adorn;
	}

	public sdGameItem getEquipItemByPos(int equipPos)
	{
		foreach (sdGameItem item in GetAllItem((int)EItemPos.ItemPos_Equip).Values)
		{
			if (IsGear(item) && item.equipPos == equipPos)
			{
				return item;
			}
		}
		return null;
	}

	public List<sdGameItem> GetAllEquipItems()
	{
		List<sdGameItem> list = new List<sdGameItem>();
		foreach (sdGameItem item in GetAllItem((int)EItemPos.ItemPos_Equip).Values)
		{
			if (IsGear(item))
			{
				list.Add(item);
			}
		}
		return list;
	}

	public Hashtable GetChatLinkEquipItems()
	{
		Hashtable table = new Hashtable();
		foreach (DictionaryEntry entry in m_MyItemDB)
		{
			sdGameItem item = (sdGameItem)entry.Value;
			// Takes every gear piece whose place value is not above the equipment's, so places
			// numbered below it are taken too.
			if (IsGear(item) && item.bagIndex <= (int)EItemPos.ItemPos_Equip)
			{
				table[entry.Key] = item;
			}
		}
		return table;
	}

	public bool IsItemEquipped(ulong uid)
	{
		sdGameItem item = getItem(uid);
		// An unknown id counts as not equipped.
		return item != null && item.bagIndex == (int)EItemPos.ItemPos_Equip;
	}

	public int GetEquipSuitNumByID(int suitID)
	{
		int count = 0;
		foreach (sdGameItem item in GetAllItem((int)EItemPos.ItemPos_Equip).Values)
		{
			// Every equipped item with the suit id counts, gear or not.
			if (item.suitId == suitID)
			{
				++count;
			}
		}
		return count;
	}

	public List<sdGameItem> GetAllFormulaItems()
	{
		List<sdGameItem> list = new List<sdGameItem>();
		foreach (sdGameItem item in m_MyItemDB.Values)
		{
			if (item.isFormulaItem)
			{
				list.Add(item);
			}
		}
		return list;
	}

	public Hashtable GetAllSpellItem(int pos, int equipPos)
	{
		return GetSpellItem(pos, equipPos, false);
	}

	public Hashtable GetAllRealSpellItem(int pos)
	{
		return GetSpellItem(pos, -1, true);
	}

	public Hashtable GetAllRealSpellItem(int pos, int equipPos)
	{
		return GetSpellItem(pos, equipPos, true);
	}

	Hashtable GetSpellItem(int pos, int equipPos, bool onlyReal)
	{
		Hashtable table = new Hashtable();
		foreach (DictionaryEntry entry in m_MyItemDB)
		{
			sdGameItem item = (sdGameItem)entry.Value;
			// Only runes are kept. An equipPos of -1 takes every slot, and onlyReal keeps only
			// runes whose iRealSpell is 1.
			if (item.itemClass == (int)EItemClass.ItemClass_Rune && item.bagIndex == pos
				&& (equipPos == -1 || item.equipPos == equipPos) && (!onlyReal || item.iRealSpell == 1))
			{
				table[entry.Key] = item;
			}
		}
		return table;
	}

	public Hashtable GetItemUpId()
	{
		return m_ItemUpId;
	}

	public void ClearItemUpId()
	{
		m_ItemUpId.Clear();
	}

	/// <summary>
	/// The role items at the place that serve as fashion merge material, of a sub class or all (-1).
	/// </summary>
	public Hashtable GetAllFashionMerger(int pos, int subClass)
	{
		Hashtable table = new Hashtable();
		foreach (DictionaryEntry entry in GetAllFashionItem(pos, subClass))
		{
			// Of the fashion items, only role items count as merge material.
			if (((sdGameItem)entry.Value).itemClass == (int)EItemClass.ItemClass_Role_Item)
			{
				table[entry.Key] = entry.Value;
			}
		}
		return table;
	}

	public int GetSpellBattleValue(ulong uid)
	{
		return sdConfDataMgr.Instance().GetItemScore(getItem(uid));
	}

	/// <summary>
	/// The power of the runes the role wears.
	/// </summary>
	public int GetAllSpellBattleValue()
	{
		int value = 0;
		foreach (sdGameItem item in GetAllSpellItem((int)EItemPos.ItemPos_Equip, -1).Values)
		{
			value += sdConfDataMgr.Instance().GetItemScore(item);
		}
		return value;
	}

	/// <summary>
	/// The runes the pets wear: a pet's rune is kept at place 10.
	/// </summary>
	public Hashtable GetSpellItemForPet()
	{
		return GetAllSpellItem(10, -1);
	}

	public Hashtable Get_all_spell_item_in_my_bag(int pos, bool onlyReal)
	{
		return GetSpellItem(pos, -1, onlyReal);
	}

	/// <summary>
	/// A rune sells for its value and the cost of each stage it was raised by.
	/// </summary>
	public ulong GetSpellSaleExp(int templateID, int upLevel)
	{
		sdItemProperty item = sdConfDataMgr.Instance().GetItemById(templateID);
		// A missing template starts from 0. For example, value 100 with cost 20 at stage 1, cost
		// 30 at stage 2 and upLevel 2 gives 150; upLevel 0 gives the value alone.
		ulong price = item == null ? 0 : (ulong)item.Value;
		for (int level = 1; level <= upLevel; ++level)
		{
			sdHashtable up = sdConfDataMgr.Instance().GetRuneItemUp(templateID, level);
			if (up != null)
			{
				// A missing stage is skipped, and a cost that is not a whole non-negative number
				// makes ulong.Parse throw.
				price += ulong.Parse(up["UpRuneCost"].ToString());
			}
		}
		return price;
	}

	/// <summary>
	/// The gems of the bag are seen once one was set in an item; the bag's mark goes when nothing
	/// new is left.
	/// </summary>
	public void Refresh_new_icon_by_equippable_gem(sdGameItem item)
	{
		bool anyNew = false;
		foreach (sdGameItem bagItem in GetAllItem((int)EItemPos.ItemPos_Bag).Values)
		{
			if (bagItem.isGem)
			{
				// Gems are cleared before the check, so only non-gem bag items can keep the mark.
				bagItem.isNew = false;
			}
			anyNew |= bagItem.isNew;
		}
		if (!anyNew)
		{
			sdNewInfoMgr.Instance.ClearNewInfo(NewInfoType.Type_Item);
		}
	}

	/// <summary>
	/// The rune mark shows while a new rune is in the bag.
	/// </summary>
	public void ShowOrClearSpellRedPoint()
	{
		foreach (sdGameItem item in GetAllSpellItem((int)EItemPos.ItemPos_Bag, -1).Values)
		{
			// One new rune is enough, so the loop stops there.
			if (item.isNew)
			{
				sdNewInfoMgr.Instance.CreateNewInfo(NewInfoType.Type_Summon);
				return;
			}
		}
		sdNewInfoMgr.Instance.ClearNewInfo(NewInfoType.Type_Summon);
	}
}
