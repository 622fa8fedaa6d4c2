using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static CliProto;
using static HeaderProto;

public class sdNewPetMgr : Singleton<sdNewPetMgr>
{
	public class DEFINE
	{
		public const int MAX_SLOT_SIZE = 6;
	}

	public class CSlots
	{
		public ulong[] _slot = new ulong[DEFINE.MAX_SLOT_SIZE];
	}

	static readonly int[] s_StarUp = { 0, 1, 3, 6, 10 };

	public Hashtable petGatherItemDB = new Hashtable();

	SBattlePetBook[] m_PetBooks = new SBattlePetBook[(int)EBATTLE_PET_BOOK_TYPE.PET_BOOK_MAX];
	EBATTLE_PET_BOOK_TYPE m_CurrentBook = EBATTLE_PET_BOOK_TYPE.PET_BOOK_NORMAL;
	List<ulong> m_ActivePets = new List<ulong>();
	Dictionary<ulong, sdPetProperty> m_Pets = new Dictionary<ulong, sdPetProperty>();

	/// <summary>
	/// The owned pets, then the collection book's pets not owned (with the fragments their first
	/// quality row asks), rebuilt whenever a pet comes or goes. Callers sort it in place.
	/// </summary>
	public List<SPetSmallClass> m_petBagList = new List<SPetSmallClass>();

	public static bool Is_available(ulong dbid)
	{
		return dbid != 0 && dbid != ulong.MaxValue;
	}

	public int GetPetStarFromUp(int up)
	{
		int star = 1;
		while (star < s_StarUp.Length && up >= s_StarUp[star])
		{
			++star;
		}
		return star;
	}

	public int GetPetAddNumFromUp(int up)
	{
		return up - s_StarUp[GetPetStarFromUp(up) - 1];
	}

	public void ClearPetRedPoint(NewInfoType type)
	{
		Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(type);
	}

	public SC_GATHER_ITEM getPetGatherItem(int id)
	{
		return petGatherItemDB[id] as SC_GATHER_ITEM;
	}

	public void SetPetBook(SBattlePetBook book)
	{
		m_PetBooks[book.m_Type] = book;
		RefreshPetBagList();
	}

	public EBATTLE_PET_BOOK_TYPE Get_current_book()
	{
		return m_CurrentBook;
	}

	public void Set_current_book(EBATTLE_PET_BOOK_TYPE book)
	{
		m_CurrentBook = book;
	}

	public int Get_using_deck_idx(EBATTLE_PET_BOOK_TYPE book)
	{
		SBattlePetBook petBook = m_PetBooks[(int)book];
		return petBook == null ? 0 : petBook.m_ActivityDeckID;
	}

	public void Set_using_deck_idx(EBATTLE_PET_BOOK_TYPE book, int deckIdx)
	{
		SBattlePetBook petBook = m_PetBooks[(int)book];
		if (petBook != null)
		{
			petBook.m_ActivityDeckID = deckIdx;
		}
	}

	/// <summary>
	/// A book the server has not sent holds no pets: its decks are empty.
	/// </summary>
	public CSlots Get_deck(EBATTLE_PET_BOOK_TYPE book, int deckIdx)
	{
		SBattlePetBook petBook = m_PetBooks[(int)book];
		if (petBook == null)
		{
			return new CSlots();
		}
		if (deckIdx < 0 || deckIdx >= petBook.m_BPetDecks.Length || petBook.m_BPetDecks[deckIdx] == null)
		{
			return null;
		}
		CSlots deck = new CSlots();
		deck._slot = petBook.m_BPetDecks[deckIdx].m_PetUID;
		return deck;
	}

	public CSlots Get_using_deck(EBATTLE_PET_BOOK_TYPE book)
	{
		return Get_deck(book, Get_using_deck_idx(book));
	}

	public ulong Get_using_dbid(int slotIdx)
	{
		CSlots deck = Get_using_deck(m_CurrentBook);
		return deck == null ? 0 : deck._slot[slotIdx];
	}

	public int Get_slot_by_dbid(ulong dbid)
	{
		return Get_slot_by_dbid(Get_using_deck_idx(m_CurrentBook), dbid);
	}

	public int Get_slot_by_dbid(int deckIdx, ulong dbid)
	{
		CSlots deck = Get_deck(m_CurrentBook, deckIdx);
		if (deck != null && Is_available(dbid))
		{
			for (int i = 0; i < deck._slot.Length; ++i)
			{
				if (deck._slot[i] == dbid)
				{
					return i;
				}
			}
		}
		return DEFINE.MAX_SLOT_SIZE;
	}

	public bool Is_arrange_any_book(ulong dbid)
	{
		if (!Is_available(dbid))
		{
			return false;
		}
		foreach (SBattlePetBook petBook in m_PetBooks)
		{
			if (petBook == null)
			{
				continue;
			}
			foreach (SBattlePetDeck deck in petBook.m_BPetDecks)
			{
				if (deck != null && System.Array.IndexOf(deck.m_PetUID, dbid) >= 0)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void AddActivePet(ulong dbid)
	{
		if (!m_ActivePets.Contains(dbid))
		{
			m_ActivePets.Add(dbid);
		}
	}

	public void RemoveActivePet(ulong dbid)
	{
		m_ActivePets.Remove(dbid);
	}

	public void ClearActivePet()
	{
		m_ActivePets.Clear();
	}

	public void OnEnterLevel()
	{
		ClearActivePet();
	}

	public static void SetLabelColorByAbility(int ability, GameObject label)
	{
		label.GetComponent<UILabel>().color = sdConfDataMgr.Instance().GetItemQuilityColor(ability);
	}

	public string GetColorStringByAbility(int ability)
	{
		return sdConfDataMgr.Instance().GetColorTxtByAbility(ability);
	}

	/// <summary>
	/// A pet the server sends: its template's values, then the message's own.
	/// </summary>
	public void AddPet(SPetInfo info)
	{
		sdPetProperty pet = null;
		CreatePetTemplateInfo(info.m_TemplateID, ref pet);
		if (pet == null)
		{
			return;
		}
		pet.Init(info);
		pet.Enable = true;
		m_Pets[info.m_DBID] = pet;
		RefreshPetBagList();
	}

	public void RemovePet(ulong dbid)
	{
		if (m_Pets.Remove(dbid))
		{
			RefreshPetBagList();
		}
	}

	public void ClearPets()
	{
		m_Pets.Clear();
		m_petBagList.Clear();
	}

	void RefreshPetBagList()
	{
		m_petBagList.Clear();
		foreach (sdPetProperty pet in m_Pets.Values)
		{
			SPetSmallClass small = new SPetSmallClass();
			small.iTemplateID = pet.TemplateID;
			small.iTeamNum = Get_slot_by_dbid(pet.DBID);
			small.iBaseJob = pet.BaseJob;
			small.strName = pet.Name;
			small.strDesc = pet.Desc;
			small.iLevel = pet.Level;
			small.iAbility = pet.Ability;
			small.bIsCalled = true;
			small.uuPetDBID = pet.DBID;
			small.uuCurExp = pet.Experience;
			small.iJinhua = pet.Up;
			small.iTupo = pet.Tupo;
			small.petProp = pet;
			m_petBagList.Add(small);
		}
		sdHashtable templates = sdConfDataMgr.Instance().PetProperty;
		for (int i = 0; i < templates.Count; i++)
		{
			sdPetProperty template = templates.ValueByIndex(i) as sdPetProperty;
			if (template == null || template.GID == 0 || GetPetInfo_byTemplateID((int)template.TemplateID) != null)
			{
				continue;
			}
			sdHashtable upRow = sdConfDataMgr.Instance().GetPetUp((int)template.TemplateID * 100);
			SPetSmallClass small = new SPetSmallClass();
			small.iTemplateID = template.TemplateID;
			small.iBaseJob = template.BaseJob;
			small.strName = template.Name;
			small.strDesc = template.Desc;
			small.uuPetDBID = ulong.MaxValue;
			small.iGatherID = RowInt(upRow, "Front_TID");
			small.iCurPaperNum = GetGatherCount(small.iGatherID);
			small.iMaxPaperNum = RowInt(upRow, "Front_Count");
			m_petBagList.Add(small);
		}
	}

	public Dictionary<ulong, sdPetProperty> GetPetList()
	{
		return m_Pets;
	}

	public int GetMyPetCount()
	{
		return m_Pets.Count;
	}

	public sdPetProperty GetPetInfo(ulong dbid)
	{
		sdPetProperty pet;
		m_Pets.TryGetValue(dbid, out pet);
		return pet;
	}

	public bool hasPet(int templateID)
	{
		SPetSmallClass pet = GetPetInfo_byTemplateID(templateID);
		return pet != null && pet.bIsCalled;
	}

	public SPetSmallClass GetPetInfo_byTemplateID(int templateID)
	{
		return m_petBagList.Find(p => p.iTemplateID == (uint)templateID);
	}

	/// <summary>
	/// pet becomes a copy of the template, or stays as it was when there is none.
	/// </summary>
	public void CreatePetTemplateInfo(uint templateID, ref sdPetProperty pet)
	{
		sdPetProperty template = sdConfDataMgr.Instance().GetPetTemplate(templateID);
		if (template != null)
		{
			pet = (sdPetProperty)template.Clone();
		}
	}

	/// <summary>
	/// A pet nobody owns, shown with the stats it would have at that quality, level and tier.
	/// </summary>
	public sdPetProperty GetPetInfoByTemplateID(uint templateID, int up, int level, int tupo)
	{
		sdPetProperty pet = null;
		CreatePetTemplateInfo(templateID, ref pet);
		if (pet == null)
		{
			return null;
		}
		pet.TemplateID = templateID;
		pet.Up = up;
		pet.Ability = GetPetStarFromUp(up);
		pet.Level = level;
		pet.Tupo = tupo;
		pet.AtkDmgMax = (int)GetPetAttCoe(templateID, up, level) + GetPetTPPropCoe(templateID, tupo, "CP.AtkDmgMax");
		pet.Def = (int)GetPetDefCoe(templateID, up, level) + GetPetTPPropCoe(templateID, tupo, "CP.Def");
		pet.MaxHP = (int)GetPetHPCoe(templateID, up, level) + GetPetTPPropCoe(templateID, tupo, "CP.MaxHP");
		return pet;
	}

	/// <summary>
	/// The slot's skill now, or with bBase the first skill of its line (the template's).
	/// </summary>
	public int GetPetSkillID(ulong dbid, int index, bool bBase)
	{
		sdPetProperty pet = GetPetInfo(dbid);
		if (pet == null || index < 0 || index >= pet.Skill.Length)
		{
			return 0;
		}
		if (!bBase)
		{
			return pet.Skill[index];
		}
		switch (index)
		{
			case 0: return pet.SkillInfo0_SkillID;
			case 1: return pet.SkillInfo1_SkillID;
			case 2: return pet.SkillInfo2_SkillID;
			case 3: return pet.SkillInfo3_SkillID;
			default: return pet.SkillInfo4_SkillID;
		}
	}

	static int RowInt(sdHashtable row, string key)
	{
		int value = 0;
		if (row != null && row[key] != null)
		{
			int.TryParse(row[key].ToString(), out value);
		}
		return value;
	}

	static int TupoIndex(uint templateID, int tupo)
	{
		return (int)templateID * 100 + System.Math.Min(tupo, 5);
	}

	/// <summary>
	/// The level cap of the highest break-through tier up to tupo that the table holds.
	/// </summary>
	public int Get_max_level(uint templateID, int tupo = 5)
	{
		for (int i = System.Math.Min(tupo, 5); i >= 0; --i)
		{
			sdHashtable row = sdConfDataMgr.Instance().GetPetBr(TupoIndex(templateID, i));
			if (row != null)
			{
				return RowInt(row, "MaxLevel");
			}
		}
		return 0;
	}

	/// <summary>
	/// The experience from level to the next, from the template's base and its first and second
	/// order coefficients; 0 at the cap or for an unknown pet.
	/// </summary>
	public ulong GetPetCurLevelNeedExp(uint templateID, int level)
	{
		sdPetProperty template = sdConfDataMgr.Instance().GetPetTemplate(templateID);
		if (template == null || level >= Get_max_level(templateID))
		{
			return 0;
		}
		long exp = template.ExpBase + (long)template.ExpCoe * level + (long)template.Exp2Coe * level * level;
		return exp > 0 ? (ulong)exp : 0;
	}

	public ulong GetPetLAToLBAllNeedExp(uint templateID, int levelA, int levelB)
	{
		ulong exp = 0;
		for (int level = levelA; level < levelB; ++level)
		{
			exp += GetPetCurLevelNeedExp(templateID, level);
		}
		return exp;
	}

	/// <summary>
	/// A stat at a level from the template's coefficients (a*lv*lv + b*lv + c), scaled by the
	/// quality's UpCoe in thousandths.
	/// </summary>
	float GetPetCoe(uint templateID, int up, int level, int a, int b, int c)
	{
		sdHashtable upRow = sdConfDataMgr.Instance().GetPetUp((int)templateID * 100 + up);
		int upCoe = upRow == null ? 1000 : RowInt(upRow, "UpCoe");
		return ((float)a * level * level + (float)b * level + c) * upCoe / 1000f;
	}

	public float GetPetAttCoe(uint templateID, int up, int level)
	{
		sdPetProperty t = sdConfDataMgr.Instance().GetPetTemplate(templateID);
		return t == null ? 0f : GetPetCoe(templateID, up, level, t.Coe_AttA, t.Coe_AttB, t.Coe_AttC);
	}

	public float GetPetDefCoe(uint templateID, int up, int level)
	{
		sdPetProperty t = sdConfDataMgr.Instance().GetPetTemplate(templateID);
		return t == null ? 0f : GetPetCoe(templateID, up, level, t.Coe_DefA, t.Coe_DefB, t.Coe_DefC);
	}

	public float GetPetHPCoe(uint templateID, int up, int level)
	{
		sdPetProperty t = sdConfDataMgr.Instance().GetPetTemplate(templateID);
		return t == null ? 0f : GetPetCoe(templateID, up, level, t.Coe_HPA, t.Coe_HPB, t.Coe_HPC);
	}

	/// <summary>
	/// The flat bonus of a break-through tier to one stat, by its column name.
	/// </summary>
	public int GetPetTPPropCoe(uint templateID, int tupo, string column)
	{
		return RowInt(sdConfDataMgr.Instance().GetPetBr(TupoIndex(templateID, tupo)), column);
	}

	int GetGatherCount(int itemID)
	{
		SC_GATHER_ITEM gather = getPetGatherItem(itemID);
		return gather == null ? 0 : gather.m_CT;
	}

	/// <summary>
	/// Whether the stones of a break-through row are all at hand.
	/// </summary>
	public bool IsPetCanTupo_by_idx(int tupoIndex)
	{
		for (int i = 0; i < 6; ++i)
		{
			int itemID = 0;
			int count = 0;
			sdConfDataMgr.Instance().Get_petbr_material_data(tupoIndex, i, out itemID, out count);
			if (itemID > 0 && GetGatherCount(itemID) < count)
			{
				return false;
			}
		}
		return true;
	}

	public bool IsPetCanTupo(ulong dbid)
	{
		sdPetProperty pet = GetPetInfo(dbid);
		if (pet == null)
		{
			return false;
		}
		int tupoIndex = TupoIndex(pet.TemplateID, pet.Tupo) + 1;
		return sdConfDataMgr.Instance().GetPetBr(tupoIndex) != null && IsPetCanTupo_by_idx(tupoIndex);
	}

	/// <summary>
	/// Whether the next quality's row exists and its fragments are at hand.
	/// </summary>
	public bool IsPetCanJinhua(ulong dbid)
	{
		sdPetProperty pet = GetPetInfo(dbid);
		if (pet == null)
		{
			return false;
		}
		sdHashtable upRow = sdConfDataMgr.Instance().GetPetUp((int)pet.TemplateID * 100 + pet.Up + 1);
		return upRow != null && GetGatherCount(RowInt(upRow, "Front_TID")) >= RowInt(upRow, "Front_Count");
	}

	/// <summary>
	/// 1 when an owned pet can break through, 2 when one can rise in quality, else 0; that pet's
	/// DBID goes to dbid.
	/// </summary>
	public int IsPersonCanImprove(ref ulong dbid)
	{
		foreach (ulong key in m_Pets.Keys)
		{
			if (IsPetCanTupo(key))
			{
				dbid = key;
				return 1;
			}
			if (IsPetCanJinhua(key))
			{
				dbid = key;
				return 2;
			}
		}
		return 0;
	}
}
