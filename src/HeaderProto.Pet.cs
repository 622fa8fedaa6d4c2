public partial class HeaderProto
{

	/// <summary>
	/// Writes every SDBPET field into poNetData in a fixed order: the scalars first, then the
	/// equipment block, then the skill block. DecodeSDBPET reads the fields back in exactly this
	/// order, so adding, removing or reordering a field here needs the same change there, or every
	/// later field will be misread.
	/// </summary>
	public static int EncodeSDBPET(CMessage msg, ref CNetData poNetData)
	{
		// The cast throws if msg is not an SDBPET, so callers must pass the matching message type.
		SDBPET stSDBPET = (SDBPET)msg;
		// Each Add is checked on its own, and the method stops at the first -1, so later fields
		// are never written after a failed one.
		if (poNetData.Add(stSDBPET.m_UID) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_TID) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_LV) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_EXP) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_HP) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_SP) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_UP) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Br) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_LOCK) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_TotalAttack) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_MoveSpeed) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_AttSpeed) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Str) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Int) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Dex) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Sta) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Fai) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_MaxHP) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_MaxSP) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_HPTick) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_SPTick) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_AtkDmgMin) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_AtkDmgMax) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Def) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_IceAtt) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_FireAtt) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_PoisonAtt) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_ThunderAtt) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_IceDef) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_FireDef) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_PoisonDef) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_ThunderDef) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Pierce) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Hit) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Dodge) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Cri) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_Flex) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_CriDmg) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_CriDmgDef) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_BodySize) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_AttSize) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_AttSpeedModPer) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_MoveSpeedModPer) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_PiercePer) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_HitPer) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_DodgePer) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_CriPer) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_FlexPer) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_MaxEP) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_AP) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_MaxAP) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_ExpPer) == -1)
			return -1;
		if (poNetData.Add(stSDBPET.m_MoneyPer) == -1)
			return -1;
		// The nested encoders are checked only against -1. Whatever positive length they return is
		// ignored.
		if (EncodePET_SXITEMS(stSDBPET.m_EQ, ref poNetData) == -1)
			return -1;
		if (EncodeSXPSKILLS(stSDBPET.m_SK, ref poNetData) == -1)
			return -1;
		// GetDataLen reports the length of the whole buffer, not just this pet. When several pets
		// are encoded into one buffer, the value keeps growing with each call.
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors EncodeSDBPET field by field. Any Del that returns -1 makes the whole pet decode to
	/// null, and the partly filled object is dropped.
	/// </summary>
	public static CMessage DecodeSDBPET(ref CNetData poNetData)
	{
		SDBPET stSDBPET = new SDBPET();
		if (poNetData.Del(ref stSDBPET.m_UID) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_TID) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_LV) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_EXP) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_HP) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_SP) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_UP) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Br) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_LOCK) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_TotalAttack) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_MoveSpeed) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_AttSpeed) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Str) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Int) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Dex) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Sta) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Fai) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_MaxHP) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_MaxSP) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_HPTick) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_SPTick) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_AtkDmgMin) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_AtkDmgMax) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Def) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_IceAtt) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_FireAtt) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_PoisonAtt) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_ThunderAtt) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_IceDef) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_FireDef) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_PoisonDef) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_ThunderDef) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Pierce) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Hit) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Dodge) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Cri) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_Flex) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_CriDmg) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_CriDmgDef) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_BodySize) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_AttSize) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_AttSpeedModPer) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_MoveSpeedModPer) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_PiercePer) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_HitPer) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_DodgePer) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_CriPer) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_FlexPer) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_MaxEP) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_AP) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_MaxAP) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_ExpPer) == -1)
			return null;
		if (poNetData.Del(ref stSDBPET.m_MoneyPer) == -1)
			return null;
		// A null from the nested decoder means its bytes could not be read, so the pet is rejected
		// as a whole and null is passed up to the caller.
		stSDBPET.m_EQ = (PET_SXITEMS)DecodePET_SXITEMS(ref poNetData);
		if (stSDBPET.m_EQ == null)
			return null;
		// Skills come last on the wire, after the equipment block, matching the encode order.
		stSDBPET.m_SK = (SXPSKILLS)DecodeSXPSKILLS(ref poNetData);
		if (stSDBPET.m_SK == null)
			return null;
		return stSDBPET;
	}

	/// <summary>
	/// Writes the type and then exactly six pet UIDs. No count goes on the wire, so both sides rely
	/// on the fixed length of six.
	/// </summary>
	public static int EncodeSRSBPetBook(CMessage msg, ref CNetData poNetData)
	{
		SRSBPetBook stSRSBPetBook = (SRSBPetBook)msg;
		if (poNetData.Add(stSRSBPetBook.m_Type) == -1)
			return -1;
		// All six slots are always written, including unused ones, so m_PetUID must have at least
		// six elements or indexing throws.
		for (int i = 0; i < 6; i++)
		{
			if (poNetData.Add(stSRSBPetBook.m_PetUID[i]) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the type and six UIDs back into a new SRSBPetBook in the same order they were written.
	/// </summary>
	public static CMessage DecodeSRSBPetBook(ref CNetData poNetData)
	{
		SRSBPetBook stSRSBPetBook = new SRSBPetBook();
		if (poNetData.Del(ref stSRSBPetBook.m_Type) == -1)
			return null;
		// Del writes into m_PetUID[i] by reference, which requires the array to already exist on a
		// freshly constructed SRSBPetBook.
		for (int i = 0; i < 6; i++)
		{
			if (poNetData.Del(ref stSRSBPetBook.m_PetUID[i]) == -1)
				return null;
		}
		return stSRSBPetBook;
	}

	/// <summary>
	/// Layout is: book count, that many books, pet count, that many pets. Each count comes right
	/// before the items it covers, so the decoder always knows how many to read.
	/// </summary>
	public static int EncodeSRSBPets(CMessage msg, ref CNetData poNetData)
	{
		SRSBPets stSRSBPets = (SRSBPets)msg;
		// The count is appended before the range check below. A rejected count therefore still
		// ends up in the buffer, although the method returns -1.
		if (poNetData.Add(stSRSBPets.m_BookCnt) == -1)
			return -1;
		// Allows 0 to 4 books inclusive. For example, m_BookCnt 4 encodes indexes 0 to 3, while 5
		// or -1 returns -1 and no books are written.
		if (stSRSBPets.m_BookCnt > 4 || stSRSBPets.m_BookCnt < 0)
			return -1;
		for (int i = 0; i < stSRSBPets.m_BookCnt; i++)
		{
			if (EncodeSRSBPetBook(stSRSBPets.m_BPetBooks[i], ref poNetData) == -1)
				return -1;
		}
		// The pet count goes out only after every book has been encoded, so the decoder meets it
		// in the same position.
		if (poNetData.Add(stSRSBPets.m_PetCnt) == -1)
			return -1;
		// Caps pets at MAX_BATTLE_PET_COUNT, using the same bound as DecodeSRSBPets, so a message
		// that encodes correctly also passes the decoder's check.
		if (stSRSBPets.m_PetCnt > MAX_BATTLE_PET_COUNT || stSRSBPets.m_PetCnt < 0)
			return -1;
		for (int i = 0; i < stSRSBPets.m_PetCnt; i++)
		{
			// Each pet uses the full SDBPET layout, including its nested equipment and skills, so
			// one failing pet aborts the whole message.
			if (EncodeSDBPET(stSRSBPets.m_Pets[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the counts and items in the order EncodeSRSBPets wrote them, checking each count
	/// before using it as a loop bound.
	/// </summary>
	public static CMessage DecodeSRSBPets(ref CNetData poNetData)
	{
		SRSBPets stSRSBPets = new SRSBPets();
		if (poNetData.Del(ref stSRSBPets.m_BookCnt) == -1)
			return null;
		// A count outside 0 to 4 from the stream is rejected before any indexing, so a bad value
		// cannot drive the loop past index 3.
		if (stSRSBPets.m_BookCnt > 4 || stSRSBPets.m_BookCnt < 0)
			return null;
		for (int i = 0; i < stSRSBPets.m_BookCnt; i++)
		{
			// Any book that fails to decode turns the whole message into null, even if earlier
			// books were read successfully.
			stSRSBPets.m_BPetBooks[i] = (SRSBPetBook)DecodeSRSBPetBook(ref poNetData);
			if (stSRSBPets.m_BPetBooks[i] == null)
				return null;
		}
		if (poNetData.Del(ref stSRSBPets.m_PetCnt) == -1)
			return null;
		// Validated the same way as the book count, this time against MAX_BATTLE_PET_COUNT, before
		// m_Pets is indexed.
		if (stSRSBPets.m_PetCnt > MAX_BATTLE_PET_COUNT || stSRSBPets.m_PetCnt < 0)
			return null;
		for (int i = 0; i < stSRSBPets.m_PetCnt; i++)
		{
			stSRSBPets.m_Pets[i] = (SDBPET)DecodeSDBPET(ref poNetData);
			if (stSRSBPets.m_Pets[i] == null)
				return null;
		}
		return stSRSBPets;
	}

	/// <summary>
	/// Like EncodeSRSBPetBook, but the leading value is a deck ID rather than a type. It is
	/// followed by exactly six UIDs with no count.
	/// </summary>
	public static int EncodeSBattlePetDeck(CMessage msg, ref CNetData poNetData)
	{
		SBattlePetDeck stSBattlePetDeck = (SBattlePetDeck)msg;
		if (poNetData.Add(stSBattlePetDeck.m_ID) == -1)
			return -1;
		// Exactly six entries are always written, so a deck's length on the wire is fixed.
		for (int i = 0; i < 6; i++)
		{
			if (poNetData.Add(stSBattlePetDeck.m_PetUID[i]) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the deck ID and six UIDs back. A failure on any of the six returns null.
	/// </summary>
	public static CMessage DecodeSBattlePetDeck(ref CNetData poNetData)
	{
		SBattlePetDeck stSBattlePetDeck = new SBattlePetDeck();
		if (poNetData.Del(ref stSBattlePetDeck.m_ID) == -1)
			return null;
		for (int i = 0; i < 6; i++)
		{
			if (poNetData.Del(ref stSBattlePetDeck.m_PetUID[i]) == -1)
				return null;
		}
		return stSBattlePetDeck;
	}

	/// <summary>
	/// Writes type, active deck ID and deck count, followed by that many decks. m_ActivityDeckID is
	/// written as given and never checked against the decks that follow.
	/// </summary>
	public static int EncodeSBattlePetBook(CMessage msg, ref CNetData poNetData)
	{
		SBattlePetBook stSBattlePetBook = (SBattlePetBook)msg;
		if (poNetData.Add(stSBattlePetBook.m_Type) == -1)
			return -1;
		if (poNetData.Add(stSBattlePetBook.m_ActivityDeckID) == -1)
			return -1;
		if (poNetData.Add(stSBattlePetBook.m_Count) == -1)
			return -1;
		// Allows 0 to MAX_PET_BATTLE_DECK decks inclusive. As in EncodeSRSBPets, the count is
		// already in the buffer when this check fails.
		if (stSBattlePetBook.m_Count > MAX_PET_BATTLE_DECK || stSBattlePetBook.m_Count < 0)
			return -1;
		for (int i = 0; i < stSBattlePetBook.m_Count; i++)
		{
			if (EncodeSBattlePetDeck(stSBattlePetBook.m_BPetDecks[i], ref poNetData) == -1)
				return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the three header values, then the number of decks given by m_Count, rejecting the
	/// message if any step fails.
	/// </summary>
	public static CMessage DecodeSBattlePetBook(ref CNetData poNetData)
	{
		SBattlePetBook stSBattlePetBook = new SBattlePetBook();
		if (poNetData.Del(ref stSBattlePetBook.m_Type) == -1)
			return null;
		if (poNetData.Del(ref stSBattlePetBook.m_ActivityDeckID) == -1)
			return null;
		if (poNetData.Del(ref stSBattlePetBook.m_Count) == -1)
			return null;
		// The count from the stream is range-checked before it bounds the loop over m_BPetDecks.
		if (stSBattlePetBook.m_Count > MAX_PET_BATTLE_DECK || stSBattlePetBook.m_Count < 0)
			return null;
		for (int i = 0; i < stSBattlePetBook.m_Count; i++)
		{
			// Each deck is decoded on its own and stored by index. A null deck discards the whole
			// book.
			stSBattlePetBook.m_BPetDecks[i] = (SBattlePetDeck)DecodeSBattlePetDeck(ref poNetData);
			if (stSBattlePetBook.m_BPetDecks[i] == null)
				return null;
		}
		return stSBattlePetBook;
	}
}
