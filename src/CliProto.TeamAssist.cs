/*
 * Defines fixed-layout message classes for team play, assist runs, portals and first-meet rewards,
 * each deriving from CMessage and describing itself through two overrides. GetDesc returns a fresh
 * MemberInfo array giving each member's name, wire type, element size and element count.
 * GetMemberValue returns the value at the same position, so the two must list members in the same
 * order. Classes that declare a static_id copy it into id in their constructors, while the
 * S-prefixed entry types set no id and sit inside other messages' arrays. Array members are
 * allocated at a fixed capacity equal to their descriptor count, and a separate Count member says
 * how many slots are in use.
 */
using System;

public partial class CliProto
{
    public partial class SC_TEAM_RELIVE_ACK : CMessage
    {
        /// <summary>
        /// Builds a new descriptor array on every call, so no caller shares or alters a cached
        /// copy. Each entry's position is the index GetMemberValue answers to, so Result is member
        /// 0 and RoleDBID is member 1.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    // Scalars are described with count 0 and a size equal to their width in bytes:
                    // 4 for this int Result and 8 for the 64-bit RoleDBID after it.
                    name = "Result",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "RoleDBID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Maps a descriptor index back to the field it describes and returns it boxed: index 0
        /// gives m_Result and index 1 gives m_RoleDBID.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Result;
            }

            // Any index other than 0 or 1, negative ones included, lands here. The result is a
            // boxed int 0 whatever the member's type, so callers are expected to stay within the
            // GetDesc length.
            if (idx != 1)
            {
                return 0;
            }

            return this.m_RoleDBID;
        }
    }

    /// <summary>
    /// Holds per-role combat totals as entries inside the attack-info messages. It sets no message
    /// id and has no constructor, so its four ulong fields start at 0.
    /// </summary>
    public class SAttackInfo : CMessage
    {
        public override MemberInfo[] GetDesc()
        {
            // The four entries run RoleID, Attack, Damage, Heal, and the switch in GetMemberValue
            // must follow that order case for case. If a member is inserted here without shifting
            // the cases, the descriptor names one field while the value comes from another.
            return new MemberInfo[4]
            {
                new MemberInfo
                {
                    name = "RoleID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Attack",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Damage",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Heal",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                }
            };
        }

        public override object GetMemberValue(int idx)
        {
            // Each case boxes the matching ulong field. GetMemberValue(2) returns m_Damage, while
            // an index such as 4 or -1 reaches the default and returns int 0.
            switch (idx)
            {
                case 0:
                    return this.m_RoleID;
                case 1:
                    return this.m_Attack;
                case 2:
                    return this.m_Damage;
                case 3:
                    return this.m_Heal;
                default:
                    return 0;
            }
        }

        public ulong m_RoleID;

        public ulong m_Attack;

        public ulong m_Damage;

        public ulong m_Heal;
    }

    /// <summary>
    /// Reports up to three SAttackInfo entries. Its layout is the same as SC_TEAM_ATTACKINFO_NTF,
    /// and only the id differs: 4624 here against 4625 there.
    /// </summary>
    public class CS_TEAM_ATTACKINFO_RPT : CMessage
    {
        public CS_TEAM_ATTACKINFO_RPT()
        {
            // Copies the class-wide id at construction time, so a reassignment of static_id
            // affects only instances created after it.
            this.id = CliProto.CS_TEAM_ATTACKINFO_RPT.static_id;
            // Allocates three slots to match the descriptor count of 3. SAttackInfo is a class, so
            // every slot starts as null and must hold an instance before its fields can be set.
            this.m_AttackInfo = new CliProto.SAttackInfo[3];
        }

        public override MemberInfo[] GetDesc()
        {
            // Count comes first and AttackInfo second. AttackInfo is an eMessage with size 0 and
            // count 3, where the count gives the fixed number of nested entries rather than a byte
            // width.
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    // Count is a single byte kept apart from the array's capacity. Filling two
                    // entries means setting Count to 2 while the third slot stays in the array, so
                    // readers go by Count, not by the array length.
                    name = "Count",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "AttackInfo",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 3
                }
            };
        }

        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Count;
            }

            if (idx != 1)
            {
                return 0;
            }

            // Returns the array object itself, not a copy, so anything the caller writes into its
            // slots changes this message.
            return this.m_AttackInfo;
        }

        /// <summary>
        /// This is a public static field rather than a constant, and the constructor reads it to
        /// stamp the id.
        /// </summary>
        public static ushort static_id = 4624;

        public byte m_Count;

        public CliProto.SAttackInfo[] m_AttackInfo;
    }

    /// <summary>
    /// Uses the same layout as the report above, a byte Count plus a three-slot AttackInfo array,
    /// under id 4625.
    /// </summary>
    public class SC_TEAM_ATTACKINFO_NTF : CMessage
    {
        public SC_TEAM_ATTACKINFO_NTF()
        {
            this.id = CliProto.SC_TEAM_ATTACKINFO_NTF.static_id;
            // Creates three null slots again, and the length must stay equal to the descriptor
            // count of 3.
            this.m_AttackInfo = new CliProto.SAttackInfo[3];
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    name = "Count",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "AttackInfo",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 3
                }
            };
        }

        /// <summary>
        /// Index 0 returns the byte Count, index 1 returns the array reference, and any other index
        /// returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Count;
            }

            if (idx != 1)
            {
                return 0;
            }

            return this.m_AttackInfo;
        }

        public static ushort static_id = 4625;

        public byte m_Count;

        public CliProto.SAttackInfo[] m_AttackInfo;
    }

    /// <summary>
    /// A single-field request that names one target by its 64-bit id.
    /// </summary>
    public class CS_TEAM_LIKE_REQ : CMessage
    {
        public CS_TEAM_LIKE_REQ()
        {
            this.id = CliProto.CS_TEAM_LIKE_REQ.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "TargetID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Only index 0 is valid here, so every other index, 1 included, returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_TargetID;
            }

            return 0;
        }

        public static ushort static_id = 4626;

        public ulong m_TargetID;
    }

    /// <summary>
    /// Holds only a 4-byte int result under id 4627.
    /// </summary>
    public class SC_TEAM_LIKE_ACK : CMessage
    {
        public SC_TEAM_LIKE_ACK()
        {
            this.id = CliProto.SC_TEAM_LIKE_ACK.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "Result",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Index 0 returns the boxed int m_Result, and any other index returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Result;
            }

            return 0;
        }

        public static ushort static_id = 4627;

        public int m_Result;
    }

    /// <summary>
    /// Carries nothing but its id. It overrides neither GetDesc nor GetMemberValue, so both are
    /// inherited from CMessage.
    /// </summary>
    public class CS_TEAM_LIST_REQ : CMessage
    {
        public CS_TEAM_LIST_REQ()
        {
            this.id = CliProto.CS_TEAM_LIST_REQ.static_id;
        }

        public static ushort static_id = 4628;
    }

    public class SC_TEAM_LIST_ACK : CMessage
    {
        public SC_TEAM_LIST_ACK()
        {
            this.id = CliProto.SC_TEAM_LIST_ACK.static_id;
            // Reserves 50 slots of HeaderProto.SSimpleTeamInfo to match the descriptor count of
            // 50, and m_Count tells how many of them hold data.
            this.m_List = new HeaderProto.SSimpleTeamInfo[50];
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    // Unlike most counts in this file, this one is a 4-byte int, so the descriptor
                    // says eInt with size 4. Changing the field's type means changing this entry
                    // as well.
                    name = "Count",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "List",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 50
                }
            };
        }

        /// <summary>
        /// Index 1 hands back the live 50-slot array rather than a copy.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Count;
            }

            if (idx != 1)
            {
                return 0;
            }

            return this.m_List;
        }

        public static ushort static_id = 4629;

        public int m_Count;

        public HeaderProto.SSimpleTeamInfo[] m_List;
    }

    /// <summary>
    /// Sends a single int State under id 4630.
    /// </summary>
    public class CS_TEAM_ENDLOAD_NTF : CMessage
    {
        public CS_TEAM_ENDLOAD_NTF()
        {
            this.id = CliProto.CS_TEAM_ENDLOAD_NTF.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "State",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Index 0 returns m_State, and any other index returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_State;
            }

            return 0;
        }

        public static ushort static_id = 4630;

        public int m_State;
    }

    /// <summary>
    /// Names one role by its 64-bit id under id 4631.
    /// </summary>
    public class SC_TEAM_LOADINFO_NTF : CMessage
    {
        public SC_TEAM_LOADINFO_NTF()
        {
            this.id = CliProto.SC_TEAM_LOADINFO_NTF.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "RoleID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Index 0 returns the boxed ulong m_RoleID, and any other index returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_RoleID;
            }

            return 0;
        }

        public static ushort static_id = 4631;

        public ulong m_RoleID;
    }

    /// <summary>
    /// A notice with no body under id 4632. Like the list request, it inherits GetDesc and
    /// GetMemberValue from CMessage.
    /// </summary>
    public class SC_TEAM_PLAYGAME_NTF : CMessage
    {
        public SC_TEAM_PLAYGAME_NTF()
        {
            this.id = CliProto.SC_TEAM_PLAYGAME_NTF.static_id;
        }

        public static ushort static_id = 4632;
    }

    /// <summary>
    /// The enter and leave notices share one layout, a single 64-bit RoleID, and differ only by id:
    /// 4633 here and 4634 for the leave notice.
    /// </summary>
    public class CS_TEAM_RESURRECT_ENTER_NTF : CMessage
    {
        public CS_TEAM_RESURRECT_ENTER_NTF()
        {
            this.id = CliProto.CS_TEAM_RESURRECT_ENTER_NTF.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "RoleID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Only index 0 maps to a field.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_RoleID;
            }

            return 0;
        }

        public static ushort static_id = 4633;

        public ulong m_RoleID;
    }

    public class CS_TEAM_RESURRECT_LEAVE_NTF : CMessage
    {
        public CS_TEAM_RESURRECT_LEAVE_NTF()
        {
            this.id = CliProto.CS_TEAM_RESURRECT_LEAVE_NTF.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "RoleID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Works the same way as the enter notice: index 0 gives m_RoleID and every other index
        /// gives int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_RoleID;
            }

            return 0;
        }

        public static ushort static_id = 4634;

        public ulong m_RoleID;
    }

    /// <summary>
    /// Pairs a role id with a one-byte Point, so Point can only hold 0 to 255.
    /// </summary>
    public class SC_TEAM_RESURRECT_POINT_NTF : CMessage
    {
        public SC_TEAM_RESURRECT_POINT_NTF()
        {
            this.id = CliProto.SC_TEAM_RESURRECT_POINT_NTF.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    name = "RoleID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Point",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                }
            };
        }

        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_RoleID;
            }

            if (idx != 1)
            {
                return 0;
            }

            // Index 1 gives m_Point, boxed as a byte.
            return this.m_Point;
        }

        public static ushort static_id = 4635;

        public ulong m_RoleID;

        public byte m_Point;
    }

    /// <summary>
    /// A request with no payload under id 4636, relying on CMessage for its descriptor and values.
    /// </summary>
    public class CS_TEAM_RESURRECT_REQ : CMessage
    {
        public CS_TEAM_RESURRECT_REQ()
        {
            this.id = CliProto.CS_TEAM_RESURRECT_REQ.static_id;
        }

        public static ushort static_id = 4636;
    }

    public class SC_TEAM_RESURRECT_ACK : CMessage
    {
        public SC_TEAM_RESURRECT_ACK()
        {
            this.id = CliProto.SC_TEAM_RESURRECT_ACK.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "ResultCode",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Index 0 returns the int m_ResultCode, and any other index returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_ResultCode;
            }

            return 0;
        }

        public static ushort static_id = 4637;

        public int m_ResultCode;
    }

    public class SC_TEAM_RESURRECT_NTF : CMessage
    {
        public SC_TEAM_RESURRECT_NTF()
        {
            this.id = CliProto.SC_TEAM_RESURRECT_NTF.static_id;
            // TargetID is a plain ulong array, so its three slots start at 0 rather than null, and
            // m_Count says how many of them hold ids.
            this.m_TargetID = new ulong[3];
        }

        public override MemberInfo[] GetDesc()
        {
            // The third entry describes a primitive array rather than nested messages: eUInt64
            // with size 8 per element and count 3, which matches the array the constructor
            // allocates.
            return new MemberInfo[3]
            {
                new MemberInfo
                {
                    name = "RoleID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Count",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "TargetID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 3
                }
            };
        }

        /// <summary>
        /// Index 2 returns the whole ulong array reference, not one element, so callers index into
        /// it themselves.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return this.m_RoleID;
                case 1:
                    return this.m_Count;
                case 2:
                    return this.m_TargetID;
                default:
                    return 0;
            }
        }

        public static ushort static_id = 4638;

        public ulong m_RoleID;

        public byte m_Count;

        public ulong[] m_TargetID;
    }

    /// <summary>
    /// Carries a single int TimeSec under id 4639.
    /// </summary>
    public class SC_TEAM_RESURRECT_VALID_TIME_NTF : CMessage
    {
        public SC_TEAM_RESURRECT_VALID_TIME_NTF()
        {
            this.id = CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "TimeSec",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Index 0 returns m_TimeSec, and any other index returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_TimeSec;
            }

            return 0;
        }

        public static ushort static_id = 4639;

        public int m_TimeSec;
    }

    /// <summary>
    /// Assist messages use ids from 4680 upward. This request carries only its id and inherits
    /// GetDesc and GetMemberValue from CMessage.
    /// </summary>
    public class CS_ASSIST_FRIENDLIST_REQ : CMessage
    {
        public CS_ASSIST_FRIENDLIST_REQ()
        {
            this.id = CliProto.CS_ASSIST_FRIENDLIST_REQ.static_id;
        }

        public static ushort static_id = 4680;
    }

    public class SC_ASSIST_FRIENDLIST_ACK : CMessage
    {
        public SC_ASSIST_FRIENDLIST_ACK()
        {
            this.id = CliProto.SC_ASSIST_FRIENDLIST_ACK.static_id;
            // Reserves fifteen slots of HeaderProto.SAssistFriendInfo to match the descriptor
            // count of 15, and the byte m_Count gives how many are filled.
            this.m_List = new HeaderProto.SAssistFriendInfo[15];
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    name = "Count",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "List",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 15
                }
            };
        }

        /// <summary>
        /// Index 1 returns the live fifteen-slot array.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Count;
            }

            if (idx != 1)
            {
                return 0;
            }

            return this.m_List;
        }

        public static ushort static_id = 4681;

        public byte m_Count;

        public HeaderProto.SAssistFriendInfo[] m_List;
    }

    public class CS_ASSIST_STARTGAME_REQ : CMessage
    {
        public CS_ASSIST_STARTGAME_REQ()
        {
            this.id = CliProto.CS_ASSIST_STARTGAME_REQ.static_id;
        }

        /// <summary>
        /// SceneID is a 4-byte int and FriendID a 64-bit id, in that order, and GetMemberValue
        /// follows the same order.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    name = "SceneID",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "FriendID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Index 0 returns the boxed int scene and index 1 the boxed ulong friend id.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_SceneID;
            }

            if (idx != 1)
            {
                return 0;
            }

            return this.m_FriendID;
        }

        public static ushort static_id = 4682;

        public int m_SceneID;

        public ulong m_FriendID;
    }

    /// <summary>
    /// Holds a single int Result under id 4683.
    /// </summary>
    public class SC_ASSIST_STARTGAME_ACK : CMessage
    {
        public SC_ASSIST_STARTGAME_ACK()
        {
            this.id = CliProto.SC_ASSIST_STARTGAME_ACK.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "Result",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Index 0 returns m_Result, and any other index returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Result;
            }

            return 0;
        }

        public static ushort static_id = 4683;

        public int m_Result;
    }

    public class SC_ASSIST_STARTGAME_NTF : CMessage
    {
        public SC_ASSIST_STARTGAME_NTF()
        {
            this.id = CliProto.SC_ASSIST_STARTGAME_NTF.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            // FriendInfo is described as eMessage with count 0, which here marks one embedded
            // message rather than an array, matching the single m_FriendInfo object.
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    name = "SceneID",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "FriendInfo",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Index 1 returns the nested m_FriendInfo object itself, so changes made through it show
        /// up in this message.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_SceneID;
            }

            if (idx != 1)
            {
                return 0;
            }

            return this.m_FriendInfo;
        }

        public static ushort static_id = 4684;

        public int m_SceneID;

        /// <summary>
        /// The nested message is created with the field, so it is never null after construction,
        /// unlike the array slots elsewhere in this file.
        /// </summary>
        public HeaderProto.SAssistRsRoleInfo m_FriendInfo = new HeaderProto.SAssistRsRoleInfo();
    }

    /// <summary>
    /// Carries Result, SceneID and FriendID in that order. CS_ASSIST_LIKE_REQ uses exactly the same
    /// three members under a different id.
    /// </summary>
    public class CS_ASSIST_RESULT_REQ : CMessage
    {
        public CS_ASSIST_RESULT_REQ()
        {
            this.id = CliProto.CS_ASSIST_RESULT_REQ.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[3]
            {
                new MemberInfo
                {
                    name = "Result",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "SceneID",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "FriendID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Cases 0 to 2 follow the descriptor order, and any other index returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return this.m_Result;
                case 1:
                    return this.m_SceneID;
                case 2:
                    return this.m_FriendID;
                default:
                    return 0;
            }
        }

        public static ushort static_id = 4685;

        public int m_Result;

        public int m_SceneID;

        public ulong m_FriendID;
    }

    public class SC_ASSIST_RESULT_ACK : CMessage
    {
        public SC_ASSIST_RESULT_ACK()
        {
            this.id = CliProto.SC_ASSIST_RESULT_ACK.static_id;
            // The array length and the DropInfo descriptor count both read
            // CliProto.MAX_GATHER_ITEM_COUNT, so the two stay equal whenever that value changes.
            this.m_DropInfo = new SDropInfo[CliProto.MAX_GATHER_ITEM_COUNT];
        }

        public override MemberInfo[] GetDesc()
        {
            // The four members run Result, Count, DropInfo, Exp. Exp comes after the array, so its
            // index is 3.
            return new MemberInfo[4]
            {
                new MemberInfo
                {
                    name = "Result",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Count",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "DropInfo",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = CliProto.MAX_GATHER_ITEM_COUNT
                },
                new MemberInfo
                {
                    name = "Exp",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// GetMemberValue(3) returns m_Exp and GetMemberValue(2) returns the drop array reference.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return this.m_Result;
                case 1:
                    return this.m_Count;
                case 2:
                    return this.m_DropInfo;
                case 3:
                    return this.m_Exp;
                default:
                    return 0;
            }
        }

        public static ushort static_id = 4686;

        public int m_Result;

        public int m_Count;

        public SDropInfo[] m_DropInfo;

        public int m_Exp;
    }

    /// <summary>
    /// Uses the same layout as CS_ASSIST_RESULT_REQ, sent under id 4687.
    /// </summary>
    public class CS_ASSIST_LIKE_REQ : CMessage
    {
        public CS_ASSIST_LIKE_REQ()
        {
            this.id = CliProto.CS_ASSIST_LIKE_REQ.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[3]
            {
                new MemberInfo
                {
                    name = "Result",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "SceneID",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "FriendID",
                    type = MemberInfo.MIType.eUInt64,
                    size = 8,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Cases 0 to 2 map to Result, SceneID and FriendID, as in the result request.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return this.m_Result;
                case 1:
                    return this.m_SceneID;
                case 2:
                    return this.m_FriendID;
                default:
                    return 0;
            }
        }

        public static ushort static_id = 4687;

        public int m_Result;

        public int m_SceneID;

        public ulong m_FriendID;
    }

    /// <summary>
    /// Holds one int Result under id 4688.
    /// </summary>
    public class SC_ASSIST_LIKE_ACK : CMessage
    {
        public SC_ASSIST_LIKE_ACK()
        {
            this.id = CliProto.SC_ASSIST_LIKE_ACK.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "Result",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Result;
            }

            return 0;
        }

        public static ushort static_id = 4688;

        public int m_Result;
    }

    /// <summary>
    /// Describes one portal entry embedded in SC_PORTAL_APPEAR. It sets no id and allocates its
    /// fixed buffers up front.
    /// </summary>
    public class SPortalAppearInfo : CMessage
    {
        public SPortalAppearInfo()
        {
            // Title and Content are raw byte buffers of 100 and 400 bytes. Each is described as
            // eByte with size 1 and a matching count, so whatever is stored must fit in them.
            this.m_Title = new byte[100];
            this.m_Content = new byte[400];
            // Three item slots of HeaderProto.SBaseItemInfo match the descriptor count of 3, and
            // m_ItemCount says how many are used.
            this.m_Items = new HeaderProto.SBaseItemInfo[3];
        }

        public override MemberInfo[] GetDesc()
        {
            // There are eleven members, and their positions 0 to 10 are the switch cases in
            // GetMemberValue. MinLevel, MaxLevel, CurCount, MaxCount and ItemCount are single
            // bytes, so each is limited to 0 to 255.
            return new MemberInfo[11]
            {
                new MemberInfo
                {
                    name = "Index",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Title",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 100
                },
                new MemberInfo
                {
                    name = "Content",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 400
                },
                new MemberInfo
                {
                    name = "SceneID",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "PosIndex",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "MinLevel",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "MaxLevel",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "CurCount",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "MaxCount",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "ItemCount",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Items",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 3
                }
            };
        }

        /// <summary>
        /// Indexes 1, 2 and 10 return array references and the rest return boxed scalars. For
        /// example, index 7 returns the byte m_CurCount.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return this.m_Index;
                case 1:
                    return this.m_Title;
                case 2:
                    return this.m_Content;
                case 3:
                    return this.m_SceneID;
                case 4:
                    return this.m_PosIndex;
                case 5:
                    return this.m_MinLevel;
                case 6:
                    return this.m_MaxLevel;
                case 7:
                    return this.m_CurCount;
                case 8:
                    return this.m_MaxCount;
                case 9:
                    return this.m_ItemCount;
                case 10:
                    return this.m_Items;
                default:
                    return 0;
            }
        }

        public int m_Index;

        public byte[] m_Title;

        public byte[] m_Content;

        public int m_SceneID;

        public int m_PosIndex;

        public byte m_MinLevel;

        public byte m_MaxLevel;

        public byte m_CurCount;

        public byte m_MaxCount;

        public byte m_ItemCount;

        public HeaderProto.SBaseItemInfo[] m_Items;
    }

    public class SC_PORTAL_APPEAR : CMessage
    {
        public SC_PORTAL_APPEAR()
        {
            this.id = CliProto.SC_PORTAL_APPEAR.static_id;
            // Creates fifty null slots. Each slot in use needs its own SPortalAppearInfo, whose
            // constructor in turn allocates its byte buffers and item array.
            this.m_PortalInfo = new SPortalAppearInfo[50];
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    // Count is a 2-byte ushort here, described as eUShort with size 2, even though
                    // only 50 entries fit in the array.
                    name = "Count",
                    type = MemberInfo.MIType.eUShort,
                    size = 2,
                    count = 0
                },
                new MemberInfo
                {
                    name = "PortalInfo",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 50
                }
            };
        }

        /// <summary>
        /// Index 0 returns the ushort m_Count and index 1 the portal array.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Count;
            }

            if (idx != 1)
            {
                return 0;
            }

            return this.m_PortalInfo;
        }

        public static ushort static_id = 4650;

        public ushort m_Count;

        public SPortalAppearInfo[] m_PortalInfo;
    }

    public class SC_PORTAL_DISAPPEAR : CMessage
    {
        public SC_PORTAL_DISAPPEAR()
        {
            this.id = CliProto.SC_PORTAL_DISAPPEAR.static_id;
            // Holds the indexes of portals to remove as a fixed int array of 50, described by eInt
            // with size 4 and count 50. The array starts zero-filled.
            this.m_Index = new int[50];
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    name = "Count",
                    type = MemberInfo.MIType.eUShort,
                    size = 2,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Index",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 50
                }
            };
        }

        /// <summary>
        /// Index 1 returns the int array reference, and m_Count says how many leading entries hold
        /// indexes.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Count;
            }

            if (idx != 1)
            {
                return 0;
            }

            return this.m_Index;
        }

        public static ushort static_id = 4651;

        public ushort m_Count;

        public int[] m_Index;
    }

    /// <summary>
    /// Updates one portal, chosen by Index, with its current and maximum counts and a BeginTime
    /// value.
    /// </summary>
    public class SC_PORTAL_UPDATE : CMessage
    {
        public SC_PORTAL_UPDATE()
        {
            this.id = CliProto.SC_PORTAL_UPDATE.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            // BeginTime is an unsigned 32-bit value, so its descriptor is eUInt with size 4,
            // unlike the signed Index above it.
            return new MemberInfo[4]
            {
                new MemberInfo
                {
                    name = "Index",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "CurCount",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "MaxCount",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "BeginTime",
                    type = MemberInfo.MIType.eUInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Cases 0 to 3 follow the descriptor order, so GetMemberValue(3) returns the boxed uint
        /// m_BeginTime.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return this.m_Index;
                case 1:
                    return this.m_CurCount;
                case 2:
                    return this.m_MaxCount;
                case 3:
                    return this.m_BeginTime;
                default:
                    return 0;
            }
        }

        public static ushort static_id = 4652;

        public int m_Index;

        public byte m_CurCount;

        public byte m_MaxCount;

        public uint m_BeginTime;
    }

    /// <summary>
    /// Carries a single int Index under id 4653.
    /// </summary>
    public class CS_PORTAL_ENTER_REQ : CMessage
    {
        public CS_PORTAL_ENTER_REQ()
        {
            this.id = CliProto.CS_PORTAL_ENTER_REQ.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[1]
            {
                new MemberInfo
                {
                    name = "Index",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Only index 0 maps to a field.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Index;
            }

            return 0;
        }

        public static ushort static_id = 4653;

        public int m_Index;
    }

    public class SC_PORTAL_ENTER_ACK : CMessage
    {
        public SC_PORTAL_ENTER_ACK()
        {
            this.id = CliProto.SC_PORTAL_ENTER_ACK.static_id;
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    name = "Index",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Result",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Index 0 gives the portal index and index 1 the result, both ints, and any other index
        /// returns int 0.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return this.m_Index;
                case 1:
                    return this.m_Result;
                default:
                    return 0;
            }
        }

        public static ushort static_id = 4654;

        public int m_Index;

        public int m_Result;
    }

    public class SFirstMeetInfo : CMessage
    {
        public SFirstMeetInfo()
        {
            // Reserves 100 reward slots of HeaderProto.SBaseItemInfo for each entry, matching the
            // descriptor count of 100.
            this.m_RewardList = new HeaderProto.SBaseItemInfo[100];
        }

        /// <summary>
        /// Six members: SceneID, two one-byte counts, two unsigned 32-bit times and then the reward
        /// array. The switch below must keep the same positions.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[6]
            {
                new MemberInfo
                {
                    name = "SceneID",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "CurCount",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "MaxCount",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "OpenTime",
                    type = MemberInfo.MIType.eUInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "CloseTime",
                    type = MemberInfo.MIType.eUInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "RewardList",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 100
                }
            };
        }

        /// <summary>
        /// Index 5 returns the reward array reference, and indexes 3 and 4 return the boxed uint
        /// times.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return this.m_SceneID;
                case 1:
                    return this.m_CurCount;
                case 2:
                    return this.m_MaxCount;
                case 3:
                    return this.m_OpenTime;
                case 4:
                    return this.m_CloseTime;
                case 5:
                    return this.m_RewardList;
                default:
                    return 0;
            }
        }

        public int m_SceneID;

        public byte m_CurCount;

        public byte m_MaxCount;

        public uint m_OpenTime;

        public uint m_CloseTime;

        public HeaderProto.SBaseItemInfo[] m_RewardList;
    }

    public class SC_TEAM_FIRST_MEET_NTF : CMessage
    {
        public SC_TEAM_FIRST_MEET_NTF()
        {
            this.id = CliProto.SC_TEAM_FIRST_MEET_NTF.static_id;
            // Creates 100 null slots. Each SFirstMeetInfo allocates its own 100-slot reward array,
            // so only entries that are actually created carry that cost.
            this.m_List = new SFirstMeetInfo[100];
        }

        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    // Count is a byte, which is enough to cover the full capacity of 100.
                    name = "Count",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "List",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 100
                }
            };
        }

        /// <summary>
        /// Index 1 returns the live entry array.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            if (idx == 0)
            {
                return this.m_Count;
            }

            if (idx != 1)
            {
                return 0;
            }

            return this.m_List;
        }

        public static ushort static_id = 4655;

        public byte m_Count;

        public SFirstMeetInfo[] m_List;
    }

    /// <summary>
    /// A reward entry embedded in SC_TEAM_FIRST_MEET_REWARD_NTF. It has no constructor and no
    /// arrays, just five scalars that start at 0.
    /// </summary>
    public class SFirstMeetReward : CMessage
    {
        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[5]
            {
                new MemberInfo
                {
                    name = "SceneID",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "CurCount",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "MaxCount",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "ItemID",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                },
                new MemberInfo
                {
                    name = "ItemCount",
                    type = MemberInfo.MIType.eInt,
                    size = 4,
                    count = 0
                }
            };
        }

        /// <summary>
        /// Cases 0 to 4 follow the descriptor order, so index 3 returns the int m_ItemID.
        /// </summary>
        public override object GetMemberValue(int idx)
        {
            switch (idx)
            {
                case 0:
                    return this.m_SceneID;
                case 1:
                    return this.m_CurCount;
                case 2:
                    return this.m_MaxCount;
                case 3:
                    return this.m_ItemID;
                case 4:
                    return this.m_ItemCount;
                default:
                    return 0;
            }
        }

        public int m_SceneID;

        public byte m_CurCount;

        public byte m_MaxCount;

        public int m_ItemID;

        public int m_ItemCount;
    }

    public partial class SC_TEAM_FIRST_MEET_REWARD_NTF : CMessage
    {
        public SC_TEAM_FIRST_MEET_REWARD_NTF()
        {
            this.id = CliProto.SC_TEAM_FIRST_MEET_REWARD_NTF.static_id;
            // Creates four null reward slots to match the descriptor count of 4.
            this.m_Rewards = new SFirstMeetReward[4];
        }

        /// <summary>
        /// Count comes first, then Rewards, which is described as four nested messages with size 0.
        /// </summary>
        public override MemberInfo[] GetDesc()
        {
            return new MemberInfo[2]
            {
                new MemberInfo
                {
                    name = "Count",
                    type = MemberInfo.MIType.eByte,
                    size = 1,
                    count = 0
                },
                new MemberInfo
                {
                    name = "Rewards",
                    type = MemberInfo.MIType.eMessage,
                    size = 0,
                    count = 4
                }
            };
        }

        /// <summary>
        /// Id 4656 continues the portal and first-meet range that starts at 4650.
        /// </summary>
        public static ushort static_id = 4656;

        public byte m_Count;

        public SFirstMeetReward[] m_Rewards;
    }
}
