/*
 * Defines the client-side message records for the mail, action point, pet draw, goods, package and
 * gacha exchanges, each as a class nested in CliProto that derives from CMessage. A class with a
 * static_id copies it into the inherited id in its constructor, and that id is what tells one
 * message from another. Most classes describe their layout twice, and the two must stay in step:
 * GetDesc returns an ordered list of name, type, byte size and element count, and GetMemberValue
 * returns the field at the same index. Array fields are allocated at full length in constructors,
 * and the descriptor repeats that length. Helper records such as SGoodsInfo and SGatchaItemInfo
 * set no id and appear only as nested eMessage entries inside other messages.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class CliProto 
{
	//DELETE MAIL
	public partial class SC_DELETE_MAIL_ACK : CMessage
	{
		/// <summary>
		/// Lists BoxType as a one-byte value, then Mails as a nested message with size 0, which is
		/// how every eMessage entry in this file is sized. The entry order here must match the
		/// indices in GetMemberValue below.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "BoxType";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			// A count of 0 marks a single value. Entries that describe fixed arrays further down
			// use the array length instead, such as 5, 16, 50, 100 or 256.
			infos[0].count = 0;
			
			infos[1].name = "Mails";
			infos[1].type = MemberInfo.MIType.eMessage;
			infos[1].size = 0;
			infos[1].count = 0;
			
			return infos;
		}
		
		/// <summary>
		/// Maps a descriptor index to its field, so index 0 gives BoxType and index 1 gives Mails.
		/// Value fields come back boxed. Any other index falls through to a boxed int 0, which is
		/// not a byte even when the fields are.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_BoxType;
			case 1: return m_Mails;
			}
			return 0;
		}
	};
	
	//UPDATE MAIL
	public class SC_UPDATE_MAIL_NTF : CMessage
	{
		public byte m_BoxType;					// MAIL_BOX_TYPE
		/// <summary>
		/// Created inline, so index 1 of GetMemberValue yields an existing object rather than null.
		/// </summary>
		public HeaderProto.MAIL_LIST m_List = new HeaderProto.MAIL_LIST();
		/// <summary>
		/// Being static, the id can be read without an instance. The constructor copies it into the
		/// inherited id, so changing this value changes every new instance.
		/// </summary>
		public static ushort static_id = 0xc93;

		public SC_UPDATE_MAIL_NTF()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "BoxType";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			infos[1].name = "List";
			infos[1].type = MemberInfo.MIType.eMessage;
			infos[1].size = 0;
			infos[1].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_BoxType;
			case 1: return m_List;
			}
			return 0;
		}
	};
	
	//ALL MAIL ITEM ACQUISITION
	public class CS_GET_ALL_MAIL_ITEM_REQ : CMessage
	{
		public byte m_BoxType;						// MAIL_BOX_TYPE
		/// <summary>
		/// This request and SC_GET_ALL_MAIL_ITEM_ACK below take consecutive ids, 0xc94 and 0xc95.
		/// Every request and answer pair in this file is numbered the same way.
		/// </summary>
		public static ushort static_id = 0xc94;		//콰ⅹぱ

		public CS_GET_ALL_MAIL_ITEM_REQ()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			// One byte-sized entry that matches the single m_BoxType field returned at index 0.
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "BoxType";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_BoxType;
			}
			return 0;
		}
	};
	
	//ALL MAIL ITEM ACQUISITION
	public class SC_GET_ALL_MAIL_ITEM_ACK : CMessage
	{
		/// <summary>
		/// Result is index 0 and BoxType index 1 in both GetDesc and GetMemberValue. Reordering
		/// these declarations changes nothing unless both methods change with them.
		/// </summary>
		public byte m_Result;						// RESULT_CODE;
		public byte m_BoxType;					// MAIL_BOX_TYPE
		/// <summary>
		/// Created inline, so index 2 never returns null for a freshly built answer.
		/// </summary>
		public HeaderProto.MAIL_ID_LIST m_Mails = new HeaderProto.MAIL_ID_LIST();
		public static ushort static_id = 0xc95;

		public SC_GET_ALL_MAIL_ITEM_ACK()
		{
			this.id = static_id;
		}
		
		/// <summary>
		/// Three entries in the order Result, BoxType, Mails. Summing the sizes of the two bytes
		/// gives 2, and the nested Mails entry carries size 0.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[3];
			
			infos[0].name = "Result";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			infos[1].name = "BoxType";
			infos[1].type = MemberInfo.MIType.eByte;
			infos[1].size = sizeof(byte);
			infos[1].count = 0;
			
			infos[2].name = "Mails";
			infos[2].type = MemberInfo.MIType.eMessage;
			infos[2].size = 0;
			infos[2].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Result;
			case 1: return m_BoxType;
			case 2: return m_Mails;
			}
			return 0;
		}
	};
	

	// ACTION POINT 2012.12.27
	// SHOP ACTION POINT BOUGHT COUNT NOTIFICATION
	public class SC_SHOP_ACTION_POINT_BOUGHT_NTF : CMessage
	{
		/// <summary>
		/// Declared as uint and described as eUInt with sizeof(uint), which is 4 bytes. Changing
		/// the type means changing the field, the MIType and the sizeof together.
		/// </summary>
		public uint m_BoughtCount;
		public static ushort static_id = 0xce4;

		public SC_SHOP_ACTION_POINT_BOUGHT_NTF()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "BoughtCount";
			infos[0].type = MemberInfo.MIType.eUInt;
			infos[0].size = sizeof(uint);
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_BoughtCount;
			}
			return 0;
		}
	};

	/// <summary>
	/// Declares no fields and overrides neither GetDesc nor GetMemberValue, so only its id, 0xce5,
	/// tells it apart, and CMessage's own versions of those methods apply.
	/// </summary>
	public class CS_SHOP_BUY_ACTION_POINT_REQ : CMessage
	{
		public static ushort static_id = 0xce5;

		public CS_SHOP_BUY_ACTION_POINT_REQ()
		{
			this.id = static_id;
		}
	};

	/// <summary>
	/// Answer paired with the request above by the next id, 0xce6. It carries a single result
	/// field.
	/// </summary>
	public class SC_SHOP_BUY_ACTION_POINT_ACK : CMessage
	{
		/// <summary>
		/// This result is a four-byte uint, while most other answers in this file use a one-byte
		/// result. Code that handles results from several answers cannot assume one width.
		/// </summary>
		public uint m_Result;
		public static ushort static_id = 0xce6;

		public SC_SHOP_BUY_ACTION_POINT_ACK()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "Result";
			infos[0].type = MemberInfo.MIType.eUInt;
			infos[0].size = sizeof(uint);
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Result;
			}
			return 0;
		}
	};

	/// <summary>
	/// Like the action point request, it has no fields and no descriptor override, so the id 0xce7
	/// alone identifies it.
	/// </summary>
	public class CS_SHOP_EP_REMAINTIME_REQ : CMessage
	{
		public static ushort static_id = 0xce7;

		public CS_SHOP_EP_REMAINTIME_REQ()
		{
			this.id = static_id;
		}
	};
	
	/// <summary>
	/// Answer to the request above, with id 0xce8, carrying one unsigned 64-bit value.
	/// </summary>
	public class SC_SHOP_EP_REMAINTIME_ACK : CMessage
	{
		public ulong m_RemainTime;
		public static ushort static_id = 0xce8;
		
		public SC_SHOP_EP_REMAINTIME_ACK()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "RemainTime";
			// eUInt64 paired with sizeof(ulong), which is 8 bytes.
			infos[0].type = MemberInfo.MIType.eUInt64;
			infos[0].size = sizeof(ulong);
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_RemainTime;
			}
			return 0;
		}
	};
	
	// GET ANIMAL
	public class SC_SHOP_BUY_PET_INFO_CHEAP_NTF : CMessage
	{	
		public ulong		m_RemainTimeCheap;				// 花形栖半
		public byte			m_CheapFreeRemainCount;			// 期亜惟暗舘鯵 層嬢拷生稽 嬢肢陥. (顕雌亜 426184 <-> 鎧戚希の去)
		public int			m_BuyPrice;						// 伸左限
		public int			m_Buy10Price;					// 伸左限 10噺
		public static ushort static_id = 0xcee;

		public SC_SHOP_BUY_PET_INFO_CHEAP_NTF()
		{
			this.id = static_id;
		}
		
		/// <summary>
		/// Four entries. Summing the sizes gives 8 + 1 + 4 + 4 = 17 bytes of scalar data, listed in
		/// field order.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[4];
			
			infos[0].name = "RemainTimeCheap";
			infos[0].type = MemberInfo.MIType.eUInt64;
			infos[0].size = sizeof(ulong);
			infos[0].count = 0;
			
			infos[1].name = "CheapFreeRemainCount";
			infos[1].type = MemberInfo.MIType.eByte;
			infos[1].size = sizeof(byte);
			infos[1].count = 0;
			
			infos[2].name = "BuyPrice";
			infos[2].type = MemberInfo.MIType.eInt;
			infos[2].size = sizeof(int);
			infos[2].count = 0;
			
			infos[3].name = "Buy10Price";
			infos[3].type = MemberInfo.MIType.eInt;
			infos[3].size = sizeof(int);
			infos[3].count = 0;
			
			return infos;
		}
		
		/// <summary>
		/// Index 1 returns a boxed byte, and indices 2 and 3 return boxed ints. Callers must unbox
		/// to the field's own type.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_RemainTimeCheap;
			case 1: return m_CheapFreeRemainCount;
			case 2: return m_BuyPrice;
			case 3: return m_Buy10Price;
			}
			return 0;
		}
	};
	
	/// <summary>
	/// Unlike the cheap variant, this notice starts with a one-byte count, places its 64-bit time
	/// second, and carries step-up count and price but no single-buy price.
	/// </summary>
	public class SC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF : CMessage
	{
		public byte		m_RemainCount;					// 狛拷 採戚降 卯軒 疑製(醤軒切 左舘 曽莫?)
		public ulong	m_RemainTimeExpensive;			// 弦什 採戚降 尻雌 社宜幻送薦 赤製
		public int		m_StepUpCount;					// 段崇投寓 授軒帖 鯵税 蕉什
		public int		m_StepUpPrice;					// 段崇投寓 授軒帖 鯵税 蕉什澗 鯵 鎧 床崎推左限
		public int		m_Buy10Price;					// 伸左限 10噺
		public static ushort static_id = 0xcef;

		public SC_SHOP_BUY_PET_INFO_EXPENSIVE_NTF()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			// Five entries. Summing the sizes gives 1 + 8 + 4 + 4 + 4 = 21 bytes, with the
			// one-byte RemainCount ahead of the eight-byte time.
			MemberInfo[] infos = new MemberInfo[5];
			
			infos[0].name = "RemainCount";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			infos[1].name = "RemainTimeExpensive";
			infos[1].type = MemberInfo.MIType.eUInt64;
			infos[1].size = sizeof(ulong);
			infos[1].count = 0;
			
			infos[2].name = "StepUpCount";
			infos[2].type = MemberInfo.MIType.eInt;
			infos[2].size = sizeof(int);
			infos[2].count = 0;
			
			infos[3].name = "StepUpPrice";
			infos[3].type = MemberInfo.MIType.eInt;
			infos[3].size = sizeof(int);
			infos[3].count = 0;
			
			infos[4].name = "Buy10Price";
			infos[4].type = MemberInfo.MIType.eInt;
			infos[4].size = sizeof(int);
			infos[4].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_RemainCount;
			case 1: return m_RemainTimeExpensive;
			case 2: return m_StepUpCount;
			case 3: return m_StepUpPrice;
			case 4: return m_Buy10Price;
			}
			return 0;
		}
	};

	/// <summary>
	/// The largest notice in this file. Alongside prices and a time it has two fixed int arrays,
	/// each preceded by a separate int count field.
	/// </summary>
	public class SC_SHOP_BUY_PET_INFO_AVATAR_NTF : CMessage
	{
		public ulong		m_RemainTimeAvatar;				// 嬢献展 鎧戚希拭辞 魔錫做 亜持重 穣奄猿走 鎧戚 註鎧扮遣
		public int			m_ThisWeekAvatarSetID;			// 戚腰展 社宜 苅混 硲硲栖(疑亜獣宜 亜醤神聖?)
		public int			m_ThisWeekAvatarItemCount;		// 戚腰展 社宜 苅混 疑亜獣
		public int[]		m_ThisWeekAvatarItemID;			// 戚腰展 社宜 苅混 硲硲栖	
		public int			m_AvatarDropCount;				// 社宜 穣奄 亜製
		public int[]		m_AvatarDropItems;				// 社宜 弦投
		public int			m_BuyPrice;						// 伸左限
		public int			m_Buy10Price;					// 伸左限 10噺
		public static ushort static_id = 0xcf2;

		public SC_SHOP_BUY_PET_INFO_AVATAR_NTF()
		{
			this.id = static_id;
			// The array lengths here, 5 and 100, are repeated as the descriptor counts at indices
			// 3 and 5. Resizing one without the other puts the array and its description out of
			// step.
			m_ThisWeekAvatarItemID = new int[5];
			m_AvatarDropItems = new int[100];
		}
		
		/// <summary>
		/// Summing size times count gives 8 + 4 + 4 + 20 + 4 + 400 + 4 + 4 = 448 bytes, of which
		/// the 100-slot drop list accounts for 400.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[8];
			
			infos[0].name = "RemainTimeAvatar";
			infos[0].type = MemberInfo.MIType.eUInt64;
			infos[0].size = sizeof(ulong);
			infos[0].count = 0;
			
			infos[1].name = "ThisWeekAvatarSetID";
			infos[1].type = MemberInfo.MIType.eInt;
			infos[1].size = sizeof(int);
			infos[1].count = 0;
			
			infos[2].name = "ThisWeekAvatarItemCount";
			infos[2].type = MemberInfo.MIType.eInt;
			infos[2].size = sizeof(int);
			infos[2].count = 0;
			
			infos[3].name = "ThisWeekAvatarItemID";
			infos[3].type = MemberInfo.MIType.eInt;
			infos[3].size = sizeof(int);
			// The count is 5, the full length of m_ThisWeekAvatarItemID. The
			// ThisWeekAvatarItemCount value at index 2 is a separate scalar and does not shorten
			// this entry.
			infos[3].count = 5;
			
			infos[4].name = "AvatarDropCount";
			infos[4].type = MemberInfo.MIType.eInt;
			infos[4].size = sizeof(int);
			infos[4].count = 0;
			
			infos[5].name = "AvatarDropItems";
			infos[5].type = MemberInfo.MIType.eInt;
			infos[5].size = sizeof(int);
			// The count is fixed at 100 whatever AvatarDropCount holds, so every slot is
			// described.
			infos[5].count = 100;
			
			infos[6].name = "BuyPrice";
			infos[6].type = MemberInfo.MIType.eInt;
			infos[6].size = sizeof(int);
			infos[6].count = 0;
			
			infos[7].name = "Buy10Price";
			infos[7].type = MemberInfo.MIType.eInt;
			infos[7].size = sizeof(int);
			infos[7].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_RemainTimeAvatar;
			case 1: return m_ThisWeekAvatarSetID;
			case 2: return m_ThisWeekAvatarItemCount;
			// Returns the array itself, not a copy, so writing through the returned object changes
			// this message.
			case 3: return m_ThisWeekAvatarItemID;
			case 4: return m_AvatarDropCount;
			case 5: return m_AvatarDropItems;
			case 6: return m_BuyPrice;
			case 7: return m_Buy10Price;
			}
			return 0;
		}
	};

	//尻衣 姻雌 庚没
	public class CS_SHOP_BUY_PET_REQ : CMessage
	{
		public byte		m_BuyType;						// SHOP_BUY_PET.BuyType 鎧戚希拭辞 適呪檎 薦軒拭辞 適床亀稽切 鰍軒昔板 0 -> 0, 1 -> 5, 2 -> 10 社姿
		public static ushort static_id = 0xcf0;

		public CS_SHOP_BUY_PET_REQ()
		{
			this.id = static_id;
		}
		
		/// <summary>
		/// One byte-sized entry for m_BuyType. It is the only field this request sends besides its
		/// id.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "BuyType";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_BuyType;
			}
			return 0;
		}
	};

	/// <summary>
	/// Record with no id of its own. It derives from CMessage only so that it can describe itself
	/// with GetDesc and GetMemberValue as an element of SShopBuyPetInfos.
	/// </summary>
	public class SShopBuyPetInfo : CMessage
	{
		public uint			m_ItemTemplateID;				// 嬢戚逢 -> weird
		public uint			m_Num;							// 鯵呪 -> weird 呪蒸様稽 滴奄稽 敗. n効 捜球檎 屈荷呪..? 君
		
		/// <summary>
		/// The constructor is empty and leaves id unset, since this record is only used nested
		/// inside other messages.
		/// </summary>
		public SShopBuyPetInfo()
		{
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "ItemTemplateID";
			infos[0].type = MemberInfo.MIType.eUInt;
			infos[0].size = sizeof(uint);
			infos[0].count = 0;
			
			infos[1].name = "Num";
			infos[1].type = MemberInfo.MIType.eUInt;
			infos[1].size = sizeof(uint);
			infos[1].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_ItemTemplateID;
			case 1: return m_Num;
			}
			return 0;
		}
	};
	
	/// <summary>
	/// Groups a one-byte count with 100 SShopBuyPetInfo slots. It is the element type of
	/// SC_SHOP_BUY_PET_ACK.m_BuyPetInfos.
	/// </summary>
	public class SShopBuyPetInfos : CMessage
	{
		public byte			m_Count;					
		public SShopBuyPetInfo[] m_BuyPetInfo;
		
		public SShopBuyPetInfos()
		{
			// Allocates 100 slots to match the descriptor count at index 1. As in any new
			// reference array, each slot is null until a SShopBuyPetInfo is stored in it.
			m_BuyPetInfo = new SShopBuyPetInfo[100];
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "Count";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			infos[1].name = "BuyPetInfo";
			infos[1].type = MemberInfo.MIType.eMessage;
			infos[1].size = 0;
			// Described at the full length of 100 whatever m_Count holds.
			infos[1].count = 100;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Count;
			case 1: return m_BuyPetInfo;
			}
			return 0;
		}
	};
	
	/// <summary>
	/// Nests two levels deep. By descriptor counts that is 100 SShopBuyPetInfos, each holding 100
	/// SShopBuyPetInfo, or 10,000 records at full length.
	/// </summary>
	public class SC_SHOP_BUY_PET_ACK : CMessage
	{
		public byte			m_Type;							// 媒是 舛石 展 -> weird 嬢巷 舛石? 君君
		public byte			m_Result;						// 0: 己因, 1: 呪宋ロ持, 2: 醤各 努績!
		public byte			m_Count;					
		public SShopBuyPetInfos[] m_BuyPetInfos;
		public static ushort static_id = 0xcf1;

		public SC_SHOP_BUY_PET_ACK()
		{
			this.id = static_id;
			// Only the outer array is created here, so each SShopBuyPetInfos slot is null until it
			// is filled. Each one that is constructed allocates its own 100-slot inner array.
			m_BuyPetInfos = new SShopBuyPetInfos[100];
		}
		
		public override MemberInfo[] GetDesc()
		{
			// Three one-byte scalars, Type, Result and Count, come before the nested array, in the
			// same order as GetMemberValue's indices 0 to 3.
			MemberInfo[] infos = new MemberInfo[4];
			
			infos[0].name = "Type";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			infos[1].name = "Result";
			infos[1].type = MemberInfo.MIType.eByte;
			infos[1].size = sizeof(byte);
			infos[1].count = 0;
			
			infos[2].name = "Count";
			infos[2].type = MemberInfo.MIType.eByte;
			infos[2].size = sizeof(byte);
			infos[2].count = 0;
			
			infos[3].name = "BuyPetInfos";
			infos[3].type = MemberInfo.MIType.eMessage;
			infos[3].size = 0;
			infos[3].count = 100;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Type;
			case 1: return m_Result;
			case 2: return m_Count;
			case 3: return m_BuyPetInfos;
			}
			return 0;
		}
	};
	
	//杯疑 軒什闘 QUERY闘
	public class CS_SHOP_GET_GOODSLIST_REQ : CMessage
	{
		/// <summary>
		/// This request has no fields and no descriptor override, so the id 0xcf8 is all it
		/// carries.
		/// </summary>
		public static ushort static_id = 0xcf8;

		public CS_SHOP_GET_GOODSLIST_REQ()
		{
			this.id = static_id;
		}
	};
	
	/// <summary>
	/// A goods id paired with an unsigned count and no message id. It is nested in both
	/// SC_SHOP_GET_GOODSLIST_ACK and SC_SHOP_BUY_GOODS_ACK.
	/// </summary>
	public class SGoodsInfo : CMessage
	{
		public uint			m_GoodsId;						//雌薦ID[A_Shop.csv]いM_Num	杯疑鯵呪
		public uint			m_Num;							//杯疑鯵呪
		
		public SGoodsInfo()
		{
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "GoodsId";
			infos[0].type = MemberInfo.MIType.eUInt;
			infos[0].size = sizeof(uint);
			infos[0].count = 0;
			
			infos[1].name = "Num";
			infos[1].type = MemberInfo.MIType.eUInt;
			infos[1].size = sizeof(uint);
			infos[1].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_GoodsId;
			case 1: return m_Num;
			}
			return 0;
		}
	};

	/// <summary>
	/// Answer to the goods list request by the next id, 0xcf9. It holds a one-byte count and 100
	/// SGoodsInfo slots.
	/// </summary>
	public class SC_SHOP_GET_GOODSLIST_ACK : CMessage
	{
		public byte			m_Count;		
		
		//でっっまだ生余獣企弘軒拭辞 食奄肺 牽益洗軒娃鎧 魂喫医竺捜走..? 窒徨.
		public SGoodsInfo[] m_GOODSINFOS;
		public static ushort static_id = 0xcf9;

		public SC_SHOP_GET_GOODSLIST_ACK()
		{
			this.id = static_id;
			// 100 slots to match the descriptor count at index 1. Each slot starts as null.
			m_GOODSINFOS = new SGoodsInfo[100];
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "Count";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			infos[1].name = "GOODSINFOS";
			infos[1].type = MemberInfo.MIType.eMessage;
			infos[1].size = 0;
			infos[1].count = 100;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Count;
			case 1: return m_GOODSINFOS;
			}
			return 0;
		}
	};
	
	/// <summary>
	/// Purchase request. Here the quantity is a signed int, while SGoodsInfo.m_Num is an unsigned
	/// int of the same four-byte width.
	/// </summary>
	public class CS_SHOP_BUY_GOODS_REQ : CMessage
	{
		public uint			m_GoodsId;						//雌薦ID[A_Shop.csv]いM_Num	杯疑鯵呪
		public int			m_GoodsCount;
		public static ushort static_id = 0xcfa;

		public CS_SHOP_BUY_GOODS_REQ()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "GoodsId";
			infos[0].type = MemberInfo.MIType.eUInt;
			infos[0].size = sizeof(uint);
			infos[0].count = 0;
			
			infos[1].name = "GoodsCount";
			infos[1].type = MemberInfo.MIType.eInt;
			infos[1].size = sizeof(int);
			infos[1].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_GoodsId;
			case 1: return m_GoodsCount;
			}
			return 0;
		}
	};
	
	/// <summary>
	/// Answer to the purchase request by the next id, 0xcfb. It carries a result byte, an int count
	/// and 100 SGoodsInfo slots.
	/// </summary>
	public class SC_SHOP_BUY_GOODS_ACK : CMessage
	{
		public byte			m_Result;						// RESULT_CODE
		public int			m_ItemCount;
		public SGoodsInfo[] m_TemplateID;
		public static ushort static_id = 0xcfb;					// SGoodsInfo

		public SC_SHOP_BUY_GOODS_ACK()
		{
			this.id = static_id;
			// Despite its name, m_TemplateID holds SGoodsInfo records, each a goods id and a
			// count. The 100 slots match descriptor count 100 and start as null.
			m_TemplateID = new SGoodsInfo[100];
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[3];
			
			infos[0].name = "Result";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			// ItemCount is a four-byte signed int, while the array it sits beside is described at
			// a fixed length of 100.
			infos[1].name = "ItemCount";
			infos[1].type = MemberInfo.MIType.eInt;
			infos[1].size = sizeof(int);
			infos[1].count = 0;
			
			infos[2].name = "TemplateID";
			infos[2].type = MemberInfo.MIType.eMessage;
			infos[2].size = 0;
			infos[2].count = 100;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Result;
			case 1: return m_ItemCount;
			case 2: return m_TemplateID;
			}
			return 0;
		}
	};

	/* S2C090111 EP Shop */
	//パチ轄蕉走雌 QUERY
	public class CS_SHOP_PACKAGE_INFO_REQ : CMessage
	{
		public int			m_Count;
		public int[]		m_PackageID;
		public static ushort static_id = 0xd02;

		public CS_SHOP_PACKAGE_INFO_REQ()
		{
			this.id = static_id;
			// This request and SC_SHOP_PACKAGE_INFO_ACK both size their arrays with
			// MAX_PACKAGE_INFO_COUNT and repeat it in their descriptors. Changing that value
			// resizes both messages and their layouts together.
			m_PackageID = new int[MAX_PACKAGE_INFO_COUNT];
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "Count";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			infos[1].name = "PackageID";
			infos[1].type = MemberInfo.MIType.eInt;
			infos[1].size = sizeof(int);
			infos[1].count = MAX_PACKAGE_INFO_COUNT;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Count;
			case 1: return m_PackageID;
			}
			return 0;
		}
	};
	
	public class SC_SHOP_PACKAGE_INFO_ACK : CMessage
	{
		public int			m_Count;
		/// <summary>
		/// Elements use HeaderProto.PackageInfo. There are MAX_PACKAGE_INFO_COUNT slots, each null
		/// until it is filled.
		/// </summary>
		public HeaderProto.PackageInfo[] m_PackageInfo;
		public static ushort static_id = 0xd03;
		
		public SC_SHOP_PACKAGE_INFO_ACK()
		{
			this.id = static_id;
			m_PackageInfo = new HeaderProto.PackageInfo[MAX_PACKAGE_INFO_COUNT];
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "Count";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			infos[1].name = "PackageInfo";
			infos[1].type = MemberInfo.MIType.eMessage;
			infos[1].size = 0;
			infos[1].count = MAX_PACKAGE_INFO_COUNT;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Count;
			case 1: return m_PackageInfo;
			}
			return 0;
		}
	};
	
	public class CS_SHOP_BUY_PACKAGE_REQ : CMessage
	{
		public int			m_PackageID;
		public static ushort static_id = 0xd04;

		public CS_SHOP_BUY_PACKAGE_REQ()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "PackageID";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_PackageID;
			}
			return 0;
		}
	};
	
	public class SC_SHOP_BUY_PACKAGE_ACK : CMessage
	{
		public byte			m_Result;						// RESULT_CODE
		public int			m_PackageID;
		public int			m_ItemCount;
		public HeaderProto.SBaseItemInfo[] m_Items;
		public static ushort static_id = 0xd05;

		public SC_SHOP_BUY_PACKAGE_ACK()
		{
			this.id = static_id;
			// 16 slots, matching the descriptor count of 16 at index 3. This limit is smaller than
			// the 100 used by most other arrays in this file.
			m_Items = new HeaderProto.SBaseItemInfo[16];
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[4];
			
			infos[0].name = "Result";
			infos[0].type = MemberInfo.MIType.eByte;
			infos[0].size = sizeof(byte);
			infos[0].count = 0;
			
			infos[1].name = "PackageID";
			infos[1].type = MemberInfo.MIType.eInt;
			infos[1].size = sizeof(int);
			infos[1].count = 0;
			
			infos[2].name = "ItemCount";
			infos[2].type = MemberInfo.MIType.eInt;
			infos[2].size = sizeof(int);
			infos[2].count = 0;
			
			infos[3].name = "Items";
			infos[3].type = MemberInfo.MIType.eMessage;
			infos[3].size = 0;
			infos[3].count = 16;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Result;
			case 1: return m_PackageID;
			case 2: return m_ItemCount;
			case 3: return m_Items;
			}
			return 0;
		}
	};
	
	/* add S2C051014 : Gacha */
	//U式君切 QUERY
	public class CS_SHOP_GATCHA_LIST_REQ : CMessage
	{
		public int			m_Type;							//媒是中球奄 [0:鎧戚希,1:嬢献展]
		public static ushort static_id = 0xd0c;

		public CS_SHOP_GATCHA_LIST_REQ()
		{
			this.id = static_id;
		}
		
		/// <summary>
		/// One int entry. This request and the detail and buy requests below each describe a single
		/// four-byte int first.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "Type";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Type;
			}
			return 0;
		}
	};
	
	// 途廃 QUERY稽 段奄鉢戚 乞過
	public class SC_SHOP_GATCHA_LIST_NTF : CMessage
	{
		public int			m_Count;						//識精L鯵呪
		public HeaderProto.SGatchaInfo[] m_Datas;
		public byte[]	m_PetImageURL;					//鎧戚希拭辞 昔軒亜 噺軒蟹… [256]
		public byte[]	m_AvatarImageURL;				//嬢獣展拭辞 昔軒亜 噺軒蟹… [256]
		public static ushort static_id = 0xd0d;

		/// <summary>
		/// Allocates 50 SGatchaInfo slots, which stay null until filled, and two 256-byte buffers.
		/// These lengths match the descriptor counts 50, 256 and 256.
		/// </summary>
		public SC_SHOP_GATCHA_LIST_NTF()
		{
			this.id = static_id;
			m_Datas = new HeaderProto.SGatchaInfo[50];
			m_PetImageURL = new byte[256];
			m_AvatarImageURL = new byte[256];
		}
		
		/// <summary>
		/// Summing size times count for the scalar and byte entries gives 4 + 256 + 256 = 516
		/// bytes. The Datas entries carry size 0, like every nested-message entry.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[4];
			
			infos[0].name = "Count";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			infos[1].name = "Datas";
			infos[1].type = MemberInfo.MIType.eMessage;
			infos[1].size = 0;
			infos[1].count = 50;
			
			infos[2].name = "PetImageURL";
			// Described as 256 single bytes rather than as a string. Turning the buffer into text,
			// and finding where the text ends, is left to whoever reads this message.
			infos[2].type = MemberInfo.MIType.eByte;
			infos[2].size = sizeof(byte);
			infos[2].count = 256;
			
			infos[3].name = "AvatarImageURL";
			infos[3].type = MemberInfo.MIType.eByte;
			infos[3].size = sizeof(byte);
			infos[3].count = 256;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Count;
			case 1: return m_Datas;
			case 2: return m_PetImageURL;
			case 3: return m_AvatarImageURL;
			}
			return 0;
		}
	};
	
	public class SC_SHOP_GATCHA_UPDATE_NTF : CMessage
	{
		/// <summary>
		/// A single nested record created inline, so index 0 returns an object rather than null.
		/// </summary>
		public HeaderProto.SGatchaInfo m_Data = new HeaderProto.SGatchaInfo();
		public static ushort static_id = 0xd0e;

		public SC_SHOP_GATCHA_UPDATE_NTF()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "Data";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Data;
			}
			return 0;
		}
	};
	
	public class CS_SHOP_GATCHA_DETAIL_REQ : CMessage
	{
		public int			m_ID;					//識精L ID
		public static ushort static_id = 0xd0f;
		/// <summary>
		/// Copies 0xd0f into id. The answer below takes the next id, 0xd10.
		/// </summary>
		public CS_SHOP_GATCHA_DETAIL_REQ()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "ID";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_ID;
			}
			return 0;
		}
	};

	public class SC_SHOP_GATCHA_DETAIL_ACK : CMessage
	{
		public int			m_ID;							//識精L ID
		public int			m_DropCount;
		public int[]		m_DropItems;					//方症拭辞 坦軒 亜管и 嬢戚 D.
		public byte			m_RateCount;						//宜参 蕉什 陥切薦
		public ushort[]		m_ProvideRate;					// --- 戚闘亜 娃社稽 移摂惟 姫稽 希猿掻繊繊 --- 嬢巷 is巷
		public static ushort static_id = 0xd10;

		public SC_SHOP_GATCHA_DETAIL_ACK()
		{
			this.id = static_id;
			m_DropItems = new int[100];
			// Allocates 100 ints and 5 ushorts, matching descriptor counts 100 and 5. DropCount
			// and RateCount are separate scalars and do not change these lengths.
			m_ProvideRate = new ushort[5];
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[5];
			
			infos[0].name = "ID";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			infos[1].name = "DropCount";
			infos[1].type = MemberInfo.MIType.eInt;
			infos[1].size = sizeof(int);
			infos[1].count = 0;
			
			infos[2].name = "DropItems";
			infos[2].type = MemberInfo.MIType.eInt;
			infos[2].size = sizeof(int);
			infos[2].count = 100;
			
			infos[3].name = "RateCount";
			infos[3].type = MemberInfo.MIType.eByte;
			infos[3].size = sizeof(byte);
			infos[3].count = 0;
			
			infos[4].name = "ProvideRate";
			// eUShort with sizeof(ushort), which is 2 bytes, so the five rate entries take 10
			// bytes.
			infos[4].type = MemberInfo.MIType.eUShort;
			infos[4].size = sizeof(ushort);
			infos[4].count = 5;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_ID;
			case 1: return m_DropCount;
			case 2: return m_DropItems;
			case 3: return m_RateCount;
			case 4: return m_ProvideRate;
			}
			return 0;
		}
	};
	
	//U式君切 QUERY
	public class CS_SHOP_GATCHA_BUY_REQ : CMessage
	{
		public int			m_ID;							//識精L ID
		/// <summary>
		/// A byte, so the requested count ranges from 0 to 255.
		/// </summary>
		public byte			m_Count;
		public static ushort static_id = 0xd11;

		public CS_SHOP_GATCHA_BUY_REQ()
		{
			this.id = static_id;
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "ID";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			infos[1].name = "Count";
			infos[1].type = MemberInfo.MIType.eByte;
			infos[1].size = sizeof(byte);
			infos[1].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_ID;
			case 1: return m_Count;
			}
			return 0;
		}
	};
	
	/// <summary>
	/// Pairs a HeaderProto.SBaseItemInfo with a one-byte flag and has no message id. It is the
	/// element type of SC_SHOP_GATCHA_BUY_ACK.m_Items.
	/// </summary>
	public class SGatchaItemInfo : CMessage
	{
		/// <summary>
		/// Created inline, so index 0 of GetMemberValue returns an object that is ready to fill.
		/// </summary>
		public HeaderProto.SBaseItemInfo m_ItemInfo = new HeaderProto.SBaseItemInfo();
		public byte			m_IsRetry;						//坦軒 嬢戚蟹亜 た径 識精葵-だだっ017 10億 1 泥差, 0 泥差
		
		public SGatchaItemInfo()
		{
		}
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			
			infos[0].name = "ItemInfo";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			
			infos[1].name = "IsRetry";
			infos[1].type = MemberInfo.MIType.eByte;
			infos[1].size = sizeof(byte);
			infos[1].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_ItemInfo;
			case 1: return m_IsRetry;
			}
			return 0;
		}
	};

	public class SC_SHOP_GATCHA_BUY_ACK : CMessage
	{
		public int			m_ID;							//識精L ID
		public byte			m_Result;						// RESULT_CODE
		public byte			m_Count;
		public SGatchaItemInfo[] m_Items;					// SGatcha ItemInfo閲
		public static ushort static_id = 0xd12;

		public SC_SHOP_GATCHA_BUY_ACK()
		{
			this.id = static_id;

			// 100 SGatchaItemInfo slots, matching descriptor count 100 at index 3. Each slot is
			// null until an item record is stored in it.
			m_Items = new SGatchaItemInfo[100];
		}
		
		/// <summary>
		/// ID, Result and Count come before the Items array. ID is four bytes and the other two are
		/// one byte each, for 6 bytes of scalar data.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[4];
			
			infos[0].name = "ID";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			infos[1].name = "Result";
			infos[1].type = MemberInfo.MIType.eByte;
			infos[1].size = sizeof(byte);
			infos[1].count = 0;
			
			infos[2].name = "Count";
			infos[2].type = MemberInfo.MIType.eByte;
			infos[2].size = sizeof(byte);
			infos[2].count = 0;
			
			infos[3].name = "Items";
			infos[3].type = MemberInfo.MIType.eMessage;
			infos[3].size = 0;
			infos[3].count = 100;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_ID;
			case 1: return m_Result;
			case 2: return m_Count;
			case 3: return m_Items;
			}
			return 0;
		}
	};
	
	public class CS_SHOP_GATCHA_RETRY_REQ : CMessage
	{
		public int			m_Index;						//弓拝 浦舘拭辞 繕愛采 馬奄 守什闘稽 始精---社姿
		public static ushort static_id = 0xd13;

		public CS_SHOP_GATCHA_RETRY_REQ()
		{
			this.id = static_id;
		}
		
		/// <summary>
		/// One int entry for m_Index, returned at index 0.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			
			infos[0].name = "Index";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(int);
			infos[0].count = 0;
			
			return infos;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0: return m_Index;
			}
			return 0;
		}
	};
	
	public partial class SC_SHOP_GATCHA_RETRY_ACK : CMessage
	{
		/// <summary>
		/// The result here is a four-byte int, while most other answers in this file use a one-byte
		/// m_Result.
		/// </summary>
		public int			m_ResultCode;
		public int			m_Index;						//弓拝 亜走壱昔精-だだっ017 10億 1.
		/// <summary>
		/// Created inline, so a freshly built answer never holds a null item record.
		/// </summary>
		public HeaderProto.SBaseItemInfo m_ItemInfo = new HeaderProto.SBaseItemInfo();
		/// <summary>
		/// Follows the retry request's id, 0xd13, as the next value.
		/// </summary>
		public static ushort static_id = 0xd14;

		public SC_SHOP_GATCHA_RETRY_ACK()
		{
			this.id = static_id;
		}
	};
};
