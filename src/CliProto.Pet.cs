/*
 * Defines pet, server-time, self-property and nearby-role messages as classes derived from
 * CMessage. Each class pairs a static message id with a sequential field list packed to one byte.
 * Every top-level message copies its static_id into the inherited id in its constructor. The
 * element types SClientBuffInfo, SOtherInfo and SOtherInfoWithPos set no id and are used here as
 * fields or array elements of other messages. GetDesc returns a descriptor of name, type tag, byte
 * size and element count for each field, and GetMemberValue returns the value at the same index,
 * so entry i and case i must always describe the same field. Fixed arrays keep their full declared
 * length whatever count field is sent beside them.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public partial class CliProto
{
  /// <summary>
  /// Fixed layout: 8 + 4 + 60 x 8 = 492 bytes, whatever m_OtherCount says.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_PET_GET_EXP_RPT : CMessage
  {
    /// <summary>
    /// The constructor reads this each time it runs and copies it into the inherited id. Because it
    /// is a public mutable static, instances built after a change carry the new value, while
    /// earlier instances keep the old one.
    /// </summary>
    public static ushort static_id = 2310;	// 静态ID

    /// <summary>
    /// Of the fields declared here, this takes bytes 0 to 7. m_OtherCount follows at offset 8 and
    /// the array at offset 12, since Pack = 1 leaves no gaps.
    /// </summary>
    public  UInt64 m_OwnerDBID;
    /// <summary>
    /// A signed int sent as it is. Nothing in this class limits it to the 60 array slots or matches
    /// it to how many slots are filled, so whoever fills m_OtherDBID must set it separately.
    /// </summary>
    public int m_OtherCount;
    /// <summary>
    /// SizeConst of 60, the constructor array and the descriptor count must stay equal. Changing
    /// one alone breaks the layout.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
    public UInt64[] m_OtherDBID;

    public CS_PET_GET_EXP_RPT()
    {
        // All 60 slots are always present. Unused ones stay 0.
        m_OtherDBID = new UInt64[60];    // 60
        // Without this assignment the instance would not carry 2310 in its id.
        id = static_id;
    }


    /// <summary>
    /// Builds a new descriptor array on every call, so a caller can change the returned entries
    /// without affecting later calls. Entries are filled in place, which relies on MemberInfo being
    /// a value type; a fresh array of a reference type would hold nulls here.
    /// </summary>
    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[3]; 
      members[0].name = "OwnerDBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      // Count 0 marks a single value rather than an array, the same convention as every scalar
      // entry in this file.
      members[0].count = 0 ;
      members[1].name = "OtherCount";
      members[1].type = (byte)MemberInfo.MIType.eInt ;
      members[1].size = 4;
      members[1].count = 0 ;
      members[2].name = "OtherDBID";
      members[2].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[2].size = 8;
      // Count 60 marks this as a 60-element UInt64 array.
      members[2].count = 60 ;
      return members;
    }
    
    /// <summary>
    /// Returns the field whose descriptor entry has index idx, as an object. Value fields come back
    /// as boxed copies, while array and message fields come back as the references this instance
    /// holds.
    /// </summary>
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_OwnerDBID ;
          case 1:
          return this.m_OtherCount ;
          case 2:
          // Returns the array this instance holds, not a copy, so writes through the result change
          // m_OtherDBID itself.
          return this.m_OtherDBID ;
        }
        // Any index outside 0 to 2, negative ones included, yields a boxed int 0 instead of an
        // exception. By value alone a caller cannot tell this apart from a real m_OtherCount of 0.
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_PET_GET_EXP_ACK : CMessage
  {
    /// <summary>
    /// The acknowledgement id 2336 is not next to its report id 2310.
    /// </summary>
    public static ushort static_id = 2336;	// 静态ID

    /// <summary>
    /// The only body field: 8 bytes, matched by the single eUInt64 entry in GetDesc.
    /// </summary>
    public  UInt64 m_OwnerDBID;

    public SC_PET_GET_EXP_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "OwnerDBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_OwnerDBID ;
        }
        // As in every class here, an unknown index returns a boxed int 0 even though the only real
        // field is a UInt64. A caller that unboxes the result directly as ulong gets an
        // InvalidCastException on that path.
        return 0;
      }
  }
  /// <summary>
  /// 8-byte DBID plus 4-byte Level gives 12 bytes.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_PET_LEVEL_NTF : CMessage
  {
    public static ushort static_id = 2311;	// 静态ID

    /// <summary>
    /// An 8-byte id at offset 0 of the declared fields, with m_Level following at offset 8.
    /// </summary>
    public  UInt64 m_DBID;
    /// <summary>
    /// Signed, so the descriptor tags it eInt with size 4.
    /// </summary>
    public int m_Level;

    public SC_PET_LEVEL_NTF()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "DBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "Level";
      members[1].type = (byte)MemberInfo.MIType.eInt ;
      members[1].size = 4;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_DBID ;
          case 1:
          return this.m_Level ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_PET_UP_REQ : CMessage
  {
    /// <summary>
    /// The class SC_PET_UP_ACK below uses the next id, 2313.
    /// </summary>
    public static ushort static_id = 2312;	// 静态ID

    /// <summary>
    /// Two 8-byte ids make a 16-byte body. Descriptor entries 0 and 1 follow this declaration
    /// order.
    /// </summary>
    public  UInt64 m_OwnerDBID;
    public  UInt64 m_OtherDBID;


    public CS_PET_UP_REQ()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "OwnerDBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "OtherDBID";
      members[1].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[1].size = 8;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_OwnerDBID ;
          case 1:
          return this.m_OtherDBID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_PET_UP_ACK : CMessage
  {
    /// <summary>
    /// 8 + 4 + 1 = 13 bytes. Without packing, m_Ok would not sit directly after m_Up.
    /// </summary>
    public static ushort static_id = 2313;	// 静态ID

    /// <summary>
    /// Offsets among the declared fields: m_DBID at 0, m_Up at 8, m_Ok at 12.
    /// </summary>
    public  UInt64 m_DBID;
    /// <summary>
    /// A signed int. Negative values pass through unchanged, because no code here checks the range.
    /// </summary>
    public int m_Up;
    /// <summary>
    /// Holds 0 to 255. GetMemberValue returns it boxed as byte, so a caller expecting int or bool
    /// must convert it instead of unboxing to that type.
    /// </summary>
    public  byte m_Ok;

    public SC_PET_UP_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[3]; 
      members[0].name = "DBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "Up";
      members[1].type = (byte)MemberInfo.MIType.eInt ;
      members[1].size = 4;
      members[1].count = 0 ;
      // A one-byte field is tagged eByte with size 1. Both must change together if the field
      // widens.
      members[2].name = "Ok";
      members[2].type = (byte)MemberInfo.MIType.eByte ;
      members[2].size = 1;
      members[2].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_DBID ;
          case 1:
          return this.m_Up ;
          case 2:
          return this.m_Ok ;
        }
        return 0;
      }
  }
  /// <summary>
  /// Three ints are followed by a UInt64, for 12 + 8 = 20 bytes with no alignment gap because of
  /// Pack = 1.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_SET_BATTLE_PET_REQ : CMessage
  {
    /// <summary>
    /// Id 2302 is lower than the ids of the pet messages declared above it. Ids in this file do not
    /// follow declaration order, so identify a message by its static_id, not by its position.
    /// </summary>
    public static ushort static_id = 2302;	// 静态ID

    /// <summary>
    /// With the two ints below, the three ints sit at offsets 0, 4 and 8, which puts m_PetUID at
    /// offset 12.
    /// </summary>
    public  int m_BookType;
    public  int m_DeckID;
    public int m_BattlePos;
    public  UInt64 m_PetUID;

    public CS_SET_BATTLE_PET_REQ()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      // Four entries in field order; indices 0 to 3 here match cases 0 to 3 in GetMemberValue.
      MemberInfo[] members = new MemberInfo[4]; 
      members[0].name = "BookType";
      members[0].type = (byte)MemberInfo.MIType.eInt ;
      members[0].size = 4;
      members[0].count = 0 ;
      members[1].name = "DeckID";
      members[1].type = (byte)MemberInfo.MIType.eInt ;
      members[1].size = 4;
      members[1].count = 0 ;
      members[2].name = "BattlePos";
      members[2].type = (byte)MemberInfo.MIType.eInt ;
      members[2].size = 4;
      members[2].count = 0 ;
      members[3].name = "PetUID";
      members[3].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[3].size = 8;
      members[3].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_BookType ;
          case 1:
          return this.m_DeckID ;
          case 2:
          return this.m_BattlePos ;
          case 3:
          return this.m_PetUID ;
        }
        return 0;
      }
  }
  /// <summary>
  /// Named CS_..._NTF and sent with id 2305. The suffix does not follow the REQ/ACK pattern used
  /// elsewhere.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_SET_PET_DECK_ACTIVITY_NTF : CMessage
  {
    public static ushort static_id = 2305;	// 静态ID

    /// <summary>
    /// Two 4-byte ints, 8 bytes in all, tagged eInt in entries 0 and 1.
    /// </summary>
    public  int m_BookType;
    public int m_ID;

    public CS_SET_PET_DECK_ACTIVITY_NTF()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "BookType";
      members[0].type = (byte)MemberInfo.MIType.eInt ;
      members[0].size = 4;
      members[0].count = 0 ;
      members[1].name = "ID";
      members[1].type = (byte)MemberInfo.MIType.eInt ;
      members[1].size = 4;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_BookType ;
          case 1:
          return this.m_ID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_PET_MERGE_REQ : CMessage
  {
    public static ushort static_id = 2314;	// 静态ID

    /// <summary>
    /// Same two fields, types and 16-byte layout as CS_PET_UP_REQ. Only the static id, 2314 instead
    /// of 2312, tells the two messages apart.
    /// </summary>
    public  UInt64 m_OwnerDBID;
    public  UInt64 m_OtherDBID;

    public CS_PET_MERGE_REQ()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "OwnerDBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "OtherDBID";
      members[1].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[1].size = 8;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_OwnerDBID ;
          case 1:
          return this.m_OtherDBID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_PET_ADD_NTF : CMessage
  {
    public static ushort static_id = 2315;	// 静态ID

    /// <summary>
    /// The whole body is this one 4-byte signed int.
    /// </summary>
    public  int m_TemplateID;

    public SC_PET_ADD_NTF()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "TemplateID";
      members[0].type = (byte)MemberInfo.MIType.eInt ;
      members[0].size = 4;
      members[0].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_TemplateID ;
        }
        return 0;
      }
  }
  /// <summary>
  /// 8 + 4 + 4 = 16 bytes.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_PET_USE_EXP_RPT : CMessage
  {
    /// <summary>
    /// Id 2351 stands apart from the 2310 to 2315 range of the nearby pet messages. Each id is a
    /// literal, and none is derived from another.
    /// </summary>
    public static ushort static_id = 2351;	// 静态ID

    public  UInt64 m_OwnerDBID;
    /// <summary>
    /// m_TID sits at offset 8 and m_Count at offset 12. Both are signed, and no code here rejects a
    /// count of 0 or less.
    /// </summary>
    public  int m_TID;
    public int m_Count;

    public CS_PET_USE_EXP_RPT()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[3]; 
      members[0].name = "OwnerDBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "TID";
      members[1].type = (byte)MemberInfo.MIType.eInt ;
      members[1].size = 4;
      members[1].count = 0 ;
      members[2].name = "Count";
      members[2].type = (byte)MemberInfo.MIType.eInt ;
      members[2].size = 4;
      members[2].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_OwnerDBID ;
          case 1:
          return this.m_TID ;
          case 2:
          return this.m_Count ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_PET_BR_REQ : CMessage
  {
    public static ushort static_id = 2352;	// 静态ID

    /// <summary>
    /// A single 8-byte id, so the body is 8 bytes, sent under 2352. SC_PET_BR_ACK uses the next id,
    /// 2353.
    /// </summary>
    public  UInt64 m_DBID;

    public CS_PET_BR_REQ()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "DBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_DBID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_PET_BR_ACK : CMessage
  {
    /// <summary>
    /// Error comes before DBID on the wire. The descriptor and the switch keep that same order.
    /// </summary>
    public static ushort static_id = 2353;	// 静态ID

    /// <summary>
    /// Declared first, so it takes offsets 0 to 3 and m_DBID starts at offset 4. Pack = 1 keeps the
    /// 8-byte id at that unaligned offset instead of moving it to 8, giving a 12-byte body.
    /// </summary>
    public  int m_Error;
    public  UInt64 m_DBID;

    public SC_PET_BR_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "Error";
      members[0].type = (byte)MemberInfo.MIType.eInt ;
      members[0].size = 4;
      members[0].count = 0 ;
      members[1].name = "DBID";
      members[1].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[1].size = 8;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_Error ;
          case 1:
          return this.m_DBID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_PET_UP2_REQ : CMessage
  {
    public static ushort static_id = 2360;	// 静态ID

    /// <summary>
    /// The same single-id 8-byte body as CS_PET_BR_REQ, sent under id 2360.
    /// </summary>
    public  UInt64 m_DBID;

    public CS_PET_UP2_REQ()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "DBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_DBID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_PET_UP2_ACK : CMessage
  {
    public static ushort static_id = 2361;	// 静态ID

    /// <summary>
    /// The same Error-then-DBID 12-byte layout as SC_PET_BR_ACK, sent under id 2361.
    /// </summary>
    public  int m_Error;
    public  UInt64 m_DBID;

    public SC_PET_UP2_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "Error";
      members[0].type = (byte)MemberInfo.MIType.eInt ;
      members[0].size = 4;
      members[0].count = 0 ;
      members[1].name = "DBID";
      members[1].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[1].size = 8;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_Error ;
          case 1:
          return this.m_DBID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_PET_LEARN_SKILL_REQ : CMessage
  {
    public static ushort static_id = 2362;	// 静态ID

    /// <summary>
    /// An 8-byte pet id followed by a 4-byte skill id, 12 bytes in all.
    /// </summary>
    public  UInt64 m_PetDBID;
    public  int m_SkillID;

    public CS_PET_LEARN_SKILL_REQ()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "PetDBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "SkillID";
      members[1].type = (byte)MemberInfo.MIType.eInt ;
      members[1].size = 4;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_PetDBID ;
          case 1:
          return this.m_SkillID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_PET_LEARN_SKILL_ACK : CMessage
  {
    /// <summary>
    /// m_Result is unsigned, so its descriptor entry uses eUInt, while the skill ids use eInt.
    /// </summary>
    public static ushort static_id = 2363;	// 静态ID

    /// <summary>
    /// Offsets: m_PetDBID at 0, m_Result at 8, m_NewSkillID at 12, m_RemoveSkillID at 16, for 20
    /// bytes.
    /// </summary>
    public  UInt64 m_PetDBID;
    public  UInt32 m_Result;
    public  int m_NewSkillID;
    public int m_RemoveSkillID;

    public SC_PET_LEARN_SKILL_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[4]; 
      members[0].name = "PetDBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "Result";
      members[1].type = (byte)MemberInfo.MIType.eUInt ;
      members[1].size = 4;
      members[1].count = 0 ;
      members[2].name = "NewSkillID";
      members[2].type = (byte)MemberInfo.MIType.eInt ;
      members[2].size = 4;
      members[2].count = 0 ;
      members[3].name = "RemoveSkillID";
      members[3].type = (byte)MemberInfo.MIType.eInt ;
      members[3].size = 4;
      members[3].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_PetDBID ;
          case 1:
          // Boxed as uint. Unboxing the result as int would throw, so read it back with the
          // field's own type.
          return this.m_Result ;
          case 2:
          return this.m_NewSkillID ;
          case 3:
          return this.m_RemoveSkillID ;
        }
        return 0;
      }
  }
  /// <summary>
  /// A message with no body: only the header and id are sent. This class overrides neither GetDesc
  /// nor GetMemberValue.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_GET_SERVER_TIME_REQ : CMessage
  {
    public static ushort static_id = 2364;	// 静态ID


    public SC_GET_SERVER_TIME_REQ()
    {

        id = static_id;
    }


  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_GET_SERVER_TIME_ACK : CMessage
  {
    /// <summary>
    /// 8-byte time plus 2-byte zone gives 10 bytes.
    /// </summary>
    public static ushort static_id = 2365;	// 静态ID

    /// <summary>
    /// An 8-byte unsigned value at offset 0. The descriptor records no unit, and this class passes
    /// the value through untouched.
    /// </summary>
    public  UInt64 m_ServerTime;
    /// <summary>
    /// Signed 16-bit, range -32768 to 32767, at offset 8.
    /// </summary>
    public  Int16 m_ServermTimeZone;

    public SC_GET_SERVER_TIME_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "ServerTime";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      // The wire name keeps the spelling "ServermTimeZone". Renaming it changes the descriptor
      // name.
      members[1].name = "ServermTimeZone";
      // Int16 maps to eShort with size 2.
      members[1].type = (byte)MemberInfo.MIType.eShort ;
      members[1].size = 2;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_ServerTime ;
          case 1:
          // Boxed as short. Cast it back with (short), because unboxing directly to int throws.
          return this.m_ServermTimeZone ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_PET_ITEMUP_REQ : CMessage
  {
    public static ushort static_id = 2366;	// 静态ID

    /// <summary>
    /// Two 8-byte ids, 16 bytes, in the order PetUUID then ItemUUID, matching descriptor entries 0
    /// and 1.
    /// </summary>
    public  UInt64 m_PetUUID;
    public  UInt64 m_ItemUUID;

    public CS_PET_ITEMUP_REQ()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "PetUUID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "ItemUUID";
      members[1].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[1].size = 8;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_PetUUID ;
          case 1:
          return this.m_ItemUUID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_PET_ITEMUP_ACK : CMessage
  {
    public static ushort static_id = 2367;	// 静态ID

    /// <summary>
    /// The same fields and order as CS_PET_ITEMUP_REQ, sent under id 2367 instead of 2366.
    /// </summary>
    public  UInt64 m_PetUUID;
    public  UInt64 m_ItemUUID;

    public SC_PET_ITEMUP_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "PetUUID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "ItemUUID";
      members[1].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[1].size = 8;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_PetUUID ;
          case 1:
          return this.m_ItemUUID ;
        }
        return 0;
      }
  }
  /// <summary>
  /// An element type with no static id. It sets no id, being serialized only inside arrays of other
  /// messages, such as m_Buffs.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SClientBuffInfo : CMessage
  {

    /// <summary>
    /// Tagged eUInt to match its unsigned type, as m_Result is in SC_PET_LEARN_SKILL_ACK.
    /// </summary>
    public  UInt32 m_TemplateID;
    /// <summary>
    /// 4-byte template id plus 1-byte layer gives 5 bytes per element.
    /// </summary>
    public  byte m_Layer;

    /// <summary>
    /// Leaves id unset, unlike the top-level messages, because this type has no static_id to copy.
    /// </summary>
    public SClientBuffInfo()
    {
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "TemplateID";
      members[0].type = (byte)MemberInfo.MIType.eUInt ;
      members[0].size = 4;
      members[0].count = 0 ;
      members[1].name = "Layer";
      members[1].type = (byte)MemberInfo.MIType.eByte ;
      members[1].size = 1;
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_TemplateID ;
          case 1:
          return this.m_Layer ;
        }
        return 0;
      }
  }
  /// <summary>
  /// Holds fixed arrays of 256 buff entries and 81 property slots. The counts m_BuffCount and
  /// m_ProCount are separate fields, and the arrays always keep their full length.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_SELF_CUR_PRO_NTF : CMessage
  {
    public static ushort static_id = 2398;	// 静态ID

    /// <summary>
    /// The declared fields start with this 1-byte tag at offset 0. m_TypeData follows at offset 1
    /// and m_BuffCount at offset 9, both unaligned under Pack = 1.
    /// </summary>
    public  byte m_ProType;
    public  UInt64 m_TypeData;
    /// <summary>
    /// A UInt16 can hold up to 65535, while m_Buffs has 256 slots. No code here keeps the count
    /// within the array.
    /// </summary>
    public  UInt16 m_BuffCount;
    /// <summary>
    /// 256 must match the constructor allocation and descriptor entry 3.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public SClientBuffInfo[] m_Buffs;
    /// <summary>
    /// A byte, 0 to 255, sent beside arrays of 81 slots. As with m_BuffCount, no code here bounds
    /// it.
    /// </summary>
    public byte m_ProCount;
    /// <summary>
    /// m_PropertyEnum and m_PropertyData both have 81 slots. Keep the two equal to each other and
    /// to their descriptor counts.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 81)]
    public byte[] m_PropertyEnum;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 81)]
    public Int32[] m_PropertyData;

    public CS_SELF_CUR_PRO_NTF()
    {
        // Only the array is created here. Its 256 elements are null references until they are
        // assigned.
        m_Buffs = new SClientBuffInfo[256];    // 256
        // New byte and Int32 arrays are zero-filled, so property slots that are never written read
        // as 0.
        m_PropertyEnum = new byte[81];    // 81
        // 81 ints take 324 bytes. Together with the 81 enum bytes that makes 405 bytes of property
        // data.
        m_PropertyData = new Int32[81];    // 81
        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      // Seven entries; indices 0 to 6 line up one for one with the cases in GetMemberValue.
      MemberInfo[] members = new MemberInfo[7]; 
      members[0].name = "ProType";
      members[0].type = (byte)MemberInfo.MIType.eByte ;
      members[0].size = 1;
      members[0].count = 0 ;
      members[1].name = "TypeData";
      members[1].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[1].size = 8;
      members[1].count = 0 ;
      members[2].name = "BuffCount";
      members[2].type = (byte)MemberInfo.MIType.eUShort ;
      members[2].size = 2;
      members[2].count = 0 ;
      members[3].name = "Buffs";
      // A message array reports size 0 and count 256. Each element describes itself through its
      // own GetDesc.
      members[3].type = (byte)MemberInfo.MIType.eMessage ;
      members[3].size = 0;
      members[3].count = 256 ;
      members[4].name = "ProCount";
      members[4].type = (byte)MemberInfo.MIType.eByte ;
      members[4].size = 1;
      members[4].count = 0 ;
      members[5].name = "PropertyEnum";
      members[5].type = (byte)MemberInfo.MIType.eByte ;
      members[5].size = 1;
      members[5].count = 81 ;
      members[6].name = "PropertyData";
      members[6].type = (byte)MemberInfo.MIType.eInt ;
      members[6].size = 4;
      members[6].count = 81 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_ProType ;
          case 1:
          return this.m_TypeData ;
          case 2:
          return this.m_BuffCount ;
          case 3:
          // Returns the array itself. Entries never assigned are still null, so code that walks
          // all 256 slots must handle null elements.
          return this.m_Buffs ;
          case 4:
          return this.m_ProCount ;
          case 5:
          return this.m_PropertyEnum ;
          case 6:
          return this.m_PropertyData ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_SELF_CUR_PRO_CAL_RESULT_ACK : CMessage
  {
    /// <summary>
    /// 2399 directly follows the 2398 of CS_SELF_CUR_PRO_NTF.
    /// </summary>
    public static ushort static_id = 2399;	// 静态ID

    /// <summary>
    /// A single-byte body; the descriptor tags it eByte with size 1.
    /// </summary>
    public  byte m_Result;

    public SC_SELF_CUR_PRO_CAL_RESULT_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "Result";
      members[0].type = (byte)MemberInfo.MIType.eByte ;
      members[0].size = 1;
      members[0].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_Result ;
        }
        return 0;
      }
  }
  /// <summary>
  /// An element type with no id, used inside SC_OTHER_UPDATE and SOtherInfoWithPos.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SOtherInfo : CMessage
  {

    /// <summary>
    /// An 8-byte object id, descriptor entry 0; the nested RoleInfo follows as entry 1.
    /// </summary>
    public  UInt64 m_ObjID;
    /// <summary>
    /// Created here so the nested message is never null when it is serialized.
    /// </summary>
    public HeaderProto.SRoleInfoWithEquip m_RoleInfo  = new HeaderProto.SRoleInfoWithEquip();

    public SOtherInfo()
    {
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "ObjID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "RoleInfo";
      members[1].type = (byte)MemberInfo.MIType.eMessage ;
      members[1].size = 0;
      // Size 0 and count 0 mark a single nested message rather than an array, unlike count 256 for
      // m_Buffs.
      members[1].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_ObjID ;
          case 1:
          return this.m_RoleInfo ;
        }
        return 0;
      }
  }
  /// <summary>
  /// The descriptor lists RoleInfo and Pos first, then the remaining fields in declaration order.
  /// The switch in GetMemberValue follows that descriptor order, not the field order, so change
  /// both together.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SOtherInfoWithPos : CMessage
  {

    /// <summary>
    /// The first declared field, but the descriptor lists it third, at index 2, after the two
    /// nested messages.
    /// </summary>
    public  byte m_Disappear;
    public  int m_VipLevel;
    public  int m_MilitaryLevel;
    public  byte m_WithHat;
    public  byte m_WithAvatar;
    /// <summary>
    /// An 8-byte guild id at descriptor index 7; m_GuildName follows at index 8.
    /// </summary>
    public  UInt64 m_GuildDBID;
    /// <summary>
    /// The length comes from MAX_PACKAGE_INFO_COUNT. The constructor allocation and descriptor
    /// entry 8 use the same constant, so they stay in step.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PACKAGE_INFO_COUNT)]
    public byte[] m_GuildName;
    /// <summary>
    /// Built by its initializer, so this nested SOtherInfo, and the SRoleInfoWithEquip inside it,
    /// exist as soon as the outer object is constructed.
    /// </summary>
    public  CliProto.SOtherInfo m_RoleInfo  = new CliProto.SOtherInfo();
    /// <summary>
    /// Also created at construction, so case 1 of GetMemberValue returns an object, not null, for a
    /// new instance.
    /// </summary>
    public  HeaderProto.SPosInfo m_Pos  = new HeaderProto.SPosInfo();

    public SOtherInfoWithPos()
    {
        // The name buffer always has the full fixed length. Shorter names leave the remaining
        // bytes 0.
        m_GuildName = new byte[MAX_PACKAGE_INFO_COUNT];    // MAX_PACKAGE_INFO_COUNT
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[9]; 
      // Index 0 is RoleInfo, even though the field is declared after GuildName.
      members[0].name = "RoleInfo";
      members[0].type = (byte)MemberInfo.MIType.eMessage ;
      members[0].size = 0;
      members[0].count = 0 ;
      members[1].name = "Pos";
      members[1].type = (byte)MemberInfo.MIType.eMessage ;
      members[1].size = 0;
      members[1].count = 0 ;
      members[2].name = "Disappear";
      members[2].type = (byte)MemberInfo.MIType.eByte ;
      members[2].size = 1;
      members[2].count = 0 ;
      members[3].name = "VipLevel";
      members[3].type = (byte)MemberInfo.MIType.eInt ;
      members[3].size = 4;
      members[3].count = 0 ;
      members[4].name = "MilitaryLevel";
      members[4].type = (byte)MemberInfo.MIType.eInt ;
      members[4].size = 4;
      members[4].count = 0 ;
      members[5].name = "WithHat";
      members[5].type = (byte)MemberInfo.MIType.eByte ;
      members[5].size = 1;
      members[5].count = 0 ;
      members[6].name = "WithAvatar";
      members[6].type = (byte)MemberInfo.MIType.eByte ;
      members[6].size = 1;
      members[6].count = 0 ;
      members[7].name = "GuildDBID";
      members[7].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[7].size = 8;
      members[7].count = 0 ;
      members[8].name = "GuildName";
      members[8].type = (byte)MemberInfo.MIType.eByte ;
      members[8].size = 1;
      // The same constant as SizeConst. Attribute arguments must be compile-time constants, so
      // MAX_PACKAGE_INFO_COUNT has one fixed value across all three uses.
      members[8].count = MAX_PACKAGE_INFO_COUNT ;
      return members;
    }
    
    /// <summary>
    /// The cases follow the order of GetDesc, so case 2 returns m_Disappear even though it is the
    /// first declared field.
    /// </summary>
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          // Cases 0 and 1 return the nested RoleInfo and Pos, matching descriptor entries 0 and 1.
          case 0:
          return this.m_RoleInfo ;
          case 1:
          return this.m_Pos ;
          case 2:
          return this.m_Disappear ;
          case 3:
          return this.m_VipLevel ;
          case 4:
          return this.m_MilitaryLevel ;
          case 5:
          return this.m_WithHat ;
          case 6:
          return this.m_WithAvatar ;
          case 7:
          return this.m_GuildDBID ;
          case 8:
          return this.m_GuildName ;
        }
        // Indices past 8 or below 0 return a boxed int 0.
        return 0;
      }
  }
  /// <summary>
  /// Up to 50 entries per message. m_Count is sent alongside them, but all 50 slots are part of the
  /// layout.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_OTHER_APPEAR : CMessage
  {
    /// <summary>
    /// 2400; SC_OTHER_UPDATE below uses 2401.
    /// </summary>
    public static ushort static_id = 2400;	// 静态ID

    /// <summary>
    /// A UInt16 can reach 65535 while the array has 50 slots. No code here keeps it at or below 50
    /// or matches it to the non-null entries.
    /// </summary>
    public  UInt16 m_Count;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
    public SOtherInfoWithPos[] m_RoleInfo;

    public SC_OTHER_APPEAR()
    {
        // The 50 elements start as null references, because only the array is allocated.
        m_RoleInfo = new SOtherInfoWithPos[50];    // 50
        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "Count";
      members[0].type = (byte)MemberInfo.MIType.eUShort ;
      members[0].size = 2;
      members[0].count = 0 ;
      members[1].name = "RoleInfo";
      members[1].type = (byte)MemberInfo.MIType.eMessage ;
      members[1].size = 0;
      // Count 50 must match SizeConst and the constructor allocation.
      members[1].count = 50 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_Count ;
          case 1:
          // Returns the array this instance holds. Slots never filled are null, while each filled
          // one has its own nested RoleInfo and Pos.
          return this.m_RoleInfo ;
        }
        return 0;
      }
  }
  /// <summary>
  /// Same shape as SC_OTHER_APPEAR, but its elements are SOtherInfo and carry no position or guild
  /// fields.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_OTHER_UPDATE : CMessage
  {
    public static ushort static_id = 2401;	// 静态ID

    /// <summary>
    /// The same count type and range as in SC_OTHER_APPEAR, beside a 50-slot array.
    /// </summary>
    public  UInt16 m_Count;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
    public SOtherInfo[] m_RoleInfo;

    public SC_OTHER_UPDATE()
    {
        // The elements start null, as in SC_OTHER_APPEAR.
        m_RoleInfo = new SOtherInfo[50];    // 50
        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "Count";
      members[0].type = (byte)MemberInfo.MIType.eUShort ;
      members[0].size = 2;
      members[0].count = 0 ;
      members[1].name = "RoleInfo";
      members[1].type = (byte)MemberInfo.MIType.eMessage ;
      members[1].size = 0;
      // Also 50, matching SizeConst and the constructor allocation; change all three together.
      members[1].count = 50 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_Count ;
          case 1:
          // Returns the 50-slot array itself, with null in every slot that was never assigned.
          return this.m_RoleInfo ;
        }
        return 0;
      }
  }
}
