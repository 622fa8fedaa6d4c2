/*
 * Declares request and notify message classes, all nested in CliProto and derived from CMessage,
 * for team ready status and pet changes, solo apply, reply and result, box listing and buying, a
 * self check, town pets, season events, and team and guild banners. Most message classes copy
 * their static_id into the inherited id in the constructor, so a new instance already carries its
 * number. Most classes with fields pair GetDesc, which builds an ordered array of name, type, size
 * and count entries, with GetMemberValue, which returns the field at the same index. Keeping those
 * two in the same order is the main rule when adding or moving a field. Fixed-size arrays are
 * allocated in constructors, and their lengths must match the counts their descriptors declare.
 */
using System.Text;
using System.Collections.Generic;
using System;

public partial class CliProto
{
   public partial class SC_TEAM_FIRST_MEET_REWARD_NTF : CMessage
    {
        /// <summary>
        /// Index 0 yields the count and index 1 the rewards. Any other index falls through to a
        /// boxed int 0 instead of throwing, so asking for index 2 returns 0, not an error.
        /// </summary>
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Count;
                case 1: return m_Rewards;
            }
            return 0;
        }
    };
   /// <summary>
   /// Carries a role id and an int status. Its layout matches SC_TEAM_READYSTATUS_NTF field for
   /// field, so the two differ only in the id their constructors stamp: 4657 here and 4658 there.
   /// </summary>
   public class CS_TEAM_READYSTATUS_NTF : CMessage
    {
        /// <summary>
        /// This is public and mutable. The constructor copies whatever it holds at that moment into
        /// the inherited id, so changing it would retag every message built afterwards but not
        /// instances that already exist.
        /// </summary>
        public static ushort static_id = 4657;
        public CS_TEAM_READYSTATUS_NTF ()
        {
            id = static_id;
        }

        public UInt64 m_RoleID;
        public int m_Status;
        /// <summary>
        /// A new descriptor array is built on every call. Entry i names, types and sizes the field
        /// that GetMemberValue returns for index i. Reordering fields here without changing the
        /// switch the same way would pair names with the wrong values.
        /// </summary>
        public override MemberInfo[] GetDesc() {
            // Elements are modified in place through the array index. This works only when
            // MemberInfo is a value type, because an array of a reference type would start out
            // holding nulls and the first assignment would throw.
            MemberInfo[] vSequence = new MemberInfo[2];
            vSequence[0].name = "RoleID";
            vSequence[0].type = MemberInfo.MIType.eUInt64;
            vSequence[0].size = sizeof(UInt64);
            // A count of 0 marks a single scalar value. Non-zero counts appear only on
            // fixed-length arrays, such as the name buffers further down.
            vSequence[0].count = 0;
            vSequence[1].name = "Status";
            vSequence[1].type = MemberInfo.MIType.eInt;
            vSequence[1].size = sizeof(int);
            vSequence[1].count = 0;

            return vSequence;
        }
        /// <summary>
        /// Values come back boxed as object, so m_RoleID is a boxed UInt64 and m_Status a boxed
        /// int. Unboxing must name the exact type: casting index 0 to int throws
        /// InvalidCastException.
        /// </summary>
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_RoleID;
                case 1: return m_Status;
            }
            // The fallback is a boxed int even though index 0 holds a UInt64. A caller cannot tell
            // an out-of-range index apart from an int field whose value is 0.
            return 0;
        }
    };
   public class SC_TEAM_READYSTATUS_NTF : CMessage
    {
        public static ushort static_id = 4658;
        public SC_TEAM_READYSTATUS_NTF ()
        {
            id = static_id;
        }

        public UInt64 m_RoleID;
        public int m_Status;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[2];
            vSequence[0].name = "RoleID";
            vSequence[0].type = MemberInfo.MIType.eUInt64;
            vSequence[0].size = sizeof(UInt64);
            vSequence[0].count = 0;
            vSequence[1].name = "Status";
            vSequence[1].type = MemberInfo.MIType.eInt;
            vSequence[1].size = sizeof(int);
            vSequence[1].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_RoleID;
                case 1: return m_Status;
            }
            return 0;
        }
    };
   /// <summary>
   /// Carries no fields and overrides neither GetDesc nor GetMemberValue. The id 4659 alone conveys
   /// the event, and CMessage's own versions of those calls apply.
   /// </summary>
   public class SC_TEAM_DESTROY_NTF : CMessage
    {
        public static ushort static_id = 4659;
        public SC_TEAM_DESTROY_NTF ()
        {
            id = static_id;
        }
    };
   public class CS_TEAM_HIDE_NTF : CMessage
    {
        public static ushort static_id = 4660;
        public CS_TEAM_HIDE_NTF ()
        {
            id = static_id;
        }

        /// <summary>
        /// This is a single byte described as eByte with count 0, so it is a scalar. The role name
        /// buffers below also use eByte, but with a non-zero count.
        /// </summary>
        public byte m_IsHide;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "IsHide";
            vSequence[0].type = MemberInfo.MIType.eByte;
            vSequence[0].size = sizeof(byte);
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_IsHide;
            }
            return 0;
        }
    };
   public class CS_TEAM_CHANGE_PET_NTF : CMessage
    {
        public static ushort static_id = 4661;
        public CS_TEAM_CHANGE_PET_NTF ()
        {
            id = static_id;
        }

        /// <summary>
        /// Initialized at declaration, so index 0 of GetMemberValue returns an object rather than
        /// null on a fresh instance. The descriptor gives it size 0, as every eMessage entry in
        /// this file does, while scalar entries carry sizeof of their type.
        /// </summary>
        public HeaderProto.SBattlePetBook m_BPetDecks = new HeaderProto.SBattlePetBook();
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "BPetDecks";
            vSequence[0].type = MemberInfo.MIType.eMessage;
            vSequence[0].size = 0;
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_BPetDecks;
            }
            return 0;
        }
    };
   public class SC_TEAM_CHANGE_PET_NTF : CMessage
    {
        public static ushort static_id = 4662;
        public SC_TEAM_CHANGE_PET_NTF ()
        {
            id = static_id;
            // The length of 6 has to equal the count declared for Pets in GetDesc. Changing either
            // one alone leaves the descriptor disagreeing with the buffer it describes.
            m_Pets = new HeaderProto.SDBPET[6];
        }

        public UInt64 m_RoleID;
        public HeaderProto.SBattlePetBook m_BPetDecks = new HeaderProto.SBattlePetBook();
        /// <summary>
        /// This is an independent int. The constructor allocates m_Pets at six slots regardless of
        /// its value, and nothing here sets one from the other.
        /// </summary>
        public int m_PetCnt;
        public HeaderProto.SDBPET[] m_Pets;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[4];
            vSequence[0].name = "RoleID";
            vSequence[0].type = MemberInfo.MIType.eUInt64;
            vSequence[0].size = sizeof(UInt64);
            vSequence[0].count = 0;
            vSequence[1].name = "BPetDecks";
            vSequence[1].type = MemberInfo.MIType.eMessage;
            vSequence[1].size = 0;
            vSequence[1].count = 0;
            vSequence[2].name = "PetCnt";
            vSequence[2].type = MemberInfo.MIType.eInt;
            vSequence[2].size = sizeof(int);
            vSequence[2].count = 0;
            vSequence[3].name = "Pets";
            vSequence[3].type = MemberInfo.MIType.eMessage;
            vSequence[3].size = 0;
            vSequence[3].count = 6;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_RoleID;
                case 1: return m_BPetDecks;
                case 2: return m_PetCnt;
                case 3: return m_Pets;
            }
            return 0;
        }
    };
   /// <summary>
   /// Solo message ids start at 4700. Each class hard-codes its own number and nothing in these
   /// classes checks for collisions, so a new message in this group must be given an unused value
   /// by hand.
   /// </summary>
   public class CS_SOLO_APPLY_REQ : CMessage
    {
        public static ushort static_id = 4700;
        public CS_SOLO_APPLY_REQ ()
        {
            id = static_id;
        }

        public UInt64 m_RoleDBID;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "RoleDBID";
            vSequence[0].type = MemberInfo.MIType.eUInt64;
            vSequence[0].size = sizeof(UInt64);
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_RoleDBID;
            }
            return 0;
        }
    };
   public class SC_SOLO_APPLY_ACK : CMessage
    {
        public static ushort static_id = 4701;
        public SC_SOLO_APPLY_ACK ()
        {
            id = static_id;
        }

        /// <summary>
        /// This is a plain int code, and no class here interprets its values. Result comes before
        /// RoleDBID in declaration, in the descriptor and in the switch, so index 0 is the code and
        /// index 1 the role.
        /// </summary>
        public int m_Result;
        public UInt64 m_RoleDBID;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[2];
            vSequence[0].name = "Result";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "RoleDBID";
            vSequence[1].type = MemberInfo.MIType.eUInt64;
            vSequence[1].size = sizeof(UInt64);
            vSequence[1].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Result;
                case 1: return m_RoleDBID;
            }
            return 0;
        }
    };
   public class SC_SOLO_APPLY_NTF : CMessage
    {
        public static ushort static_id = 4702;
        public SC_SOLO_APPLY_NTF ()
        {
            id = static_id;
            // The name is a raw byte buffer of fixed length LG_SIG_LEN, matching the RoleName
            // count in GetDesc. No encoding is applied here, and bytes beyond a shorter name stay
            // zero as allocated.
            m_RoleName = new byte[LG_SIG_LEN];
        }

        public byte[] m_RoleName;
        public UInt64 m_RoleDBID;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[2];
            vSequence[0].name = "RoleName";
            vSequence[0].type = MemberInfo.MIType.eByte;
            vSequence[0].size = sizeof(byte);
            vSequence[0].count = LG_SIG_LEN;
            vSequence[1].name = "RoleDBID";
            vSequence[1].type = MemberInfo.MIType.eUInt64;
            vSequence[1].size = sizeof(UInt64);
            vSequence[1].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_RoleName;
                case 1: return m_RoleDBID;
            }
            return 0;
        }
    };
   public class CS_SOLO_REPLY_REQ : CMessage
    {
        public static ushort static_id = 4703;
        public CS_SOLO_REPLY_REQ ()
        {
            id = static_id;
        }

        /// <summary>
        /// Uses the same Result-then-RoleDBID layout as SC_SOLO_APPLY_ACK. Only the stamped id,
        /// 4703 versus 4701, separates the two.
        /// </summary>
        public int m_Result;
        public UInt64 m_RoleDBID;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[2];
            vSequence[0].name = "Result";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "RoleDBID";
            vSequence[1].type = MemberInfo.MIType.eUInt64;
            vSequence[1].size = sizeof(UInt64);
            vSequence[1].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Result;
                case 1: return m_RoleDBID;
            }
            return 0;
        }
    };
   public class SC_SOLO_REPLY_NTF : CMessage
    {
        public static ushort static_id = 4704;
        public SC_SOLO_REPLY_NTF ()
        {
            id = static_id;
            // The buffer length follows LG_SIG_LEN, the same constant used for the RoleName count
            // at index 2 of the descriptor.
            m_RoleName = new byte[LG_SIG_LEN];
        }

        public int m_Result;
        public UInt64 m_RoleDBID;
        public byte[] m_RoleName;
        /// <summary>
        /// Position is the last field and index 3. Index 2 returns the byte array and index 3 this
        /// int, so readers must not assume the int fields sit next to each other.
        /// </summary>
        public int m_Position;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[4];
            vSequence[0].name = "Result";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "RoleDBID";
            vSequence[1].type = MemberInfo.MIType.eUInt64;
            vSequence[1].size = sizeof(UInt64);
            vSequence[1].count = 0;
            vSequence[2].name = "RoleName";
            vSequence[2].type = MemberInfo.MIType.eByte;
            vSequence[2].size = sizeof(byte);
            vSequence[2].count = LG_SIG_LEN;
            vSequence[3].name = "Position";
            vSequence[3].type = MemberInfo.MIType.eInt;
            vSequence[3].size = sizeof(int);
            vSequence[3].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Result;
                case 1: return m_RoleDBID;
                case 2: return m_RoleName;
                case 3: return m_Position;
            }
            return 0;
        }
    };
   public class SC_SOLO_RESULT_NTF : CMessage
    {
        public static ushort static_id = 4706;
        public SC_SOLO_RESULT_NTF ()
        {
            id = static_id;
            // Winner and loser names get separate buffers, so writing into one never changes the
            // other.
            m_WinnerRoleName = new byte[LG_SIG_LEN];
            m_LoserRoleName = new byte[LG_SIG_LEN];
        }

        public int m_Result;
        public UInt64 m_WinnerRoleDBID;
        public byte[] m_WinnerRoleName;
        public int m_WinnerRoleLevel;
        public UInt64 m_LoserRoleDBID;
        public byte[] m_LoserRoleName;
        public int m_LoserRoleLevel;
        public override MemberInfo[] GetDesc() {
            // The seven entries split into two mirrored groups. Indices 1 to 3 describe the winner
            // and 4 to 6 the loser, each as id, name buffer and level, and GetMemberValue uses the
            // same split.
            MemberInfo[] vSequence = new MemberInfo[7];
            vSequence[0].name = "Result";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "WinnerRoleDBID";
            vSequence[1].type = MemberInfo.MIType.eUInt64;
            vSequence[1].size = sizeof(UInt64);
            vSequence[1].count = 0;
            vSequence[2].name = "WinnerRoleName";
            vSequence[2].type = MemberInfo.MIType.eByte;
            vSequence[2].size = sizeof(byte);
            vSequence[2].count = LG_SIG_LEN;
            vSequence[3].name = "WinnerRoleLevel";
            vSequence[3].type = MemberInfo.MIType.eInt;
            vSequence[3].size = sizeof(int);
            vSequence[3].count = 0;
            vSequence[4].name = "LoserRoleDBID";
            vSequence[4].type = MemberInfo.MIType.eUInt64;
            vSequence[4].size = sizeof(UInt64);
            vSequence[4].count = 0;
            vSequence[5].name = "LoserRoleName";
            vSequence[5].type = MemberInfo.MIType.eByte;
            vSequence[5].size = sizeof(byte);
            vSequence[5].count = LG_SIG_LEN;
            vSequence[6].name = "LoserRoleLevel";
            vSequence[6].type = MemberInfo.MIType.eInt;
            vSequence[6].size = sizeof(int);
            vSequence[6].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Result;
                case 1: return m_WinnerRoleDBID;
                case 2: return m_WinnerRoleName;
                case 3: return m_WinnerRoleLevel;
                case 4: return m_LoserRoleDBID;
                case 5: return m_LoserRoleName;
                case 6: return m_LoserRoleLevel;
            }
            return 0;
        }
    };
   public class CS_SOLO_SHARE_REQ : CMessage
    {
        public static ushort static_id = 4707;
        public CS_SOLO_SHARE_REQ ()
        {
            id = static_id;
            // This buffer also takes LG_SIG_LEN bytes, matching the EnemyName count of the
            // descriptor.
            m_EnemyName = new byte[LG_SIG_LEN];
        }

        /// <summary>
        /// This is an int whose values these classes do not define. It precedes the name buffer in
        /// both the descriptor and the switch, so the buffer is index 1 and the level is index 2.
        /// </summary>
        public int m_Type;
        public byte[] m_EnemyName;
        public int m_EnemyLevel;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[3];
            vSequence[0].name = "Type";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "EnemyName";
            vSequence[1].type = MemberInfo.MIType.eByte;
            vSequence[1].size = sizeof(byte);
            vSequence[1].count = LG_SIG_LEN;
            vSequence[2].name = "EnemyLevel";
            vSequence[2].type = MemberInfo.MIType.eInt;
            vSequence[2].size = sizeof(int);
            vSequence[2].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Type;
                case 1: return m_EnemyName;
                case 2: return m_EnemyLevel;
            }
            return 0;
        }
    };
   /// <summary>
   /// An empty request. Like SC_TEAM_DESTROY_NTF, it sends only its id, 4750, and relies on
   /// CMessage for description.
   /// </summary>
   public class CS_FANTASYBOX_REQ : CMessage
    {
        public static ushort static_id = 4750;
        public CS_FANTASYBOX_REQ ()
        {
            id = static_id;
        }
    };
   public class SC_FANTASYBOX_ACK : CMessage
    {
        public static ushort static_id = 4751;
        public SC_FANTASYBOX_ACK ()
        {
            id = static_id;
            // The literal 50 is repeated as the BoxName count in GetDesc, and the two must change
            // together.
            m_BoxName = new byte[50];
        }

        public int m_GroupID;
        public int m_SubId;
        public byte[] m_BoxName;
        public int m_CostType;
        public int m_Cost;
        public int m_RemainBuyCount;
        public int m_MaxBox;
        public int m_BoxUI;
        public int m_EraseBoxes;
        /// <summary>
        /// ResultCode is the last field, at index 9. A field appended after it must take index 10
        /// in both GetDesc and GetMemberValue.
        /// </summary>
        public int m_ResultCode;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[MAX_GUERILLA_IN_LEVEL];
            vSequence[0].name = "GroupID";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "SubId";
            vSequence[1].type = MemberInfo.MIType.eInt;
            vSequence[1].size = sizeof(int);
            vSequence[1].count = 0;
            vSequence[2].name = "BoxName";
            vSequence[2].type = MemberInfo.MIType.eByte;
            vSequence[2].size = sizeof(byte);
            // This count has to stay equal to the 50-byte buffer allocated in the constructor.
            vSequence[2].count = 50;
            vSequence[3].name = "CostType";
            vSequence[3].type = MemberInfo.MIType.eInt;
            vSequence[3].size = sizeof(int);
            vSequence[3].count = 0;
            vSequence[4].name = "Cost";
            vSequence[4].type = MemberInfo.MIType.eInt;
            vSequence[4].size = sizeof(int);
            vSequence[4].count = 0;
            vSequence[5].name = "RemainBuyCount";
            vSequence[5].type = MemberInfo.MIType.eInt;
            vSequence[5].size = sizeof(int);
            vSequence[5].count = 0;
            vSequence[6].name = "MaxBox";
            vSequence[6].type = MemberInfo.MIType.eInt;
            vSequence[6].size = sizeof(int);
            vSequence[6].count = 0;
            vSequence[7].name = "BoxUI";
            vSequence[7].type = MemberInfo.MIType.eInt;
            vSequence[7].size = sizeof(int);
            vSequence[7].count = 0;
            vSequence[8].name = "EraseBoxes";
            vSequence[8].type = MemberInfo.MIType.eInt;
            vSequence[8].size = sizeof(int);
            vSequence[8].count = 0;
            vSequence[9].name = "ResultCode";
            vSequence[9].type = MemberInfo.MIType.eInt;
            vSequence[9].size = sizeof(int);
            vSequence[9].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_GroupID;
                case 1: return m_SubId;
                case 2: return m_BoxName;
                case 3: return m_CostType;
                case 4: return m_Cost;
                case 5: return m_RemainBuyCount;
                case 6: return m_MaxBox;
                case 7: return m_BoxUI;
                case 8: return m_EraseBoxes;
                case 9: return m_ResultCode;
            }
            return 0;
        }
    };
   /// <summary>
   /// Sends two int identifiers, GroupId then SubId, listed in that order as entries 0 and 1.
   /// </summary>
   public class CS_FANTASYBOX_BUY_REQ : CMessage
    {
        public static ushort static_id = 4752;
        public CS_FANTASYBOX_BUY_REQ ()
        {
            id = static_id;
        }

        public int m_GroupId;
        public int m_SubId;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[2];
            vSequence[0].name = "GroupId";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "SubId";
            vSequence[1].type = MemberInfo.MIType.eInt;
            vSequence[1].size = sizeof(int);
            vSequence[1].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_GroupId;
                case 1: return m_SubId;
            }
            return 0;
        }
    };
   /// <summary>
   /// Returns five ints. m_EraseBoxes and m_ResultCode share names with fields of SC_FANTASYBOX_ACK
   /// but sit at indices 3 and 4 here, against 8 and 9 there, so code reading by index cannot reuse
   /// offsets between the two messages.
   /// </summary>
   public class SC_FANTASYBOX_BUY_ACK : CMessage
    {
        public static ushort static_id = 4753;
        public SC_FANTASYBOX_BUY_ACK ()
        {
            id = static_id;
        }

        public int m_GroupId;
        public int m_ItemId;
        public int m_Count;
        public int m_EraseBoxes;
        public int m_ResultCode;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[5];
            vSequence[0].name = "GroupId";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "ItemId";
            vSequence[1].type = MemberInfo.MIType.eInt;
            vSequence[1].size = sizeof(int);
            vSequence[1].count = 0;
            vSequence[2].name = "Count";
            vSequence[2].type = MemberInfo.MIType.eInt;
            vSequence[2].size = sizeof(int);
            vSequence[2].count = 0;
            vSequence[3].name = "EraseBoxes";
            vSequence[3].type = MemberInfo.MIType.eInt;
            vSequence[3].size = sizeof(int);
            vSequence[3].count = 0;
            vSequence[4].name = "ResultCode";
            vSequence[4].type = MemberInfo.MIType.eInt;
            vSequence[4].size = sizeof(int);
            vSequence[4].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_GroupId;
                case 1: return m_ItemId;
                case 2: return m_Count;
                case 3: return m_EraseBoxes;
                case 4: return m_ResultCode;
            }
            return 0;
        }
    };
   public class CS_SELF_H_CHECK_NTF : CMessage
    {
        public static ushort static_id = 4800;
        public CS_SELF_H_CHECK_NTF ()
        {
            id = static_id;
        }

        /// <summary>
        /// Check also appears as the only field of SC_SELF_H_TYPE_NTF, at index 0, so both messages
        /// expose it at the same index. The three counters that follow take indices 1 to 3.
        /// </summary>
        public int m_Check;
        public int m_HackComboCount;
        public int m_HackMoveSpeed;
        public int m_HackDamagedCount;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[4];
            vSequence[0].name = "Check";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "HackComboCount";
            vSequence[1].type = MemberInfo.MIType.eInt;
            vSequence[1].size = sizeof(int);
            vSequence[1].count = 0;
            vSequence[2].name = "HackMoveSpeed";
            vSequence[2].type = MemberInfo.MIType.eInt;
            vSequence[2].size = sizeof(int);
            vSequence[2].count = 0;
            vSequence[3].name = "HackDamagedCount";
            vSequence[3].type = MemberInfo.MIType.eInt;
            vSequence[3].size = sizeof(int);
            vSequence[3].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Check;
                case 1: return m_HackComboCount;
                case 2: return m_HackMoveSpeed;
                case 3: return m_HackDamagedCount;
            }
            return 0;
        }
    };
   public class SC_SELF_H_TYPE_NTF : CMessage
    {
        public static ushort static_id = 4801;
        public SC_SELF_H_TYPE_NTF ()
        {
            id = static_id;
        }

        /// <summary>
        /// The single int is at index 0, and every other index returns the boxed 0 fallback.
        /// </summary>
        public int m_Check;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "Check";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Check;
            }
            return 0;
        }
    };

    /// <summary>
    /// Used as an element type rather than a standalone message: it declares no static_id and sets
    /// no id, and SC_TOWN_PET_NTF holds an array of them.
    /// </summary>
    public class STownPet : CMessage {
        public int        m_PetID;
        public int        m_PosID;
        /// <summary>
        /// The constructor allocates this as a fixed 100-byte buffer. GetDesc, GetSubName and Clone
        /// all rely on that length.
        /// </summary>
        public byte[]     m_SubTitle;

        public STownPet() {
            m_SubTitle = new byte[100];
        }

        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[3];
            vSequence[0].name = "PetID";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "PosID";
            vSequence[1].type = MemberInfo.MIType.eInt;
            vSequence[1].size = sizeof(int);
            vSequence[1].count = 0;
            vSequence[2].name = "SubTitle";
            vSequence[2].type = MemberInfo.MIType.eByte;
            vSequence[2].size = sizeof(byte);
            vSequence[2].count = 100;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_PetID;
                case 1: return m_PosID;
                case 2: return m_SubTitle;
            }
            return 0;
        }

        /// <summary>
        /// Decodes the whole 100-byte buffer as UTF-8 without trimming. The subtitle "ab" followed
        /// by 98 zero bytes gives a 100-character string that ends in 98 NUL characters. Invalid
        /// byte sequences become U+FFFD replacement characters.
        /// </summary>
        public string GetSubName() {
            return Encoding.UTF8.GetString( m_SubTitle );
        }

        /// <summary>
        /// Produces an independent copy: the constructor allocates a fresh buffer and Array.Copy
        /// fills it, so editing the clone's subtitle leaves the source untouched. Array.Copy throws
        /// if m_SubTitle has been replaced with null or with an array shorter than 100.
        /// </summary>
        public STownPet Clone() {
            STownPet clone = new STownPet();
            clone.m_PetID = m_PetID;
            clone.m_PosID = m_PosID;
            Array.Copy( this.m_SubTitle, clone.m_SubTitle, 100 );

            return clone;
        }
    };
   public class SC_TOWN_PET_NTF : CMessage
    {
        public static ushort static_id = 4830;
        public SC_TOWN_PET_NTF ()
        {
            id = static_id;
            // Allocates 100 slots. Because STownPet is a class, each slot is null until an
            // instance is assigned. The 100 matches the List count in GetDesc.
            m_List = new STownPet[100];
        }

        /// <summary>
        /// This is a separate int. Nothing here derives it from how many of the 100 slots are
        /// filled.
        /// </summary>
        public int m_Count;
        public STownPet[] m_List;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[2];
            vSequence[0].name = "Count";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "List";
            vSequence[1].type = MemberInfo.MIType.eMessage;
            vSequence[1].size = 0;
            vSequence[1].count = 100;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Count;
                case 1: return m_List;
            }
            return 0;
        }
    };
   public class SC_SEASONEVENT_LIST_NTF : CMessage
    {
        public static ushort static_id = 4850;
        public SC_SEASONEVENT_LIST_NTF ()
        {
            id = static_id;
            // Seven slots, matching the count of 7 declared for SeasonEventConfig.
            m_SeasonEventConfig = new HeaderProto.SSeasonEventConfig[7];
        }

        public HeaderProto.SSeasonEventConfig[] m_SeasonEventConfig;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "SeasonEventConfig";
            vSequence[0].type = MemberInfo.MIType.eMessage;
            vSequence[0].size = 0;
            vSequence[0].count = 7;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_SeasonEventConfig;
            }
            return 0;
        }
    };
   public class SC_SEASONEVENT_OPEN_NTF : CMessage
    {
        public static ushort static_id = 4851;
        public SC_SEASONEVENT_OPEN_NTF ()
        {
            id = static_id;
        }

        /// <summary>
        /// Holds a single config rather than an array, so its descriptor count is 0, whereas the
        /// list notify declares 7.
        /// </summary>
        public HeaderProto.SSeasonEventConfig m_SeasonEventConfig = new HeaderProto.SSeasonEventConfig();
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "SeasonEventConfig";
            vSequence[0].type = MemberInfo.MIType.eMessage;
            vSequence[0].size = 0;
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_SeasonEventConfig;
            }
            return 0;
        }
    };
   public class SC_SEASONEVENT_CLOSE_NTF : CMessage
    {
        public static ushort static_id = 4852;
        public SC_SEASONEVENT_CLOSE_NTF ()
        {
            id = static_id;
        }

        /// <summary>
        /// The two configs are created separately at declaration, so indices 0 and 1 both return
        /// distinct non-null objects before anything fills them.
        /// </summary>
        public HeaderProto.SSeasonEventConfig m_SeasonEventConfigClose = new HeaderProto.SSeasonEventConfig();
        public HeaderProto.SSeasonEventConfig m_SeasonEventConfigNext = new HeaderProto.SSeasonEventConfig();
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[2];
            vSequence[0].name = "SeasonEventConfigClose";
            vSequence[0].type = MemberInfo.MIType.eMessage;
            vSequence[0].size = 0;
            vSequence[0].count = 0;
            vSequence[1].name = "SeasonEventConfigNext";
            vSequence[1].type = MemberInfo.MIType.eMessage;
            vSequence[1].size = 0;
            vSequence[1].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_SeasonEventConfigClose;
                case 1: return m_SeasonEventConfigNext;
            }
            return 0;
        }
    };
   public class SC_ALL_BANNER_LIST_NTF : CMessage
    {
        public static ushort static_id = 4900;
        public SC_ALL_BANNER_LIST_NTF ()
        {
            id = static_id;
            // Both banner arrays are sized by MAX_PACKAGE_INFO_COUNT, the same constant used as
            // their counts in GetDesc. The two Cnt fields are separate ints and are not computed
            // from these lengths.
            m_TeamBannerList = new HeaderProto.STeamBanner[MAX_PACKAGE_INFO_COUNT];
            m_GuildBannerList = new HeaderProto.SGuildBanner[MAX_PACKAGE_INFO_COUNT];
        }

        public int m_TeamBannerCnt;
        public HeaderProto.STeamBanner[] m_TeamBannerList;
        public int m_GuildBannerCnt;
        public HeaderProto.SGuildBanner[] m_GuildBannerList;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[4];
            vSequence[0].name = "TeamBannerCnt";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;
            vSequence[1].name = "TeamBannerList";
            vSequence[1].type = MemberInfo.MIType.eMessage;
            vSequence[1].size = 0;
            vSequence[1].count = MAX_PACKAGE_INFO_COUNT;
            vSequence[2].name = "GuildBannerCnt";
            vSequence[2].type = MemberInfo.MIType.eInt;
            vSequence[2].size = sizeof(int);
            vSequence[2].count = 0;
            vSequence[3].name = "GuildBannerList";
            vSequence[3].type = MemberInfo.MIType.eMessage;
            vSequence[3].size = 0;
            vSequence[3].count = MAX_PACKAGE_INFO_COUNT;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_TeamBannerCnt;
                case 1: return m_TeamBannerList;
                case 2: return m_GuildBannerCnt;
                case 3: return m_GuildBannerList;
            }
            return 0;
        }
    };
   /// <summary>
   /// The open and close requests, 4901 and 4903, carry no fields. Their acks, 4902 and 4904, each
   /// carry only an int result code.
   /// </summary>
   public class CS_TEAM_BANNER_OPEN_REQ : CMessage
    {
        public static ushort static_id = 4901;
        public CS_TEAM_BANNER_OPEN_REQ ()
        {
            id = static_id;
        }
    };
   public class SC_TEAM_BANNER_OPEN_ACK : CMessage
    {
        public static ushort static_id = 4902;
        public SC_TEAM_BANNER_OPEN_ACK ()
        {
            id = static_id;
        }

        public int m_ResultCode;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "ResultCode";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_ResultCode;
            }
            return 0;
        }
    };
   public class CS_TEAM_BANNER_CLOSE_REQ : CMessage
    {
        public static ushort static_id = 4903;
        public CS_TEAM_BANNER_CLOSE_REQ ()
        {
            id = static_id;
        }
    };
   public class SC_TEAM_BANNER_CLOSE_ACK : CMessage
    {
        public static ushort static_id = 4904;
        public SC_TEAM_BANNER_CLOSE_ACK ()
        {
            id = static_id;
        }

        public int m_ResultCode;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "ResultCode";
            vSequence[0].type = MemberInfo.MIType.eInt;
            vSequence[0].size = sizeof(int);
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_ResultCode;
            }
            return 0;
        }
    };
   public class SC_TEAM_BANNER_OPEN_NTF : CMessage
    {
        public static ushort static_id = 4905;
        public SC_TEAM_BANNER_OPEN_NTF ()
        {
            id = static_id;
        }

        /// <summary>
        /// Carries one record of the same STeamBanner type stored in the team list of
        /// SC_ALL_BANNER_LIST_NTF. The matching close notify carries only a UInt64 role id.
        /// </summary>
        public HeaderProto.STeamBanner m_Info = new HeaderProto.STeamBanner();
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "Info";
            vSequence[0].type = MemberInfo.MIType.eMessage;
            vSequence[0].size = 0;
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Info;
            }
            return 0;
        }
    };
   public class SC_TEAM_BANNER_CLOSE_NTF : CMessage
    {
        public static ushort static_id = 4906;
        public SC_TEAM_BANNER_CLOSE_NTF ()
        {
            id = static_id;
        }

        /// <summary>
        /// A single UInt64 at index 0. Unbox it as UInt64, not int.
        /// </summary>
        public UInt64 m_RoleId;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "RoleId";
            vSequence[0].type = MemberInfo.MIType.eUInt64;
            vSequence[0].size = sizeof(UInt64);
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_RoleId;
            }
            return 0;
        }
    };
   public class SC_GUILD_BANNER_OPEN_NTF : CMessage
    {
        public static ushort static_id = 4910;
        public SC_GUILD_BANNER_OPEN_NTF ()
        {
            id = static_id;
        }

        /// <summary>
        /// The guild counterpart of the team open notify: it holds one SGuildBanner record. The
        /// matching close notify carries only a UInt64 guild id.
        /// </summary>
        public HeaderProto.SGuildBanner m_Info = new HeaderProto.SGuildBanner();
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "Info";
            vSequence[0].type = MemberInfo.MIType.eMessage;
            vSequence[0].size = 0;
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_Info;
            }
            return 0;
        }
    };
   public class SC_GUILD_BANNER_CLOSE_NTF : CMessage
    {
        public static ushort static_id = 4911;
        public SC_GUILD_BANNER_CLOSE_NTF ()
        {
            id = static_id;
        }

        public UInt64 m_GuildDBId;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "GuildDBId";
            vSequence[0].type = MemberInfo.MIType.eUInt64;
            vSequence[0].size = sizeof(UInt64);
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_GuildDBId;
            }
            return 0;
        }
    };
   /// <summary>
   /// Has the same single-UInt64 layout as SC_GUILD_BANNER_CLOSE_NTF. The two differ only in the
   /// stamped id, 4912 versus 4911.
   /// </summary>
   public class CS_GUILD_BANNER_INFO_REQ : CMessage
    {
        public static ushort static_id = 4912;
        public CS_GUILD_BANNER_INFO_REQ ()
        {
            id = static_id;
        }

        public UInt64 m_GuildDBId;
        public override MemberInfo[] GetDesc() {
            MemberInfo[] vSequence = new MemberInfo[1];
            vSequence[0].name = "GuildDBId";
            vSequence[0].type = MemberInfo.MIType.eUInt64;
            vSequence[0].size = sizeof(UInt64);
            vSequence[0].count = 0;

            return vSequence;
        }
        public override object GetMemberValue( int idx ) {
            switch (idx) {
                case 0: return m_GuildDBId;
            }
            return 0;
        }
    };
   public partial class SC_GUILD_BANNER_INFO_ACK : CMessage
    {
        public static ushort static_id = 4913;
        public SC_GUILD_BANNER_INFO_ACK ()
        {
            id = static_id;
        }

        public int m_ResultCode;
        /// <summary>
        /// Created at declaration as an SGuildListInfo, not an SGuildBanner, so this reply holds a
        /// different record type from the guild open notify.
        /// </summary>
        public HeaderProto.SGuildListInfo m_Info = new HeaderProto.SGuildListInfo();
    };
};
