/*
 * Holds the client-side copy of the player's guild data, fills it from server acks and tells the
 * UI when it changes. Awake attaches private and public handlers to sdGuildMsg's static events;
 * each handler decodes an ack into the fields and lists, then calls the Refresh_* wrappers and the
 * System.Action callbacks, and most of them hide the small loading UI. The Refresh_* wrappers
 * invoke the view delegates only when something is subscribed, and the party and day-gift
 * refreshes also recompute sdNewInfoMgr indicators. Local edits such as kicking, promoting,
 * impeaching or removing a party change the cached lists directly and then refresh. Clear drops
 * guild buffs from the main character and empties the lists when the player leaves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sdGuildManager : Singleton<sdGuildManager>
{


public string m_name = string.Empty;
public ulong m_DBID = 0;
public uint m_ID = 0;
/// <summary>
/// m_level is read from the member-info ack as a ushort cast of m_GuildLevel.
/// </summary>
public ushort m_level = 0;             ///<0级表示无工会
/// <summary>
/// Kickout resets this to the member list's count after removals, so it can differ from the
/// server's m_MemberCount until the next member-info ack.
/// </summary>
public ushort m_members = 0;
public ushort m_membersMax = 0;
public uint m_attackMax = 0;
public uint m_activity = 0;
public uint m_reputation = 0;      // 威名
public uint m_contribution = 0;    //贡献  个人信息
public uint m_contributionMax = 0; //个人信息
public int m_dayActivity = 0;      // 日常活跃 个人信息  
public string m_declaration = string.Empty;
public string m_notice = string.Empty;
public ushort m_nApply = 0;             
/// <summary>
/// Set only outside this class; CheckPartyRedPoint reads the companion m_JoinPartyTimes to decide
/// whether the party indicator is shown.
/// </summary>
public int m_HoldPartyTimes = 0;	//剩余发起可Party次数
public int m_JoinPartyTimes = 0;	//剩余加入可Party次数

public int m_guild_MakingGold = 0;
public int m_guild_MakingCash = 0;

/// <summary>
/// View delegates invoked by the Refresh_* and Tech_up wrappers, each only after a null check, so
/// an unsubscribed view is skipped silently.
/// </summary>
public RefreshListEvent RefreshList;
public RefreshMemberEvent RefreshMember;
public RefreshMemberApplyEvent RefreshMemberApply;
public RefreshGuildBaseInfoEvent RefreshBaseInfo;
public RefreshGuildLogEvent RefreshGuildLog;
public GuildListSortEvent GuildListSort;
public RefreshPartyEvent RefreshParty;
public RefreshTechEvent RefreshTech;
public RefreshSkillEvent RefreshSkill;
public RefreshDayActivityGiftEvent RefreshDayActivityGift;
public TechUpEvent TechUp;

/// <summary>
/// Plain callbacks fired at the end of the matching ack handlers, after the cached data has been
/// replaced.
/// </summary>
public System.Action OnGuildMemberInfoChanged;
public System.Action OnGuildLogChanged;
public System.Action OnGuildEnterListChanged;
public System.Action OnGuildActivityChanaged;
public System.Action OnGuildNoticeChanaged;
public System.Action OnGuildChangeAimChanged;
public System.Action OnGuildDayActivityChanged;
public System.Action OnGuildSelfInfoChanged;
public System.Action OnGuildPrayResult;


/// <summary>
/// Remaining and maximum prayer counts, written by both the self-info ack and the prayer ack.
/// </summary>
public uint m_nPrayTime = 0;
public uint m_nPrayMaxTime = 0;

/// <summary>
/// The local player's rank; overwritten by the member-info and self-info acks and by AdjustPos and
/// Impeach.
/// </summary>
public HeaderProto.EGuildPosition m_position = HeaderProto.EGuildPosition.EGuildPosition_Common;

public bool m_Guildlist_sortAscend = true;
public bool m_Member_sortAscend = true;
public bool m_Apply_sortAscend = true;

/// <summary>
/// Chosen by the UI before SortGuildList runs; a value with no matching case leaves the list order
/// unchanged.
/// </summary>
public ESortType m_Guildlist_sortType;

public EMemberSort m_Member_sortType = EMemberSort.EMS_POSITION;
public EApplySort m_Apply_sortType = EApplySort.EAS_LEVEL;
     
/// <summary>
/// Lists replaced wholesale by their acks (members, applicants, logs, day gifts) or edited in place
/// by the local methods below.
/// </summary>
public List<stGuild> m_guildlist = new List<stGuild>();
public List<stGuildMember> m_memberList = new List<stGuildMember>();
public List<stGuildMember> m_memberApplyList = new List<stGuildMember>();
public HeaderProto.EGuildListResult m_eGuildListResult = HeaderProto.EGuildListResult.EGuildListResult_OK;
public List<stGuildLog> m_guildLogs = new List<stGuildLog>();
public List<stParty> m_lstParty = new List<stParty>();
/// <summary>
/// Each entry's m_TechID and m_Level form the key Clear uses to find the buff to remove, so this
/// list must still hold the techs when Clear runs.
/// </summary>
public List<HeaderProto.SGuildTech> m_lstTech = new List<HeaderProto.SGuildTech>();
public List<HeaderProto.SGuildDayActivityGift> m_lstDayActivityGift = new List<HeaderProto.SGuildDayActivityGift>();
public List<HeaderProto.SGuildShopGood> m_lstGood = new List<HeaderProto.SGuildShopGood>();
public long m_ShopRefreshTime = 0;
/// <summary>
/// Emptied by Clear along with the lists.
/// </summary>
public Hashtable m_redPoint = new Hashtable();

#region method
/// <summary>
/// Subscribes once per component; no ack from sdGuildMsg reaches this manager until Awake has run.
/// </summary>
void Awake()
{
    sdGuildMsg.GuildMemberInfoEvent += OnGuildMemberInfoReceived;
    sdGuildMsg.GuildLogEvent += OnGuildLogRecieved;
    sdGuildMsg.GuildEnterListEvent += OnGuildEnterListRecieved;
    sdGuildMsg.GuildNoticChangeEvent += OnGuildChangeNoticReceived;
    sdGuildMsg.GuildChangeAimEvent += OnGuildChangeAimRecieved;
    sdGuildMsg.GuildDayActivityEvent += OnGuildDayChangeRecieved;
    sdGuildMsg.GuildSelfInfoEvent += OnGuildSelfInfoRecieved;
    sdGuildMsg.GuildPrayEvent += OnGuildPrayRecieved;
}

/// <summary>
/// Resets the guild state on leaving; LeaveGuild calls it after hiding the guild windows.
/// </summary>
public void Clear()
{
    // Buff removal is skipped entirely when there is no main character, but the lists below are
    // still cleared.
    if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
    {
        sdHashtable TechTable = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildtechbuff");
        for (int i = 0; i < m_lstTech.Count; ++i)
        {
            // The config key packs tech and level, e.g. TechID 3 at level 5 gives 3 * 10000 + 5 =
            // 30005; this only stays unique while levels stay below 10000.
            int id = (int)m_lstTech[(int)i].m_TechID * 10000 + (int)m_lstTech[(int)i].m_Level;
            // Techs whose key is missing from the config are skipped instead of failing the
            // lookup.
            if (TechTable.ContainsKey(id))
            {
                sdHashtable Table = TechTable[id] as sdHashtable;
                // Must run before m_lstTech is cleared, because the tech list is the only record
                // of which buffs were applied.
                Singleton<sdGlobalDatabase>.Instance.mainChar.RemoveBuff((int)Table["BuffId"]);
            }
        }
    }

    m_guildlist.Clear();
    m_memberList.Clear();
    m_memberApplyList.Clear();
    m_lstGood.Clear();
    m_lstParty.Clear();
    m_lstTech.Clear();
    m_lstDayActivityGift.Clear();
    m_guildLogs.Clear();
    
    // Of the scalar fields only m_DBID and m_ID are reset; name, level, position, counters and
    // texts keep their last values.
    m_DBID = 0;
    m_ID = 0;
    m_redPoint.Clear();
}


/// <summary>
/// Forwards a tech level-up to the TechUp view delegate, if subscribed.
/// </summary>
public void Tech_up(int id, int level)
{
    if (TechUp != null)
        TechUp(id, level);
}


/// <summary>
/// Decides whether the guild-party indicator is shown: it is cleared as soon as the player takes
/// part in any party that is not full, and otherwise shown only if some non-full party exists and
/// join attempts remain.
/// </summary>
void CheckPartyRedPoint()
{
    // The player's identity is taken from the last selected role in the global player list.
    sdPlayerInfo player = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
    sdHashtable Table = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildparty");
    bool bHavePartyCreated = false;
    for (int i = 0; i < m_lstParty.Count; i++)
    {
        stParty item = m_lstParty[i];
        // Parties whose type has no config row are ignored, and so are full parties, even when the
        // player is in one.
        if (Table.ContainsKey((int)item.party.m_PartyType))
        {
            sdHashtable TypeTable = Table[(int)item.party.m_PartyType] as sdHashtable;
            int MaxParticipants = (int)TypeTable["MaxParticipants"];
            // Example: a type with MaxParticipants 5 and a party with m_Count 3 counts as open, so
            // its first 3 participants are checked for the player.
            if (MaxParticipants != (int)item.party.m_Count)
            {
                for (int j = 0; j < item.party.m_Count; j++)
                {
                    if (item.party.m_Participants[j].m_RoleDBID == player.mDBID)
                    {
                        Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_GuildParty);
                        // Returning here skips the remaining parties, so being in one open party
                        // clears the indicator regardless of the others.
                        return;
                    }
                }
                bHavePartyCreated = true;
            }
        }
    }

    if (bHavePartyCreated)
    {
        // Example: two open parties, the player in neither and m_JoinPartyTimes 2 gives the
        // indicator; with 0 join times it is cleared.
        if (Singleton<sdGuildManager>.Instance.m_JoinPartyTimes > 0)
            Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_GuildParty);
        else
            Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_GuildParty);
    }
    else
        Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_GuildParty);
}

/// <summary>
/// Redraws the party view, then recomputes the party indicator from m_lstParty.
/// </summary>
public void Refresh_Party()
{
    if (RefreshParty != null)
        RefreshParty();
    CheckPartyRedPoint();
}
public void Refresh_List()
{
    if (RefreshList != null)
        RefreshList();
}
public void Refresh_Member()
{
    if (RefreshMember != null)
        RefreshMember();
}
public void Refresh_BaseInfo()
{
    if (RefreshBaseInfo != null)
        RefreshBaseInfo();
}

/// <summary>
/// Redraws the gift view, then sets the day-activity gift indicator if at least one gift is
/// unclaimed and reachable.
/// </summary>
public void Refresh_DayActivityGift()
{
    if (RefreshDayActivityGift != null)
        RefreshDayActivityGift();
    for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstDayActivityGift.Count; ++i)
    {
        HeaderProto.SGuildDayActivityGift Item = Singleton<sdGuildManager>.Instance.m_lstDayActivityGift[i];
        // Example: m_dayActivity 60 with gifts needing 30 (already received) and 50
        // (m_GiftReceived 0) sets the indicator on the second gift and stops.
        if (Item.m_GiftReceived == 0 && Item.m_NeedActivity <= Singleton<sdGuildManager>.Instance.m_dayActivity)
        {
            Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_GuildDayActivityGift);
            return;
        }
    }
    // Reached only when no gift qualifies, including when the list is empty.
    Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_GuildDayActivityGift);
}

public void Refresh_Tech()
{
    if (RefreshTech != null)
        RefreshTech();
}

public void Refresh_Skill()
{
    if (RefreshSkill != null)
        RefreshSkill();
}
#endregion
#region  OnMsgMethod
/// <summary>
/// Orders m_guildLogs by time, oldest first; the log handler does not call this itself.
/// </summary>
public void SortLog()
{
    m_guildLogs.Sort(SortLogByTime);
}

private static int SortLogByTime(stGuildLog first, stGuildLog second)
{
    if (first.times > second.times)
    {
        return 1;
    }
    else if (first.times == second.times)
    {
        return 0;
    }

    return -1;
}

/// <summary>
/// Returns 1 when the first ID is smaller, so List.Sort puts larger IDs first.
/// </summary>
private static int SortByID(stGuild first, stGuild second)
{
    if (first.ID < second.ID)
    {
        return 1;
    }
    else if (first.ID == second.ID)
    {
        return 0;
    }

    return -1;
}

/// <summary>
/// The true argument makes the comparison ignore case, e.g. "abc" and "ABC" compare equal.
/// </summary>
private static int SortByName(stGuild first, stGuild second)
{
    return string.Compare(first.name, second.name, true);
}

private static int SortByChairman(stGuild first, stGuild second)
{
    return string.Compare(first.chairman, second.chairman, true);
}

/// <summary>
/// Members and level comparers sort ascending, e.g. members 20, 5, 12 become 5, 12, 20.
/// </summary>
private static int SortByMembers(stGuild first, stGuild second)
{
    if (first.members > second.members)
    {
        return 1;
    }
    else if (first.members == second.members)
    {
        return 0;
    }

    return -1;
}

private static int SortByOperation(stGuild first, stGuild second)
{
    return 1;
}

private static int SortByLevel(stGuild first, stGuild second)
{
    if (first.level > second.level)
    {
        return 1;
    }
    else if (first.level == second.level)
    {
        return 0;
    }

    return -1;
}



/// <summary>
/// Re-sorts the cached guild list by the selected column and always redraws the list, even when no
/// case matched.
/// </summary>
public void SortGuildList()
{    
    switch (m_Guildlist_sortType)
    {
        case ESortType.EST_ID:
            {
                m_guildlist.Sort(SortByID);
            }
            break;

        case ESortType.EST_NAME:
            {
                m_guildlist.Sort(SortByName);
            }
            break;

        case ESortType.EST_LEVEL:
            {
                m_guildlist.Sort(SortByLevel);
            }
            break;

        case ESortType.EST_CHAIRMAN:
            {
                m_guildlist.Sort(SortByChairman);
            }
            break;

        case ESortType.EST_MEMBERS:
            {
                m_guildlist.Sort(SortByMembers);
            }
            break;

        case ESortType.EST_OPERATION:
            {
                m_guildlist.Sort(SortByOperation);
            }
            break;
    }

    Refresh_List();
}


/// <summary>
/// Sets status to 1 on the first guild whose DBID matches; the list is redrawn even when no guild
/// matches.
/// </summary>
public void JoinGuild(ulong id)
{
    for (int i = 0; i < m_guildlist.Count; i++)
    {
        stGuild guild = m_guildlist[i];
        if (guild.DBID == id)
        {
            guild.status = 1;
            break;
        }
    }
    
    Refresh_List();
}

/// <summary>
/// Handles the server's leave result; only the OK result changes local state.
/// </summary>
public void LeaveGuild(HeaderProto.EGuildLeaveResult result)
{
    switch (result)
    {
        case HeaderProto.EGuildLeaveResult.EGuildLeaveResult_OK:
            {
                // Windows are hidden before Clear so that the guild data they show is still
                // present while they close.
                Singleton<sdUICharacter>.Instance.Set_Guild_Property_to_initial();

                Singleton<sdUICharacter>.Instance.ShowRoleTipWnd(null, false, HeaderProto.ERankType.RANKTYPE_LEVEL);
                Singleton<sdUICharacter>.Instance.ShowGuildRoomWnd(false);
                Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(false, false);
                Singleton<sdUICharacter>.Instance.ShowFullScreenUI(false);

                Clear();
            }
            break;
        case HeaderProto.EGuildLeaveResult.EGuildLeaveResult_President:
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("chairmanleave"), (sdMsgBox.OnConfirm)null, false);
            }
            break;
        case HeaderProto.EGuildLeaveResult.EGuildLeaveResult_SysError:
            {
                Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("leaveerror"), (sdMsgBox.OnConfirm)null, false);
            }
            break;
    }
}

/// <summary>
/// Maps tech type 1 or 2 to a localized text key; any other type yields an empty string.
/// </summary>
public string GetTechName(byte type)
{
    switch (type)
    {
        case (byte)1:
            return EyeLocale.GetLocalText("5029");
        case (byte)2:
            return EyeLocale.GetLocalText("5030");
    }

    return string.Empty;
}

/// <summary>
/// Maps prayer type 1 to 3 to localized text; the log handler passes the prayer log's m_Data2 here,
/// and PraySecond and PrayThird send types 2 and 3.
/// </summary>
public string GetPrayName(byte type)
{
    switch (type)
    {
        case (byte)1:
            // string.Format is given no arguments here, so the looked-up text must contain no
            // placeholders or it throws a FormatException.
            return string.Format(EyeLocale.GetLocalText("5037"));
        case (byte)2:
            return string.Format(EyeLocale.GetLocalText("5038"));
        case (byte)3:
            return string.Format(EyeLocale.GetLocalText("5039"));
    }

    return string.Empty;
}

/// <summary>
/// Handles the server's reply to accepting an applicant; failures show a yellow message line, and
/// OK drops the applicant locally.
/// </summary>
public void JoinGuildAck(ulong roleID, HeaderProto.EGuildEnterAcceptResult result)
{
    switch (result)
    {
        case HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_NotInList:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5040")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_Canceled:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5041")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_SysError:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5042")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_InGuild:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5043")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_MemberFull:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5044")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildEnterAcceptResult.EGuildEnterAcceptResult_OK:
            {
                // Only the first applicant with that RoleID is removed; no refresh event is
                // raised, so the view must redraw itself.
                for (int i = 0; i < m_memberApplyList.Count; i++)
                {
                    stGuildMember member = m_memberApplyList[i];
                    if (member.RoleID == roleID)
                    {
                        m_memberApplyList.RemoveAt(i);
                        break;
                    }
                }
            }
            break;
    }
}

/// <summary>
/// Handles the reply to clearing the applicant list; on OK the whole local applicant list is
/// emptied, other results only show a message.
/// </summary>
public void JoinGuildClearAck(HeaderProto.EGuildEnterResult result)
{
    switch (result)
    {
        case HeaderProto.EGuildEnterResult.EGuildEnterResult_ApplyMax:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5045")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildEnterResult.EGuildEnterResult_EnterMax:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5046")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildEnterResult.EGuildEnterResult_InGuild:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5047")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildEnterResult.EGuildEnterResult_MemberMax:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5048")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildEnterResult.EGuildEnterResult_OK:
            {
                m_memberApplyList.Clear();
            }
            break;
    }
}

public void SelectGuild(int index)
{
    GameObject guildWnd = Singleton<sdUICharacter>.Instance.guildViewWnd;
    if (guildWnd != null)
    {
        sdGuildViewWnd guildViewWndScript = guildWnd.GetComponent<sdGuildViewWnd>();
        int count = m_guildlist.Count;
        if (index >= 0 && index < count)
        {
            stGuild guild = m_guildlist[index];
        }        
    }
}

/// <summary>
/// Unlike SortByName, this comparison is case-sensitive and culture-aware.
/// </summary>
private static int SortApplyByName(stGuildMember first, stGuildMember second)
{
    return string.Compare(first.name, second.name);
}

private static int SortApplyByLevel(stGuildMember first, stGuildMember second)
{
    if (first.level > second.level)
    {
        return 1;
    }
    else if (first.level == second.level)
    {
        return 0;
    }

    return -1;
}

private static int SortbyPos(stGuildMember first, stGuildMember second)
{
    if (first.position > second.position)
    {
        return 1;
    }
    else if (first.position == second.position)
    {
        return 0;
    }

    return -1;
}

private static int SortApplyByJob(stGuildMember first, stGuildMember second)
{
    return 1;
}

private static int SortApplyByAttack(stGuildMember first, stGuildMember second)
{
    if (first.attack > second.attack)
    {
        return 1;
    }
    else if (first.attack == second.attack)
    {
        return 0;
    }

    return -1;
}

private static int SortApplyByDayActivity(stGuildMember first, stGuildMember second)
{
    if (first.dayActivity > second.dayActivity)
    {
        return 1;
    }
    else if (first.dayActivity == second.dayActivity)
    {
        return 0;
    }

    return -1;
}

/// <summary>
/// Sorts by offlineTime ascending, so earlier values come first.
/// </summary>
private static int SortApplyByTime(stGuildMember first, stGuildMember second)
{
    if (first.offlineTime > second.offlineTime)
    {
        return 1;
    }
    else if (first.offlineTime == second.offlineTime)
    {
        return 0;
    }

    return -1;
}


/// <summary>
/// Removes the member with this RoleID, updates the member count and redraws the base info and
/// member views; returns false and redraws nothing when no member matches.
/// </summary>
public bool Kickout(ulong DBID)
{
    bool bKicked = false;

    for (int i = 0; i < m_memberList.Count; i++)
    {
        stGuildMember member = m_memberList[i];
        if (member.RoleID == DBID)
        {
            bKicked = true;
            m_memberList.RemoveAt(i);
        }
    }

    if (bKicked)
    {
        // Example: 30 cached members and one kicked leaves m_members at 29.
        Singleton<sdGuildManager>.Instance.m_members = (ushort)m_memberList.Count;

        Refresh_BaseInfo();
        Refresh_Member();
    }

    return bKicked;
}

/// <summary>
/// Sets the target member's rank to pos; when pos equals 1 the local player's own entry and
/// m_position are also set to Common.
/// </summary>
public void AdjustPos(ulong DBID, int pos)
{
    bool bAdjusted = false;
    // The local player's ID comes from the global database, not from SDNetGlobal as in
    // CheckPartyRedPoint.
    ulong mainDBID = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.DBID;
    for (int i = 0; i < m_memberList.Count; i++)
    {
        stGuildMember member = m_memberList[i];
        if (member.RoleID == DBID)
        {
            bAdjusted = true;
            member.position = (HeaderProto.EGuildPosition)pos;
        }
        else if (member.RoleID == mainDBID)
        {
            // Finding the local player alone is enough to trigger the redraw, even if pos is not 1
            // and nothing changed.
            bAdjusted = true;
            if (pos == 1)
            {
                member.position = HeaderProto.EGuildPosition.EGuildPosition_Common;
                Singleton<sdGuildManager>.Instance.m_position = HeaderProto.EGuildPosition.EGuildPosition_Common;
            }
        }
    }

    if (bAdjusted)
        Refresh_Member();

}

/// <summary>
/// Sets the target to Common and makes the local player President, both in the list and in
/// m_position.
/// </summary>
public void Impeach(ulong DBID)
{
    bool bAdjusted = false;
    ulong mainDBID = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.DBID;
    for (int i = 0; i < m_memberList.Count; i++)
    {
        stGuildMember member = m_memberList[i];
        if (member.RoleID == DBID)
        {
            bAdjusted = true;
            member.position = HeaderProto.EGuildPosition.EGuildPosition_Common;
        }
        else if (member.RoleID == mainDBID)
        {
            // The local player's promotion happens whenever their entry is met, but the redraw
            // depends only on the target being found.
            member.position = HeaderProto.EGuildPosition.EGuildPosition_President;
            Singleton<sdGuildManager>.Instance.m_position = HeaderProto.EGuildPosition.EGuildPosition_President;
        }
    }

    if (bAdjusted)
        Refresh_Member();
}

/// <summary>
/// Linear search by RoleID; returns null when no member matches, so callers must check the result.
/// </summary>
public stGuildMember GetMember(ulong DBID)
{
    for (int i = 0; i < m_memberList.Count; i++)
    {
        stGuildMember member = m_memberList[i];
        if (member.RoleID == DBID)
        {
            return member;
        }
    }

    return null;
}

/// <summary>
/// Returns localized names for the three ranks shown; any other value yields an empty string.
/// </summary>
public string GetPosName(HeaderProto.EGuildPosition pos)
{
    switch (pos)
    {
        case HeaderProto.EGuildPosition.EGuildPosition_President:
            {
                return string.Format(EyeLocale.GetLocalText("5050"));
            }
        case HeaderProto.EGuildPosition.EGuildPosition_VicePresident:
            {
                return string.Format(EyeLocale.GetLocalText("5051"));
            }
        case HeaderProto.EGuildPosition.EGuildPosition_Common:
            {
                return string.Format(EyeLocale.GetLocalText("5052"));
            }
    }

    return string.Empty;
}

/// <summary>
/// Removes the first party with this UID and refreshes, which also recomputes the party indicator;
/// an unknown UID does nothing.
/// </summary>
public void RemoveParty(int uid)
{
    for (var i = 0; i < m_lstParty.Count; i++)
    {
        var item = m_lstParty[i];
        if (item.party.m_UID == uid)
        {
            m_lstParty.RemoveAt(i);
            Refresh_Party();
            break;
        }
    }
}



/// <summary>
/// The flag is set before sending so that OnGuildPrayRecieved can clear it when the ack arrives.
/// </summary>
public void PraySecond()
{
    sdRoleWndButton.bIsSendingPray = true;
    sdGuildMsg.Send_CS_GUILD_PRAY_REQ(2);
}

public void PrayThird()
{
    sdRoleWndButton.bIsSendingPray = true;
    sdGuildMsg.Send_CS_GUILD_PRAY_REQ(3);
}

#endregion


#region Propertity

/// <summary>
/// Index and page state for the UI; m_Page starts at -1.
/// </summary>
public int m_Idx_Max = 1;
public int m_Idx;

public int m_Page = -1;
public int m_Page_Max = 1;

public bool m_IsResultByRetrieve;  // 成功弹出提示
public bool m_isFirstOpenGuildWnd;

/// <summary>
/// Rebuilds the guild summary and the whole member list from the detail ack, then redraws the
/// views.
/// </summary>
private void OnGuildMemberInfoReceived(HeaderProto.SGuildDetailAck ack)
{
    // Names arrive as fixed-size byte arrays; after UTF-8 decoding, Trim removes NUL padding from
    // both ends.
    m_name = System.Text.Encoding.UTF8.GetString(ack.m_GuildName).Trim('\0');
    m_ID = (uint)ack.m_GuildId;
    m_DBID = ack.m_GuildDBId;
    m_level = (ushort)ack.m_GuildLevel;
    // Narrowing casts keep the low bits in C#'s default unchecked context, e.g. a count of 70000
    // becomes 4464 as a ushort.
    m_members = (ushort)ack.m_MemberCount;
    m_membersMax = (ushort)ack.m_MemberMax;
    m_attackMax = (uint)ack.m_GuildAttack;
    m_activity = (uint)ack.m_GuildActivity;
    m_declaration = System.Text.Encoding.UTF8.GetString(ack.m_GuildAim).Trim('\0');
    m_position = (HeaderProto.EGuildPosition)ack.m_Position;

    Singleton<sdGuildManager>.Instance.m_memberList.Clear();
    // Reads exactly m_Count entries, so m_Count must not exceed the length of m_MemberList.
    for (int i = 0; i < ack.m_Count; i++)
    {
        stGuildMember member = new stGuildMember();
        HeaderProto.SGuildMemberListInfo info = ack.m_MemberList[i];
        member.name = System.Text.Encoding.UTF8.GetString(info.m_Name).Trim('\0');
        member.level = (ushort)info.m_Level;
        member.attack = (uint)info.m_Attack;
        member.gender = info.m_Sex;
        member.hairStyle = info.m_HairStyle;
        member.color = info.m_HairColor;
        member.position = (HeaderProto.EGuildPosition)info.m_Position;
        member.contribution = (uint)info.m_Contribution;
        member.offlineTime = info.m_OfflineTime;
        member.RoleID = info.m_RoleId;
        member.dayActivity = info.m_DayActivity;
        member.bOnline = info.m_IsOnline;
        member.job = info.m_Job;


        m_memberList.Add(member);
    }
    // Base info and member views are redrawn only after the list is complete.
    Refresh_BaseInfo();
    Refresh_Member();

    // An open team-copy window is told to reload its invite list, which depends on the refreshed
    // members.
    if (Singleton<sdUICharacter>.Instance.IsTeamCopyWndActive())
    {
        Singleton<sdUICharacter>.Instance.GetTeamCopyWnd().ShowInvite(1);
    }
    if (OnGuildMemberInfoChanged != null)
    {
        OnGuildMemberInfoChanged();
    }
    sdUILoading.ActiveSmallLoadingUI(false);
}


/// <summary>
/// Replaces the log list with one formatted line per log entry, in the order the ack sends them.
/// </summary>
private void OnGuildLogRecieved(HeaderProto.SGuildLogAck ack)
{
    Singleton<sdGuildManager>.Instance.m_guildLogs.Clear();
    for (int i = 0; i < ack.m_Count; i++)
    {
        HeaderProto.SGuildLog log = ack.m_LogInfo[i];
        stGuildLog guildLog = new stGuildLog();
        HeaderProto.EGuildLogType type = (HeaderProto.EGuildLogType)log.m_Type;
        guildLog.eLogType = type;
        guildLog.times = log.m_Time;

        // Each log type picks its own localized template and fills it with the entry's names or
        // numbers; types with no case are still added, with logs left unassigned.
        switch (type)
        {
            case HeaderProto.EGuildLogType.EGuildLogType_MemberEnter:
                {
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6080"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'));
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_MemberKick:
                {
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6081"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'),
                        System.Text.Encoding.UTF8.GetString(log.m_Name2).Trim('\0'));
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_PresidentChange:
                {
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6082"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'),
                        System.Text.Encoding.UTF8.GetString(log.m_Name2).Trim('\0'), System.Text.Encoding.UTF8.GetString(log.m_Name2).Trim('\0'));
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_PresidentImpeach:
                {
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6083"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'),
                        System.Text.Encoding.UTF8.GetString(log.m_Name2).Trim('\0'), System.Text.Encoding.UTF8.GetString(log.m_Name2).Trim('\0'));
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_LevelUp:
                {
                    // Level-up logs show the two numeric fields directly instead of names.
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6084"), log.m_Data1, log.m_Data2);
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_TechnologyUp:
                {
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6085"),
                    	System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'),
                    	System.Text.Encoding.UTF8.GetString(log.m_Name2).Trim('\0'),
                        log.m_Data1, log.m_Data2);
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_Pray:
                {
                    // The prayer type in m_Data2 is turned into its name by GetPrayName, and
                    // m_Data1 is shown as the amount.
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6086"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'),
                        Singleton<sdGuildManager>.Instance.GetPrayName((byte)log.m_Data2), log.m_Data1);
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_NoticeChange:
                {
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6087"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'));
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_AimChange:
                {
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6088"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'));
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_Leave:
                {
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6089"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'));
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_PotitionChange:
                {
                    // m_Data1 is read as a guild rank and shown through GetPosName.
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6090"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'),
                        System.Text.Encoding.UTF8.GetString(log.m_Name2).Trim('\0'),
                        Singleton<sdGuildManager>.Instance.GetPosName((HeaderProto.EGuildPosition)log.m_Data1)
                        );
                }
                break;
            case HeaderProto.EGuildLogType.EGuildLogType_Banner:
                {
                    guildLog.logs = string.Format(EyeLocale.GetLocalText("6395"), System.Text.Encoding.UTF8.GetString(log.m_Name1).Trim('\0'),
                        System.Text.Encoding.UTF8.GetString(log.m_Name2).Trim('\0'));
                }
                break;
        }
        Singleton<sdGuildManager>.Instance.m_guildLogs.Add(guildLog);
    }
    if (OnGuildLogChanged != null)
    {
        OnGuildLogChanged();
    }
    sdUILoading.ActiveSmallLoadingUI(false);
}

/// <summary>
/// Replaces the applicant list; only name, level, attack, base job, job and RoleID are filled for
/// each applicant.
/// </summary>
private void OnGuildEnterListRecieved(HeaderProto.SGuildEnterListAck ack)
{
    Singleton<sdGuildManager>.Instance.m_memberApplyList.Clear();
    for (int i = 0; i < ack.m_Count; i++)
    {
        stGuildMember member = new stGuildMember();
        HeaderProto.SGuildEnterInfo info = ack.m_EnterList[i];
        member.name = System.Text.Encoding.UTF8.GetString(info.m_Name).Trim('\0');
        member.level = (ushort)info.m_Level;
        member.attack = (uint)info.m_Attack;
        member.baseJob = (byte)info.m_BaseJob;
        member.job = (byte)info.m_Job;
        member.RoleID = info.m_RoleId;
        Singleton<sdGuildManager>.Instance.m_memberApplyList.Add(member);
    }
    if (OnGuildEnterListChanged != null)
    {
        OnGuildEnterListChanged();
    }
    sdUILoading.ActiveSmallLoadingUI(false);
}

/// <summary>
/// Stores the new notice only on OK; both failure results show the same message, and the callback
/// fires for every result.
/// </summary>
public void OnGuildChangeNoticReceived(HeaderProto.SGuildChangeNoticeAck ack)
{
    HeaderProto.EGuildChangeNoticeResult result = (HeaderProto.EGuildChangeNoticeResult)ack.m_Result;
    switch (result)
    {
        case HeaderProto.EGuildChangeNoticeResult.EGuildChangeNoticeResult_NotMember:
        case HeaderProto.EGuildChangeNoticeResult.EGuildChangeNoticeResult_SysError:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5811")), Color.yellow);
            }
            break;
        case HeaderProto.EGuildChangeNoticeResult.EGuildChangeNoticeResult_OK:
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5818")), Color.yellow);
                Singleton<sdGuildManager>.Instance.m_notice = System.Text.Encoding.UTF8.GetString(ack.m_NewNotice).Trim('\0');
                Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
            }
            break;
    }
    if (OnGuildNoticeChanaged != null)
    {
        OnGuildNoticeChanaged();
    }
    sdUILoading.ActiveSmallLoadingUI(false);
}

/// <summary>
/// Same flow as the notice handler, but the result is compared as raw numbers and the text goes
/// into m_declaration.
/// </summary>
public void OnGuildChangeAimRecieved(HeaderProto.SGuildChangeAimAck ack)
{
    switch (ack.m_Result)
    {
        case 2:  // 帮派目标修改 没有权限
        case 3:  // 帮派目标修改 系统错误
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5811"), Color.yellow);
            }
            break;
        case 1:   // 1帮派目标修改 成功
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5812"), Color.yellow);
                Singleton<sdGuildManager>.Instance.m_declaration = System.Text.Encoding.UTF8.GetString(ack.m_NewAim).Trim('\0');
                Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
            }
            break;
    }
    if (OnGuildChangeAimChanged != null)
    {
        OnGuildChangeAimChanged();
    }
    sdUILoading.ActiveSmallLoadingUI(false);
}

/// <summary>
/// Copies each gift and its item array into fresh objects, so the cached list holds separate
/// instances from the ack's.
/// </summary>
public void OnGuildDayChangeRecieved(HeaderProto.SGuildDayActivityAck ack)
{
    Singleton<sdGuildManager>.Instance.m_lstDayActivityGift.Clear();
    HeaderProto.SGuildDayActivityGift Item;
    for (int i = 0; i < ack.m_Count; ++i)
    {
        Item = new HeaderProto.SGuildDayActivityGift();
        Item.m_Count = ack.m_GiftList[i].m_Count;
        Item.m_GiftReceived = ack.m_GiftList[i].m_GiftReceived;
        Item.m_UID = ack.m_GiftList[i].m_UID;
        Item.m_NeedActivity = ack.m_GiftList[i].m_NeedActivity;
        // The item array is sized by the gift's own m_Count, so that count must not exceed the
        // ack's item array length.
        Item.m_GiftItems = new HeaderProto.SBaseItemInfo[Item.m_Count];
        for (int j = 0; j < Item.m_Count; ++j)
        {
            Item.m_GiftItems[j] = new HeaderProto.SBaseItemInfo();
            Item.m_GiftItems[j].m_TemplateId = ack.m_GiftList[i].m_GiftItems[j].m_TemplateId;
            Item.m_GiftItems[j].m_Num = ack.m_GiftList[i].m_GiftItems[j].m_Num;
        }
        Singleton<sdGuildManager>.Instance.m_lstDayActivityGift.Add(Item);
    }

    // Base info is redrawn first, then the gift refresh recomputes the gift indicator from the new
    // list.
    Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
    Singleton<sdGuildManager>.Instance.Refresh_DayActivityGift();
    if (OnGuildDayActivityChanged != null)
    {
        OnGuildDayActivityChanged();
    }
    sdUILoading.ActiveSmallLoadingUI(false);
}

/// <summary>
/// Updates only the player's own prayer counts, contribution and rank; it neither redraws views nor
/// hides the loading UI.
/// </summary>
public void OnGuildSelfInfoRecieved(HeaderProto.SGuildSelfInfo ack)
{        
    Singleton<sdGuildManager>.Instance.m_nPrayTime = (uint)ack.m_AvaPrayTimes;
    Singleton<sdGuildManager>.Instance.m_contribution = (uint)ack.m_Contribution;
    Singleton<sdGuildManager>.Instance.m_nPrayMaxTime = (uint)ack.m_MaxPrayTimes;
    Singleton<sdGuildManager>.Instance.m_position = (HeaderProto.EGuildPosition)ack.m_Position;
    if (OnGuildSelfInfoChanged != null)
    {
        OnGuildSelfInfoChanged();
    }
}

public void OnGuildPrayRecieved(HeaderProto.SGuildPrayAck ack)
{
    //解析数据

    Singleton<sdGuildManager>.Instance.m_contribution = (uint)ack.m_Info.m_MyContri;
    // These fields are written before the result is checked, so they take the ack's values
    // whatever the result is.
    Singleton<sdGuildManager>.Instance.m_activity = (uint)ack.m_Info.m_GuildActivity;
    Singleton<sdGuildManager>.Instance.m_nPrayMaxTime = (uint)ack.m_Info.m_MaxPrayTimes;
    Singleton<sdGuildManager>.Instance.m_nPrayTime = (uint)ack.m_Info.m_AvaPrayTimes;
    // Clears the flag set by PraySecond and PrayThird, so another prayer request can be sent.
    sdRoleWndButton.bIsSendingPray = false;

    Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
    sdUILoading.ActiveSmallLoadingUI(false);

    // Only result 0 fires OnGuildPrayResult; results 2 to 5 show messages, and other values do
    // nothing more.
    if (ack.m_Result == 0)
    {
        if (OnGuildPrayResult != null)
        {
            OnGuildPrayResult();
        }
    }
    else if (ack.m_Result == 2)
    {
        Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5813")), Color.yellow);
        // Results 2 and 5 close the prayer window and run the local leave path, which hides the
        // guild windows and calls Clear.
        UIMgr.Hide(eUI.GUILD_PRAY);
        sdGuildManager.Instance.LeaveGuild(HeaderProto.EGuildLeaveResult.EGuildLeaveResult_OK);
    }
    else if (ack.m_Result == 3)
    {
        Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5814")), Color.yellow);
    }
    else if (ack.m_Result == 4)
    {
        Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5815")), Color.yellow);
    }
    else if (ack.m_Result == 5)
    {
        Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5816")), Color.yellow);
        UIMgr.Hide(eUI.GUILD_PRAY);
        sdGuildManager.Instance.LeaveGuild(HeaderProto.EGuildLeaveResult.EGuildLeaveResult_OK);
    }
}
#endregion
}
