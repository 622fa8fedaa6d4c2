using System.Collections;
using System.Collections.Generic;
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

	public CSlots Get_deck(EBATTLE_PET_BOOK_TYPE book, int deckIdx)
	{
		SBattlePetBook petBook = m_PetBooks[(int)book];
		if (petBook == null || deckIdx < 0 || deckIdx >= petBook.m_BPetDecks.Length || petBook.m_BPetDecks[deckIdx] == null)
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
}
