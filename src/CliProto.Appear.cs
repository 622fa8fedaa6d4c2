/*
 * Defines fixed-layout network messages for objects appearing, disappearing and moving, and for
 * chaos-scene effects, damage and state; each is a CMessage subclass. Each top-level message's
 * constructor copies its static_id into the inherited id field and allocates its fixed-capacity
 * arrays. GetDesc returns one MemberInfo per wire field, giving the name, a type tag, the element
 * size in bytes and an array count (0 for a scalar). GetMemberValue returns the field at the same
 * index, so the two methods must list fields in the same order, and that order, not declaration
 * order, defines the layout. Nested records such as SMonsterAppearInfo, SPetAppear and
 * SPetAppearInfo carry no id and appear inside batch messages as eMessage entries.
 */
using System;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

public partial class CliProto
{
	/// <summary>
	/// Sends up to 50 object ids in one message; the capacity 50 is written both in the constructor
	/// and in GetDesc, so a change to one has to be copied to the other.
	/// </summary>
	public class SC_OTHER_DISAPPEAR : CMessage
	{	
		/// <summary>
		/// Message id 2402. The constructor copies it into the instance, so reassigning this static
		/// later does not change instances that already exist.
		/// </summary>
		public static ushort static_id = 2402;
		public SC_OTHER_DISAPPEAR()
		{
			id = static_id;
			// Allocated at full capacity up front; unused slots keep the ulong default of 0.
			m_ObjID = new ulong[50];
		}
		/// <summary>
		/// Sent as its own eUShort field, separate from the array, whose length the constructor
		/// fixes at 50.
		/// </summary>
		public ushort m_Count;
		public ulong[] m_ObjID;

		/// <summary>
		/// Builds a new descriptor array on each call. Writing straight into desc[i] fields works
		/// only because MemberInfo is a value type; an array of a reference type would hold nulls
		/// here.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];

			desc[0].name = "Count";
			desc[0].type = MemberInfo.MIType.eUShort;
			// (byte)2 is the byte size of one ushort, and count 0 marks a scalar rather than an
			// array.
			desc[0].size = (byte)2;
			desc[0].count = 0;

			desc[1].name = "ObjID";
			desc[1].type = MemberInfo.MIType.eUInt64;
			desc[1].size = 8;
			// 50 elements of 8 bytes each, which is 400 bytes of id data as described.
			desc[1].count = 50;
			return desc;
		}
		
		/// <summary>
		/// The index follows GetDesc: 0 gives the count, and 1 gives the array object itself, so
		/// later changes to it are visible through the returned value.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_Count;
			case 1:
				return m_ObjID;
				
			// Any index outside the described range yields a boxed int 0 instead of throwing.
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Nested per-monster record with no static_id or constructor; SC_MONSTER_APPEAR holds an array
	/// of these and describes it as eMessage.
	/// </summary>
	public class SMonsterAppearInfo : CMessage
	{
		public ulong m_ObjID;

		public uint m_TemplateID;

		/// <summary>
		/// Initialized at its declaration, so the nested position member is not null on a fresh
		/// instance.
		/// </summary>
		public HeaderProto.SPosInfo m_Pos = new HeaderProto.SPosInfo();
		
		public uint m_HP;
		
		public byte m_IsBornLive;

		public override MemberInfo[] GetDesc()
		{
			// Five entries, in the same order as the field declarations: ObjID, TemplateID, Pos,
			// HP, IsBornLive.
			MemberInfo[] desc = new MemberInfo[5];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "TemplateID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			
			desc[2].name = "Pos";
			// eMessage entries use size 0 because a nested message has no single element size
			// here.
			desc[2].type = MemberInfo.MIType.eMessage;
			desc[2].size = 0;
			desc[2].count = 0;
			
			desc[3].name = "HP";
			desc[3].type = MemberInfo.MIType.eUInt;
			desc[3].size = 4;
			desc[3].count = 0;
			
			desc[4].name = "IsBornLive";
			desc[4].type = MemberInfo.MIType.eByte;
			desc[4].size = 1;
			desc[4].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_TemplateID;
			case 2:
				return m_Pos;
			case 3:
				return m_HP;
			case 4:
				return m_IsBornLive;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Batch of monster records, id 2394. Its capacity comes from MAX_MONSTER_IN_LEVEL, which both
	/// the constructor and GetDesc read, so the two stay in step.
	/// </summary>
	public class SC_MONSTER_APPEAR : CMessage
	{	
		public static ushort static_id = 2394;
		public SC_MONSTER_APPEAR()
		{
			id = static_id;
			// new T[n] of a class type fills every slot with null, so each SMonsterAppearInfo has
			// to be assigned before its fields are touched.
			m_MonsterInfo = new CliProto.SMonsterAppearInfo[MAX_MONSTER_IN_LEVEL];
		}
		public ushort m_Count;
		public CliProto.SMonsterAppearInfo[] m_MonsterInfo;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];

			desc[0].name = "Count";
			desc[0].type = MemberInfo.MIType.eUShort;
			desc[0].size = (byte)2;
			desc[0].count = 0;

			desc[1].name = "MonsterInfo";
			desc[1].type = MemberInfo.MIType.eMessage;
			desc[1].size = 0;
			// An array of nested messages: type eMessage, size 0, and a count equal to the
			// capacity allocated in the constructor.
			desc[1].count = MAX_MONSTER_IN_LEVEL;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_Count;
			case 1:
				// Returns the whole array, including any slots that are still null.
				return m_MonsterInfo;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Nested per-pet record for CS_PET_APPEAR holding an object id, a master id and a position,
	/// with no message id of its own.
	/// </summary>
	public class SPetAppear : CMessage
	{		
		public ulong m_ObjID;

		public ulong m_MasterID;

		public HeaderProto.SPosInfo m_Pos = new HeaderProto.SPosInfo();

		public override MemberInfo[] GetDesc()
		{
			// Three entries in declaration order; Pos is the only eMessage member.
			MemberInfo[] desc = new MemberInfo[3];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "MasterID";
			desc[1].type = MemberInfo.MIType.eUInt64;
			desc[1].size = 8;
			desc[1].count = 0;
			
			desc[2].name = "Pos";
			desc[2].type = MemberInfo.MIType.eMessage;
			desc[2].size = 0;
			desc[2].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_MasterID;
			case 2:
				return m_Pos;
				
			default:
				return (int)0;
			}
			
		}
	}
	/// <summary>
	/// Pet batch, id 2390, holding up to GS_MAX_SYNC_PET_COUNT SPetAppear entries. SC_PET_APPEAR
	/// uses the same shape with the larger SPetAppearInfo entries.
	/// </summary>
	public class CS_PET_APPEAR : CMessage
	{	
		public static ushort static_id = 2390;
		public CS_PET_APPEAR()
		{
			id = static_id;
			// As in SC_MONSTER_APPEAR, every slot starts out null.
			m_Pets = new CliProto.SPetAppear[GS_MAX_SYNC_PET_COUNT];
		}
		public ushort m_Count;
		public CliProto.SPetAppear[] m_Pets;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];

			desc[0].name = "Count";
			desc[0].type = MemberInfo.MIType.eUShort;
			desc[0].size = (byte)2;
			desc[0].count = 0;

			desc[1].name = "Pets";
			desc[1].type = MemberInfo.MIType.eMessage;
			desc[1].size = 0;
			// Equal to the constructor's array length because both read GS_MAX_SYNC_PET_COUNT.
			desc[1].count = GS_MAX_SYNC_PET_COUNT;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_Count;
			case 1:
				return m_Pets;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Carries the same ObjID, MasterID and Pos fields as SPetAppear, plus a nested
	/// HeaderProto.SDBPET; both nested members are created at their declaration.
	/// </summary>
	public class SPetAppearInfo : CMessage
	{		
		public ulong m_ObjID;

		public ulong m_MasterID;

		public HeaderProto.SPosInfo m_Pos = new HeaderProto.SPosInfo();

		public HeaderProto.SDBPET m_PetInfo = new HeaderProto.SDBPET();

		public override MemberInfo[] GetDesc()
		{
			// Four entries, two of which are eMessage: Pos at index 2 and PetInfo at index 3.
			MemberInfo[] desc = new MemberInfo[4];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "MasterID";
			desc[1].type = MemberInfo.MIType.eUInt64;
			desc[1].size = 8;
			desc[1].count = 0;
			
			desc[2].name = "Pos";
			desc[2].type = MemberInfo.MIType.eMessage;
			desc[2].size = 0;
			desc[2].count = 0;
			
			desc[3].name = "PetInfo";
			desc[3].type = MemberInfo.MIType.eMessage;
			desc[3].size = 0;
			desc[3].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_MasterID;
			case 2:
				return m_Pos;
			case 3:
				return m_PetInfo;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Pet batch, id 2391, with count and SPetAppearInfo array at indices 0 and 1.
	/// </summary>
	public class SC_PET_APPEAR : CMessage
	{	
		public static ushort static_id = 2391;
		public SC_PET_APPEAR()
		{
			id = static_id;
			// Uses the same capacity constant as CS_PET_APPEAR and SC_PET_DISAPPEAR, so all three
			// pet batches share one size limit.
			m_PetInfo = new CliProto.SPetAppearInfo[GS_MAX_SYNC_PET_COUNT];
		}
		public ushort m_Count;
		public CliProto.SPetAppearInfo[] m_PetInfo;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];

			desc[0].name = "Count";
			desc[0].type = MemberInfo.MIType.eUShort;
			desc[0].size = (byte)2;
			desc[0].count = 0;

			desc[1].name = "PetInfo";
			desc[1].type = MemberInfo.MIType.eMessage;
			desc[1].size = 0;
			desc[1].count = GS_MAX_SYNC_PET_COUNT;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_Count;
			case 1:
				return m_PetInfo;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2392. A State byte comes ahead of the count and the id array, and GetDesc indices 0 to 2
	/// fix that order.
	/// </summary>
	public class SC_PET_DISAPPEAR : CMessage
	{	
		public static ushort static_id = 2392;
		public SC_PET_DISAPPEAR()
		{
			id = static_id;
			// A plain ulong array, so its slots start at 0 rather than null.
			m_ObjID = new ulong[GS_MAX_SYNC_PET_COUNT];
		}
		public byte m_State;
		public ushort m_Count;
		public ulong[] m_ObjID;

		public override MemberInfo[] GetDesc()
		{
			// Three entries: byte, ushort and an array of GS_MAX_SYNC_PET_COUNT ulongs of 8 bytes
			// each.
			MemberInfo[] desc = new MemberInfo[3];

			desc[0].name = "State";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = (byte)1;
			desc[0].count = 0;

			desc[1].name = "Count";
			desc[1].type = MemberInfo.MIType.eUShort;
			desc[1].size = (byte)2;
			desc[1].count = 0;

			desc[2].name = "ObjID";
			desc[2].type = MemberInfo.MIType.eUInt64;
			desc[2].size = 8;
			desc[2].count = GS_MAX_SYNC_PET_COUNT;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_State;
			case 1:
				return m_Count;
			case 2:
				return m_ObjID;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2420, holding one object id and a Disappear byte. CS_DISAPPEAR_FLAG_NTF (id 2421) carries
	/// the same byte without an object id.
	/// </summary>
	public class SC_OBJ_DISAPPEAR_FLAG_NTF : CMessage
	{	
		public static ushort static_id = 2420;
		public SC_OBJ_DISAPPEAR_FLAG_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public byte m_Disappear;

		public override MemberInfo[] GetDesc()
		{
			// Two scalar entries: 8 bytes for ObjID, then 1 byte for Disappear.
			MemberInfo[] desc = new MemberInfo[2];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "Disappear";
			desc[1].type = MemberInfo.MIType.eByte;
			desc[1].size = 1;
			desc[1].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_Disappear;
				
			default:
				return (int)0;
			}
			
		}
	}
	/// <summary>
	/// Id 2421, with a single byte field.
	/// </summary>
	public class CS_DISAPPEAR_FLAG_NTF : CMessage
	{	
		public static ushort static_id = 2421;
		public CS_DISAPPEAR_FLAG_NTF()
		{
			id = static_id;
		}
		public byte m_Disappear;

		public override MemberInfo[] GetDesc()
		{
			// A single-entry descriptor, so GetMemberValue gives a real field only for index 0.
			MemberInfo[] desc = new MemberInfo[1];
			
			desc[0].name = "Disappear";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_Disappear;
				
			default:
				return (int)0;
			}
			
		}
	}
	/// <summary>
	/// Id 2403. It has the same four fields in the same descriptor order as SC_MOVE_SYNC_NTF, and
	/// the two differ only in their id.
	/// </summary>
	public class CS_MOVE_SYNC_NTF : CMessage
	{	
		public static ushort static_id = 2403;
		public CS_MOVE_SYNC_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public ulong m_TimeStamp;

		public byte m_Type;

		/// <summary>
		/// Created at its declaration; in the descriptor it comes at index 3, after the 1-byte
		/// Type.
		/// </summary>
		public HeaderProto.SPosInfo m_Position = new HeaderProto.SPosInfo();

		public override MemberInfo[] GetDesc()
		{
			// Order is ObjID, TimeStamp, Type, Position: two 8-byte scalars, one byte, then a
			// nested message.
			MemberInfo[] desc = new MemberInfo[4];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "TimeStamp";
			desc[1].type = MemberInfo.MIType.eUInt64;
			desc[1].size = 8;
			desc[1].count = 0;
			
			desc[2].name = "Type";
			desc[2].type = MemberInfo.MIType.eByte;
			desc[2].size = 1;
			desc[2].count = 0;
			
			desc[3].name = "Position";
			desc[3].type = MemberInfo.MIType.eMessage;
			desc[3].size = 0;
			desc[3].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_TimeStamp;
			case 2:
				return m_Type;
			case 3:
				return m_Position;
				
			default:
				return (int)0;
			}
			
		}
	}
	/// <summary>
	/// Id 2404, with the same layout as CS_MOVE_SYNC_NTF.
	/// </summary>
	public class SC_MOVE_SYNC_NTF : CMessage
	{	
		public static ushort static_id = 2404;
		public SC_MOVE_SYNC_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public ulong m_TimeStamp;

		public byte m_Type;

		public HeaderProto.SPosInfo m_Position = new HeaderProto.SPosInfo();

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[4];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "TimeStamp";
			desc[1].type = MemberInfo.MIType.eUInt64;
			desc[1].size = 8;
			desc[1].count = 0;
			
			desc[2].name = "Type";
			desc[2].type = MemberInfo.MIType.eByte;
			desc[2].size = 1;
			desc[2].count = 0;
			
			desc[3].name = "Position";
			desc[3].type = MemberInfo.MIType.eMessage;
			desc[3].size = 0;
			desc[3].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_TimeStamp;
			case 2:
				return m_Type;
			case 3:
				return m_Position;
				
			default:
				return (int)0;
			}
			
		}
	}
	/// <summary>
	/// Id 2405. It holds an object id, a byte count and two arrays of 81 slots each: one of byte
	/// enums and one of int data.
	/// </summary>
	public class CSSC_CHAOS_OBJ_PRO_CHANGE_NTF : CMessage
	{	
		public static ushort static_id = 2405;
		public CSSC_CHAOS_OBJ_PRO_CHANGE_NTF()
		{
			id = static_id;
			// The value 81 appears here for both arrays and in both array entries of GetDesc, so
			// all four have to change together.
			m_PropertyEnum = new byte[81];
			m_PropertyData = new int[81];
		}
		public ulong m_ObjID;

		public byte m_Count;

		public byte[] m_PropertyEnum;

		public int[] m_PropertyData;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[4];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "Count";
			desc[1].type = MemberInfo.MIType.eByte;
			desc[1].size = 1;
			desc[1].count = 0;
			
			desc[2].name = "PropertyEnum";
			desc[2].type = MemberInfo.MIType.eByte;
			desc[2].size = 1;
			// 81 elements of 1 byte each.
			desc[2].count = 81;
			
			desc[3].name = "PropertyData";
			desc[3].type = MemberInfo.MIType.eInt;
			desc[3].size = 4;
			// 81 elements of 4 bytes each, which is 324 bytes as described.
			desc[3].count = 81;
			return desc;
		}
		
		/// <summary>
		/// Indices 2 and 3 return the two array objects themselves rather than copies.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_Count;
			case 2:
				return m_PropertyEnum;
			case 3:
				return m_PropertyData;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2406, holding an object id and an ID. CSSC_CHAOS_STOP_ANIMATION_NTF (id 2407) has the
	/// identical layout.
	/// </summary>
	public class CSSC_CHAOS_PLAY_ANIMATION_NTF : CMessage
	{	
		public static ushort static_id = 2406;
		public CSSC_CHAOS_PLAY_ANIMATION_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public uint m_ID;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "ID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_ID;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2407. It has the same ObjID and ID fields, in the same order, as the play message.
	/// </summary>
	public class CSSC_CHAOS_STOP_ANIMATION_NTF : CMessage
	{	
		public static ushort static_id = 2407;
		public CSSC_CHAOS_STOP_ANIMATION_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public uint m_ID;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "ID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_ID;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	
	/// <summary>
	/// Id 2408. It holds an object id, an ID, a nested position, a time and a fixed-length
	/// bone-name byte buffer.
	/// </summary>
	public class CSSC_CHAOS_PLAY_EFFECT_NTF : CMessage
	{	
		public static ushort static_id = 2408;
		public CSSC_CHAOS_PLAY_EFFECT_NTF()
		{
			id = static_id;
			// Sized by LG_SIG_LEN, the same constant GetDesc reports as this field's count.
			m_BoneName = new byte[LG_SIG_LEN];
		}
		public ulong m_ObjID;

		public uint m_ID;

		public HeaderProto.SPosInfo m_Position = new HeaderProto.SPosInfo();

		public uint m_Time;

		/// <summary>
		/// A raw byte buffer rather than a string, described as eByte with size 1 and count
		/// LG_SIG_LEN.
		/// </summary>
		public byte[] m_BoneName;

		public override MemberInfo[] GetDesc()
		{
			// Five entries in declaration order; Position at index 2 is the only nested message.
			MemberInfo[] desc = new MemberInfo[5];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "ID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			
			desc[2].name = "Position";
			desc[2].type = MemberInfo.MIType.eMessage;
			desc[2].size = 0;
			desc[2].count = 0;
			
			desc[3].name = "Time";
			desc[3].type = MemberInfo.MIType.eUInt;
			desc[3].size = 4;
			desc[3].count = 0;
			
			desc[4].name = "BoneName";
			desc[4].type = MemberInfo.MIType.eByte;
			desc[4].size = 1;
			desc[4].count = LG_SIG_LEN;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_ID;
			case 2:
				return m_Position;
			case 3:
				return m_Time;
			case 4:
				return m_BoneName;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2409. CSSC_CHAOS_PLAY_BUFF_EFFECT_NTF (id 2410) has the same four fields in the same
	/// order.
	/// </summary>
	public class CSSC_CHAOS_PLAY_HIT_EFFECT_NTF : CMessage
	{	
		public static ushort static_id = 2409;
		public CSSC_CHAOS_PLAY_HIT_EFFECT_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public uint m_ID;

		public uint m_Time;

		/// <summary>
		/// Type is signed (eInt), while ID and Time are unsigned (eUInt); all three are 4 bytes.
		/// </summary>
		public int m_Type;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[4];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "ID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			
			desc[2].name = "Time";
			desc[2].type = MemberInfo.MIType.eUInt;
			desc[2].size = 4;
			desc[2].count = 0;
			
			desc[3].name = "Type";
			desc[3].type = MemberInfo.MIType.eInt;
			desc[3].size = 4;
			desc[3].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_ID;
			case 2:
				return m_Time;
			case 3:
				return m_Type;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2410, with the same layout as the hit-effect message.
	/// </summary>
	public class CSSC_CHAOS_PLAY_BUFF_EFFECT_NTF : CMessage
	{	
		public static ushort static_id = 2410;
		public CSSC_CHAOS_PLAY_BUFF_EFFECT_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public uint m_ID;

		public uint m_Time;

		public int m_Type;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[4];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "ID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			
			desc[2].name = "Time";
			desc[2].type = MemberInfo.MIType.eUInt;
			desc[2].size = 4;
			desc[2].count = 0;
			
			desc[3].name = "Type";
			desc[3].type = MemberInfo.MIType.eInt;
			desc[3].size = 4;
			desc[3].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_ID;
			case 2:
				return m_Time;
			case 3:
				return m_Type;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2411, with the same ObjID and ID layout as the animation messages.
	/// </summary>
	public class CSSC_CHAOS_PLAY_AUDIO_NTF : CMessage
	{	
		public static ushort static_id = 2411;
		public CSSC_CHAOS_PLAY_AUDIO_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public uint m_ID;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "ID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_ID;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2412. GetDesc orders the fields CastID, TargetPos, Position, ID, UID, Mask, which is not
	/// their declaration order, and GetMemberValue follows the descriptor.
	/// </summary>
	public class CSSC_CHAOS_SUMMON_BORN_NTF : CMessage
	{	
		public static ushort static_id = 2412;
		public CSSC_CHAOS_SUMMON_BORN_NTF()
		{
			id = static_id;
		}
		public ulong m_CastID;

		public uint m_ID;

		public uint m_UID;

		public uint m_Mask;

		public HeaderProto.SPosInfo m_TargetPos = new HeaderProto.SPosInfo();

		public HeaderProto.SPosInfo m_Position = new HeaderProto.SPosInfo();

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[6];
			
			desc[0].name = "CastID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			// Index 1 is TargetPos, even though it is declared after ID, UID and Mask; moving it
			// would change the described layout.
			desc[1].name = "TargetPos";
			desc[1].type = MemberInfo.MIType.eMessage;
			desc[1].size = 0;
			desc[1].count = 0;
			
			desc[2].name = "Position";
			desc[2].type = MemberInfo.MIType.eMessage;
			desc[2].size = 0;
			desc[2].count = 0;
			
			desc[3].name = "ID";
			desc[3].type = MemberInfo.MIType.eUInt;
			desc[3].size = 4;
			desc[3].count = 0;
			
			desc[4].name = "UID";
			desc[4].type = MemberInfo.MIType.eUInt;
			desc[4].size = 4;
			desc[4].count = 0;
			
			desc[5].name = "Mask";
			desc[5].type = MemberInfo.MIType.eUInt;
			desc[5].size = 4;
			desc[5].count = 0;
			return desc;
		}
		
		/// <summary>
		/// The cases mirror the descriptor indices, not the declarations: for example, case 1 is
		/// TargetPos and case 3 is ID.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_CastID;
			case 1:
				return m_TargetPos;
			case 2:
				return m_Position;
			case 3:
				return m_ID;
			case 4:
				return m_UID;
			case 5:
				return m_Mask;
				
			default:
				return (int)0;
			}
			
		}
	}
	/// <summary>
	/// Id 2413, holding a caster id and a UID: 8 bytes, then 4.
	/// </summary>
	public class CSSC_CHAOS_SUMMON_DEAD_NTF : CMessage
	{	
		public static ushort static_id = 2413;
		public CSSC_CHAOS_SUMMON_DEAD_NTF()
		{
			id = static_id;
		}
		public ulong m_CastID;

		public uint m_UID;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];
			
			desc[0].name = "CastID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "UID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_CastID;
			case 1:
				return m_UID;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2414. The descriptor puts StartPosition at index 1, ahead of Power and Time, although it
	/// is declared last.
	/// </summary>
	public class CSSC_CHAOS_TELEPORT_NTF : CMessage
	{	
		public static ushort static_id = 2414;
		public CSSC_CHAOS_TELEPORT_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public int m_Power;

		public uint m_Time;

		public HeaderProto.SPosInfo m_StartPosition = new HeaderProto.SPosInfo();

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[4];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "StartPosition";
			desc[1].type = MemberInfo.MIType.eMessage;
			desc[1].size = 0;
			desc[1].count = 0;
			
			desc[2].name = "Power";
			desc[2].type = MemberInfo.MIType.eInt;
			desc[2].size = 4;
			desc[2].count = 0;
			
			desc[3].name = "Time";
			desc[3].type = MemberInfo.MIType.eUInt;
			desc[3].size = 4;
			desc[3].count = 0;
			return desc;
		}
		
		/// <summary>
		/// Case 1 returns StartPosition to match descriptor index 1; Power and Time follow at 2 and
		/// 3.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_StartPosition;
			case 2:
				return m_Power;
			case 3:
				return m_Time;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2415. Its scalars are ulong, uint, ulong, uint in that order, giving 8 + 4 + 8 + 4 = 24
	/// bytes of described sizes.
	/// </summary>
	public class CSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF : CMessage
	{	
		public static ushort static_id = 2415;
		public CSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public uint m_BuffID;

		public ulong m_CastID;

		public uint m_Time;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[4];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "BuffID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			
			desc[2].name = "CastID";
			desc[2].type = MemberInfo.MIType.eUInt64;
			desc[2].size = 8;
			desc[2].count = 0;
			
			desc[3].name = "Time";
			desc[3].type = MemberInfo.MIType.eUInt;
			desc[3].size = 4;
			desc[3].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_BuffID;
			case 2:
				return m_CastID;
			case 3:
				return m_Time;
				
			default:
				return (int)0;
			}
			
		}
	}
	
	/// <summary>
	/// Id 2416. It has the first three fields of the add-buff message, without Time.
	/// </summary>
	public class CSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF : CMessage
	{	
		public static ushort static_id = 2416;
		public CSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		public uint m_BuffID;

		public ulong m_CastID;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[3];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "BuffID";
			desc[1].type = MemberInfo.MIType.eUInt;
			desc[1].size = 4;
			desc[1].count = 0;
			
			desc[2].name = "CastID";
			desc[2].type = MemberInfo.MIType.eUInt64;
			desc[2].size = 8;
			desc[2].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_BuffID;
			case 2:
				return m_CastID;
				
			default:
				return (int)0;
			}
			
		}
	}
	/// <summary>
	/// Id 2417, with ten scalar fields. GetDesc fills indices 0 to 9, and GetMemberValue answers
	/// those same indices.
	/// </summary>
	public class CSSC_CHAOS_DAMAGE_NTF : CMessage
	{	
		public static ushort static_id = 2417;
		public CSSC_CHAOS_DAMAGE_NTF()
		{
			id = static_id;
		}
		public ulong m_CastID;

		public ulong m_ReceiveID;

		/// <summary>
		/// Cri, Dodge, DamagePro and DamageFrom are single bytes at descriptor indices 2 to 5.
		/// </summary>
		public byte m_Cri;

		public byte m_Dodge;

		public byte m_DamagePro;

		public byte m_DamageFrom;

		public uint m_DamageFromData;

		public uint m_ExcessDamage;

		/// <summary>
		/// DamageDataType is a byte at index 8, and it is followed by the uint DamageData at index
		/// 9.
		/// </summary>
		public byte m_DamageDataType;

		public uint m_DamageData;

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[MAX_GUERILLA_IN_LEVEL];
			
			desc[0].name = "CastID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "ReceiveID";
			desc[1].type = MemberInfo.MIType.eUInt64;
			desc[1].size = 8;
			desc[1].count = 0;
			
			desc[2].name = "Cri";
			desc[2].type = MemberInfo.MIType.eByte;
			desc[2].size = 1;
			desc[2].count = 0;
			
			desc[3].name = "Dodge";
			desc[3].type = MemberInfo.MIType.eByte;
			desc[3].size = 1;
			desc[3].count = 0;
			
			desc[4].name = "DamagePro";
			desc[4].type = MemberInfo.MIType.eByte;
			desc[4].size = 1;
			desc[4].count = 0;
			
			desc[5].name = "DamageFrom";
			desc[5].type = MemberInfo.MIType.eByte;
			desc[5].size = 1;
			desc[5].count = 0;
			
			desc[6].name = "DamageFromData";
			desc[6].type = MemberInfo.MIType.eUInt;
			desc[6].size = 4;
			desc[6].count = 0;
			
			desc[7].name = "ExcessDamage";
			desc[7].type = MemberInfo.MIType.eUInt;
			desc[7].size = 4;
			desc[7].count = 0;
			
			desc[8].name = "DamageDataType";
			desc[8].type = MemberInfo.MIType.eByte;
			desc[8].size = 1;
			desc[8].count = 0;
			
			desc[9].name = "DamageData";
			desc[9].type = MemberInfo.MIType.eUInt;
			desc[9].size = 4;
			desc[9].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_CastID;
			case 1:
				return m_ReceiveID;
			case 2:
				return m_Cri;
			case 3:
				return m_Dodge;
			case 4:
				return m_DamagePro;
			case 5:
				return m_DamageFrom;
			case 6:
				return m_DamageFromData;
			case 7:
				return m_ExcessDamage;
			case 8:
				return m_DamageDataType;
			case 9:
				return m_DamageData;
				
			default:
				return (int)0;
			}
			
		}
	}
	/// <summary>
	/// Id 2418. After the object id, it wraps a whole SC_SELF_BASE_PRO message as a nested eMessage
	/// member.
	/// </summary>
	public class CSSC_CHAOS_BASE_PRO_NTF : CMessage
	{	
		public static ushort static_id = 2418;
		public CSSC_CHAOS_BASE_PRO_NTF()
		{
			id = static_id;
		}
		public ulong m_ObjID;

		/// <summary>
		/// Created with its own constructor at declaration, so the nested message exists on a fresh
		/// instance.
		/// </summary>
		public CliProto.SC_SELF_BASE_PRO m_Pro = new CliProto.SC_SELF_BASE_PRO();

		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];
			
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			
			desc[1].name = "Pro";
			desc[1].type = MemberInfo.MIType.eMessage;
			desc[1].size = 0;
			desc[1].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			case 0:
				return m_ObjID;
			case 1:
				return m_Pro;
				
			default:
				return (int)0;
			}
			
		}
	}
	public partial class CSSC_CHAOS_OPT_STATE_NTF : CMessage
	{	
		/// <summary>
		/// Id 2419. The descriptor lists Opt, ObjID and State in declaration order at indices 0 to
		/// 2.
		/// </summary>
		public static ushort static_id = 2419;
		public CSSC_CHAOS_OPT_STATE_NTF()
		{
			id = static_id;
		}
		public byte m_Opt;

		public ulong m_ObjID;

		public byte m_State;

		/// <summary>
		/// The described sizes are 1, 8 and 1 bytes for byte, ulong and byte.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[3];
			
			desc[0].name = "Opt";
			desc[0].type = MemberInfo.MIType.eByte;
			desc[0].size = 1;
			desc[0].count = 0;
			
			desc[1].name = "ObjID";
			desc[1].type = MemberInfo.MIType.eUInt64;
			desc[1].size = 8;
			desc[1].count = 0;
			
			desc[2].name = "State";
			desc[2].type = MemberInfo.MIType.eByte;
			desc[2].size = 1;
			desc[2].count = 0;
			return desc;
		}
	}
}
