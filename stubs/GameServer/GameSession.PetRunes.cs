// Stand-in for the game's server: the rune a role's pet wears (kept at place 10, as the client keeps it) and its upgrade, and the wardrobe's outfit switch.
using static CliProto;
using static HeaderProto;

public partial class GameSession
{
	const EItemPos ItemPos_Pet = (EItemPos)10;

	/// <summary>
	/// A bag rune goes on the pet, the rune it wore going back to the bag; or the pet's rune comes
	/// off into the bag if it has room.
	/// </summary>
	void OnPetEquip(CS_PET_EQUIP_REQ req)
	{
		SPetInfo pet = FindPet(req.m_PetUUID);
		RoleItem item = FindItem(req.m_ItemUUID);
		if (pet == null || item == null)
		{
			return;
		}
		RoleItem old = pet.m_Equip.m_ItemCount > 0 ? FindItem(pet.m_Equip.m_Items[0].m_UID) : null;
		if (req.m_IsEquip == 0)
		{
			if (old == item && BagHasRoom(1))
			{
				pet.m_Equip.m_ItemCount = 0;
				pet.m_Equip.m_Items[0] = Item(0, 0, 0);
				MoveItem(item, EItemPos.ItemPos_Bag);
				SendPet(pet);
			}
			return;
		}
		if (item.m_Pos != EItemPos.ItemPos_Bag)
		{
			return;
		}
		pet.m_Equip.m_ItemCount = 1;
		pet.m_Equip.m_Items[0] = item.m_Item;
		MoveItem(item, ItemPos_Pet);
		if (old != null)
		{
			MoveItem(old, EItemPos.ItemPos_Bag);
		}
	}

	/// <summary>
	/// The pet's rune goes up a level as the role's runes do.
	/// </summary>
	void OnPetItemUp(CS_PET_ITEMUP_REQ req)
	{
		CS_ROLE_ITEMUP_RPT up = new CS_ROLE_ITEMUP_RPT();
		up.m_UpType = (byte)EItemUpEvent.ITEM_UP_RUNE;
		up.m_ItemUUID = req.m_ItemUUID;
		OnItemUp(up);
	}

	/// <summary>
	/// The wardrobe's switch of the outfit on the model, kept for the role and told with its properties.
	/// </summary>
	void OnSetAvatar(CS_SET_AVATAR_REQ req)
	{
		Items().m_WithAvatar = req.m_WithAvatar;
		Send(BaseProperty(m_Role));
	}

	/// <summary>
	/// The role's equipment, as it is sent when the role is selected.
	/// </summary>
	void OnEquipList()
	{
		SC_ROLE_EQUIP_NTF equip = new SC_ROLE_EQUIP_NTF();
		Fill(equip.m_Items, Items(), EItemPos.ItemPos_Equip);
		Send(equip);
	}
}
