/*
 * Handles the client side of the common shop protocol: it registers server-message handlers,
 * builds request messages, and reacts to replies. Handlers write per-shop-type state into the
 * sdMysteryShopMgr singleton, which holds the ShopInfo (open flag, timers, refresh count) and the
 * ShopItem lists keyed by shop type. A goods reply rebuilds both of these before RefreshGood is
 * asked to redraw. A buy reply then looks up the bought entry in that stored list to show reward
 * tips, so it relies on the goods reply having run first. Failure results are mapped to message
 * boxes, and recycle requests and replies go through the exchange window.
 */
using System.Collections.Generic;
using UnityEngine;

public class sdMysteryShopMsg : Object
{
	public sdMysteryShopMsg()
	{
	}
	
	/// <summary>
	/// Must run before any shop message arrives, since it binds each message ID to its static
	/// handler. It always returns true.
	/// </summary>
	public static bool	init()
	{
		SDGlobal.Log( "sdMysteryshopmsg.init" );
		SDNetGlobal.setCallBackFunc( 4500, msg_SCID_COMMON_SHOP_NTF );
		SDNetGlobal.setCallBackFunc( 4511, msg_SCID_COMMON_SHOP_GOODS_ACK );
		SDNetGlobal.setCallBackFunc( 4513, msg_SCID_COMMON_SHOP_BUY_ACK );
		SDNetGlobal.setCallBackFunc( 2165, msg_SCID_RECYCLE_ITEM_ACK );
		return true;
	}
	
	//接收通用商店刷新时间
	public static void msg_SCID_COMMON_SHOP_NTF(int iMsgID, ref CMessage msg)
	{
		// Marks the shop open and stores its remaining time and notify state. It leaves the
		// refresh count and item list alone, because those arrive only with the goods reply.
		CliProto.SC_COMMON_SHOP_NTF MsgNTF = (CliProto.SC_COMMON_SHOP_NTF)msg;
		
		Debug.Log( "shoptype: " + MsgNTF.m_ShopType.ToString() );
		
		// An existing entry is updated in place; otherwise a new one is created and stored under
		// this shop type.
		if( Singleton<sdMysteryShopMgr>.Instance.ShopInfo[MsgNTF.m_ShopType] != null )
		{
			stShopInfo info = Singleton<sdMysteryShopMgr>.Instance.ShopInfo[MsgNTF.m_ShopType];
			info.bOpen = true;
			info.RemainTimeMS = MsgNTF.m_RemainTimeMS;
			info.bRefreshEnable = true;
			info.NotifyState = MsgNTF.m_NotifyState;
		}
		else
		{
			stShopInfo info = new stShopInfo();
			info.bOpen = true;
			info.RemainTimeMS = MsgNTF.m_RemainTimeMS;
			info.NotifyState = MsgNTF.m_NotifyState;
			info.bRefreshEnable = true;
				
			Singleton<sdMysteryShopMgr>.Instance.ShopInfo[MsgNTF.m_ShopType] = info;
		}
	}
	
	//接收刷新界面
	public static void msg_SCID_COMMON_SHOP_GOODS_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_COMMON_SHOP_GOODS_ACK MsgACK = (CliProto.SC_COMMON_SHOP_GOODS_ACK)msg;
		
		List<CliProto.SCommonItemInfo> a1 = new List<CliProto.SCommonItemInfo>();
		
		// The loop is bounded by m_ItemCount rather than the array length. Only UID, bought count
		// and slot position are copied into each new entry.
		for( int i = 0; i < MsgACK.m_ItemCount; i++ )
		{
			CliProto.SCommonItemInfo	ShopItemInfo = new CliProto.SCommonItemInfo();
			ShopItemInfo.m_UID 		= MsgACK.m_SecretItems[i].m_UID;
			ShopItemInfo.m_Bought 	= MsgACK.m_SecretItems[i].m_Bought;
			ShopItemInfo.m_Pos 		= MsgACK.m_SecretItems[i].m_Pos;
			
			a1.Add( ShopItemInfo );
		}
		
		// The stored list for this shop type is replaced wholesale, not merged, so the server's
		// list is the full truth after every goods reply.
		Singleton<sdMysteryShopMgr>.Instance.ShopItem[MsgACK.m_ShopType] = a1;
		
		if( Singleton<sdMysteryShopMgr>.Instance.ShopInfo[MsgACK.m_ShopType] != null )
		{
			stShopInfo info = Singleton<sdMysteryShopMgr>.Instance.ShopInfo[MsgACK.m_ShopType];
			
			info.m_RefreshedCount = MsgACK.m_RefreshedCount;
			
			info.RefreshRemainTimeMS = MsgACK.m_RefreshRemainTimeMS;
			// A zero refresh timer leaves bRefreshEnable as it was; only a nonzero one sets it to
			// true.
			if( info.RefreshRemainTimeMS != 0 )
			{
				info.bRefreshEnable = true;
			}
		}
		else
		{
			stShopInfo info = new stShopInfo();
			
			info.m_RefreshedCount = MsgACK.m_RefreshedCount;
			
			info.RefreshRemainTimeMS = MsgACK.m_RefreshRemainTimeMS;
			if( info.RefreshRemainTimeMS != 0 )
			{
				info.bRefreshEnable = true;
			}
			
			Singleton<sdMysteryShopMgr>.Instance.ShopInfo[MsgACK.m_ShopType] = info;
		}
		
	
		// Online and ServerNotify states change nothing here. ClientOperation shows a notice and
		// then refreshes the exchange window. ClientRequest refreshes the window silently. The
		// window refresh applies only to shop types 5, 4 and 8.
		HeaderProto.ENotifyState enotifystate = (HeaderProto.ENotifyState)MsgACK.m_NotifyState;

		switch ( enotifystate )
		{
			case HeaderProto.ENotifyState.ENotifyState_Online:
				break;
			case HeaderProto.ENotifyState.ENotifyState_ClientOperation:
		        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5139"), Color.yellow);
		        if(MsgACK.m_ShopType == 5
		           || MsgACK.m_ShopType == 4
		           || MsgACK.m_ShopType == 8)
		        {
			        ExchangeItemWnd ewnd = ExchangeItemWnd.ThisComponent();
			        if(ewnd != null)
			        {
				        ewnd.refreshExchangeShop();
			        }
		        }
				break;
			case HeaderProto.ENotifyState.ENotifyState_ClientRequest:
		        if(MsgACK.m_ShopType == 5
		           || MsgACK.m_ShopType == 4
		           || MsgACK.m_ShopType == 8)
		        {
			        ExchangeItemWnd ewnd = ExchangeItemWnd.ThisComponent();
			        if(ewnd != null)
			        {
				        ewnd.refreshExchangeShop();
			        }
		        }
				break;
			case HeaderProto.ENotifyState.ENotifyState_ServerNotify:
				break;
		}

        // The VIP free-refresh count is stored before RefreshGood runs, so the redraw uses the new
        // value.
        VipBMgr.m_data.Remain_VIPFreeRefreshCount = MsgACK.m_VIPFreeRefreshCount;

		// Runs after ShopItem and ShopInfo are written so the manager redraws from the updated
		// data. It also closes the small loading indicator that a request may have opened.
		Singleton<sdMysteryShopMgr>.Instance.RefreshGood( enotifystate );
		
		sdUILoading.ActiveSmallLoadingUI( false, 10f );
	}

    /// <summary>
    /// Refreshes the currency the purchase was paid with by looking the goods UID up in the
    /// goods-pool config. Cash and Money refresh the main character's properties. Guild
    /// contribution reloads guild info and redraws the goods. The other listed cost types do
    /// nothing, and a UID missing from the config or a null player property returns early.
    /// </summary>
    static void RefreshMoney_ShopBuyOK(int uid)
    {
        //刷新背包产出跳出来的货币
        sdHashtable _table = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");
        if (_table.ContainsKey(uid))
        {
            sdHashtable table = _table[uid] as sdHashtable;
            if (table != null)
            {
                int cost = (int)table["CostNum"];
                HeaderProto.ECostType costtype = (HeaderProto.ECostType)(int)table["CostType"];
                int discount = (int)table["Discount"];
                int shopCost = cost * discount / 10000;
                sdPlayerProperty playerProp = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
                if (playerProp == null)
                {
                    return;
                }

                switch (costtype)
                {
                    case HeaderProto.ECostType.ECostType_Cash:                              
                      {
                          Singleton<sdGlobalDatabase>.Instance.mainChar.RefreshProp();
                      }
                      break;
                    case HeaderProto.ECostType.ECostType_Money:
                      {
                          Singleton<sdGlobalDatabase>.Instance.mainChar.RefreshProp();
                      }
                      break;
                    case HeaderProto.ECostType.ECostType_SkyRankCoin:
                      {
                      }
                      break;
                    case HeaderProto.ECostType.ECostType_FMCoin:
                      {
                      }
                      break;
                    case HeaderProto.ECostType.ECostType_GuildContribution: 
                        {
                          Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
						  Singleton<sdMysteryShopMgr>.Instance.RefreshGood(HeaderProto.ENotifyState.ENotifyState_ServerNotify);
                        }
                        break;
                }
            }
        }
    }
	//接收购买物品返回
	public static void msg_SCID_COMMON_SHOP_BUY_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_COMMON_SHOP_BUY_ACK MsgACK = (CliProto.SC_COMMON_SHOP_BUY_ACK)msg;
		// Result 0 is success; every other handled code only shows a message.
		if ( MsgACK.m_Result == 0 )
		{
			//检查物品合法性,即购买到的物品在服务器中是否存在
			if ( Singleton<sdMysteryShopMgr>.Instance.ShopItem[MsgACK.m_ShopType] != null )
			{
				List<CliProto.SCommonItemInfo> a1 = Singleton<sdMysteryShopMgr>.Instance.ShopItem[MsgACK.m_ShopType];
				
				for ( int i = 0; i < a1.Count; i++ )
				{
					CliProto.SCommonItemInfo oneItem = a1[i];
					
					// An entry matches only when both UID and slot position agree. The break means
					// at most one entry is handled per reply.
					if ( oneItem.m_UID == MsgACK.m_UID && oneItem.m_Pos == MsgACK.m_Pos )
					{
                        int preCount = 0;
                        // If the reward tips panel is already open, its items are kept and the new
                        // ones are appended after them.
                        if (Singleton<GetItemTips>.Instance.IsOpen())
                        {
                            preCount = Singleton<GetItemTips>.Instance._itemInfos.Count;
                        }
						// Example: 2 items already shown plus 3 received gives an array of 5. Old
						// items fill indices 0–1 and new ones fill 2–4.
						GetItemTips.ItemInfo[] items = new GetItemTips.ItemInfo[MsgACK.m_ItemCount + preCount];
                        for (int j = 0; j < preCount; j++)
                        {
                            items[j] = new GetItemTips.ItemInfo(Singleton<GetItemTips>.Instance._itemInfos[j].m_itemId, Singleton<GetItemTips>.Instance._itemInfos[j].m_itemNum);
                        }
						for(int j = 0 ; j < MsgACK.m_ItemCount ; ++j)
                        {
							items[j + preCount] = new GetItemTips.ItemInfo((int)MsgACK.m_Items[j].m_GoodsId, (int)MsgACK.m_Items[j].m_Num);
                        }
						Singleton<GetItemTips>.Instance.Init(
                            string.Format(EyeLocale.GetLocalText("5140")),
                            items, MsgACK.m_ItemCount + preCount, 0.3f, null, MsgACK.m_ExtraData);
                        // An open panel is refreshed in place; otherwise it is opened.
                        if (Singleton<GetItemTips>.Instance.IsOpen())
                        {
                            Singleton<GetItemTips>.Instance.RefreshItem();
                        }
                        else
                        {
						    Singleton<GetItemTips>.Instance.OpenPanel();
                        }
						
						oneItem.m_Bought += 1;
                        RefreshMoney_ShopBuyOK(MsgACK.m_UID);
						
						
						break;
					}
				}

				// This runs on every success while a list exists for the shop type, even if no
				// entry matched.
				Singleton<sdMysteryShopMgr>.Instance.RefreshGood(HeaderProto.ENotifyState.ENotifyState_ServerNotify);
                Singleton<sdMysteryShopMgr>.Instance.BuyItem_Ok(MsgACK.m_ShopType, MsgACK.m_UID, MsgACK.m_Pos,MsgACK.m_ExtraData);

		        // Shop types 5, 4 and 8 refresh the exchange window's item list with the
		        // pet-stone, reinforce-material and fashion-stone filters, respectively.
		        if(MsgACK.m_ShopType == 5)
		        {
			        ExchangeItemWnd wnd = ExchangeItemWnd.ThisComponent();
			        if(wnd != null)
			        {
				        wnd.getExchangeShopMgr().RefreshItems(Wnd_MyItemlist_Mgr.ExchangeItemFilter.PET_STONE);
			        }
		        }
                else if (MsgACK.m_ShopType == 4)
                {
                    ExchangeItemWnd wnd = ExchangeItemWnd.ThisComponent();
                    if (wnd != null)
                    {
                        wnd.getExchangeShopMgr().RefreshItems(Wnd_MyItemlist_Mgr.ExchangeItemFilter.REINFORCE_MATERIAL);
                    }
                }
		        else if(MsgACK.m_ShopType == 8)
		        {
			        ExchangeItemWnd wnd = ExchangeItemWnd.ThisComponent();
			        if(wnd != null)
			        {
				        wnd.getExchangeShopMgr().RefreshItems(Wnd_MyItemlist_Mgr.ExchangeItemFilter.FASHION_STONE);
			        }
		        }

			}
		}
		else if ( MsgACK.m_Result == 2 )//背包满了
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg( sdConfDataMgr.Instance().GetShowStr("bagfull"), null, false );
		}
		else if ( MsgACK.m_Result == 3 )//余额不足
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg( string.Format( EyeLocale.GetLocalText("5141")), null, false);
		}
		else if ( MsgACK.m_Result == 4 )//元不足
		{
			// Unlike the other codes, this one opens the recharge dialog instead of a plain
			// message.
			Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
		}
		else if ( MsgACK.m_Result == 5 )//荣誉点不足
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg( string.Format( EyeLocale.GetLocalText("5142")), null, false);
		}
		else if ( MsgACK.m_Result == 1 )
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg( string.Format( EyeLocale.GetLocalText("5143")), null, false);
		}
        else if (MsgACK.m_Result == 7)//VIP等级不足
        {
            // The failure message depends on the shop type. Shop type 8 looks at the item's cost
            // type, and types 5 and 4 share one message.
            if (MsgACK.m_ShopType == 2)
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5144")), null, false);
            }
            else if (MsgACK.m_ShopType == 3)
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5145")), null, false);
            }
	        else if(MsgACK.m_ShopType == 8)
	        {
		        sdHashtable shopTable = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");
		        if(shopTable.ContainsKey(MsgACK.m_UID))
		        {
			        sdHashtable itemInfo = shopTable[MsgACK.m_UID] as sdHashtable;
			        HeaderProto.ECostType costtype = (HeaderProto.ECostType)(int)itemInfo["CostType"];
			        // Only the Cash and AvatarCoin cost types show a message; any other cost type
			        // shows nothing.
			        switch(costtype)
			        {
				        case HeaderProto.ECostType.ECostType_Cash:
					        Singleton<sdUICharacter>.Instance.ShowOkMsg( string.Format( EyeLocale.GetLocalText("5697")), null, false);
					        break;
				        case HeaderProto.ECostType.ECostType_AvatarCoin:
					        Singleton<sdUICharacter>.Instance.ShowOkMsg( string.Format( EyeLocale.GetLocalText("5698")), null, false);
					        break;
			        }
		        }
		        else
		        {
			        Debug.Log("msg_SCID_COMMON_SHOP_BUY_ACK shopTable cannot found!");
		        }
	        }
			else if(MsgACK.m_ShopType == 5
			        || MsgACK.m_ShopType == 4)
			{
				Singleton<sdUICharacter>.Instance.ShowOkMsg( EyeLocale.GetLocalText("6434"), null, false);
			}
            else
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5146")), null, false);
            }
        }
        else if (MsgACK.m_Result == 8)//金币不足
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(string.Format(EyeLocale.GetLocalText("5105")), null, false);
        }
		else if ( MsgACK.m_Result == 6 )
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg( string.Format( EyeLocale.GetLocalText("5148")), null, false);
		}
	}

	//刷新商品列表的协议
	public static bool	Send_COMMON_SHOP_GOODS_REQ( int shopType )
	{
		CliProto.CS_COMMON_SHOP_GOODS_REQ sCS_COMMON_SHOP_GOODS_REQ = new CliProto.CS_COMMON_SHOP_GOODS_REQ();
		// The reply arrives in msg_SCID_COMMON_SHOP_GOODS_ACK, which replaces the stored list.
		sCS_COMMON_SHOP_GOODS_REQ.m_ShopType = shopType;

		SDNetGlobal.SendMessage( sCS_COMMON_SHOP_GOODS_REQ );

        return true;
	}

	//购买道具的协议
    public static bool Send_COMMON_SHOP_BUY_REQ(int shopType, int uid, int pos, int extraData = 0)
	{
		CliProto.CS_COMMON_SHOP_BUY_REQ sCS_COMMON_SHOP_BUY_REQ = new CliProto.CS_COMMON_SHOP_BUY_REQ();
		sCS_COMMON_SHOP_BUY_REQ.m_ShopType = shopType;
		sCS_COMMON_SHOP_BUY_REQ.m_UID = uid;
		// The position is sent as a byte, so only 0–255 survive the cast; for example, 256 becomes
		// 0.
		sCS_COMMON_SHOP_BUY_REQ.m_Pos = (byte)pos;
        sCS_COMMON_SHOP_BUY_REQ.m_ExtraData = extraData;

		SDNetGlobal.SendMessage( sCS_COMMON_SHOP_BUY_REQ );

        return true;
	}

	// 刷新协议
	public static bool Send_COMMON_SHOP_REFRESH_REQ(int shoptype)
	{
		sdHashtable shoptable = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops");
		// Local limit and balance checks run only when the shop has a config row and a ShopInfo
		// entry. Otherwise the request is sent with no checks.
		if(shoptable.ContainsKey(shoptype) && Singleton<sdMysteryShopMgr>.Instance.ShopInfo[shoptype] != null)
		{
			sdHashtable info = shoptable[shoptype] as sdHashtable;
			int maxrefreshcount = (int)info["DayRefreshNum"];
			stShopInfo		shopInfo= Singleton<sdMysteryShopMgr>.Instance.ShopInfo[shoptype];
			
			// A DayRefreshNum of 0 means no limit. Example: with 5 refreshes done and a limit of
			// 5, 6 > 5 blocks the request. The method returns true whether or not it sent
			// anything.
			if(shopInfo.m_RefreshedCount + 1 > maxrefreshcount && maxrefreshcount != 0)
			{
				Singleton<sdUICharacter>.Instance.ShowOkMsg( EyeLocale.GetLocalText("5149"), null, false);
				return true;
			}
			
			int type = (int)info["RefreshCostType"];
			// The cost is priced for the next refresh, the (count + 1)th.
			int cost = Singleton<sdMysteryShopMgr>.Instance.GetRefreshCost(shoptype, shopInfo.m_RefreshedCount + 1);
			
			// Type 2 checks the money balance and type 1 checks cash, offering recharge when cash
			// is short. Any other type is sent without a balance check.
			switch(type)
			{
            case 2:
				if (!Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_MONEY, (uint)cost))
				{
                    Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("nomoney"), null, false);
					return true;
				}
				break;
			  case 1:
						if (!Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_CASH, (uint)cost))
						{
							Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
                        
							return true;
						}
                      break;
			}
		}
		CliProto.CS_COMMON_SHOP_REFRESH_REQ	sCS_COMMON_SHOP_REFRESH_REQ = new CliProto.CS_COMMON_SHOP_REFRESH_REQ();
		sCS_COMMON_SHOP_REFRESH_REQ.m_ShopType = shoptype;
		SDNetGlobal.SendMessage( sCS_COMMON_SHOP_REFRESH_REQ );
		
		
		return true;
	}

	public static void Send_CS_RECYCLE_ITEM_REQ(HeaderProto.SBaseItemInfo[] iteminfo)
	{
	    CliProto.CS_RECYCLE_ITEM_REQ msg = new CliProto.CS_RECYCLE_ITEM_REQ();
        // The count is taken from the array length, so a null array throws here.
        msg.m_Count = iteminfo.Length;
        msg.m_Items = iteminfo;
        SDNetGlobal.SendMessage(msg);
	}

    //背包分解英灵
	public static void Send_CS_RECYCLE_AVATAR_REQ(ulong[] _uids)
	{
		CliProto.CS_RECYCLE_AVATAR_REQ msg = new CliProto.CS_RECYCLE_AVATAR_REQ ();
		msg.m_Count = _uids.Length;
		msg.m_UID = _uids;
		SDNetGlobal.SendMessage(msg);
	}

	public static void msg_SCID_RECYCLE_ITEM_ACK(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_RECYCLE_ITEM_ACK MsgACK = (CliProto.SC_RECYCLE_ITEM_ACK)msg;
		
		// The result is logged both as a number and as its EShopBuyResult name.
		EyeUtil.Log("msg_SCID_RECYCLE_ITEM_ACK= " + MsgACK.m_Result + "/ " + (HeaderProto.EShopBuyResult)MsgACK.m_Result);
		
		if(MsgACK.m_Result == 0)	// 成功
		{
	        int itemcount = 0;
            // Adds up the quantities of the returned items; for example, quantities 3 and 5 report
            // 8 to the exchange window. Nothing is reported if the window is not open.
            for (int i = 0; i < MsgACK.m_Count; i++)
            {
                itemcount += MsgACK.m_Items[i].m_Num;
            }
			
			ExchangeItemWnd ewnd = ExchangeItemWnd.ThisComponent();
			if(ewnd != null)
			{
				ewnd.wnd_myitemlistmgr.OnItemUpSuccess(itemcount);
			}
		}
		else if ( MsgACK.m_Result == 2 )//背包满了
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg( sdConfDataMgr.Instance().GetShowStr("bagfull"), null, false );
		}
		else if  (MsgACK.m_Result == 1)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg( EyeLocale.GetLocalText("5143"), null, false);
		}
		else if ( MsgACK.m_Result == 8 )
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg( EyeLocale.GetLocalText("5105"), null, false);
        }
	}
}
