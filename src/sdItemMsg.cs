/*
 * Registers the handlers for the server's item messages and builds the client's item requests. Bag
 * and equipment notices rebuild the item manager's records: a full list replaces every item of
 * that container and of its fashion slot, while a single enter or leave notice adds or removes one
 * item. Each change refreshes the open role, fashion and rune windows. Acks for enhancing, gem
 * holes, production, merges, chest use and rune sales go to whichever window is open, found mostly
 * through sdUICharacter. init must run before these messages arrive, since it is the only place
 * their handlers are set.
 */
using System.Collections;
using UnityEngine;
using static CliProto;
using static HeaderProto;

public class sdItemMsg
{
	/// <summary>
	/// While false, move acks are ignored; it is cleared here once the expected number of acks has
	/// come in.
	/// </summary>
	public static bool m_bBeginSaleSpell;
	/// <summary>
	/// With m_iSaleSpellNum at 3 and the received count at 0, the third ack raises the count to 3
	/// and plays the sale animation.
	/// </summary>
	public static int m_iSaleSpellNum;
	public static int m_iSaleSpellReceiveNum;

	/// <summary>
	/// Both leave notices, bag and equip, share one handler, which tells them apart by message
	/// type.
	/// </summary>
	public static bool init()
	{
		SDGlobal.Log("sdItemMsg.init");
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_BAG_NTF, msg_SCID_ROLE_BAG_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_EQUIP_NTF, msg_SCID_ROLE_EQUIP_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_BAG_SINGLE_ENTER_NTF, msg_SCID_ROLE_BAG_SINGLE_ENTER_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_BAG_SINGLE_LEAVE_NTF, msg_SCID_ITEM_SINGLE_LEAVE_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_EQUIP_SINGLE_ENTER_NTF, msg_SCID_ROLE_EQUIP_SINGLE_ENTER_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_EQUIP_SINGLE_LEAVE_NTF, msg_SCID_ITEM_SINGLE_LEAVE_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_SUIT_NTF, msg_SCID_ROLE_SUIT_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_PROD_ACK, msg_SCID_ROLE_PROD_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_MOVE_ITEM_ACK, msg_SCID_MOVE_ITEM_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_ITEMUP_NTF, msg_SCID_ROLE_ITEMUP_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_HOLE_ON_ACK, msg_SCID_ROLE_HOLE_ON_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_HOLE_OFF_ACK, msg_SCID_ROLE_HOLE_OFF_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_HOLE_MERGE2_ACK, msg_SCID_ROLE_HOLE_MERGE2_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_AVATAR_MERGE_ACK, msg_SCID_ROLE_AVATAR_MERGE_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_ROLE_USEITEM_END_ACK, msg_SCID_ROLE_USEITEM_END_ACK);
		return true;
	}

	static void CreateItems(SXITEMS items, EItemPos pos)
	{
		sdGameItemMgr mgr = Singleton<sdGameItemMgr>.Instance;
		// The values are copied into an ArrayList first, so removeItem can change m_MyItemDB while
		// this loop runs.
		foreach (sdGameItem item in new ArrayList(mgr.m_MyItemDB.Values))
		{
			// This takes both the container's own items and the avatars CreateItem moved to its
			// fashion slot. For the bag these are bagIndex ItemPos_Bag and eItemState_Dress.
			if (item.bagIndex == (int)pos || item.bagIndex == FashionPos(pos))
			{
				mgr.removeItem(item.instanceID);
			}
		}
		// CreateItem refreshes the windows once for each item in the list.
		for (int i = 0; i < items.m_ItemCount; ++i)
		{
			CreateItem(items.m_Items[i], pos);
		}
	}

	static int FashionPos(EItemPos pos)
	{
		// The bag maps to the dress state, and any other position, the equipment included, maps to
		// the wear state.
		return pos == EItemPos.ItemPos_Bag ? (int)sdGameItemMgr.ItemState.eItemState_Dress : (int)sdGameItemMgr.ItemState.eItemState_Wear;
	}

	static sdGameItem CreateItem(SXITEM xItem, EItemPos pos)
	{
		sdGameItem item = Singleton<sdGameItemMgr>.Instance.createItem(xItem, (int)pos);
		// Avatar items are kept under the fashion state instead of their container. Equipped ones
		// are put on the main character only when it exists.
		if (item.itemClass == (int)EItemClass.ItemClass_Avatar)
		{
			item.bagIndex = FashionPos(pos);
			if (pos == EItemPos.ItemPos_Equip && Singleton<sdGlobalDatabase>.Instance.mainChar != null)
			{
				item.takeOn(Singleton<sdGlobalDatabase>.Instance.mainChar);
			}
		}
		// isEquip follows the position for every item class, not just avatars.
		item.isEquip = pos == EItemPos.ItemPos_Equip;
		RefreshRoleWnd();
		return item;
	}

	/// <summary>
	/// The open character and rune windows show the bag and the equipment as they now are.
	/// </summary>
	static void RefreshRoleWnd()
	{
		sdRoleWnd wnd = Singleton<sdUICharacter>.Instance.GetRoleWndComponent();
		if (wnd != null && wnd.Is_visible())
		{
			wnd.RefreshIcon();
			wnd.RefreshEquip();
		}
		GameObject fashion = Singleton<sdUICharacter>.Instance.fashionWnd;
		if (fashion != null && fashion.activeSelf)
		{
			fashion.GetComponent<FashionWnd>().RefreshFEquip();
			fashion.GetComponent<FashionWnd>().RefreshFBag();
		}
		if (UIMgr.Get<sdUISpellWnd>(eUI.RUNE) != null)
		{
			Singleton<sdUISpellControl>.Instance.RefreshSpellWnd(true, true);
			sdUILoading.ActiveSmallLoadingUI(false);
		}
	}

	public static void msg_SCID_ROLE_BAG_NTF(int iMsgID, ref CMessage msg)
	{
		SC_ROLE_BAG_NTF ntf = (SC_ROLE_BAG_NTF)msg;
		// The bag size is set before the items are rebuilt.
		Singleton<sdGameItemMgr>.Instance.maxBagNum = ntf.m_MaxRoleBagCount;
		CreateItems(ntf.m_Items, EItemPos.ItemPos_Bag);
	}

	public static void msg_SCID_ROLE_EQUIP_NTF(int iMsgID, ref CMessage msg)
	{
		CreateItems(((SC_ROLE_EQUIP_NTF)msg).m_Items, EItemPos.ItemPos_Equip);
	}

	public static void msg_SCID_ROLE_BAG_SINGLE_ENTER_NTF(int iMsgID, ref CMessage msg)
	{
		SC_ROLE_BAG_SINGLE_ENTER_NTF ntf = (SC_ROLE_BAG_SINGLE_ENTER_NTF)msg;
		sdGameItem item = CreateItem(ntf.m_Item, EItemPos.ItemPos_Bag);
		// Only the default enter type counts as new and raises the new-item marker; items arriving
		// by other enter types are not flagged.
		item.isNew = ntf.m_EnterType == (int)EItemEnterType.ITEM_ENTER_TYPE_DEFAULT;
		if (item.isNew)
		{
			RefreshRoleWnd();
			sdNewInfoMgr.Instance.CreateNewInfo(NewInfoType.Type_Item);
		}
	}

	public static void msg_SCID_ROLE_EQUIP_SINGLE_ENTER_NTF(int iMsgID, ref CMessage msg)
	{
		CreateItem(((SC_ROLE_EQUIP_SINGLE_ENTER_NTF)msg).m_Item, EItemPos.ItemPos_Equip);
	}

	public static void msg_SCID_ITEM_SINGLE_LEAVE_NTF(int iMsgID, ref CMessage msg)
	{
		// A message that is not a bag leave notice is read as an equip leave notice.
		ulong uid = msg is SC_ROLE_BAG_SINGLE_LEAVE_NTF ? ((SC_ROLE_BAG_SINGLE_LEAVE_NTF)msg).m_ItemUUID : ((SC_ROLE_EQUIP_SINGLE_LEAVE_NTF)msg).m_ItemUUID;
		Singleton<sdGameItemMgr>.Instance.removeItem(uid);
		if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
		{
			// fashionInfo is keyed by the uid as a string.
			Singleton<sdGlobalDatabase>.Instance.mainChar.fashionInfo.Remove(uid.ToString());
		}
		RefreshRoleWnd();
	}

	public static void msg_SCID_ROLE_SUIT_NTF(int iMsgID, ref CMessage msg)
	{
		SC_ROLE_SUIT_NTF ntf = (SC_ROLE_SUIT_NTF)msg;
		Hashtable suitInfo = Singleton<sdGameItemMgr>.Instance.suitInfo;
		// The table is rebuilt from scratch, so a suit missing from the notice drops out. Each
		// suit id maps to its count.
		suitInfo.Clear();
		for (int i = 0; i < ntf.m_Count; ++i)
		{
			suitInfo[ntf.m_Suit[i].m_SuitID] = ntf.m_Suit[i].m_SuitCount;
		}
	}

	public static void msg_SCID_ROLE_PROD_ACK(int iMsgID, ref CMessage msg)
	{
		SC_ROLE_PROD_ACK ack = (SC_ROLE_PROD_ACK)msg;
		sdRoleWnd wnd = Singleton<sdUICharacter>.Instance.GetRoleWndComponent();
		// Only the first produced item's UID is kept. With no items, the role window is not told
		// at all.
		if (ack.m_Items.m_ItemCount > 0)
		{
			Singleton<sdGameItemMgr>.Instance.createItemId = ack.m_Items.m_Items[0].m_UID;
			if (wnd != null)
			{
				wnd.OnMakeUpSuccess();
			}
		}
	}

	public static void msg_SCID_MOVE_ITEM_ACK(int iMsgID, ref CMessage msg)
	{
		if (!m_bBeginSaleSpell)
		{
			return;
		}
		// The count goes up before the comparison, so the ack that reaches m_iSaleSpellNum ends
		// the sale.
		if (++m_iSaleSpellReceiveNum >= m_iSaleSpellNum)
		{
			m_bBeginSaleSpell = false;
			sdUISpellSelectWnd wnd = sdUISpellControl.m_UISpellSelectWnd == null ? null : sdUISpellControl.m_UISpellSelectWnd.GetComponentInChildren<sdUISpellSelectWnd>();
			if (wnd != null)
			{
				wnd.OnPlaySaleAnm();
			}
		}
	}

	/// <summary>
	/// The enhance asked for is over: the window (the rune upgrade's or the character's) plays its
	/// success or tells why nothing changed.
	/// </summary>
	public static void msg_SCID_ROLE_ITEMUP_NTF(int iMsgID, ref CMessage msg)
	{
		SC_ROLE_ITEMUP_NTF ntf = (SC_ROLE_ITEMUP_NTF)msg;
		// This flag sends the notice to the rune upgrade window. The flag and the small loading UI
		// are cleared even when that window is gone.
		if (sdUISpellUpWnd.bIsSpellUp)
		{
			sdUISpellUpWnd.bIsSpellUp = false;
			sdUILoading.ActiveSmallLoadingUI(false);
			sdUISpellUpWnd upWnd = sdUISpellControl.m_UISpellUpWnd == null ? null : sdUISpellControl.m_UISpellUpWnd.GetComponent<sdUISpellUpWnd>();
			if (upWnd != null && ntf.m_OK != 0)
			{
				upWnd.OnUpSuccess(ntf.m_VIPItemUp);
			}
			else if (upWnd != null)
			{
				upWnd.OnUpFail();
			}
			return;
		}
		sdRoleWnd wnd = Singleton<sdUICharacter>.Instance.GetRoleWndComponent();
		if (wnd == null)
		{
			return;
		}
		// The progress flag is cleared whatever the result.
		wnd.m_bItemUpProgressing = false;
		if (ntf.m_OK != 0)
		{
			wnd.OnItemUpSuccess(ntf.m_VIPItemUp);
		}
		else
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("ItemUpFail"), MSGCOLOR.Yellow);
		}
	}

	public static void msg_SCID_ROLE_HOLE_ON_ACK(int iMsgID, ref CMessage msg)
	{
		SC_ROLE_HOLE_ON_ACK ack = (SC_ROLE_HOLE_ON_ACK)msg;
		sdRoleWnd wnd = Singleton<sdUICharacter>.Instance.GetRoleWndComponent();
		// The gem popup closes whether the server accepted the gem or not.
		UIMgr.Hide(eUI.JEWEL_EQUIP_POPUP);
		if (wnd != null && ack.m_Error == 0)
		{
			wnd.OnGemOnSuccess(ack.m_Hole.m_HoleIndex);
		}
	}

	public static void msg_SCID_ROLE_HOLE_OFF_ACK(int iMsgID, ref CMessage msg)
	{
		sdRoleWnd wnd = Singleton<sdUICharacter>.Instance.GetRoleWndComponent();
		if (wnd != null && ((SC_ROLE_HOLE_OFF_ACK)msg).m_Error == 0)
		{
			wnd.ShowGemOn();
		}
	}

	public static void msg_SCID_ROLE_HOLE_MERGE2_ACK(int iMsgID, ref CMessage msg)
	{
		SC_ROLE_HOLE_MERGE2_ACK ack = (SC_ROLE_HOLE_MERGE2_ACK)msg;
		sdRoleWnd wnd = Singleton<sdUICharacter>.Instance.GetRoleWndComponent();
		// A failed merge or one with no drops leaves the window untouched; otherwise only the
		// first drop is recorded.
		if (wnd == null || ack.m_Error != 0 || ack.m_Drops.m_Count == 0)
		{
			return;
		}
		Singleton<sdGameItemMgr>.Instance.createGemId = (int)ack.m_Drops.m_List[0].m_TemplateID;
		Singleton<sdGameItemMgr>.Instance.createGemCount = ack.m_Drops.m_List[0].m_Count;
		wnd.OnGemMergeSuccess();
	}

	/// <summary>
	/// The merged piece shows in the fashion window's result slot.
	/// </summary>
	public static void msg_SCID_ROLE_AVATAR_MERGE_ACK(int iMsgID, ref CMessage msg)
	{
		SC_ROLE_AVATAR_MERGE_ACK ack = (SC_ROLE_AVATAR_MERGE_ACK)msg;
		GameObject wnd = Singleton<sdUICharacter>.Instance.fashionWnd;
		if (wnd != null && ack.m_Items.m_ItemCount > 0)
		{
			wnd.GetComponent<FashionWnd>().SetMergeItem(3, ack.m_Items.m_Items[0].m_UID);
		}
	}

	public static void notifyEquipItem(ulong uid, int isEquip)
	{
		CS_ROLE_EQUIP_REQ req = new CS_ROLE_EQUIP_REQ();
		req.m_ItemUUID = uid;
		// Only the low byte of isEquip is sent.
		req.m_IsEquip = (byte)isEquip;
		SDNetGlobal.SendMessage(req);
	}

	public static void notifyItemUp(string uid, Hashtable costs, int upType, bool isVip)
	{
		CS_ROLE_ITEMUP_RPT req = new CS_ROLE_ITEMUP_RPT();
		req.m_UpType = (byte)upType;
		// ulong.Parse throws on a uid that is not a whole number.
		req.m_ItemUUID = ulong.Parse(uid);
		// Every cost slot gets an empty entry first, so slots past the given costs are sent blank.
		for (int i = 0; i < req.m_OtherItemUUID.Length; ++i)
		{
			req.m_OtherItemUUID[i] = new ITEMUP_COST();
		}
		if (costs != null)
		{
			// Keys must be boxed ulongs and values boxed ints for the casts below. If the array
			// holds four slots and costs has six entries, only the first four in Hashtable
			// enumeration order are sent, and that order is not defined.
			foreach (DictionaryEntry entry in costs)
			{
				if (req.m_Count >= req.m_OtherItemUUID.Length)
				{
					break;
				}
				ITEMUP_COST cost = req.m_OtherItemUUID[req.m_Count++];
				cost.m_ItemUUID = (ulong)entry.Key;
				cost.m_Count = (int)entry.Value;
			}
		}
		req.m_VIPItemUp = (byte)(isVip ? 1 : 0);
		SDNetGlobal.SendMessage(req);
	}

	public static void notifyGemOn(int holeIndex, ulong itemUid, ulong gemUid)
	{
		CS_ROLE_HOLE_ON_REQ req = new CS_ROLE_HOLE_ON_REQ();
		// The hole index is sent as a byte.
		req.m_Hole.m_HoleIndex = (byte)holeIndex;
		req.m_Hole.m_ItemUUID = itemUid;
		req.m_Hole.m_OtherUUID = gemUid;
		SDNetGlobal.SendMessage(req);
	}

	public static void notifyGemOff(int holeIndex, ulong itemUid)
	{
		CS_ROLE_HOLE_OFF_REQ req = new CS_ROLE_HOLE_OFF_REQ();
		req.m_Hole.m_HoleIndex = (byte)holeIndex;
		req.m_Hole.m_ItemUUID = itemUid;
		SDNetGlobal.SendMessage(req);
	}

	public static void notifyGemMerge(ulong gemUid, int count)
	{
		CS_ROLE_HOLE_MERGE2_REQ req = new CS_ROLE_HOLE_MERGE2_REQ();
		// For a merge, the gem's uid goes in the item field of the hole record, beside the count.
		req.m_Hole.m_ItemUUID = gemUid;
		req.m_Hole.m_Count = count;
		SDNetGlobal.SendMessage(req);
	}

	public static bool notifyMakeUp()
	{
		// With no item set for production, nothing is sent and the result is false; otherwise the
		// result is whatever SendMessage returns.
		sdGameItem upItem = Singleton<sdGameItemMgr>.Instance.upItem;
		if (upItem == null)
		{
			return false;
		}
		CS_ROLE_PROD_REQ req = new CS_ROLE_PROD_REQ();
		req.m_DBID = upItem.instanceID;
		return SDNetGlobal.SendMessage(req);
	}

	public static void notifyProcessItem(ulong uid, int anotherUid)
	{
		sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(uid);
		CS_MOVE_ITEM_REQ req = new CS_MOVE_ITEM_REQ();
		// An item the manager does not hold is sent as coming from the bag.
		req.m_FromPos = (byte)(item != null ? item.bagIndex : (int)EItemPos.ItemPos_Bag);
		req.m_ToPos = math.CONTAINER_TYPE.ITEM_SALE;
		req.m_UUID = uid;
		req.m_AnotherUUID = (ulong)anotherUid;
		SDNetGlobal.SendMessage(req);
	}

	public static void notifyUseItem(ulong uid, int count, eUseType useType)
	{
		CS_ROLE_USEITEM_REQ req = new CS_ROLE_USEITEM_REQ();
		req.m_UUID = uid;
		req.m_Count = count;
		req.m_UseType = (byte)useType;
		SDNetGlobal.SendMessage(req);
	}

	/// <summary>
	/// The chests asked to open are open (or not): the open chest window shows its chest again,
	/// with its buttons on, or closes when none is left.
	/// </summary>
	public static void msg_SCID_ROLE_USEITEM_END_ACK(int iMsgID, ref CMessage msg)
	{
		// The window is found by its instance name. It is shown again with its own chest uid only
		// for an open-treasure use.
		GameObject wnd = GameObject.Find("OpenTreasureWnd(Clone)");
		if (wnd != null && ((SC_ROLE_USEITEM_END_ACK)msg).m_UseType == (byte)eUseType.eUT_OpenTreasure)
		{
			Singleton<sdUICharacter>.Instance.ShowOpenTreasureWnd(true, wnd.GetComponent<sdOpenTreasureWnd>().m_treasureUID);
		}
	}

	public static void Send_CS_ROLE_AVATAR_MERGE_REQ(ulong uid1, ulong uid2, ulong boxUid)
	{
		// The server answers with SCID_ROLE_AVATAR_MERGE_ACK, handled above.
		CS_ROLE_AVATAR_MERGE_REQ req = new CS_ROLE_AVATAR_MERGE_REQ();
		req.m_DBID1 = uid1;
		req.m_DBID2 = uid2;
		req.m_BoxID = boxUid;
		SDNetGlobal.SendMessage(req);
	}

	/// <summary>
	/// The stigma properties of the rune a pet wears are added to the pet, as whole numbers or in
	/// ten-thousandths of the pet's own value.
	/// </summary>
	public static void Refresh_SpellBuffForPet(ulong uid, sdPetProperty pet)
	{
		// A rune the manager does not hold leaves the pet unchanged.
		sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(uid);
		if (item == null)
		{
			return;
		}
		for (int i = 0; i < item.iRDNum2; ++i)
		{
			foreach (PropertyItem prop in sdConfDataMgr.Instance().GetBuffProperty(item.iRDList2[i]))
			{
				// Each property reads the pet's current value, so a later percentage applies to a
				// value already raised by earlier ones.
				int value = pet.Get(prop.propIndex);
				// A percentage of 1500 on a value of 500 gives 500 + 500 * 1500 / 10000 = 575. The
				// integer division drops any fraction.
				pet.Set(prop.propIndex, value + (prop.iIntOrPercent == 0 ? prop.iValue : value * prop.iValue / 10000));
			}
		}
	}
}
