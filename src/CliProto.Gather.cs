/*
 * Defines the gather, production and avatar-merge network messages as nested CMessage types inside
 * the CliProto partial class. Each type copies its shared static_id into the inherited id when it
 * is constructed, so the id a message carries depends on its type. GetDesc and GetMemberValue form
 * a matched pair: the descriptor at position i gives the name, type code, byte size and element
 * count of the field that GetMemberValue(i) returns, in field declaration order. Sequential layout
 * with Pack = 1 places those fields next to each other with no padding.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public partial class CliProto
{
    public partial class SC_GATHER_INFO_NTF : CMessage
    {
        /// <summary>
        /// Index 0 returns the count field and index 1 returns the gathers field. Any other index
        /// falls through to a boxed int 0, as it does in every type here.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch(idx)
            {
                case 0: return this.m_Count;
                case 1: return this.m_Gathers;
            }
            return 0;
        }  
    }
  /// <summary>
  /// With Pack = 1, m_ID and m_CT follow each other directly, 4 bytes each, for 8 bytes in total.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_GATHER_SINGLE_ENTER_NTF : CMessage
  {
    /// <summary>
    /// This field is public and writable. Assigning it a new value changes the id of instances
    /// constructed afterwards, but not of instances that already exist.
    /// </summary>
    public static ushort static_id = 2154;	// 静态ID

    public  int m_ID;
    public  int m_CT;

    public SC_GATHER_SINGLE_ENTER_NTF()
    {

        // id comes from the CMessage base. Copying static_id into it here is what gives each
        // instance the id of its message type.
        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      // The array length and entry order must match the field declaration order and the
      // GetMemberValue indices. Size is the field's byte width, 4 for int, and count is 0 for the
      // single-value fields in this file.
      MemberInfo[] members = new MemberInfo[2]; 
      members[0].name = "ID";
      members[0].type = (byte)MemberInfo.MIType.eInt ;
      members[0].size = 4;
      members[0].count = 0 ;
      members[1].name = "CT";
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
          return this.m_ID ;
          case 1:
          return this.m_CT ;
        }
        // An index above 1 returns a boxed int 0, which looks the same to a caller as an m_ID or
        // m_CT that holds 0.
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_GATHER_SINGLE_LEAVE_NTF : CMessage
  {
    public static ushort static_id = 2155;	// 静态ID

    public  int m_ID;

    public SC_GATHER_SINGLE_LEAVE_NTF()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      // There is one descriptor for the single 4-byte field, so only index 0 in GetMemberValue
      // returns real data.
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "ID";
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
          return this.m_ID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_GATHER_ITEM_MERGE_REQ : CMessage
  {
    public static ushort static_id = 2150;	// 静态ID

    public  int m_TID;

    public CS_GATHER_ITEM_MERGE_REQ()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "TID";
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
          return this.m_TID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_GATHER_ITEM_MERGE_ACK : CMessage
  {
    public static ushort static_id = 2152;	// 静态ID

    public  int m_TID;

    public SC_GATHER_ITEM_MERGE_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "TID";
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
          return this.m_TID ;
        }
        return 0;
      }
  }
  /// <summary>
  /// The packed layout is 8 + 4 + 5 × 8 = 52 bytes, with no padding between the 4-byte m_Count and
  /// the 8-byte array elements.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_ROLE_PROD_REQ : CMessage
  {
    public static ushort static_id = 2156;	// 静态ID

    public  UInt64 m_DBID;
    public int m_Count;
    /// <summary>
    /// ByValArray with SizeConst 5 marshals the array inline as exactly five UInt64 slots instead
    /// of as a reference.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public UInt64[] m_OtherDBID;

    public CS_ROLE_PROD_REQ()
    {
        // The allocated length matches SizeConst and the descriptor count of 5. Keep all three
        // equal when changing the array size.
        m_OtherDBID = new UInt64[5];    // 5
        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[3]; 
      members[0].name = "DBID";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "Count";
      members[1].type = (byte)MemberInfo.MIType.eInt ;
      members[1].size = 4;
      members[1].count = 0 ;
      members[2].name = "OtherDBID";
      members[2].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[2].size = 8;
      // Size is given per element, so a size of 8 with a count of 5 describes 40 bytes of array
      // data.
      members[2].count = 5 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_DBID ;
          case 1:
          return this.m_Count ;
          case 2:
          // This returns the array reference itself, so a caller that writes into it changes this
          // message.
          return this.m_OtherDBID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_ROLE_PROD_ACK : CMessage
  {
    public static ushort static_id = 2157;	// 静态ID

    /// <summary>
    /// The field is initialised at declaration, so GetMemberValue(0) returns a live SXITEMS instead
    /// of null unless the field is later reassigned.
    /// </summary>
    public HeaderProto.SXITEMS m_Items  = new HeaderProto.SXITEMS();

    public SC_ROLE_PROD_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "Items";
      // The eMessage type with size 0 and count 0 marks a nested message whose byte width is not
      // fixed in this descriptor.
      members[0].type = (byte)MemberInfo.MIType.eMessage ;
      members[0].size = 0;
      members[0].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_Items ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CS_ROLE_AVATAR_MERGE_REQ : CMessage
  {
    public static ushort static_id = 2182;	// 静态ID

    public  UInt64 m_DBID1;
    public  UInt64 m_DBID2;
    public  UInt64 m_BoxID;

    public CS_ROLE_AVATAR_MERGE_REQ()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      // There are three UInt64 descriptors, 8 bytes each, for a 24-byte packed message.
      MemberInfo[] members = new MemberInfo[3]; 
      members[0].name = "DBID1";
      members[0].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[0].size = 8;
      members[0].count = 0 ;
      members[1].name = "DBID2";
      members[1].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[1].size = 8;
      members[1].count = 0 ;
      members[2].name = "BoxID";
      members[2].type = (byte)MemberInfo.MIType.eUInt64 ;
      members[2].size = 8;
      members[2].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_DBID1 ;
          case 1:
          return this.m_DBID2 ;
          case 2:
          return this.m_BoxID ;
        }
        return 0;
      }
  }
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class SC_ROLE_AVATAR_MERGE_ACK : CMessage
  {
    public static ushort static_id = 2183;	// 静态ID

    /// <summary>
    /// As with the production acknowledgement, initialising the field here keeps index 0 from
    /// returning null.
    /// </summary>
    public HeaderProto.SXITEMS m_Items  = new HeaderProto.SXITEMS();

    public SC_ROLE_AVATAR_MERGE_ACK()
    {

        id = static_id;
    }


    public override  MemberInfo[] GetDesc()
    {
      MemberInfo[] members = new MemberInfo[1]; 
      members[0].name = "Items";
      members[0].type = (byte)MemberInfo.MIType.eMessage ;
      members[0].size = 0;
      members[0].count = 0 ;
      return members;
    }
    
    public override  object GetMemberValue(int idx)
    {
        switch(idx)
        {
          case 0:
          return this.m_Items ;
        }
        return 0;
      }
  }
}
