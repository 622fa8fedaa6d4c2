/*
 * Keeps the pet, team and gather-item state in sdNewPetMgr in step with the server and sends the
 * pet requests. Full-list notices replace what is stored, while single enter and leave notices add
 * or remove one entry. Replies to grow-window requests go through GrowPnl, which returns the pet
 * grow window only while it is visible and refreshes its pet data first. An error still shows a
 * message line when the window is closed. iPetSkillIndex is static state that a successful
 * learn-skill reply copies into the window.
 */
using static CliProto;
using static HeaderProto;

public class sdPetMsg
{
	/// <summary>
	/// Skill slot copied into the window's m_iCurSelectSkillIndex when a learn-skill reply
	/// succeeds; nothing in this class writes it.
	/// </summary>
	public static int iPetSkillIndex;

	public static bool init()
	{
		SDGlobal.Log("sdPetMsg.init");
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_USER_PETS_NTF, msg_SCID_USER_PETS_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_PET_INFO_NTF, msg_SCID_PET_INFO_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_PET_SINGLE_ENTER_NTF, msg_SCID_PET_SINGLE_ENTER_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_PET_SINGLE_LEAVE_NTF, msg_SCID_PET_SINGLE_LEAVE_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_PET_TEAM_NTF, msg_SCID_PET_TEAM_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_GATHER_INFO_NTF, msg_SCID_GATHER_INFO_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_GATHER_SINGLE_ENTER_NTF, msg_SCID_GATHER_SINGLE_ENTER_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_GATHER_SINGLE_LEAVE_NTF, msg_SCID_GATHER_SINGLE_LEAVE_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_PET_UP2_ACK, msg_SCID_PET_UP2_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_PET_BR_ACK, msg_SCID_PET_BR_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_PET_LEARN_SKILL_ACK, msg_SCID_PET_LEARN_SKILL_ACK);
		return true;
	}

	public static void msg_SCID_PET_TEAM_NTF(int iMsgID, ref CMessage msg)
	{
		SC_PET_TEAM_NTF ntf = (SC_PET_TEAM_NTF)msg;
		// Each book is passed to SetPetBook, and only the first m_Count entries are read.
		for (int i = 0; i < ntf.m_Count; ++i)
		{
			Singleton<sdNewPetMgr>.Instance.SetPetBook(ntf.m_BattlePetBooks[i]);
		}
		sdUIPetWarPnl warPnl = UIMgr.Get<sdUIPetWarPnl>(eUI.PET_ARRANGE);
		// A hidden or unloaded arrange window is left alone; only the manager's books change.
		if (warPnl != null && warPnl.Is_visible())
		{
			warPnl.Refresh_arranged_team();
			warPnl.Refresh_pet_bag_by_current_deck();
		}
	}

	public static void msg_SCID_GATHER_INFO_NTF(int iMsgID, ref CMessage msg)
	{
		SC_GATHER_INFO_NTF ntf = (SC_GATHER_INFO_NTF)msg;
		// A full gather list: clearing first removes items the server no longer reports. Entries
		// are keyed by m_ID, so if an ID appears twice the last entry is kept.
		Singleton<sdNewPetMgr>.Instance.petGatherItemDB.Clear();
		for (int i = 0; i < ntf.m_Count; ++i)
		{
			Singleton<sdNewPetMgr>.Instance.petGatherItemDB[ntf.m_Gathers[i].m_ID] = ntf.m_Gathers[i];
		}
	}

	public static void msg_SCID_GATHER_SINGLE_ENTER_NTF(int iMsgID, ref CMessage msg)
	{
		SC_GATHER_SINGLE_ENTER_NTF ntf = (SC_GATHER_SINGLE_ENTER_NTF)msg;
		// The entry carries only m_ID and m_CT from the notice; indexing by ID adds it, or
		// replaces an entry that has the same ID.
		SC_GATHER_ITEM gather = new SC_GATHER_ITEM();
		gather.m_ID = ntf.m_ID;
		gather.m_CT = ntf.m_CT;
		Singleton<sdNewPetMgr>.Instance.petGatherItemDB[gather.m_ID] = gather;
	}

	public static void msg_SCID_GATHER_SINGLE_LEAVE_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<sdNewPetMgr>.Instance.petGatherItemDB.Remove(((SC_GATHER_SINGLE_LEAVE_NTF)msg).m_ID);
	}

	/// <summary>
	/// The open pet window, for the replies of its requests.
	/// </summary>
	static sdUIPetGrowPnl GrowPnl()
	{
		sdUIPetGrowPnl pnl = UIMgr.Get<sdUIPetGrowPnl>(eUI.PET_GROW);
		// Null means the window is not loaded or not visible; each caller then skips its window
		// update.
		if (pnl == null || !pnl.Is_visible())
		{
			return null;
		}
		// Runs before returning, so the caller's refresh uses the window's reloaded pet data.
		pnl.FindPetInfoData();
		return pnl;
	}

	public static void msg_SCID_PET_UP2_ACK(int iMsgID, ref CMessage msg)
	{
		// The window is fetched before the error check, so FindPetInfoData runs even when the
		// reply reports an error.
		sdUIPetGrowPnl pnl = GrowPnl();
		// Any nonzero m_Error shows a fixed localized text. The window calls run only on success
		// with the window open.
		if (((SC_PET_UP2_ACK)msg).m_Error != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5565"), MSGCOLOR.Yellow);
		}
		else if (pnl != null)
		{
			pnl.OnPetUpChange();
			pnl.OnStrongSuccess();
		}
	}

	public static void msg_SCID_PET_BR_ACK(int iMsgID, ref CMessage msg)
	{
		sdUIPetGrowPnl pnl = GrowPnl();
		if (((SC_PET_BR_ACK)msg).m_Error != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5567"), MSGCOLOR.Yellow);
		}
		else if (pnl != null)
		{
			// Order matters here: the new stats are set first, then the whole window is redrawn,
			// then the effect is created.
			pnl.SetNewPetPropForTupo();
			pnl.RefreshAllUI();
			pnl.CreateTupoEffect();
		}
	}

	public static void msg_SCID_PET_LEARN_SKILL_ACK(int iMsgID, ref CMessage msg)
	{
		sdUIPetGrowPnl pnl = GrowPnl();
		if (((SC_PET_LEARN_SKILL_ACK)msg).m_Result != 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5556"), MSGCOLOR.Yellow);
		}
		else if (pnl != null)
		{
			// The static index is copied in first, so the window's selection is already set when
			// OnPetSkillLevelUp runs.
			pnl.m_iCurSelectSkillIndex = iPetSkillIndex;
			pnl.OnPetSkillLevelUp();
		}
	}

	public static void Send_CS_GATHER_ITEM_MERGE_REQ(int templateID)
	{
		CS_GATHER_ITEM_MERGE_REQ req = new CS_GATHER_ITEM_MERGE_REQ();
		req.m_TID = templateID;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_PET_BR_REQ(ulong dbid)
	{
		CS_PET_BR_REQ req = new CS_PET_BR_REQ();
		req.m_DBID = dbid;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_PET_UP2_REQ(ulong dbid)
	{
		CS_PET_UP2_REQ req = new CS_PET_UP2_REQ();
		req.m_DBID = dbid;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_PET_EQUIP_REQ(ulong itemUid, ulong petUid, int op)
	{
		CS_PET_EQUIP_REQ req = new CS_PET_EQUIP_REQ();
		req.m_ItemUUID = itemUid;
		req.m_PetUUID = petUid;
		// op is sent as a byte in m_IsEquip.
		req.m_IsEquip = (byte)op;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_PET_LEARN_SKILL_REQ(ulong petUid, int skillID)
	{
		CS_PET_LEARN_SKILL_REQ req = new CS_PET_LEARN_SKILL_REQ();
		req.m_PetDBID = petUid;
		req.m_SkillID = skillID;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_PET_USE_EXP_RPT(ulong petUid, int templateID, int count)
	{
		CS_PET_USE_EXP_RPT req = new CS_PET_USE_EXP_RPT();
		req.m_OwnerDBID = petUid;
		req.m_TID = templateID;
		req.m_Count = count;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SET_BATTLE_PET_REQ(int deckIdx, int slotIdx, ulong petUid)
	{
		CS_SET_BATTLE_PET_REQ req = new CS_SET_BATTLE_PET_REQ();
		// The book type is not a parameter: it is the manager's current book at send time.
		req.m_BookType = (int)Singleton<sdNewPetMgr>.Instance.Get_current_book();
		req.m_DeckID = deckIdx;
		req.m_BattlePos = slotIdx;
		req.m_PetUID = petUid;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SET_PET_DECK_ACTIVITY_NTF(EBATTLE_PET_BOOK_TYPE book, int deckIdx)
	{
		CS_SET_PET_DECK_ACTIVITY_NTF req = new CS_SET_PET_DECK_ACTIVITY_NTF();
		req.m_BookType = (int)book;
		req.m_ID = deckIdx;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_TEAM_CHANGE_PET_NTF(SBattlePetBook book)
	{
		CS_TEAM_CHANGE_PET_NTF req = new CS_TEAM_CHANGE_PET_NTF();
		req.m_BPetDecks = book;
		SDNetGlobal.SendMessage(req);
	}

	public static void msg_SCID_USER_PETS_NTF(int iMsgID, ref CMessage msg)
	{
		SC_USER_PETS_NTF ntf = (SC_USER_PETS_NTF)msg;
		// Full pet list: the manager is cleared first, so a pet missing from this notice is gone
		// afterwards.
		Singleton<sdNewPetMgr>.Instance.ClearPets();
		for (int i = 0; i < ntf.m_PetCount; ++i)
		{
			Singleton<sdNewPetMgr>.Instance.AddPet(ntf.m_PetsInfo[i]);
		}
	}

	public static void msg_SCID_PET_INFO_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<sdNewPetMgr>.Instance.AddPet(((SC_PET_INFO_NTF)msg).m_PetInfo);
		sdUIPetGrowPnl pnl = GrowPnl();
		if (pnl != null)
		{
			pnl.RefreshSpellUI();
			// The small loading indicator is turned off only when the grow window is open.
			sdUILoading.ActiveSmallLoadingUI(false);
		}
	}

	public static void msg_SCID_PET_SINGLE_ENTER_NTF(int iMsgID, ref CMessage msg)
	{
		SPetInfo pet = ((SC_PET_SINGLE_ENTER_NTF)msg).m_PetInfo;
		Singleton<sdNewPetMgr>.Instance.AddPet(pet);
		// A pet that enters singly is also recorded in collecting_data_mgr by template ID; pets
		// from the full list are not.
		collecting_data_mgr.Add_new_pet((int)pet.m_TemplateID);
	}

	public static void msg_SCID_PET_SINGLE_LEAVE_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<sdNewPetMgr>.Instance.RemovePet(((SC_PET_SINGLE_LEAVE_NTF)msg).m_DBID);
	}
}
