	public partial class CliProto	{
		

		/// <summary>
		/// Reads m_RemainTime into a fresh SC_SHOP_EP_REMAINTIME_ACK through the ref argument. If
		/// Del returns -1, the method returns null rather than a partly filled message, so callers
		/// must check for null before using the result.
		/// </summary>
		public static CMessage DecodeSC_SHOP_EP_REMAINTIME_ACK(ref CNetData poNetData)
		{
			SC_SHOP_EP_REMAINTIME_ACK obj = new SC_SHOP_EP_REMAINTIME_ACK();
			if((poNetData.Del(ref obj.m_RemainTime)) == -1)		{ return null;}					
						
			return obj;		}


		/// <summary>
		/// Writes four fields in a fixed order: cheap remaining time, free remaining count, single
		/// price and ten-pack price. The matching decoder reads them back in the same order.
		/// Reordering, adding or removing a field here must be mirrored there, or every later value
		/// lands in the wrong member. The first Add that returns -1 stops the method with -1.
		/// Otherwise the method returns whatever GetDataLen reports for the buffer.
		/// </summary>
		public static int EncodeSC_SHOP_BUY_PET_INFO_CHEAP_NTF(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_BUY_PET_INFO_CHEAP_NTF obj = (SC_SHOP_BUY_PET_INFO_CHEAP_NTF)msg;
			if((poNetData.Add(obj.m_RemainTimeCheap)) == -1){return -1;}
			if((poNetData.Add(obj.m_CheapFreeRemainCount)) == -1){return -1;}
			if((poNetData.Add(obj.m_BuyPrice)) == -1){return -1;}
			if((poNetData.Add(obj.m_Buy10Price)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Mirrors EncodeSC_SHOP_BUY_PET_INFO_CHEAP_NTF field for field. The first Del that fails
		/// drops the half-filled object and returns null, so a caller never sees, for example, a
		/// price read from the wrong position.
		/// </summary>
		public static CMessage DecodeSC_SHOP_BUY_PET_INFO_CHEAP_NTF(ref CNetData poNetData)
		{
			SC_SHOP_BUY_PET_INFO_CHEAP_NTF obj = new SC_SHOP_BUY_PET_INFO_CHEAP_NTF();
			if((poNetData.Del(ref obj.m_RemainTimeCheap)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_CheapFreeRemainCount)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_BuyPrice)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_Buy10Price)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// Same contract as the cheap variant, with five fields. m_Buy10Price comes last both here
		/// and in the decoder, and that shared order is the whole wire format.
		/// </summary>
		public static int EncodeSC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF obj = (SC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF)msg;
			if((poNetData.Add(obj.m_RemainCount)) == -1){return -1;}
			if((poNetData.Add(obj.m_RemainTimeExpensive)) == -1){return -1;}
			if((poNetData.Add(obj.m_StepUpCount)) == -1){return -1;}
			if((poNetData.Add(obj.m_StepUpPrice)) == -1){return -1;}
			if((poNetData.Add(obj.m_Buy10Price)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Reads the five fields in exactly the order the encoder wrote them. Any failed read
		/// returns null.
		/// </summary>
		public static CMessage DecodeSC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF(ref CNetData poNetData)
		{
			SC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF obj = new SC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF();
			if((poNetData.Del(ref obj.m_RemainCount)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_RemainTimeExpensive)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_StepUpCount)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_StepUpPrice)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_Buy10Price)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// The layout is remaining time, set id, item count, that many item ids, drop count, that
		/// many drop items, then the two prices. Each count is written before its array, so the
		/// decoder knows how many elements to read before the next scalar.
		/// </summary>
		public static int EncodeSC_SHOP_BUY_PET_INFO_AVATAR_NTF(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_BUY_PET_INFO_AVATAR_NTF obj = (SC_SHOP_BUY_PET_INFO_AVATAR_NTF)msg;
			if((poNetData.Add(obj.m_RemainTimeAvatar)) == -1){return -1;}
			if((poNetData.Add(obj.m_ThisWeekAvatarSetID)) == -1){return -1;}
			if((poNetData.Add(obj.m_ThisWeekAvatarItemCount)) == -1){return -1;}
			// The item count must lie in 0..5, the capacity the loop below assumes. A value such
			// as 6 or -1 makes the method return -1 instead of indexing past the array.
			if(obj.m_ThisWeekAvatarItemCount > 5 || obj.m_ThisWeekAvatarItemCount < 0) {return -1;}
			// The loop bound is the fixed capacity 5, and the break on the real count ends it
			// early. With a count of 3 it writes indices 0, 1 and 2, then leaves at i = 3, so
			// unused slots are never sent.
			for(int i=0; i < 5; ++i )
			{
				if( i >= obj.m_ThisWeekAvatarItemCount){break;}
				if((poNetData.Add(obj.m_ThisWeekAvatarItemID[i]))==-1) {return -1;}
			}

			if((poNetData.Add(obj.m_AvatarDropCount)) == -1){return -1;}
			// Same pattern with a capacity of 100. A drop count of 0 writes no drop items, and the
			// next value written is m_BuyPrice.
			if(obj.m_AvatarDropCount > 100 || obj.m_AvatarDropCount < 0) {return -1;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_AvatarDropCount){break;}
				if((poNetData.Add(obj.m_AvatarDropItems[i]))==-1) {return -1;}
			}

			if((poNetData.Add(obj.m_BuyPrice)) == -1){return -1;}
			if((poNetData.Add(obj.m_Buy10Price)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Rebuilds the avatar notification in encoder order. Each count is read first and
		/// range-checked before any element is read into the preallocated arrays.
		/// </summary>
		public static CMessage DecodeSC_SHOP_BUY_PET_INFO_AVATAR_NTF(ref CNetData poNetData)
		{
			SC_SHOP_BUY_PET_INFO_AVATAR_NTF obj = new SC_SHOP_BUY_PET_INFO_AVATAR_NTF();
			if((poNetData.Del(ref obj.m_RemainTimeAvatar)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_ThisWeekAvatarSetID)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_ThisWeekAvatarItemCount)) == -1)		{ return null;}											
						// A count read from the buffer outside 0..5 yields null before the loop
						// runs. This keeps a bad value from indexing m_ThisWeekAvatarItemID out of
						// range.
						if(obj.m_ThisWeekAvatarItemCount > 5 || obj.m_ThisWeekAvatarItemCount < 0) {return null;}
			for(int i=0; i < 5; ++i )
			{
				if( i >= obj.m_ThisWeekAvatarItemCount){break;}					
							if((poNetData.Del(ref obj.m_ThisWeekAvatarItemID[i])) == -1)		{ return null;}														
			}

						if((poNetData.Del(ref obj.m_AvatarDropCount)) == -1)		{ return null;}											
						// The drop count is bounded the same way at 100. After the loop, reading
						// resumes with the two prices immediately after the last drop item.
						if(obj.m_AvatarDropCount > 100 || obj.m_AvatarDropCount < 0) {return null;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_AvatarDropCount){break;}					
							if((poNetData.Del(ref obj.m_AvatarDropItems[i])) == -1)		{ return null;}														
			}

						if((poNetData.Del(ref obj.m_BuyPrice)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_Buy10Price)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// Carries a single m_BuyType value and nothing else.
		/// </summary>
		public static int EncodeCS_SHOP_BUY_PET_REQ(CMessage msg, ref CNetData poNetData)
		{
			CS_SHOP_BUY_PET_REQ obj = (CS_SHOP_BUY_PET_REQ)msg;
			if((poNetData.Add(obj.m_BuyType)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Reads back the single m_BuyType, or returns null if the buffer cannot supply it.
		/// </summary>
		public static CMessage DecodeCS_SHOP_BUY_PET_REQ(ref CNetData poNetData)
		{
			CS_SHOP_BUY_PET_REQ obj = new CS_SHOP_BUY_PET_REQ();
			if((poNetData.Del(ref obj.m_BuyType)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// SShopBuyPetInfo is a record of a template id and a number, written inline with no length
		/// prefix of its own. It appears as an element inside EncodeSShopBuyPetInfos.
		/// </summary>
		public static int EncodeSShopBuyPetInfo(CMessage msg, ref CNetData poNetData)
		{
			SShopBuyPetInfo obj = (SShopBuyPetInfo)msg;
			if((poNetData.Add(obj.m_ItemTemplateID)) == -1){return -1;}
			if((poNetData.Add(obj.m_Num)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Element decoder used by DecodeSShopBuyPetInfos. It reads the id, then the number.
		/// </summary>
		public static CMessage DecodeSShopBuyPetInfo(ref CNetData poNetData)
		{
			SShopBuyPetInfo obj = new SShopBuyPetInfo();
			if((poNetData.Del(ref obj.m_ItemTemplateID)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_Num)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// Writes a count and then that many SShopBuyPetInfo records. Each record is appended to
		/// the same poNetData by EncodeSShopBuyPetInfo, so the records sit back to back after the
		/// count.
		/// </summary>
		public static int EncodeSShopBuyPetInfos(CMessage msg, ref CNetData poNetData)
		{
			SShopBuyPetInfos obj = (SShopBuyPetInfos)msg;
			if((poNetData.Add(obj.m_Count)) == -1){return -1;}
			if(obj.m_Count > 100 || obj.m_Count < 0) {return -1;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_Count){break;}
				EncodeSShopBuyPetInfo(obj.m_BuyPetInfo[i],ref poNetData);
			}

			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Reads the count, rejects values outside 0..100 with null, then fills m_BuyPetInfo slot
		/// by slot by calling the element decoder on the same buffer.
		/// </summary>
		public static CMessage DecodeSShopBuyPetInfos(ref CNetData poNetData)
		{
			SShopBuyPetInfos obj = new SShopBuyPetInfos();
			if((poNetData.Del(ref obj.m_Count)) == -1)		{ return null;}											
						if(obj.m_Count > 100 || obj.m_Count < 0) {return null;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_Count){break;}					
						// The cast to SShopBuyPetInfo relies on DecodeSShopBuyPetInfo, which
						// returns either that type or null.
						obj.m_BuyPetInfo[i] = (SShopBuyPetInfo)DecodeSShopBuyPetInfo(ref poNetData);						
			}

			
			return obj;		}

		/// <summary>
		/// Uses two levels of nesting. After the type, the result and a group count of 0..100, each
		/// group is a full SShopBuyPetInfos: its own count followed by its records. Example: a
		/// group count of 2, with groups holding 3 and 1 records, writes 2, then 3 and three
		/// id/number pairs, then 1 and one pair.
		/// </summary>
		public static int EncodeSC_SHOP_BUY_PET_ACK(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_BUY_PET_ACK obj = (SC_SHOP_BUY_PET_ACK)msg;
			if((poNetData.Add(obj.m_Type)) == -1){return -1;}
			if((poNetData.Add(obj.m_Result)) == -1){return -1;}
			if((poNetData.Add(obj.m_Count)) == -1){return -1;}
			if(obj.m_Count > 100 || obj.m_Count < 0) {return -1;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_Count){break;}
				EncodeSShopBuyPetInfos(obj.m_BuyPetInfos[i],ref poNetData);
			}

			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Decodes the two-level structure in the same order. Each call to DecodeSShopBuyPetInfos
		/// consumes one complete group, inner count included, before the next group starts.
		/// </summary>
		public static CMessage DecodeSC_SHOP_BUY_PET_ACK(ref CNetData poNetData)
		{
			SC_SHOP_BUY_PET_ACK obj = new SC_SHOP_BUY_PET_ACK();
			if((poNetData.Del(ref obj.m_Type)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_Result)) == -1)		{ return null;}											
						if((poNetData.Del(ref obj.m_Count)) == -1)		{ return null;}											
						if(obj.m_Count > 100 || obj.m_Count < 0) {return null;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_Count){break;}					
						obj.m_BuyPetInfos[i] = (SShopBuyPetInfos)DecodeSShopBuyPetInfos(ref poNetData);						
			}

			
			return obj;		}

		/// <summary>
		/// This request has no payload. The cast still requires msg to be a
		/// CS_SHOP_GET_GOODSLIST_REQ, and the method returns GetDataLen without adding anything.
		/// </summary>
		public static int EncodeCS_SHOP_GET_GOODSLIST_REQ(CMessage msg, ref CNetData poNetData)
		{
			CS_SHOP_GET_GOODSLIST_REQ obj = (CS_SHOP_GET_GOODSLIST_REQ)msg;
			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// The buffer is left untouched. A fresh request object is returned directly.
		/// </summary>
		public static CMessage DecodeCS_SHOP_GET_GOODSLIST_REQ(ref CNetData poNetData)
		{
			CS_SHOP_GET_GOODSLIST_REQ obj = new CS_SHOP_GET_GOODSLIST_REQ();
			return obj;		}

		/// <summary>
		/// SGoodsInfo is a pair of goods id and amount. It is the element type of both the goods
		/// list and the buy-goods acknowledgement.
		/// </summary>
		public static int EncodeSGoodsInfo(CMessage msg, ref CNetData poNetData)
		{
			SGoodsInfo obj = (SGoodsInfo)msg;
			if((poNetData.Add(obj.m_GoodsId)) == -1){return -1;}
			if((poNetData.Add(obj.m_Num)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		public static CMessage DecodeSGoodsInfo(ref CNetData poNetData)
		{
			SGoodsInfo obj = new SGoodsInfo();
			if((poNetData.Del(ref obj.m_GoodsId)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_Num)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// Writes a count of 0..100 followed by that many SGoodsInfo pairs, each appended by
		/// EncodeSGoodsInfo.
		/// </summary>
		public static int EncodeSC_SHOP_GET_GOODSLIST_ACK(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_GET_GOODSLIST_ACK obj = (SC_SHOP_GET_GOODSLIST_ACK)msg;
			if((poNetData.Add(obj.m_Count)) == -1){return -1;}
			if(obj.m_Count > 100 || obj.m_Count < 0) {return -1;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_Count){break;}
				EncodeSGoodsInfo(obj.m_GOODSINFOS[i],ref poNetData);
			}

			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Reads the count, returns null if it is out of range, then decodes each goods pair into
		/// m_GOODSINFOS in order.
		/// </summary>
		public static CMessage DecodeSC_SHOP_GET_GOODSLIST_ACK(ref CNetData poNetData)
		{
			SC_SHOP_GET_GOODSLIST_ACK obj = new SC_SHOP_GET_GOODSLIST_ACK();
			if((poNetData.Del(ref obj.m_Count)) == -1)		{ return null;}											
						if(obj.m_Count > 100 || obj.m_Count < 0) {return null;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_Count){break;}					
						obj.m_GOODSINFOS[i] = (SGoodsInfo)DecodeSGoodsInfo(ref poNetData);						
			}

			
			return obj;		}

		/// <summary>
		/// Writes the goods id followed by the quantity requested.
		/// </summary>
		public static int EncodeCS_SHOP_BUY_GOODS_REQ(CMessage msg, ref CNetData poNetData)
		{
			CS_SHOP_BUY_GOODS_REQ obj = (CS_SHOP_BUY_GOODS_REQ)msg;
			if((poNetData.Add(obj.m_GoodsId)) == -1){return -1;}
			if((poNetData.Add(obj.m_GoodsCount)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		public static CMessage DecodeCS_SHOP_BUY_GOODS_REQ(ref CNetData poNetData)
		{
			CS_SHOP_BUY_GOODS_REQ obj = new CS_SHOP_BUY_GOODS_REQ();
			if((poNetData.Del(ref obj.m_GoodsId)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_GoodsCount)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// Each m_TemplateID element is a full SGoodsInfo, so the array carries id and amount
		/// pairs, not bare ids. The result is written first, and up to 100 pairs follow their
		/// count.
		/// </summary>
		public static int EncodeSC_SHOP_BUY_GOODS_ACK(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_BUY_GOODS_ACK obj = (SC_SHOP_BUY_GOODS_ACK)msg;
			if((poNetData.Add(obj.m_Result)) == -1){return -1;}
			if((poNetData.Add(obj.m_ItemCount)) == -1){return -1;}
			if(obj.m_ItemCount > 100 || obj.m_ItemCount < 0) {return -1;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_ItemCount){break;}
				EncodeSGoodsInfo(obj.m_TemplateID[i],ref poNetData);
			}

			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Reads the result, then the item count bounded to 0..100, then that many SGoodsInfo
		/// pairs.
		/// </summary>
		public static CMessage DecodeSC_SHOP_BUY_GOODS_ACK(ref CNetData poNetData)
		{
			SC_SHOP_BUY_GOODS_ACK obj = new SC_SHOP_BUY_GOODS_ACK();
			if((poNetData.Del(ref obj.m_Result)) == -1)		{ return null;}											
						if((poNetData.Del(ref obj.m_ItemCount)) == -1)		{ return null;}											
						if(obj.m_ItemCount > 100 || obj.m_ItemCount < 0) {return null;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_ItemCount){break;}					
						obj.m_TemplateID[i] = (SGoodsInfo)DecodeSGoodsInfo(ref poNetData);						
			}

			
			return obj;		}

		/// <summary>
		/// The bound here is MAX_PACKAGE_INFO_COUNT rather than a literal. Changing that constant
		/// changes both the accepted count range and the loop capacity in this encoder and in its
		/// decoder.
		/// </summary>
		public static int EncodeCS_SHOP_PACKAGE_INFO_REQ(CMessage msg, ref CNetData poNetData)
		{
			CS_SHOP_PACKAGE_INFO_REQ obj = (CS_SHOP_PACKAGE_INFO_REQ)msg;
			if((poNetData.Add(obj.m_Count)) == -1){return -1;}
			if(obj.m_Count > MAX_PACKAGE_INFO_COUNT || obj.m_Count < 0) {return -1;}
			for(int i=0; i < MAX_PACKAGE_INFO_COUNT; ++i )
			{
				if( i >= obj.m_Count){break;}
				if((poNetData.Add(obj.m_PackageID[i]))==-1) {return -1;}
			}

			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Mirrors the request encoder. The count is checked against MAX_PACKAGE_INFO_COUNT before
		/// any package id is read.
		/// </summary>
		public static CMessage DecodeCS_SHOP_PACKAGE_INFO_REQ(ref CNetData poNetData)
		{
			CS_SHOP_PACKAGE_INFO_REQ obj = new CS_SHOP_PACKAGE_INFO_REQ();
			if((poNetData.Del(ref obj.m_Count)) == -1)		{ return null;}											
						if(obj.m_Count > MAX_PACKAGE_INFO_COUNT || obj.m_Count < 0) {return null;}
			for(int i=0; i < MAX_PACKAGE_INFO_COUNT; ++i )
			{
				if( i >= obj.m_Count){break;}					
							if((poNetData.Del(ref obj.m_PackageID[i])) == -1)		{ return null;}														
			}

			
			return obj;		}

		/// <summary>
		/// Elements are written by HeaderProto.EncodePackageInfo, so the byte layout of each
		/// package entry is defined in HeaderProto, not here. Only the count prefix and its bound
		/// belong to this method.
		/// </summary>
		public static int EncodeSC_SHOP_PACKAGE_INFO_ACK(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_PACKAGE_INFO_ACK obj = (SC_SHOP_PACKAGE_INFO_ACK)msg;
			if((poNetData.Add(obj.m_Count)) == -1){return -1;}
			if(obj.m_Count > MAX_PACKAGE_INFO_COUNT || obj.m_Count < 0) {return -1;}
			for(int i=0; i < MAX_PACKAGE_INFO_COUNT; ++i )
			{
				if( i >= obj.m_Count){break;}
				HeaderProto.EncodePackageInfo(obj.m_PackageInfo[i],ref poNetData);
			}

			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Each entry is decoded by HeaderProto.DecodePackageInfo and cast to
		/// HeaderProto.PackageInfo. At most MAX_PACKAGE_INFO_COUNT entries are read.
		/// </summary>
		public static CMessage DecodeSC_SHOP_PACKAGE_INFO_ACK(ref CNetData poNetData)
		{
			SC_SHOP_PACKAGE_INFO_ACK obj = new SC_SHOP_PACKAGE_INFO_ACK();
			if((poNetData.Del(ref obj.m_Count)) == -1)		{ return null;}											
						if(obj.m_Count > MAX_PACKAGE_INFO_COUNT || obj.m_Count < 0) {return null;}
			for(int i=0; i < MAX_PACKAGE_INFO_COUNT; ++i )
			{
				if( i >= obj.m_Count){break;}					
						obj.m_PackageInfo[i] = (HeaderProto.PackageInfo)HeaderProto.DecodePackageInfo(ref poNetData);						
			}

			
			return obj;		}

		/// <summary>
		/// Writes only the id of the package being bought.
		/// </summary>
		public static int EncodeCS_SHOP_BUY_PACKAGE_REQ(CMessage msg, ref CNetData poNetData)
		{
			CS_SHOP_BUY_PACKAGE_REQ obj = (CS_SHOP_BUY_PACKAGE_REQ)msg;
			if((poNetData.Add(obj.m_PackageID)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		public static CMessage DecodeCS_SHOP_BUY_PACKAGE_REQ(ref CNetData poNetData)
		{
			CS_SHOP_BUY_PACKAGE_REQ obj = new CS_SHOP_BUY_PACKAGE_REQ();
			if((poNetData.Del(ref obj.m_PackageID)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// Writes the result, the package id and an item count limited to 0..16, then that many
		/// HeaderProto.SBaseItemInfo records. A count of 17 returns -1.
		/// </summary>
		public static int EncodeSC_SHOP_BUY_PACKAGE_ACK(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_BUY_PACKAGE_ACK obj = (SC_SHOP_BUY_PACKAGE_ACK)msg;
			if((poNetData.Add(obj.m_Result)) == -1){return -1;}
			if((poNetData.Add(obj.m_PackageID)) == -1){return -1;}
			if((poNetData.Add(obj.m_ItemCount)) == -1){return -1;}
			if(obj.m_ItemCount > 16 || obj.m_ItemCount < 0) {return -1;}
			for(int i=0; i < 16; ++i )
			{
				if( i >= obj.m_ItemCount){break;}
				HeaderProto.EncodeSBaseItemInfo(obj.m_Items[i],ref poNetData);
			}

			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Reads back the result, the package id and the bounded item count, then decodes each
		/// SBaseItemInfo through HeaderProto.
		/// </summary>
		public static CMessage DecodeSC_SHOP_BUY_PACKAGE_ACK(ref CNetData poNetData)
		{
			SC_SHOP_BUY_PACKAGE_ACK obj = new SC_SHOP_BUY_PACKAGE_ACK();
			if((poNetData.Del(ref obj.m_Result)) == -1)		{ return null;}											
						if((poNetData.Del(ref obj.m_PackageID)) == -1)		{ return null;}											
						if((poNetData.Del(ref obj.m_ItemCount)) == -1)		{ return null;}											
						if(obj.m_ItemCount > 16 || obj.m_ItemCount < 0) {return null;}
			for(int i=0; i < 16; ++i )
			{
				if( i >= obj.m_ItemCount){break;}					
						obj.m_Items[i] = (HeaderProto.SBaseItemInfo)HeaderProto.DecodeSBaseItemInfo(ref poNetData);						
			}

			
			return obj;		}

		/// <summary>
		/// Writes a single m_Type value.
		/// </summary>
		public static int EncodeCS_SHOP_GATCHA_LIST_REQ(CMessage msg, ref CNetData poNetData)
		{
			CS_SHOP_GATCHA_LIST_REQ obj = (CS_SHOP_GATCHA_LIST_REQ)msg;
			if((poNetData.Add(obj.m_Type)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		public static CMessage DecodeCS_SHOP_GATCHA_LIST_REQ(ref CNetData poNetData)
		{
			CS_SHOP_GATCHA_LIST_REQ obj = new CS_SHOP_GATCHA_LIST_REQ();
			if((poNetData.Del(ref obj.m_Type)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// Writes up to 50 SGatchaInfo entries after their count, then two strings through
		/// AddString. Because the strings follow the array, a reader must consume every entry
		/// before it reaches m_PetImageURL.
		/// </summary>
		public static int EncodeSC_SHOP_GATCHA_LIST_NTF(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_GATCHA_LIST_NTF obj = (SC_SHOP_GATCHA_LIST_NTF)msg;
			if((poNetData.Add(obj.m_Count)) == -1){return -1;}
			if(obj.m_Count > 50 || obj.m_Count < 0) {return -1;}
			for(int i=0; i < 50; ++i )
			{
				if( i >= obj.m_Count){break;}
				HeaderProto.EncodeSGatchaInfo(obj.m_Datas[i],ref poNetData);
			}

						// A -1 from either AddString stops the method with -1, as a failed numeric
						// Add does.
						if((poNetData.AddString(obj.m_PetImageURL)) == -1){ return -1;}					
						if((poNetData.AddString(obj.m_AvatarImageURL)) == -1){ return -1;}											
			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Reads the count (0..50) and the entries, then the two strings in the same order. A
		/// failed DelString returns null even when every entry decoded.
		/// </summary>
		public static CMessage DecodeSC_SHOP_GATCHA_LIST_NTF(ref CNetData poNetData)
		{
			SC_SHOP_GATCHA_LIST_NTF obj = new SC_SHOP_GATCHA_LIST_NTF();
			if((poNetData.Del(ref obj.m_Count)) == -1)		{ return null;}											
						if(obj.m_Count > 50 || obj.m_Count < 0) {return null;}
			for(int i=0; i < 50; ++i )
			{
				if( i >= obj.m_Count){break;}					
						obj.m_Datas[i] = (HeaderProto.SGatchaInfo)HeaderProto.DecodeSGatchaInfo(ref poNetData);						
			}

						if((poNetData.DelString(ref obj.m_PetImageURL)) == -1){ return null;}					
						if((poNetData.DelString(ref obj.m_AvatarImageURL)) == -1){ return null;}											
						
			return obj;		}

		/// <summary>
		/// Writes one nested SGatchaInfo with no count prefix and no range check, then reports
		/// GetDataLen.
		/// </summary>
		public static int EncodeSC_SHOP_GATCHA_UPDATE_NTF(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_GATCHA_UPDATE_NTF obj = (SC_SHOP_GATCHA_UPDATE_NTF)msg;
			
			HeaderProto.EncodeSGatchaInfo(obj.m_Data,ref poNetData);
			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Decodes exactly one SGatchaInfo through HeaderProto. The message holds nothing else.
		/// </summary>
		public static CMessage DecodeSC_SHOP_GATCHA_UPDATE_NTF(ref CNetData poNetData)
		{
			SC_SHOP_GATCHA_UPDATE_NTF obj = new SC_SHOP_GATCHA_UPDATE_NTF();
			obj.m_Data = (HeaderProto.SGatchaInfo)HeaderProto.DecodeSGatchaInfo(ref poNetData);
			return obj;		}

		/// <summary>
		/// Writes only the id of the gatcha being queried.
		/// </summary>
		public static int EncodeCS_SHOP_GATCHA_DETAIL_REQ(CMessage msg, ref CNetData poNetData)
		{
			CS_SHOP_GATCHA_DETAIL_REQ obj = (CS_SHOP_GATCHA_DETAIL_REQ)msg;
			if((poNetData.Add(obj.m_ID)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		public static CMessage DecodeCS_SHOP_GATCHA_DETAIL_REQ(ref CNetData poNetData)
		{
			CS_SHOP_GATCHA_DETAIL_REQ obj = new CS_SHOP_GATCHA_DETAIL_REQ();
			if((poNetData.Del(ref obj.m_ID)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// After the id and up to 100 drop items, m_RateCount is written, followed by exactly five
		/// m_ProvideRate values. The rate loop has no break on m_RateCount, so all five slots are
		/// always sent whatever that count holds.
		/// </summary>
		public static int EncodeSC_SHOP_GATCHA_DETAIL_ACK(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_GATCHA_DETAIL_ACK obj = (SC_SHOP_GATCHA_DETAIL_ACK)msg;
			if((poNetData.Add(obj.m_ID)) == -1){return -1;}
			if((poNetData.Add(obj.m_DropCount)) == -1){return -1;}
			if(obj.m_DropCount > 100 || obj.m_DropCount < 0) {return -1;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_DropCount){break;}
				if((poNetData.Add(obj.m_DropItems[i]))==-1) {return -1;}
			}

						if((poNetData.Add(obj.m_RateCount)) == -1){return -1;}
			for(int i=0; i < 5; ++i )
			{
				if((poNetData.Add(obj.m_ProvideRate[i]))==-1) {return -1;}
			}

			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Mirrors the detail encoder. The drop items are bounded by m_DropCount, but the rate
		/// section always reads five values after m_RateCount, keeping the reader aligned with the
		/// fixed-size writer.
		/// </summary>
		public static CMessage DecodeSC_SHOP_GATCHA_DETAIL_ACK(ref CNetData poNetData)
		{
			SC_SHOP_GATCHA_DETAIL_ACK obj = new SC_SHOP_GATCHA_DETAIL_ACK();
			if((poNetData.Del(ref obj.m_ID)) == -1)		{ return null;}											
						if((poNetData.Del(ref obj.m_DropCount)) == -1)		{ return null;}											
						if(obj.m_DropCount > 100 || obj.m_DropCount < 0) {return null;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_DropCount){break;}					
							if((poNetData.Del(ref obj.m_DropItems[i])) == -1)		{ return null;}														
			}

						if((poNetData.Del(ref obj.m_RateCount)) == -1)		{ return null;}											
			for(int i=0; i < 5; ++i )
			{
							if((poNetData.Del(ref obj.m_ProvideRate[i])) == -1)		{ return null;}														
			}

			
			return obj;		}

		/// <summary>
		/// Writes the gatcha id, then the requested count.
		/// </summary>
		public static int EncodeCS_SHOP_GATCHA_BUY_REQ(CMessage msg, ref CNetData poNetData)
		{
			CS_SHOP_GATCHA_BUY_REQ obj = (CS_SHOP_GATCHA_BUY_REQ)msg;
			if((poNetData.Add(obj.m_ID)) == -1){return -1;}
			if((poNetData.Add(obj.m_Count)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		public static CMessage DecodeCS_SHOP_GATCHA_BUY_REQ(ref CNetData poNetData)
		{
			CS_SHOP_GATCHA_BUY_REQ obj = new CS_SHOP_GATCHA_BUY_REQ();
			if((poNetData.Del(ref obj.m_ID)) == -1)		{ return null;}					
						if((poNetData.Del(ref obj.m_Count)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// SGatchaItemInfo is a nested SBaseItemInfo followed by the m_IsRetry flag. The nested
		/// record comes first, so the flag sits right after the item's own fields.
		/// </summary>
		public static int EncodeSGatchaItemInfo(CMessage msg, ref CNetData poNetData)
		{
			SGatchaItemInfo obj = (SGatchaItemInfo)msg;
			HeaderProto.EncodeSBaseItemInfo(obj.m_ItemInfo,ref poNetData);
			
			if((poNetData.Add(obj.m_IsRetry)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Decodes the base item through HeaderProto first, then the retry flag. A failure while
		/// reading the flag returns null.
		/// </summary>
		public static CMessage DecodeSGatchaItemInfo(ref CNetData poNetData)
		{
			SGatchaItemInfo obj = new SGatchaItemInfo();
			obj.m_ItemInfo = (HeaderProto.SBaseItemInfo)HeaderProto.DecodeSBaseItemInfo(ref poNetData);
						if((poNetData.Del(ref obj.m_IsRetry)) == -1)		{ return null;}					
						
			return obj;		}

		/// <summary>
		/// Writes the id, the result and an item count of 0..100, then that many SGatchaItemInfo
		/// records, each consisting of a base item plus its retry flag.
		/// </summary>
		public static int EncodeSC_SHOP_GATCHA_BUY_ACK(CMessage msg, ref CNetData poNetData)
		{
			SC_SHOP_GATCHA_BUY_ACK obj = (SC_SHOP_GATCHA_BUY_ACK)msg;
			if((poNetData.Add(obj.m_ID)) == -1){return -1;}
			if((poNetData.Add(obj.m_Result)) == -1){return -1;}
			if((poNetData.Add(obj.m_Count)) == -1){return -1;}
			if(obj.m_Count > 100 || obj.m_Count < 0) {return -1;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_Count){break;}
				EncodeSGatchaItemInfo(obj.m_Items[i],ref poNetData);
			}

			
			return poNetData.GetDataLen();
		}

		/// <summary>
		/// Reads the header fields and the bounded count, then decodes each SGatchaItemInfo in
		/// sequence from the same buffer.
		/// </summary>
		public static CMessage DecodeSC_SHOP_GATCHA_BUY_ACK(ref CNetData poNetData)
		{
			SC_SHOP_GATCHA_BUY_ACK obj = new SC_SHOP_GATCHA_BUY_ACK();
			if((poNetData.Del(ref obj.m_ID)) == -1)		{ return null;}											
						if((poNetData.Del(ref obj.m_Result)) == -1)		{ return null;}											
						if((poNetData.Del(ref obj.m_Count)) == -1)		{ return null;}											
						if(obj.m_Count > 100 || obj.m_Count < 0) {return null;}
			for(int i=0; i < 100; ++i )
			{
				if( i >= obj.m_Count){break;}					
						obj.m_Items[i] = (SGatchaItemInfo)DecodeSGatchaItemInfo(ref poNetData);						
			}

			
			return obj;		}

		/// <summary>
		/// Writes a single m_Index value.
		/// </summary>
		public static int EncodeCS_SHOP_GATCHA_RETRY_REQ(CMessage msg, ref CNetData poNetData)
		{
			CS_SHOP_GATCHA_RETRY_REQ obj = (CS_SHOP_GATCHA_RETRY_REQ)msg;
			if((poNetData.Add(obj.m_Index)) == -1){return -1;}
			
			return poNetData.GetDataLen();
		}
	}
