/*
 * Defines the fixed-layout messages of the client login and gateway protocol, each nested in
 * CliProto and deriving from CMessage. Every class describes its fields twice, in the same order:
 * GetDesc returns an ordered array of MemberInfo entries giving a name, a wire type, a per-element
 * byte size and an element count, and GetMemberValue returns the field at the same index. Code
 * that walks the two together relies on the indices lining up. Classes with a static_id copy it
 * into the inherited id in their constructor, and each byte buffer is allocated there to the same
 * length its descriptor reports. The LGDT types carry no id and are used here as fields of
 * LGDT_ACT_REPLY, which LGPKG_LOGIN_ACK in turn carries.
 */
using UnityEngine;

public partial class CliProto {
	//+远程方法定义
	public class LGDT_LOGIN_FAIL : CMessage
	{
		public int m_ErrCode;
		public int m_SubErrCode;
		/// <summary>
		/// Fixed 255-byte buffer: the constructor allocates it and descriptor index 2 reports count
		/// 255, so the two numbers must change together.
		/// </summary>
		public byte[] m_MaintainInfo;

		public LGDT_LOGIN_FAIL()
		{
			m_MaintainInfo = new byte[255];
		}

		/// <summary>
		/// Builds a new descriptor array on every call. Each slot's fields are assigned in place
		/// without creating the entry first, which works only because MemberInfo is a value type,
		/// so every slot already exists with default values. Scalars use count 0 and a size equal
		/// to their byte width (4 for int). Arrays use size 1 and count 255, so ErrCode, SubErrCode
		/// and MaintainInfo describe 4 + 4 + 255 = 263 bytes.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[3];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "SubErrCode";
			mis[1].type = MemberInfo.MIType.eInt;
			mis[1].size = 4;
			mis[1].count = 0;
			mis[2].name = "MaintainInfo";
			mis[2].type = MemberInfo.MIType.eByte;
			mis[2].size = 1;
			mis[2].count = 255;
			return mis;
		}
		/// <summary>
		/// Index order matches GetDesc. Ints come back boxed, while the byte array is returned as
		/// the same reference, so writes into it change this message. Any index outside 0..2
		/// returns a boxed int 0 instead of throwing.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			case 1:
				return m_SubErrCode;
			case 2:
				return m_MaintainInfo;
			default:
				return 0;
			}
		}
	}

	//+服务器壳子中间状态的回应二进制结构
	public class LGDT_LOGIN_INTERMEDIATE : CMessage
	{
		public int m_SubAck;
		public int m_InfoLen;
		public byte[] m_Info;

		public LGDT_LOGIN_INTERMEDIATE()
		{
			m_Info = new byte[255];
		}

		/// <summary>
		/// Info is always described as the full 255 bytes, so the described size does not depend on
		/// the value held in InfoLen.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[3];
			mis[0].name = "SubAck";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "InfoLen";
			mis[1].type = MemberInfo.MIType.eInt;
			mis[1].size = 4;
			mis[1].count = 0;
			mis[2].name = "Info";
			mis[2].type = MemberInfo.MIType.eByte;
			mis[2].size = 1;
			mis[2].count = 255;
			return mis;
		}
		/// <summary>
		/// Same index order as GetDesc: SubAck, InfoLen, Info. Any other index returns a boxed 0.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_SubAck;
			case 1:
				return m_InfoLen;
			case 2:
				return m_Info;
			default:
				return 0;
			}
		}
	}

	//+远程方法定义
	public class LGDT_ACT_REPLY : CMessage
	{
		/// <summary>
		/// All three sub-replies are created together with the containing object, so GetMemberValue
		/// never returns null for indices 0..2.
		/// </summary>
		public LGDT_LOGIN_SUCCESS m_Succ = new LGDT_LOGIN_SUCCESS();
		public LGDT_LOGIN_FAIL m_Fail = new LGDT_LOGIN_FAIL();
		public LGDT_LOGIN_INTERMEDIATE m_Inter = new LGDT_LOGIN_INTERMEDIATE();

		public LGDT_ACT_REPLY()
		{
		}

		/// <summary>
		/// Nested messages use size 0 and count 0 because they have no single element width. Fail
		/// and Inter are CMessage subclasses with their own descriptors. All three entries are
		/// listed no matter which reply the data holds.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[3];
			mis[0].name = "Succ";
			mis[0].type = MemberInfo.MIType.eMessage;
			mis[0].size = 0;
			mis[0].count = 0;
			mis[1].name = "Fail";
			mis[1].type = MemberInfo.MIType.eMessage;
			mis[1].size = 0;
			mis[1].count = 0;
			mis[2].name = "Inter";
			mis[2].type = MemberInfo.MIType.eMessage;
			mis[2].size = 0;
			mis[2].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Succ;
			case 1:
				return m_Fail;
			case 2:
				return m_Inter;
			default:
				return 0;
			}
		}
	}

	//远程方法定义
	public class LGPKG_LOGIN_ACK : CMessage
	{
		/// <summary>
		/// Message id 1003. The constructor copies it into the inherited id, so every new instance
		/// carries it.
		/// </summary>
		public static ushort static_id = 1003;
		public byte m_AckType;
		public LGDT_ACT_REPLY m_Reply = new LGDT_ACT_REPLY();
		public LGPKG_LOGIN_ACK()
		{
			id = static_id;
		}
		/// <summary>
		/// AckType is a single byte (size 1, count 0) at index 0, and the nested reply is at index
		/// 1. GetMemberValue uses the same two indices.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[2];
			mis[0].name = "AckType";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 0;
			mis[1].name = "Reply";
			mis[1].type = MemberInfo.MIType.eMessage;
			mis[1].size = 0;
			mis[1].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_AckType;
			case 1:
				return m_Reply;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_ERROR : CMessage
	{
		/// <summary>
		/// Id 100. The only field is a 4-byte signed error code.
		/// </summary>
		public static ushort static_id = 100;
		public int m_ErrCode;
		public GC_ERROR()
		{
			id = static_id;
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_ERRORSTRING : CMessage
	{
		public static ushort static_id = 101;
		/// <summary>
		/// Unlike GC_ERROR's int field of the same name, this m_ErrCode is a byte buffer. Its
		/// length and the descriptor count both come from MAX_ERROR_STRING_LEN, so they stay equal.
		/// </summary>
		public byte[] m_ErrCode;
		public GC_ERRORSTRING()
		{
			id = static_id;
			m_ErrCode = new byte[MAX_ERROR_STRING_LEN];
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = MAX_ERROR_STRING_LEN;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_HEART_BEAT : CMessage
	{
		/// <summary>
		/// Sets only the id (102). It adds no fields and overrides neither GetDesc nor
		/// GetMemberValue, so both come from CMessage unchanged.
		/// </summary>
		public static ushort static_id = 102;
		public CG_HEART_BEAT()
		{
			id = static_id;
		}
	}
	//远程方法定义
	public class GC_HEART_BEAT : CMessage
	{
		/// <summary>
		/// Id 103, the neighbour of CG_HEART_BEAT's 102. Like that class, it has no fields and no
		/// descriptor override.
		/// </summary>
		public static ushort static_id = 103;
		public GC_HEART_BEAT()
		{
			id = static_id;
		}
	}
	//远程方法定义
	public class GC_PUBLIC_STRING : CMessage
	{
		public static ushort static_id = 104;
		public byte[] m_Info;
		public GC_PUBLIC_STRING()
		{
			id = static_id;
			// 2048-byte buffer, matching the descriptor count of 2048 at index 0.
			m_Info = new byte[2048];
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "Info";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 2048;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Info;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_LOGIN : CMessage
	{
		public static ushort static_id = 10;
		public byte[] m_PTID;
		public byte[] m_LoginData;
		public byte[] m_ProtoVersion;
		public int m_MainVersion;
		public int m_SubVersion;
		public int m_BuildVersion;
		public int m_ResourceVersion;
		/// <summary>
		/// The three byte buffers are sized 21, 64 and 33, and GetDesc repeats those counts at
		/// indices 0..2.
		/// </summary>
		public CG_LOGIN()
		{
			id = static_id;
			m_PTID = new byte[21];
			m_LoginData = new byte[64];
			m_ProtoVersion = new byte[33];
		}
		/// <summary>
		/// Seven entries: three byte arrays followed by four 4-byte ints. The described size is 21
		/// + 64 + 33 = 118 buffer bytes plus 4 × 4 = 16 integer bytes, 134 in all.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[7];
			mis[0].name = "PTID";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 21;
			mis[1].name = "LoginData";
			mis[1].type = MemberInfo.MIType.eByte;
			mis[1].size = 1;
			mis[1].count = 64;
			mis[2].name = "ProtoVersion";
			mis[2].type = MemberInfo.MIType.eByte;
			mis[2].size = 1;
			mis[2].count = 33;
			mis[3].name = "MainVersion";
			mis[3].type = MemberInfo.MIType.eInt;
			mis[3].size = 4;
			mis[3].count = 0;
			mis[4].name = "SubVersion";
			mis[4].type = MemberInfo.MIType.eInt;
			mis[4].size = 4;
			mis[4].count = 0;
			mis[5].name = "BuildVersion";
			mis[5].type = MemberInfo.MIType.eInt;
			mis[5].size = 4;
			mis[5].count = 0;
			mis[6].name = "ResourceVersion";
			mis[6].type = MemberInfo.MIType.eInt;
			mis[6].size = 4;
			mis[6].count = 0;
			return mis;
		}
		/// <summary>
		/// Indices 0..6 follow the descriptor order. Arrays are returned by reference, ints boxed,
		/// and any other index gives 0.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_PTID;
			case 1:
				return m_LoginData;
			case 2:
				return m_ProtoVersion;
			case 3:
				return m_MainVersion;
			case 4:
				return m_SubVersion;
			case 5:
				return m_BuildVersion;
			case 6:
				return m_ResourceVersion;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_LOGIN : CMessage
	{
		public static ushort static_id = 2;
		public int m_ErrCode;
		public byte[] m_ErrMsg;
		public byte m_EncryptType;
		public int m_Len;
		public byte[] m_DynCode;
		public uint m_QueueToken;
		public uint m_LastEnterQueueToken;
		public byte[] m_Seed;
		/// <summary>
		/// m_ErrMsg and m_Seed are 255 bytes each, and m_DynCode uses MAX_DYNCODE_LEN. The
		/// descriptor counts at indices 1, 4 and 7 must match these lengths.
		/// </summary>
		public GC_LOGIN()
		{
			id = static_id;
			m_ErrMsg = new byte[255];
			m_DynCode = new byte[MAX_DYNCODE_LEN];
			m_Seed = new byte[255];
		}
		/// <summary>
		/// Eight entries. EncryptType and ErrMsg share the eByte type, but EncryptType has count 0
		/// and is a single byte, while ErrMsg has count 255 and is an array: the count, not the
		/// type, tells a scalar from an array. QueueToken and LastEnterQueueToken use eUInt for the
		/// unsigned 4-byte fields, while ErrCode and Len use eInt.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[8];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "ErrMsg";
			mis[1].type = MemberInfo.MIType.eByte;
			mis[1].size = 1;
			mis[1].count = 255;
			mis[2].name = "EncryptType";
			mis[2].type = MemberInfo.MIType.eByte;
			mis[2].size = 1;
			mis[2].count = 0;
			mis[3].name = "Len";
			mis[3].type = MemberInfo.MIType.eInt;
			mis[3].size = 4;
			mis[3].count = 0;
			mis[4].name = "DynCode";
			mis[4].type = MemberInfo.MIType.eByte;
			mis[4].size = 1;
			mis[4].count = MAX_DYNCODE_LEN;
			mis[5].name = "QueueToken";
			mis[5].type = MemberInfo.MIType.eUInt;
			mis[5].size = 4;
			mis[5].count = 0;
			mis[6].name = "LastEnterQueueToken";
			mis[6].type = MemberInfo.MIType.eUInt;
			mis[6].size = 4;
			mis[6].count = 0;
			mis[7].name = "Seed";
			mis[7].type = MemberInfo.MIType.eByte;
			mis[7].size = 1;
			mis[7].count = 255;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			case 1:
				return m_ErrMsg;
			case 2:
				return m_EncryptType;
			case 3:
				return m_Len;
			case 4:
				return m_DynCode;
			case 5:
				return m_QueueToken;
			case 6:
				return m_LastEnterQueueToken;
			case 7:
				return m_Seed;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_LOGOUT : CMessage
	{
		public static ushort static_id = 3;
		/// <summary>
		/// Single-byte type code, described at index 0 with size 1 and count 0.
		/// </summary>
		public byte m_Type;
		public CG_LOGOUT()
		{
			id = static_id;
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "Type";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Type;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_LOGOUT : CMessage
	{
		public static ushort static_id = 4;
		public int m_ErrCode;
		public byte m_Type;
		public GC_LOGOUT()
		{
			id = static_id;
		}
		/// <summary>
		/// ErrCode (4 bytes) comes first and Type (1 byte) second, 5 described bytes in total.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[2];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "Type";
			mis[1].type = MemberInfo.MIType.eByte;
			mis[1].size = 1;
			mis[1].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			case 1:
				return m_Type;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_QUEUE_INFO : CMessage
	{
		public static ushort static_id = 21;
		public uint m_LastPassToken;
		public int m_Priority;
		public GC_QUEUE_INFO()
		{
			id = static_id;
		}
		/// <summary>
		/// LastPassToken is unsigned (eUInt) and Priority is signed (eInt). Both are 4 bytes wide.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[2];
			mis[0].name = "LastPassToken";
			mis[0].type = MemberInfo.MIType.eUInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "Priority";
			mis[1].type = MemberInfo.MIType.eInt;
			mis[1].size = 4;
			mis[1].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_LastPassToken;
			case 1:
				return m_Priority;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_ROLELIST : CMessage
	{
		public static ushort static_id = 5;
		/// <summary>
		/// m_Count is a separate scalar byte. The descriptor still lists RoleInfoList as a fixed 4
		/// entries, whatever this field holds.
		/// </summary>
		public byte m_Count;
		public byte m_LastSelect;
		public HeaderProto.SRoleInfoWithEquip[] m_RoleInfoList;
		public GC_ROLELIST()
		{
			id = static_id;
			// Exactly 4 slots, matching descriptor count 4 at index 2. The array is created here,
			// but its elements keep their default values until filled.
			m_RoleInfoList = new HeaderProto.SRoleInfoWithEquip[4];
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[3];
			mis[0].name = "Count";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 0;
			mis[1].name = "LastSelect";
			mis[1].type = MemberInfo.MIType.eByte;
			mis[1].size = 1;
			mis[1].count = 0;
			mis[2].name = "RoleInfoList";
			mis[2].type = MemberInfo.MIType.eMessage;
			mis[2].size = 0;
			mis[2].count = 4;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Count;
			case 1:
				return m_LastSelect;
			case 2:
				return m_RoleInfoList;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_CREATEROLE : CMessage
	{
		public static ushort static_id = 6;
		public uint m_ServerUniqueID;
		public HeaderProto.SRoleInfo m_RoleInfo = new HeaderProto.SRoleInfo();
		public CG_CREATEROLE()
		{
			id = static_id;
		}
		/// <summary>
		/// RoleInfo is at index 0 and ServerUniqueID at index 1, the reverse of the field
		/// declarations. GetMemberValue follows the descriptor, so the index order counts, not the
		/// declaration order.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[2];
			mis[0].name = "RoleInfo";
			mis[0].type = MemberInfo.MIType.eMessage;
			mis[0].size = 0;
			mis[0].count = 0;
			mis[1].name = "ServerUniqueID";
			mis[1].type = MemberInfo.MIType.eUInt;
			mis[1].size = 4;
			mis[1].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_RoleInfo;
			case 1:
				return m_ServerUniqueID;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_CREATEROLE : CMessage
	{
		public static ushort static_id = 7;
		public int m_ErrCode;
		public byte[] m_ErrString;
		public HeaderProto.SRoleInfo m_RoleInfo = new HeaderProto.SRoleInfo();
		public GC_CREATEROLE()
		{
			id = static_id;
			m_ErrString = new byte[MAX_ERROR_STRING_LEN];
		}
		/// <summary>
		/// The order is ErrCode, RoleInfo, ErrString, which again differs from the field
		/// declarations. The ErrString count uses the same MAX_ERROR_STRING_LEN constant as the
		/// constructor's allocation.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[3];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "RoleInfo";
			mis[1].type = MemberInfo.MIType.eMessage;
			mis[1].size = 0;
			mis[1].count = 0;
			mis[2].name = "ErrString";
			mis[2].type = MemberInfo.MIType.eByte;
			mis[2].size = 1;
			mis[2].count = MAX_ERROR_STRING_LEN;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			case 1:
				return m_RoleInfo;
			case 2:
				return m_ErrString;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_DELROLE : CMessage
	{
		public static ushort static_id = 8;
		public ulong m_RoleDBID;
		public CG_DELROLE()
		{
			id = static_id;
		}
		/// <summary>
		/// A 64-bit unsigned id is described as eUInt64 with size 8.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "RoleDBID";
			mis[0].type = MemberInfo.MIType.eUInt64;
			mis[0].size = 8;
			mis[0].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_RoleDBID;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_DELROLE : CMessage
	{
		public static ushort static_id = 9;
		public int m_ErrCode;
		public GC_DELROLE()
		{
			// Id 9. The reply carries only a signed error code.
			id = static_id;
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_SELECTROLE : CMessage
	{
		public static ushort static_id = 13;
		public ulong m_RoleDBID;
		/// <summary>
		/// CookieLen is a byte, so its largest value, 255, equals the length of the Cookie buffer
		/// allocated below.
		/// </summary>
		public byte m_CookieLen;
		public byte[] m_Cookie;
		public CG_SELECTROLE()
		{
			id = static_id;
			m_Cookie = new byte[255];
		}
		/// <summary>
		/// The order is RoleDBID (8 bytes), CookieLen (1), Cookie (255), giving 264 described
		/// bytes.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[3];
			mis[0].name = "RoleDBID";
			mis[0].type = MemberInfo.MIType.eUInt64;
			mis[0].size = 8;
			mis[0].count = 0;
			mis[1].name = "CookieLen";
			mis[1].type = MemberInfo.MIType.eByte;
			mis[1].size = 1;
			mis[1].count = 0;
			mis[2].name = "Cookie";
			mis[2].type = MemberInfo.MIType.eByte;
			mis[2].size = 1;
			mis[2].count = 255;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_RoleDBID;
			case 1:
				return m_CookieLen;
			case 2:
				return m_Cookie;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_SELECTROLE_OLD : CMessage
	{
		/// <summary>
		/// The layout is the same as CG_DELROLE (one 8-byte RoleDBID). Only the id, 14 versus 8,
		/// tells the two apart.
		/// </summary>
		public static ushort static_id = 14;
		public ulong m_RoleDBID;
		public CG_SELECTROLE_OLD()
		{
			id = static_id;
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "RoleDBID";
			mis[0].type = MemberInfo.MIType.eUInt64;
			mis[0].size = 8;
			mis[0].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_RoleDBID;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_SELECTROLE : CMessage
	{
		public static ushort static_id = 15;
		public int m_ErrCode;
		public byte[] m_ErrString;
		public GC_SELECTROLE()
		{
			id = static_id;
			// The ErrString buffer length and descriptor index 1 share MAX_ERROR_STRING_LEN.
			m_ErrString = new byte[MAX_ERROR_STRING_LEN];
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[2];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "ErrString";
			mis[1].type = MemberInfo.MIType.eByte;
			mis[1].size = 1;
			mis[1].count = MAX_ERROR_STRING_LEN;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			case 1:
				return m_ErrString;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_GPK_CLT_DYN_CODE : CMessage
	{
		public static ushort static_id = 26;
		/// <summary>
		/// m_Count is an unsigned 4-byte value kept apart from the buffer. Nothing here links it to
		/// the 12288-byte length of m_Code.
		/// </summary>
		public uint m_Count;
		public byte[] m_Code;
		public GC_GPK_CLT_DYN_CODE()
		{
			id = static_id;
			// 12288 bytes (12 × 1024), repeated as the descriptor count at index 1.
			m_Code = new byte[12288];
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[2];
			mis[0].name = "Count";
			mis[0].type = MemberInfo.MIType.eUInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "Code";
			mis[1].type = MemberInfo.MIType.eByte;
			mis[1].size = 1;
			mis[1].count = 12288;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Count;
			case 1:
				return m_Code;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_GPK_CLT_NEGLECT : CMessage
	{
		public static ushort static_id = 28;
		public byte[] m_Nothing;
		public CG_GPK_CLT_NEGLECT()
		{
			id = static_id;
			// 196-byte buffer, the only member, matching the descriptor count 196.
			m_Nothing = new byte[196];
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "Nothing";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 196;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Nothing;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_GPK_CAL_ORIGIN : CMessage
	{
		public static ushort static_id = 30;
		public byte[] m_Original;
		public GC_GPK_CAL_ORIGIN()
		{
			id = static_id;
			// 24-byte buffer. The descriptor count at index 0 is also 24.
			m_Original = new byte[24];
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "Original";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 24;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Original;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_GPK_CAL_RESULT : CMessage
	{
		public static ushort static_id = 32;
		public byte[] m_Result;
		public CG_GPK_CAL_RESULT()
		{
			id = static_id;
			// The same 24-byte shape as GC_GPK_CAL_ORIGIN, but under id 32 instead of 30.
			m_Result = new byte[24];
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "Result";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 24;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Result;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class CG_GET_LINE_INFO_REQ : CMessage
	{
		/// <summary>
		/// Id 105. Its reply class GC_GET_LINE_INFO_ACK uses the next id, 106.
		/// </summary>
		public static ushort static_id = 105;
		public uint m_SceneTemplateID;
		public CG_GET_LINE_INFO_REQ()
		{
			id = static_id;
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "SceneTemplateID";
			mis[0].type = MemberInfo.MIType.eUInt;
			mis[0].size = 4;
			mis[0].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_SceneTemplateID;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GC_GET_LINE_INFO_ACK : CMessage
	{
		public static ushort static_id = 106;
		/// <summary>
		/// Created with the message, so index 0 of GetMemberValue never returns null.
		/// </summary>
		public HeaderProto.SSceneLineInfo m_SceneLineInfos = new HeaderProto.SSceneLineInfo();
		public GC_GET_LINE_INFO_ACK()
		{
			id = static_id;
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "SceneLineInfos";
			mis[0].type = MemberInfo.MIType.eMessage;
			mis[0].size = 0;
			mis[0].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_SceneLineInfos;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GSPKG_SERVERINFO_RPT : CMessage
	{
		/// <summary>
		/// Id 1100. The only field is an unsigned 4-byte server id.
		/// </summary>
		public static ushort static_id = 1100;
		public uint m_ServerID;
		public GSPKG_SERVERINFO_RPT()
		{
			id = static_id;
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "ServerID";
			mis[0].type = MemberInfo.MIType.eUInt;
			mis[0].size = 4;
			mis[0].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ServerID;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GSPKG_SERVER_GROUP_DESC_RPT : CMessage
	{
		public static ushort static_id = 1110;
		public byte[] m_GroupName;
		public GSPKG_SERVER_GROUP_DESC_RPT()
		{
			id = static_id;
			// 295-byte buffer, and the descriptor count at index 0 is also 295.
			m_GroupName = new byte[295];
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "GroupName";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 295;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_GroupName;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GSPKG_PLAYER_GPK_RPT : CMessage
	{
		/// <summary>
		/// Declares no static_id, and the constructor assigns nothing. Instances therefore keep
		/// whatever id CMessage gives by default, and the descriptor methods come from CMessage
		/// unchanged.
		/// </summary>
		public GSPKG_PLAYER_GPK_RPT()
		{
		}
	}
	//远程方法定义
	public class GSPKG_ENTERGAME_REQ : CMessage
	{
		public static ushort static_id = 1211;
		public byte[] m_PTID;
		public ulong m_DigitID;
		public byte[] m_AccountName;
		public ulong m_RoleId;
		public uint m_Flags;
		public byte m_GmLevel;
		public ushort m_SessionID;
		public uint m_SceneId;
		public byte m_EnterType;
		public uint m_GateSvrID;
		public HeaderProto.SLMAccountInfo m_AccountInfo = new HeaderProto.SLMAccountInfo();
		public HeaderProto.SClientMarketInfo m_MarketInfo = new HeaderProto.SClientMarketInfo();
		/// <summary>
		/// The PTID buffer has 21 bytes, the same length as CG_LOGIN's PTID. The AccountName length
		/// comes from LG_SIG_LEN, which also feeds the descriptor count at index 2.
		/// </summary>
		public GSPKG_ENTERGAME_REQ()
		{
			id = static_id;
			m_PTID = new byte[21];
			m_AccountName = new byte[LG_SIG_LEN];
		}
		/// <summary>
		/// Twelve entries mixing widths of 1, 2, 4 and 8 bytes. SessionID is the only 2-byte
		/// eUShort member of this class. AccountInfo and MarketInfo are nested messages with size
		/// and count 0.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[12];
			mis[0].name = "PTID";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 21;
			mis[1].name = "DigitID";
			mis[1].type = MemberInfo.MIType.eUInt64;
			mis[1].size = 8;
			mis[1].count = 0;
			mis[2].name = "AccountName";
			mis[2].type = MemberInfo.MIType.eByte;
			mis[2].size = 1;
			mis[2].count = LG_SIG_LEN;
			mis[3].name = "RoleId";
			mis[3].type = MemberInfo.MIType.eUInt64;
			mis[3].size = 8;
			mis[3].count = 0;
			mis[4].name = "Flags";
			mis[4].type = MemberInfo.MIType.eUInt;
			mis[4].size = 4;
			mis[4].count = 0;
			mis[5].name = "GmLevel";
			mis[5].type = MemberInfo.MIType.eByte;
			mis[5].size = 1;
			mis[5].count = 0;
			mis[6].name = "SessionID";
			mis[6].type = MemberInfo.MIType.eUShort;
			mis[6].size = 2;
			mis[6].count = 0;
			mis[7].name = "SceneId";
			mis[7].type = MemberInfo.MIType.eUInt;
			mis[7].size = 4;
			mis[7].count = 0;
			mis[8].name = "EnterType";
			mis[8].type = MemberInfo.MIType.eByte;
			mis[8].size = 1;
			mis[8].count = 0;
			mis[9].name = "GateSvrID";
			mis[9].type = MemberInfo.MIType.eUInt;
			mis[9].size = 4;
			mis[9].count = 0;
			mis[MAX_GUERILLA_IN_LEVEL].name = "AccountInfo";
			mis[MAX_GUERILLA_IN_LEVEL].type = MemberInfo.MIType.eMessage;
			mis[MAX_GUERILLA_IN_LEVEL].size = 0;
			mis[MAX_GUERILLA_IN_LEVEL].count = 0;
			mis[11].name = "MarketInfo";
			mis[11].type = MemberInfo.MIType.eMessage;
			mis[11].size = 0;
			mis[11].count = 0;
			return mis;
		}
		/// <summary>
		/// GetMemberValue answers indices 0 through 11, returning m_AccountInfo at 10 and
		/// m_MarketInfo at 11. Every other index gives a boxed 0.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_PTID;
			case 1:
				return m_DigitID;
			case 2:
				return m_AccountName;
			case 3:
				return m_RoleId;
			case 4:
				return m_Flags;
			case 5:
				return m_GmLevel;
			case 6:
				return m_SessionID;
			case 7:
				return m_SceneId;
			case 8:
				return m_EnterType;
			case 9:
				return m_GateSvrID;
			case 10:
				return m_AccountInfo;
			case 11:
				return m_MarketInfo;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GSPKG_ENTERGAME_ACK : CMessage
	{
		/// <summary>
		/// Id 1212, one above GSPKG_ENTERGAME_REQ's 1211. ErrCode is signed and Flags unsigned, 4
		/// bytes each.
		/// </summary>
		public static ushort static_id = 1212;
		public int m_ErrCode;
		public uint m_Flags;
		public GSPKG_ENTERGAME_ACK()
		{
			id = static_id;
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[2];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "Flags";
			mis[1].type = MemberInfo.MIType.eUInt;
			mis[1].size = 4;
			mis[1].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			case 1:
				return m_Flags;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GSPKG_LEAVEGAME_REQ : CMessage
	{
		/// <summary>
		/// Id 1221. The only field is a single-byte Type.
		/// </summary>
		public static ushort static_id = 1221;
		public byte m_Type;
		public GSPKG_LEAVEGAME_REQ()
		{
			id = static_id;
		}
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[1];
			mis[0].name = "Type";
			mis[0].type = MemberInfo.MIType.eByte;
			mis[0].size = 1;
			mis[0].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Type;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public class GSPKG_LEAVEGAME_ACK : CMessage
	{
		public static ushort static_id = 1222;
		public int m_ErrCode;
		public byte m_Type;
		public GSPKG_LEAVEGAME_ACK()
		{
			id = static_id;
		}
		/// <summary>
		/// ErrCode (4 bytes) comes first and Type (1 byte) second, the same layout as GC_LOGOUT but
		/// under id 1222.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] mis = new MemberInfo[2];
			mis[0].name = "ErrCode";
			mis[0].type = MemberInfo.MIType.eInt;
			mis[0].size = 4;
			mis[0].count = 0;
			mis[1].name = "Type";
			mis[1].type = MemberInfo.MIType.eByte;
			mis[1].size = 1;
			mis[1].count = 0;
			return mis;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_ErrCode;
			case 1:
				return m_Type;
			default:
				return 0;
			}
		}
	}
	//远程方法定义
	public partial class GSPKG_SWITCHSCENE_REQ : CMessage
	{
		/// <summary>
		/// Id 1247, copied into the inherited id by the constructor. The two uint fields are plain
		/// public fields with no descriptor in this declaration.
		/// </summary>
		public static ushort static_id = 1247;
		public uint m_SceneTemplateID;
		public uint m_SceneID;
		public GSPKG_SWITCHSCENE_REQ()
		{
			id = static_id;
		}
	}
}
