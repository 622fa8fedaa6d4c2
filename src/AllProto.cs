/*
 * Defines network message classes grouped inside CliProto, each deriving from CMessage. Each class
 * has a numeric message id that its constructor copies into the inherited id field. GetDesc
 * returns a descriptor array giving each member's name, MIType, byte size and array count.
 * GetMemberValue(idx) returns the member at the same position, so entry i of GetDesc always
 * describes the value at index i, and the two must be edited together. Nested HeaderProto types
 * appear as eMessage entries. The messages cover friend recommendation, abyss, dianjin, activity
 * times, housing, buildings and mail.
 */
using System;

public partial class CliProto
{
public partial class SC_FRIEND_RECOMMEND_ACK : CMessage
{
    /// <summary>
    /// Created along with the message, so GetMemberValue(1) has an object to return as soon as the
    /// constructor has run.
    /// </summary>
    public HeaderProto.SFriendInfo m_Info = new HeaderProto.SFriendInfo();            //好友信息
    /// <summary>
    /// Message number 2823. The constructor copies it into the inherited id, so every new instance
    /// is tagged with it, and code can also read the number from the type without an instance.
    /// </summary>
    public static ushort static_id = 2823;
    public SC_FRIEND_RECOMMEND_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        // Fields are set in place on the new array slots, which works only while MemberInfo is a
        // value type; if it were a class, every slot would start null and the first assignment
        // would throw.
        MemberInfo[] infos = new MemberInfo[2];
        // RecommendTime comes first as an unsigned 4-byte value. Scalar entries throughout the
        // file give count 0, not 1; the only non-zero counts are the two 250-slot housing lists.
        infos[0].name = "RecommendTime"; infos[0].type = MemberInfo.MIType.eUInt; infos[0].size = 4; infos[0].count = 0;
        // Every eMessage entry in the file gives size 0, while scalar entries give their byte
        // width of 1, 4 or 8.
        infos[1].name = "Info"; infos[1].type = MemberInfo.MIType.eMessage; infos[1].size = 0; infos[1].count = 0;
        return infos;
    }

    /// <summary>
    /// Maps an index to a boxed member value in GetDesc order: 0 gives the RecommendTime value and
    /// 1 gives m_Info.
    /// </summary>
    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_RecommendTime;
            case 1:
                return m_Info;
            // Any other index, negative ones included, yields a boxed int 0 instead of null or an
            // exception. A caller therefore cannot tell an out-of-range index from a real zero by
            // the value alone.
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3000 wraps a single HeaderProto.ABYSS_TRIGGER_ACK, so its descriptor and its value
/// lookup each have one slot.
/// </summary>
public class SC_ABYSS_TRIGGER_ACK : CMessage
{
    public HeaderProto.ABYSS_TRIGGER_ACK m_Info = new HeaderProto.ABYSS_TRIGGER_ACK();              //幻界触发信息
    public static ushort static_id = 3000;
    public SC_ABYSS_TRIGGER_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        // Index 0 is the only valid index for this message, and it describes m_Info.
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    /// <summary>
    /// Index 0 returns m_Info. Every other index falls to the default and returns a boxed int 0.
    /// </summary>
    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3001 uses the same one-member layout, wrapping a HeaderProto.ABYSS_OPEN_REQ.
/// </summary>
public class CS_ABYSS_OPEN_REQ : CMessage
{
    public HeaderProto.ABYSS_OPEN_REQ m_Info = new HeaderProto.ABYSS_OPEN_REQ();              //幻界状态设置信息
    public static ushort static_id = 3001;
    public CS_ABYSS_OPEN_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3002 wraps a HeaderProto.ABYSS_OPEN_ACK as its only member.
/// </summary>
public class SC_ABYSS_OPEN_ACK : CMessage
{
    public HeaderProto.ABYSS_OPEN_ACK m_Info = new HeaderProto.ABYSS_OPEN_ACK();              //幻界状态设置应答
    public static ushort static_id = 3002;
    public SC_ABYSS_OPEN_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3003 carries the same payload type, HeaderProto.ABYSS_OPEN_ACK, as SC_ABYSS_OPEN_ACK.
/// The two bodies have the same shape and are told apart only by id, 3002 versus 3003.
/// </summary>
public class SC_ABYSS_OPEN_NTF : CMessage
{
    /// <summary>
    /// This member has the same type as in 3002, so code that reads that message's Info can read
    /// this one the same way.
    /// </summary>
    public HeaderProto.ABYSS_OPEN_ACK m_Info = new HeaderProto.ABYSS_OPEN_ACK();              //幻界开启通知
    public static ushort static_id = 3003;
    public SC_ABYSS_OPEN_NTF()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3004 wraps a HeaderProto.GET_ABYSS_TRIGGER_LIST_REQ, with a one-entry descriptor like
/// the other abyss messages.
/// </summary>
public class CS_GET_ABYSS_TRIGGER_LIST_REQ : CMessage
{
    public HeaderProto.GET_ABYSS_TRIGGER_LIST_REQ m_Info = new HeaderProto.GET_ABYSS_TRIGGER_LIST_REQ();      //获取幻界触发信息表
    public static ushort static_id = 3004;
    public CS_GET_ABYSS_TRIGGER_LIST_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3005 wraps a HeaderProto.GET_ABYSS_TRIGGER_LIST_ACK, and index 0 is its only member.
/// </summary>
public class SC_GET_ABYSS_TRIGGER_LIST_ACK : CMessage
{
    public HeaderProto.GET_ABYSS_TRIGGER_LIST_ACK m_Info = new HeaderProto.GET_ABYSS_TRIGGER_LIST_ACK();      //获取幻界触发信息应答
    public static ushort static_id = 3005;
    public SC_GET_ABYSS_TRIGGER_LIST_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3006 wraps a HeaderProto.GET_ABYSS_OPEN_LIST_REQ.
/// </summary>
public class CS_GET_ABYSS_OPEN_LIST_REQ : CMessage
{
    public HeaderProto.GET_ABYSS_OPEN_LIST_REQ m_Info = new HeaderProto.GET_ABYSS_OPEN_LIST_REQ();      //获取幻界开启信息表
    public static ushort static_id = 3006;
    public CS_GET_ABYSS_OPEN_LIST_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3007 wraps a HeaderProto.GET_ABYSS_OPEN_LIST_ACK. SC_ENTER_ABYSS_ACK uses the same type
/// as its second member.
/// </summary>
public class SC_GET_ABYSS_OPEN_LIST_ACK : CMessage
{
    public HeaderProto.GET_ABYSS_OPEN_LIST_ACK m_Info = new HeaderProto.GET_ABYSS_OPEN_LIST_ACK();      //获取幻界开启信息表应答
    public static ushort static_id = 3007;
    public SC_GET_ABYSS_OPEN_LIST_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3008 wraps a HeaderProto.GET_ABYSS_OPEN_REC_REQ.
/// </summary>
public class CS_GET_ABYSS_OPEN_REC_REQ : CMessage
{
    public HeaderProto.GET_ABYSS_OPEN_REC_REQ m_Info = new HeaderProto.GET_ABYSS_OPEN_REC_REQ();      //获取幻界开启记录
    public static ushort static_id = 3008;
    public CS_GET_ABYSS_OPEN_REC_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3009 wraps a HeaderProto.GET_ABYSS_OPEN_REC_ACK, the last of the single-member abyss
/// messages.
/// </summary>
public class SC_GET_ABYSS_OPEN_REC_ACK : CMessage
{
    public HeaderProto.GET_ABYSS_OPEN_REC_ACK m_Info = new HeaderProto.GET_ABYSS_OPEN_REC_ACK();      //获取幻界开启记录应答
    public static ushort static_id = 3009;
    public SC_GET_ABYSS_OPEN_REC_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Info"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3011 puts a scalar before the nested payload. Index 0 is Result and index 1 is Info, so
/// inserting a member would shift every later index in both methods.
/// </summary>
public class SC_ENTER_ABYSS_ACK : CMessage
{
    /// <summary>
    /// Described below as eUInt with size 4, which matches the 32-bit uint declared here.
    /// </summary>
    public uint m_Result;      //结果
    /// <summary>
    /// The type is HeaderProto.GET_ABYSS_OPEN_LIST_ACK, the same body that message 3007 carries.
    /// </summary>
    public HeaderProto.GET_ABYSS_OPEN_LIST_ACK m_Info = new HeaderProto.GET_ABYSS_OPEN_LIST_ACK();              //开启时间
    public static ushort static_id = 3011;
    public SC_ENTER_ABYSS_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        infos[0].name = "Result"; infos[0].type = MemberInfo.MIType.eUInt; infos[0].size = 4; infos[0].count = 0;
        infos[1].name = "Info"; infos[1].type = MemberInfo.MIType.eMessage; infos[1].size = 0; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Result;
            case 1:
                return m_Info;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3016 carries a single 64-bit unsigned value and no nested message.
/// </summary>
public class SC_ABYSS_RUN_NTF : CMessage
{
    public ulong m_ActivityAbyssDBID;                //幻界开启信息数据ID
    public static ushort static_id = 3016;
    public SC_ABYSS_RUN_NTF()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        // eUInt64 with size 8 matches the ulong field. If the field's type changes, the MIType and
        // the size here must change with it.
        infos[0].name = "ActivityAbyssDBID"; infos[0].type = MemberInfo.MIType.eUInt64; infos[0].size = 8; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_ActivityAbyssDBID;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3030 has one signed 4-byte member.
/// </summary>
public class CS_DIANJIN_REQ : CMessage
{
    public int m_Type;    //类型：1 金币，2 元宝
    public static ushort static_id = 3030;
    public CS_DIANJIN_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        // Type is described as eInt size 4. Nothing here checks its range, so values other than 1
        // or 2 pass through as they are.
        infos[0].name = "Type"; infos[0].type = MemberInfo.MIType.eInt; infos[0].size = 4; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Type;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3031 has six scalar members, mixing 4-byte ints with 8-byte longs.
/// </summary>
public class SC_DIANJIN_ACK : CMessage
{
    public int m_Type;      //类型：1 金币，2 元宝
    public int m_AvailableTimes;      //当前可用次数
    public int m_UsedTimes;      //当日已用次数
    public long m_Cost;      //本次花费
    public long m_Add;      //本次收益
    public int m_Crit;      //暴击倍数
    public static ushort static_id = 3031;
    public SC_DIANJIN_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        // Six entries in field order: Type, AvailableTimes, UsedTimes, Cost, Add, Crit.
        MemberInfo[] infos = new MemberInfo[6];
        infos[0].name = "Type"; infos[0].type = MemberInfo.MIType.eInt; infos[0].size = 4; infos[0].count = 0;
        infos[1].name = "AvailableTimes"; infos[1].type = MemberInfo.MIType.eInt; infos[1].size = 4; infos[1].count = 0;
        infos[2].name = "UsedTimes"; infos[2].type = MemberInfo.MIType.eInt; infos[2].size = 4; infos[2].count = 0;
        // Cost and Add are long, so they use eInt64 with size 8, while the other four use eInt
        // with size 4.
        infos[3].name = "Cost"; infos[3].type = MemberInfo.MIType.eInt64; infos[3].size = 8; infos[3].count = 0;
        infos[4].name = "Add"; infos[4].type = MemberInfo.MIType.eInt64; infos[4].size = 8; infos[4].count = 0;
        infos[5].name = "Crit"; infos[5].type = MemberInfo.MIType.eInt; infos[5].size = 4; infos[5].count = 0;
        return infos;
    }

    /// <summary>
    /// For example, GetMemberValue(3) returns m_Cost boxed as a long, and GetMemberValue(6) is past
    /// the last entry, so it returns a boxed int 0.
    /// </summary>
    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Type;
            case 1:
                return m_AvailableTimes;
            case 2:
                return m_UsedTimes;
            case 3:
                return m_Cost;
            case 4:
                return m_Add;
            case 5:
                return m_Crit;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3032 declares no data fields. An instance differs from other messages only by the id set
/// in its constructor.
/// </summary>
public class CS_DIANJIN_INFO_REQ : CMessage
{
    public static ushort static_id = 3032;
    public CS_DIANJIN_INFO_REQ()
    {
        id = static_id;
    }
};

/// <summary>
/// Message 3033 carries the same two counts that SC_DIANJIN_ACK holds at indices 1 and 2, but here
/// they sit at 0 and 1. Same-named members do not share index positions across messages.
/// </summary>
public class SC_DIANJIN_INFO_ACK : CMessage
{
    public int m_AvailableTimes;      //当前可用次数
    public int m_UsedTimes;      //当前已用次数
    public static ushort static_id = 3033;
    public SC_DIANJIN_INFO_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        infos[0].name = "AvailableTimes"; infos[0].type = MemberInfo.MIType.eInt; infos[0].size = 4; infos[0].count = 0;
        infos[1].name = "UsedTimes"; infos[1].type = MemberInfo.MIType.eInt; infos[1].size = 4; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_AvailableTimes;
            case 1:
                return m_UsedTimes;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Declares no static_id and no constructor, so it never assigns id. In this file it serves only as
/// the type of the nine eMessage members of SC_ACTIVITY_TIMES_INFO_ACK.
/// </summary>
public class SActivityTimesInfo : CMessage
{
    public int m_AvailableTimes;      //可用次数
    public int m_Buys;      //已购买次数
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        // Two signed 4-byte counts, AvailableTimes then Buys, in the same order GetMemberValue
        // uses.
        infos[0].name = "AvailableTimes"; infos[0].type = MemberInfo.MIType.eInt; infos[0].size = 4; infos[0].count = 0;
        infos[1].name = "Buys"; infos[1].type = MemberInfo.MIType.eInt; infos[1].size = 4; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_AvailableTimes;
            case 1:
                return m_Buys;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3034 declares no data fields, only its id.
/// </summary>
public class CS_ACTIVITY_TIMES_INFO_REQ : CMessage
{
    public static ushort static_id = 3034;
    public CS_ACTIVITY_TIMES_INFO_REQ()
    {
        id = static_id;
    }
};

/// <summary>
/// Message 3035 bundles nine SActivityTimesInfo records, one per activity.
/// </summary>
public class SC_ACTIVITY_TIMES_INFO_ACK : CMessage
{
    /// <summary>
    /// Each record is a separate instance created with the message, so changing one activity's
    /// counts leaves the other eight untouched.
    /// </summary>
    public SActivityTimesInfo m_WorldBoss = new SActivityTimesInfo();            //世界Boss
    public SActivityTimesInfo m_PetTrain = new SActivityTimesInfo();            //宠物切磋
    public SActivityTimesInfo m_MoneyDungeon = new SActivityTimesInfo();            //金钱副本
    public SActivityTimesInfo m_EquipTrain = new SActivityTimesInfo();            //装备切磋
    public SActivityTimesInfo m_FMTower = new SActivityTimesInfo();            //飞魔爬塔
    public SActivityTimesInfo m_Team = new SActivityTimesInfo();            //组队切磋
    public SActivityTimesInfo m_PVP = new SActivityTimesInfo();            //PVP切磋
    public SActivityTimesInfo m_SkyRank = new SActivityTimesInfo();            //飞仙天梯
    public SActivityTimesInfo m_Chaos = new SActivityTimesInfo();            //乱斗战场
    public static ushort static_id = 3035;
    public SC_ACTIVITY_TIMES_INFO_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        // Nine eMessage entries in declaration order. For example, index 4 is FMTower and index 8
        // is Chaos.
        MemberInfo[] infos = new MemberInfo[9];
        infos[0].name = "WorldBoss"; infos[0].type = MemberInfo.MIType.eMessage; infos[0].size = 0; infos[0].count = 0;
        infos[1].name = "PetTrain"; infos[1].type = MemberInfo.MIType.eMessage; infos[1].size = 0; infos[1].count = 0;
        infos[2].name = "MoneyDungeon"; infos[2].type = MemberInfo.MIType.eMessage; infos[2].size = 0; infos[2].count = 0;
        infos[3].name = "EquipTrain"; infos[3].type = MemberInfo.MIType.eMessage; infos[3].size = 0; infos[3].count = 0;
        infos[4].name = "FMTower"; infos[4].type = MemberInfo.MIType.eMessage; infos[4].size = 0; infos[4].count = 0;
        infos[5].name = "Team"; infos[5].type = MemberInfo.MIType.eMessage; infos[5].size = 0; infos[5].count = 0;
        infos[6].name = "PVP"; infos[6].type = MemberInfo.MIType.eMessage; infos[6].size = 0; infos[6].count = 0;
        infos[7].name = "SkyRank"; infos[7].type = MemberInfo.MIType.eMessage; infos[7].size = 0; infos[7].count = 0;
        infos[8].name = "Chaos"; infos[8].type = MemberInfo.MIType.eMessage; infos[8].size = 0; infos[8].count = 0;
        return infos;
    }

    /// <summary>
    /// For example, GetMemberValue(6) returns the m_PVP record. Index 9 and above return a boxed
    /// int 0.
    /// </summary>
    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_WorldBoss;
            case 1:
                return m_PetTrain;
            case 2:
                return m_MoneyDungeon;
            case 3:
                return m_EquipTrain;
            case 4:
                return m_FMTower;
            case 5:
                return m_Team;
            case 6:
                return m_PVP;
            case 7:
                return m_SkyRank;
            case 8:
                return m_Chaos;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3100 carries one 64-bit role id, described as eUInt64 size 8.
/// </summary>
public class CS_HOUSING_INFO_REQ : CMessage
{
    public ulong m_DBRoleID;                //玩家角色ID
    public static ushort static_id = 3100;
    public CS_HOUSING_INFO_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "DBRoleID"; infos[0].type = MemberInfo.MIType.eUInt64; infos[0].size = 8; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_DBRoleID;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3101 combines scalars with two fixed-size arrays of nested HeaderProto records.
/// </summary>
public class SC_HOUSING_INFO_ACK : CMessage
{
    public ulong m_DBRoleID;            //玩家角色ID
    public int m_AP;            //家园AP
    public int m_APLevel;            //家园AP等级
    /// <summary>
    /// BuildingCnt sits directly before BuildingList, and StorageCnt directly before StorageList,
    /// in field, descriptor and index order. The array length does not change with content, because
    /// the constructor fixes it at 250.
    /// </summary>
    public int m_BuildingCnt;
    public HeaderProto.SBuildingInfo[] m_BuildingList; //家园建筑
    public int m_StorageCnt;
    public HeaderProto.SStorageInfo[] m_StorageList; //家园仓储
    public static ushort static_id = 3101;
    public SC_HOUSING_INFO_ACK()
    {
        id = static_id;
        // Both arrays get exactly 250 slots, matching the count of 250 in GetDesc entries 4 and 6.
        // Changing one number without the other leaves the descriptor and the arrays disagreeing.
        m_BuildingList = new HeaderProto.SBuildingInfo[250];
        m_StorageList = new HeaderProto.SStorageInfo[250];
    }
    override public MemberInfo[] GetDesc()
    {
        // Seven entries. The two list entries are the only ones in the file with a non-zero count.
        MemberInfo[] infos = new MemberInfo[7];
        infos[0].name = "DBRoleID"; infos[0].type = MemberInfo.MIType.eUInt64; infos[0].size = 8; infos[0].count = 0;
        infos[1].name = "AP"; infos[1].type = MemberInfo.MIType.eInt; infos[1].size = 4; infos[1].count = 0;
        infos[2].name = "APLevel"; infos[2].type = MemberInfo.MIType.eInt; infos[2].size = 4; infos[2].count = 0;
        infos[3].name = "BuildingCnt"; infos[3].type = MemberInfo.MIType.eInt; infos[3].size = 4; infos[3].count = 0;
        infos[4].name = "BuildingList"; infos[4].type = MemberInfo.MIType.eMessage; infos[4].size = 0; infos[4].count = 250;
        infos[5].name = "StorageCnt"; infos[5].type = MemberInfo.MIType.eInt; infos[5].size = 4; infos[5].count = 0;
        infos[6].name = "StorageList"; infos[6].type = MemberInfo.MIType.eMessage; infos[6].size = 0; infos[6].count = 250;
        return infos;
    }

    /// <summary>
    /// Indices 4 and 6 return the whole array object, not a single element. Index 7 and above
    /// return a boxed int 0.
    /// </summary>
    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_DBRoleID;
            case 1:
                return m_AP;
            case 2:
                return m_APLevel;
            case 3:
                return m_BuildingCnt;
            case 4:
                return m_BuildingList;
            case 5:
                return m_StorageCnt;
            case 6:
                return m_StorageList;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3102 declares no data fields, only its id.
/// </summary>
public class CS_HOUSING_BUY_ACTIONPOINT_REQ : CMessage
{
    public static ushort static_id = 3102;
    public CS_HOUSING_BUY_ACTIONPOINT_REQ()
    {
        id = static_id;
    }
};

/// <summary>
/// Message 3103 has three signed 4-byte members: Result, AP and APLevel.
/// </summary>
public class SC_HOUSING_BUY_ACTIONPOINT_ACK : CMessage
{
    /// <summary>
    /// Here Result is an int described as eInt size 4. SC_BUILDING_OPERATE_ACK and the mail replies
    /// use a 1-byte eByte Result, so the width depends on the message.
    /// </summary>
    public int m_Result;            //操作结果：0 成功，非0 失败
    public int m_AP;            //家园AP
    public int m_APLevel;            //家园AP等级
    public static ushort static_id = 3103;
    public SC_HOUSING_BUY_ACTIONPOINT_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[3];
        infos[0].name = "Result"; infos[0].type = MemberInfo.MIType.eInt; infos[0].size = 4; infos[0].count = 0;
        infos[1].name = "AP"; infos[1].type = MemberInfo.MIType.eInt; infos[1].size = 4; infos[1].count = 0;
        infos[2].name = "APLevel"; infos[2].type = MemberInfo.MIType.eInt; infos[2].size = 4; infos[2].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Result;
            case 1:
                return m_AP;
            case 2:
                return m_APLevel;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3104 mixes one 8-byte, one 4-byte and three 1-byte members, described with sizes 8, 4,
/// 1, 1, 1 in that order.
/// </summary>
public class CS_BUILDING_OPERATE_REQ : CMessage
{
    public ulong m_UID;            //建筑物DBID
    public int m_BID;            //建筑物ID
    /// <summary>
    /// A byte, so only 0 through 255 can be stored.
    /// </summary>
    public byte m_Operate;            //OperateType
    /// <summary>
    /// PosX and PosY are bytes. An int has to be cast to fit, and an unchecked cast wraps, so 300
    /// becomes 44.
    /// </summary>
    public byte m_PosX;            //X坐标
    public byte m_PosY;            //Y坐标
    public static ushort static_id = 3104;
    public CS_BUILDING_OPERATE_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        // Each size matches its field: UID is ulong with 8, BID is int with 4, and the three byte
        // fields each have 1.
        MemberInfo[] infos = new MemberInfo[5];
        infos[0].name = "UID"; infos[0].type = MemberInfo.MIType.eUInt64; infos[0].size = 8; infos[0].count = 0;
        infos[1].name = "BID"; infos[1].type = MemberInfo.MIType.eInt; infos[1].size = 4; infos[1].count = 0;
        infos[2].name = "Operate"; infos[2].type = MemberInfo.MIType.eByte; infos[2].size = 1; infos[2].count = 0;
        infos[3].name = "PosX"; infos[3].type = MemberInfo.MIType.eByte; infos[3].size = 1; infos[3].count = 0;
        infos[4].name = "PosY"; infos[4].type = MemberInfo.MIType.eByte; infos[4].size = 1; infos[4].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_UID;
            case 1:
                return m_BID;
            case 2:
                return m_Operate;
            case 3:
                return m_PosX;
            case 4:
                return m_PosY;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3105 returns two bytes followed by a nested HeaderProto.SBuildingInfo.
/// </summary>
public class SC_BUILDING_OPERATE_ACK : CMessage
{
    public byte m_Result;            //操作结果：0 成功，非0 失败
    public byte m_Operate;            //OperateType
    public HeaderProto.SBuildingInfo m_Building = new HeaderProto.SBuildingInfo();            //建筑物信息
    public static ushort static_id = 3105;
    public SC_BUILDING_OPERATE_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[3];
        // Result and Operate are both eByte size 1 and occupy indices 0 and 1. Building follows at
        // index 2.
        infos[0].name = "Result"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        infos[1].name = "Operate"; infos[1].type = MemberInfo.MIType.eByte; infos[1].size = 1; infos[1].count = 0;
        infos[2].name = "Building"; infos[2].type = MemberInfo.MIType.eMessage; infos[2].size = 0; infos[2].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Result;
            case 1:
                return m_Operate;
            case 2:
                return m_Building;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3210 pairs a 1-byte box type with a nested HeaderProto.MAIL_LIST.
/// </summary>
public class SC_MAIL_LIST_NTF : CMessage
{
    public byte m_BoxType;    //邮箱类型
    public HeaderProto.MAIL_LIST m_List = new HeaderProto.MAIL_LIST();              //邮件列表
    public static ushort static_id = 3210;
    public SC_MAIL_LIST_NTF()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        infos[0].name = "BoxType"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        infos[1].name = "List"; infos[1].type = MemberInfo.MIType.eMessage; infos[1].size = 0; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_BoxType;
            case 1:
                return m_List;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3211 has the same byte-then-nested layout as 3210, but its nested type is
/// HeaderProto.SEND_MAIL.
/// </summary>
public class CS_SEND_MAIL_REQ : CMessage
{
    public byte m_BoxType;      //邮箱类型
    public HeaderProto.SEND_MAIL m_MailInfo = new HeaderProto.SEND_MAIL();              //邮件列表
    public static ushort static_id = 3211;
    public CS_SEND_MAIL_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        infos[0].name = "BoxType"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        infos[1].name = "MailInfo"; infos[1].type = MemberInfo.MIType.eMessage; infos[1].size = 0; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_BoxType;
            case 1:
                return m_MailInfo;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3212 carries two bytes, BoxType then Result, and no nested message.
/// </summary>
public class SC_SEND_MAIL_ACK : CMessage
{
    public byte m_BoxType;      //邮箱类型
    public byte m_Result;      //结果
    public static ushort static_id = 3212;
    public SC_SEND_MAIL_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        infos[0].name = "BoxType"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        infos[1].name = "Result"; infos[1].type = MemberInfo.MIType.eByte; infos[1].size = 1; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_BoxType;
            case 1:
                return m_Result;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3213 has a byte BoxType followed by a 64-bit MailID. Messages 3214 and 3215 use this
/// same two-member layout and differ only by id.
/// </summary>
public class CS_GET_ITEM_FROM_MAIL_REQ : CMessage
{
    public byte m_BoxType;    //邮箱类型
    public ulong m_MailID;    //邮件ID
    public static ushort static_id = 3213;
    public CS_GET_ITEM_FROM_MAIL_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        infos[0].name = "BoxType"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        infos[1].name = "MailID"; infos[1].type = MemberInfo.MIType.eUInt64; infos[1].size = 8; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_BoxType;
            case 1:
                return m_MailID;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3222 has a single byte Result. Its id is not adjacent to the 3213–3218 numbers around
/// it, and static_id alone decides what tags it.
/// </summary>
public class SC_GET_ITEM_FROM_MAIL_ACK : CMessage
{
    public byte m_Result;      //结果
    public static ushort static_id = 3222;
    public SC_GET_ITEM_FROM_MAIL_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[1];
        infos[0].name = "Result"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_Result;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3214 has the same BoxType and MailID layout as 3213 and 3215.
/// </summary>
public class CS_GET_MONEY_FROM_MAIL_REQ : CMessage
{
    public byte m_BoxType;            //邮箱类型
    public ulong m_MailID;            //邮件ID
    public static ushort static_id = 3214;
    public CS_GET_MONEY_FROM_MAIL_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        infos[0].name = "BoxType"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        infos[1].name = "MailID"; infos[1].type = MemberInfo.MIType.eUInt64; infos[1].size = 8; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_BoxType;
            case 1:
                return m_MailID;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3215 has the same BoxType and MailID layout as 3213 and 3214.
/// </summary>
public class CS_READ_MAIL_REQ : CMessage
{
    public byte m_BoxType;            //邮箱类型
    public ulong m_MailID;            //邮件ID
    public static ushort static_id = 3215;
    public CS_READ_MAIL_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        infos[0].name = "BoxType"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        infos[1].name = "MailID"; infos[1].type = MemberInfo.MIType.eUInt64; infos[1].size = 8; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_BoxType;
            case 1:
                return m_MailID;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3216 repeats the BoxType and MailID pair, then adds ReadTime at index 2.
/// </summary>
public class SC_READ_MAIL_ACK : CMessage
{
    public byte m_BoxType;            //邮箱类型
    public ulong m_MailID;            //邮件ID
    public uint m_ReadTime;            //阅读时间
    public static ushort static_id = 3216;
    public SC_READ_MAIL_ACK()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[3];
        infos[0].name = "BoxType"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        infos[1].name = "MailID"; infos[1].type = MemberInfo.MIType.eUInt64; infos[1].size = 8; infos[1].count = 0;
        // ReadTime is uint, so it is described as eUInt size 4.
        infos[2].name = "ReadTime"; infos[2].type = MemberInfo.MIType.eUInt; infos[2].size = 4; infos[2].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_BoxType;
            case 1:
                return m_MailID;
            case 2:
                return m_ReadTime;
            default:
                return 0;
        }
    }
};

/// <summary>
/// Message 3217 pairs a byte box type with a nested HeaderProto.MAIL_ID_LIST of mail ids.
/// </summary>
public class CS_DELETE_MAIL_REQ : CMessage
{
    public byte m_BoxType;      //邮箱类型
    public HeaderProto.MAIL_ID_LIST m_Mails = new HeaderProto.MAIL_ID_LIST();              //邮件ID列表
    public static ushort static_id = 3217;
    public CS_DELETE_MAIL_REQ()
    {
        id = static_id;
    }
    override public MemberInfo[] GetDesc()
    {
        MemberInfo[] infos = new MemberInfo[2];
        infos[0].name = "BoxType"; infos[0].type = MemberInfo.MIType.eByte; infos[0].size = 1; infos[0].count = 0;
        infos[1].name = "Mails"; infos[1].type = MemberInfo.MIType.eMessage; infos[1].size = 0; infos[1].count = 0;
        return infos;
    }

    override public object GetMemberValue(int idx)
    {
        switch (idx)
        {
            case 0:
                return m_BoxType;
            case 1:
                return m_Mails;
            default:
                return 0;
        }
    }
};

public partial class SC_DELETE_MAIL_ACK : CMessage
{
    /// <summary>
    /// BoxType and Mails have the same types as in CS_DELETE_MAIL_REQ, so a reply carries a body
    /// shaped like the request.
    /// </summary>
    public byte m_BoxType;      //邮箱类型
    public HeaderProto.MAIL_ID_LIST m_Mails = new HeaderProto.MAIL_ID_LIST();              //邮件ID列表
    /// <summary>
    /// Message number 3218. The constructor copies it into id, as in every class here that declares
    /// a static_id.
    /// </summary>
    public static ushort static_id = 3218;
    public SC_DELETE_MAIL_ACK()
    {
        id = static_id;
    }

}
}
