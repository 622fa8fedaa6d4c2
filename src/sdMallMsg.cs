/*
 * Links the server's shop, gacha, VIP, payment, month card and GoldFingerPanel messages to the
 * client. init registers one static handler per message id. Each handler casts the message to its
 * concrete type and passes the data to sdMallManager, a singleton panel or a window found through
 * UIMgr. Handlers that look a window up through UIMgr do nothing when that window is not open. The
 * Send_ methods build one request each and send it. Whether a draw counts as an avatar draw is
 * decided by looking its id up in sdMallManager's avatar list, so that list must be filled first.
 */
using System.Collections.Generic;
using static CliProto;
using static HeaderProto;

public class sdMallMsg
{
	/// <summary>
	/// Must run before these messages arrive, or they have no handler; it always returns true.
	/// </summary>
	public static bool init()
	{
		SDGlobal.Log("sdMallMsg.init");
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SHOP_GATCHA_LIST_NTF, msg_SCID_SHOP_GATCHA_LIST_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SHOP_GATCHA_UPDATE_NTF, msg_SCID_SHOP_GATCHA_UPDATE_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_VIP_INFO_NTF, msg_SCID_VIP_INFO_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SHOP_GATCHA_BUY_ACK, msg_SCID_SHOP_GATCHA_BUY_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SHOP_GATCHA_RETRY_ACK, msg_SCID_SHOP_GATCHA_RETRY_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SHOP_GATCHA_DETAIL_ACK, msg_SCID_SHOP_GATCHA_DETAIL_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_SHOP_GATCHA_PROVIDE_ACK, msg_SCID_SHOP_GATCHA_PROVIDE_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_DIANJIN_ACK, msg_SCID_DIANJIN_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_DIANJIN_INFO_ACK, msg_SCID_DIANJIN_INFO_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_PAY_BEGIN_ACK, msg_SCID_PAY_BEGIN_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_VIP_MONTHCARD_NTF, msg_SCID_VIP_MONTHCARD_NTF);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_VIP_MONTHCARD_GETITEM_ACK, msg_SCID_VIP_MONTHCARD_GETITEM_ACK);
		SDNetGlobal.setCallBackFunc((int)EN_CliProto_MessageID.SCID_VIP_FIRST_PAY_GIFT_NTF, msg_SCID_VIP_FIRST_PAY_GIFT_NTF);
		return true;
	}

	public static void msg_SCID_VIP_MONTHCARD_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<MonthCardPanel>.Instance.RefreshMonthCard((SC_VIP_MONTHCARD_NTF)msg);
	}

	public static void msg_SCID_VIP_MONTHCARD_GETITEM_ACK(int iMsgID, ref CMessage msg)
	{
		// Only a zero result tells the panel the item was taken; any other result is ignored here.
		if (((SC_VIP_MONTHCARD_GETITEM_ACK)msg).m_Result == 0)
		{
			Singleton<MonthCardPanel>.Instance.OnMonthCardGetItemSuccess();
		}
	}

	/// <summary>
	/// 1: the first pay's gift may be taken; 0: nothing paid yet; else taken.
	/// </summary>
	public static void msg_SCID_VIP_FIRST_PAY_GIFT_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<sdMallManager>.Instance.m_canGetGift = ((SC_VIP_FIRST_PAY_GIFT_NTF)msg).m_CanGetGift;
	}

	/// <summary>
	/// The server's order for the product goes on to the store with its tracking code; a refused
	/// order cancels the payment.
	/// </summary>
	public static void msg_SCID_PAY_BEGIN_ACK(int iMsgID, ref CMessage msg)
	{
		SC_PAY_BEGIN_ACK ack = (SC_PAY_BEGIN_ACK)msg;
		// Any nonzero result cancels the pending payment and stops, so the store is never asked to
		// buy.
		if (ack.m_Result != 0)
		{
			EyeSDK.Cancel_TryToPay();
			return;
		}
		// NUL characters are trimmed from both ends of the byte fields so the product id can match
		// keys such as the month card dictionary's.
		string product = System.Text.Encoding.UTF8.GetString(ack.m_ProductID).Trim('\0');
		// The last argument tells the store call whether the product is one of the month card
		// products.
		EyeSDK.PurchaseProduct(product, System.Text.Encoding.UTF8.GetString(ack.m_TrackingCode).Trim('\0'), Singleton<MonthCardPanel>.Instance._monthItems.ContainsKey(product));
	}

	public static void msg_SCID_DIANJIN_ACK(int iMsgID, ref CMessage msg)
	{
		Singleton<GoldFingerPanel>.Instance.OnDianJinAck((SC_DIANJIN_ACK)msg);
	}

	public static void msg_SCID_DIANJIN_INFO_ACK(int iMsgID, ref CMessage msg)
	{
		Singleton<GoldFingerPanel>.Instance.OnDianJinInfoAck((SC_DIANJIN_INFO_ACK)msg);
	}

	/// <summary>
	/// The drawn items go to the avatar window when the draw is an avatar draw, else to the pet
	/// window; a refused draw says why.
	/// </summary>
	public static void msg_SCID_SHOP_GATCHA_BUY_ACK(int iMsgID, ref CMessage msg)
	{
		SC_SHOP_GATCHA_BUY_ACK ack = (SC_SHOP_GATCHA_BUY_ACK)msg;
		// Result 4 offers a recharge instead of an error text.
		if (ack.m_Result == 4)
		{
			Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
			return;
		}
		if (ack.m_Result != 0)
		{
			// Result 2 uses the bag-full text, 8 has its own localised text, and every other
			// nonzero result shares one text.
			string text = ack.m_Result == 2 ? sdConfDataMgr.Instance().GetShowStr("bagfull") : EyeLocale.GetLocalText(ack.m_Result == 8 ? "5105" : "5143");
			Singleton<sdUICharacter>.Instance.ShowOkMsg(text, null, false);
			return;
		}
		// A successful draw whose id is in the avatar list goes only to the avatar window, even
		// when that window is closed; all others go to the pet window.
		if (Singleton<sdMallManager>.Instance.GetGachaAvatar(ack.m_ID) != null)
		{
			AvatarGachaPanel avatar = UIMgr.Get<AvatarGachaPanel>(eUI.GACHA_AVATAR);
			if (avatar != null)
			{
				avatar.BuyPetAck(ack);
			}
			return;
		}
		MagicTowerPanel pet = UIMgr.Get<MagicTowerPanel>(eUI.GACHA_PET);
		if (pet != null)
		{
			pet.CheckEffectsLoaded(ack);
		}
	}

	/// <summary>
	/// The draw's items are provided: an outfit draw's wardrobe ends and the outfit draw window,
	/// which the wardrobe hid, comes back for the next draw.
	/// </summary>
	public static void msg_SCID_SHOP_GATCHA_PROVIDE_ACK(int iMsgID, ref CMessage msg)
	{
		UnityEngine.GameObject avatar = Singleton<sdUICharacter>.Instance.GetAvatarGachaWnd();
		// Both conditions must hold: the avatar draw window must exist and sequence object 2 must
		// be showing; otherwise nothing changes.
		if (avatar != null && sdGameLevel.instance.m_seqObj[2].activeSelf)
		{
			sdGameLevel.instance.m_seqObj[2].SetActive(false);
			avatar.SetActive(true);
		}
	}

	public static void msg_SCID_SHOP_GATCHA_RETRY_ACK(int iMsgID, ref CMessage msg)
	{
		SC_SHOP_GATCHA_RETRY_ACK ack = (SC_SHOP_GATCHA_RETRY_ACK)msg;
		MagicTowerPanel pet = UIMgr.Get<MagicTowerPanel>(eUI.GACHA_PET);
		// A failed retry, or a closed pet window, leaves the shown card as it was.
		if (ack.m_ResultCode == 0 && pet != null)
		{
			pet.RefreshPickOneCardInfo((uint)ack.m_ItemInfo.m_TemplateId, ack.m_ItemInfo.m_Num);
		}
	}

	/// <summary>
	/// The rate list: each grade's chance, and the names of the draw's goods of that grade. An
	/// outfit draw's goods fill the avatar window's reward list instead.
	/// </summary>
	public static void msg_SCID_SHOP_GATCHA_DETAIL_ACK(int iMsgID, ref CMessage msg)
	{
		SC_SHOP_GATCHA_DETAIL_ACK ack = (SC_SHOP_GATCHA_DETAIL_ACK)msg;
		AvatarGachaPanel avatar = UIMgr.Get<AvatarGachaPanel>(eUI.GACHA_AVATAR);
		// The avatar branch runs only when the avatar window is open and the id is an avatar
		// offer; it then skips the rate window entirely.
		if (avatar != null && Singleton<sdMallManager>.Instance.GetGachaAvatar(ack.m_ID) != null)
		{
			// Copies the first m_DropCount ids, so m_DropCount must not exceed the array's length.
			Singleton<sdMallManager>.Instance.ListRewardItems = new List<int>(ack.m_DropItems).GetRange(0, ack.m_DropCount);
			avatar.InitUIRewardList();
			return;
		}
		stProvide data = new stProvide();
		data.InfoItem = new List<stProvideInfoItem>();
		data.isShowRarelity = true;
		data.provide_Title = EyeLocale.GetLocalText("6541");
		// One name slot per rate grade, each starting empty so the separator logic below works.
		string[] names = new string[ack.m_RateCount];
		for (int i = 0; i < ack.m_RateCount; i++)
		{
			stProvideInfoItem item = new stProvideInfoItem();
			// Grade labels use consecutive text keys from 6497, one per grade index.
			item.grade = EyeLocale.GetLocalText((6497 + i).ToString());
			// Rates arrive as hundredths of a percent; for example, 1250 becomes "12.5%".
			item.ratio = string.Format("{0:0.##}%", ack.m_ProvideRate[i] / 100f);
			data.InfoItem.Add(item);
			names[i] = string.Empty;
		}
		for (int i = 0; i < ack.m_DropCount; i++)
		{
			sdItemProperty prop = sdConfDataMgr.Instance().GetItemById(ack.m_DropItems[i]);
			// Quality maps to grade in reverse: quality 5 lands in slot 0 (sss) and quality 1 in
			// slot 4 (b); quality 3 gives slot 2 (s). The result must be below m_RateCount.
			int grade = 5 - prop.Quility;
			// Names are joined with ", " only after the first, so a grade with items A and B reads
			// "A, B".
			names[grade] += (names[grade].Length > 0 ? ", " : string.Empty) + prop.ShowName;
		}
		// Slots 0 to 4 are read regardless of m_RateCount, so the server must send at least five
		// grades.
		data.grade_info_sss = names[0];
		data.grade_info_ss = names[1];
		data.grade_info_s = names[2];
		data.grade_info_a = names[3];
		data.grade_info_b = names[4];
		MagicTowerPanel pet = UIMgr.Get<MagicTowerPanel>(eUI.GACHA_PET);
		if (pet != null)
		{
			// The pet window keeps the data so it can show the same rates again.
			pet.m_Ratiodata = data;
		}
		Singleton<sdUICharacter>.Instance.ShowProvideWnd(data);
	}

	public static void msg_SCID_SHOP_GATCHA_LIST_NTF(int iMsgID, ref CMessage msg)
	{
		SC_SHOP_GATCHA_LIST_NTF ntf = (SC_SHOP_GATCHA_LIST_NTF)msg;
		Singleton<sdMallManager>.Instance.SetGachaList(ntf.m_Datas, ntf.m_Count);
	}

	public static void msg_SCID_SHOP_GATCHA_UPDATE_NTF(int iMsgID, ref CMessage msg)
	{
		Singleton<sdMallManager>.Instance.UpdateGacha(((SC_SHOP_GATCHA_UPDATE_NTF)msg).m_Data);
	}

	public static void msg_SCID_VIP_INFO_NTF(int iMsgID, ref CMessage msg)
	{
		SC_VIP_INFO_NTF ntf = (SC_VIP_INFO_NTF)msg;
		// The VIP level is stored first, then purchasing is initialised with the license key,
		// trimmed of NULs like the other byte fields.
		Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel = (uint)ntf.m_VIPLevel;
		EyeSDK.ThisComponent().InitPurchase(System.Text.Encoding.UTF8.GetString(ntf.m_LicenseKey).Trim('\0'));
	}

	public static void Send_CS_SHOP_GATCHA_LIST_REQ()
	{
		CS_SHOP_GATCHA_LIST_REQ req = new CS_SHOP_GATCHA_LIST_REQ();
		// Asks only for the pet-type gacha list.
		req.m_Type = (int)EGatchaType.EGatchaType_Pet;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_DETAIL_REQ(int id)
	{
		CS_SHOP_GATCHA_DETAIL_REQ req = new CS_SHOP_GATCHA_DETAIL_REQ();
		req.m_ID = id;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_BUY_REQ(int id, byte count)
	{
		CS_SHOP_GATCHA_BUY_REQ req = new CS_SHOP_GATCHA_BUY_REQ();
		req.m_ID = id;
		// The count is a byte, so a draw of 1 or 10 fits, and at most 255 can be sent.
		req.m_Count = count;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_RETRY_REQ(int index)
	{
		CS_SHOP_GATCHA_RETRY_REQ req = new CS_SHOP_GATCHA_RETRY_REQ();
		req.m_Index = index;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_PROVIDE_REQ(int id)
	{
		CS_SHOP_GATCHA_PROVIDE_REQ req = new CS_SHOP_GATCHA_PROVIDE_REQ();
		req.m_GatchaId = id;
		SDNetGlobal.SendMessage(req);
	}

	public static void Send_CS_SHOP_GATCHA_RETRY_ALL_REQ()
	{
		SDNetGlobal.SendMessage(new CS_SHOP_GATCHA_RETRY_ALL_REQ());
	}

	/// <summary>
	/// The detail of the avatar gacha.
	/// </summary>
	public static void Send_CS_SHOP_GATCHA_DETAIL_REQ()
	{
		// Sends nothing until the avatar list holds at least one offer; only the first avatar
		// offer's detail is asked for.
		if (Singleton<sdMallManager>.Instance.m_gachaAvatarList.Count > 0)
		{
			Send_CS_SHOP_GATCHA_DETAIL_REQ(Singleton<sdMallManager>.Instance.m_gachaAvatarList[0].m_ID);
		}
	}
}
