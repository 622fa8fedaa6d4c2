/*
 * Client-side party networking: it sends party, dungeon-start, invite, assist and resurrection
 * requests to the server, and handles the server's replies and notifications through callbacks
 * that init registers with SDNetGlobal. The handlers mostly write into shared singletons:
 * sdTeamMgr (current scene, team, level, member count and member list, dungeon-playing flag,
 * invites, first-meet data), eyeAsyncPveMgr for assist runs, and the UI managers. Those values
 * link the handlers: ENTER_NTF sets CurLevelId, which STARTGAME_NTF uses to find the scene to
 * load, and BROADCAST_NTF fills CurTeamNum and teamerInfo, which Send_TeamResult reads.
 * Resurrection runs across messages: KILL_NTF shows the revive collider, RESURRECT_POINT_NTF
 * drives the gauge, and RESURRECT_NTF restores HP. Damage totals arriving in ATTACKINFO_NTF are
 * kept in a static list that other code reads.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using LitJson;
using static CliProto;

/// <summary>
/// Holds only static members, so it is used without creating an instance.
/// </summary>
public class sdTeamMsg : UnityEngine.Object
{
    /// <summary>
    /// Damage, received damage and health totals per party member from the latest
    /// SC_TEAM_ATTACKINFO_NTF; each such message replaces the whole list, and Reset_TeamDmgInfo
    /// empties it.
    /// </summary>
    public static List<sdDmgInfo>       m_List_damage_info = new List<sdDmgInfo>();

    /// <summary>
    /// Error-level logging used by the kill and resurrection handlers, so their traces show even
    /// when normal logs are filtered.
    /// </summary>
    static void __log(string _desc)
    {
        EyeUtil.LogError(_desc);
    }

    public static void Reset_TeamDmgInfo()
    {
        m_List_damage_info.Clear();
    }

    /// <summary>
    /// Must run before any party message arrives; a message ID with no registered callback here is
    /// not handled by this class. It always returns true.
    /// </summary>
    public static bool init()
    {
        // Each registration maps a server message ID to the static handler below that has the same
        // suffix.
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_ENTER_NTF, msg_SCID_TEAM_ENTER_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_BROADCAST_NTF, msg_SCID_TEAM_BROADCAST_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_LEAVE_NTF, msg_SCID_TEAM_LEAVE_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_STARTGAME_NTF, msg_SCID_TEAM_STARTGAME_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_INVITE_NTF, msg_SCID_TEAM_INVITE_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_KILL_NTF, msg_SCID_TEAM_KILL_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_ENGGAME_NTF, msg_SCID_TEAM_ENGGAME_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_ENDGAME_DROP_NTF, msg_SCID_TEAM_ENDGAME_DROP_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_SELF_NTF, msg_SCID_TEAM_SELF_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_INVITE_ACK, msg_SCID_TEAM_INVITE_ACK);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_ATTACKINFO_NTF, msg_SCID_TEAM_ATTACKINFO_NTF);

        // 파티 도전장 ♥ 하기
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_LIKE_ACK, msg_SCID_TEAM_LIKE_ACK);

        // 파티 찾기
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_LIST_ACK, msg_SCID_TEAM_LIST_ACK);

        // Assist (friend-help) messages drive the asynchronous PVE flow kept in eyeAsyncPveMgr.
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_ASSIST_FRIENDLIST_ACK, msg_SCID_ASSIST_FRIENDLIST_ACK);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_ASSIST_STARTGAME_ACK, msg_SCID_ASSIST_STARTGAME_ACK);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_ASSIST_STARTGAME_NTF, msg_SCID_ASSIST_STARTGAME_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_ASSIST_RESULT_ACK, msg_SCID_ASSIST_RESULT_ACK);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_ASSIST_LIKE_ACK, msg_SCID_ASSIST_LIKE_ACK);

        // 같이 죽고 같이 살아난다
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_RESURRECT_POINT_NTF, msg_SCID_TEAM_RESURRECT_POINT_NTF);
        // The resurrection ACK answers the paid revive request from send_CS_TEAM_RESURRECT_REQ;
        // the NTFs push gauge, revive and timeout state.
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_RESURRECT_ACK, msg_SCID_TEAM_RESURRECT_ACK);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_RESURRECT_NTF, msg_SCID_TEAM_RESURRECT_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_RESURRECT_VALID_TIME_NTF, msg_SCID_TEAM_RESURRECT_VALID_TIME_NTF);

        // First-meet messages fill sdTeamMgr.FirstMeetEventInfoList and firstMeetRewardInfo.
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_FIRST_MEET_NTF, msg_SCID_TEAM_FIRST_MEET_NTF);
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_FIRST_MEET_REWARD_NTF, msg_SCID_TEAM_FIRST_MEET_REWARD_NTF);
        
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_READY_STATUS_NTF, msg_SCID_TEAM_READY_STATUS_NTF);
        
        SDNetGlobal.setCallBackFunc((int)SDNetMsg.SCID_TEAM_DESTROY_NTF, msg_SCID_TEAM_DESTROY_NTF);

        return true;
    }

    // 파티 만들기
    public static bool notifyCreateTeam(int id)
    {
        // Fire-and-forget: the true return only means the request was queued, and the outcome
        // arrives later as ENTER_NTF/BROADCAST_NTF.
        CliProto.CS_TEAM_CREATE_REQ req = new CliProto.CS_TEAM_CREATE_REQ();

        req.m_SceneID = id;

        SDNetGlobal.SendMessage(req);

        return true;
    }

    // 파티 떠나기
    public static bool notifyLeaveTeam(ulong id)
    {
        // The flag is cleared before the server confirms, so a BROADCAST_NTF that arrives
        // afterwards takes the lobby branch, not the loading-indicator branch.
        Singleton<sdTeamMgr>.Instance.m_Is_playing_dungeon = false;

        CliProto.CS_TEAM_LEAVE_REQ req = new CliProto.CS_TEAM_LEAVE_REQ();
        req.m_TeamID = id;
        EyeSDK.Log("notifyLeaveTeam teamID: " + id);
        SDNetGlobal.SendMessage(req);

        return true;
    }

    // 파티 내 멤버 초대하기
    public static bool notifyRandomInTeam(int id)
    {
        // Uses a scene ID instead of a team ID, so the server picks whom to pull in for that
        // scene.
        CliProto.CS_TEAM_PULL_REQ req = new CliProto.CS_TEAM_PULL_REQ();
        req.m_SceneID = id;
        SDNetGlobal.SendMessage(req);
        return true;
    }

    // 파티 멤버 찾기
    public static bool notifyRandomTeam(int id)
    {
        // Quick-enter matchmaking for a scene; notifyLeaveWait sends the matching quick-leave
        // request.
        CliProto.CS_TEAM_QUICK_ENTER_REQ req = new CliProto.CS_TEAM_QUICK_ENTER_REQ();
        req.m_SceneID = id;
        SDNetGlobal.SendMessage(req);

        return true;
    }

    // 헌팅 던전 시작
    public static bool notifyBeginGame(int sceneID, ulong teamId)
    {
        // The reply is SC_TEAM_STARTGAME_NTF, whose handler loads the level named by
        // sdTeamMgr.CurLevelId.
        CliProto.CS_TEAM_STARTGAME_REQ req = new CliProto.CS_TEAM_STARTGAME_REQ();
        req.m_SceneID = sceneID;
        req.m_TeamID = teamId;
        SDNetGlobal.SendMessage(req);
        EyeUtil.Log("notifyBeginGame Send CS_TEAM_STARTGAME_REQ Scene ID : " + sceneID);
        return true;
    }

    /// <summary>
    /// Invites a player by name; the server's answer is handled in msg_SCID_TEAM_INVITE_ACK.
    /// </summary>
    public static bool notifySendInvite(int sceneID, ulong teamId, string name)
    {
        CliProto.CS_TEAM_INVITE_REQ req = new CliProto.CS_TEAM_INVITE_REQ();
        req.m_SceneID = sceneID;
        req.m_TeamID = teamId;
        // Role names go over the wire as UTF-8 bytes, and the receiving handlers decode them with
        // UTF8 and trim trailing '\0'.
        req.m_RoleName = Encoding.UTF8.GetBytes(name);

        SDNetGlobal.SendMessage(req);

        return true;
    }

    /// <summary>
    /// Sends the same fields as notifySendInvite, but as the report (RPT) form of the invite
    /// message.
    /// </summary>
    public static bool notifyRemoveInvite(int sceneID, ulong teamId, string name)
    {
        CliProto.CS_TEAM_INVITE_RPT req = new CliProto.CS_TEAM_INVITE_RPT();
        req.m_SceneID = sceneID;
        req.m_TeamID = teamId;
        req.m_RoleName = Encoding.UTF8.GetBytes(name);

        SDNetGlobal.SendMessage(req);

        return true;
    }


    /// <summary>
    /// Leaves the quick-enter wait queue for the given scene.
    /// </summary>
    public static bool notifyLeaveWait(int sceneID)
    {
        CliProto.CS_TEAM_QUICK_LEAVE_REQ req = new CliProto.CS_TEAM_QUICK_LEAVE_REQ();
        req.m_SceneID = sceneID;
        SDNetGlobal.SendMessage(req);

        return true;
    }

    /// <summary>
    /// _isDirect is passed to the server unchanged; the false return marks the local refusal
    /// outside the world map, and nothing is sent in that case.
    /// </summary>
    public static bool notifyAddTeam(ulong teamId, byte _isDirect)
    {
        //세계맵에서만 이입 가능
        if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
        {
            // The refusal text comes from the config string table under "TeamOnlyCity".
            Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("TeamOnlyCity"), Color.yellow);
            return false;
        }

        CliProto.CS_TEAM_ENTER_REQ req = new CliProto.CS_TEAM_ENTER_REQ();
        req.m_TeamID = teamId;
        req.m_IsDirect = _isDirect;

        SDNetGlobal.SendMessage(req);

        return true;
    }

    /// <summary>
    /// Only the party leader reports, and only inside a PVE level. The report holds one SAttackInfo
    /// for the leader and one for each other member that has damage data.
    /// </summary>
    public static void Send_TeamResult() // 파티 던전 결과 보내기
    {
        if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.PVE)
            return;
        // The leader is taken to be the member in slot 0 of sdTeamMgr.teamerInfo.
        bool bIsPartyLeader = false; // 파티장 여부를 계산함
        // 1인 부터 팀원의 정보를 확인함
        HeaderProto.STeamRoleInfo teamInfo = Singleton<sdTeamMgr>.Instance.teamerInfo[0];
        if (teamInfo.m_Role.m_BaseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
            bIsPartyLeader = true;

        if (!bIsPartyLeader) // 파티 리더가 아닌 경우에는 결과 exit
            return;

        // The leader's own figures always come first in the report and come from the local main
        // character.
        sdDmgInfo leader_info = new sdDmgInfo();
        leader_info.dmg = Singleton<sdGlobalDatabase>.Instance.mainChar.castDamage;
        leader_info.def = Singleton<sdGlobalDatabase>.Instance.mainChar.receiveDamage;
        leader_info.isPet = false;
        // Health sent is castHealth minus castHealthExcess; for example 500 cast and 120 excess
        // gives 380, sent as m_Heal.
        leader_info.cur = Singleton<sdGlobalDatabase>.Instance.mainChar.castHealth - Singleton<sdGlobalDatabase>.Instance.mainChar.castHealthExcess;
        leader_info.id  = Singleton<sdGlobalDatabase>.Instance.mainChar.DBID;

        List<sdDmgInfo> party_member_info = new List<sdDmgInfo>();
        party_member_info.Add(leader_info);

        // The loop covers the first CurTeamNum slots, which BROADCAST_NTF sets, and skips the main
        // character because the leader entry above already covers it.
        for (int i = 0; i < Singleton<sdTeamMgr>.Instance.CurTeamNum; i++)
        {
            HeaderProto.SRoleRsServerInfo mem_teamer_info = Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role;

            if (mem_teamer_info.m_BaseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID) 
                continue; // 본인은 패스

            // A member with a live actor is read directly. A member without one falls back to
            // damage info the level stored under that DBID, which may be null.
            sdGameActor actor = sdGameLevel.instance.FindNetCharByDBID(mem_teamer_info.m_BaseInfo.m_DBID);
            sdDmgInfo mem_dmg_log = null;
            if (actor == null) // 액터가 비활성 상태다 (Disable)
            {
                // If the level has no stored entry for this DBID, mem_dmg_log stays null and the
                // member is left out of the report.
                mem_dmg_log = sdGameLevel.instance.GetNetCharDmgInfoByBDID(mem_teamer_info.m_BaseInfo.m_DBID);
            }
            else // 정상 상태... 데미지 보유중임
            {
                mem_dmg_log     = new sdDmgInfo();
                mem_dmg_log.dmg = actor.castDamage;
				mem_dmg_log.def = actor.receiveDamage;
                // Same rule as the leader: castHealth minus the excess. For members the excess
                // comes from castHealthExcess.
                mem_dmg_log.cur = actor.castHealth - actor.castHealthExcess;
                mem_dmg_log.isPet = false;
                mem_dmg_log.id  = actor.DBID;                
            }

            // 데미지 정보가 존재하는 경우에만 리스트에 삽입
            if (mem_dmg_log != null)
                party_member_info.Add(mem_dmg_log);
        }
        
        // Converts the collected entries into protocol structs in the same order: leader first,
        // then members in slot order.
        List<CliProto.SAttackInfo> list_info = new List<CliProto.SAttackInfo>();
        // 데미지 정보 리스트 정리함
        for (int i = 0; i < party_member_info.Count; i++)
        {
            sdDmgInfo curDmgInfo = party_member_info[i];

            CliProto.SAttackInfo _attack_info_client = new CliProto.SAttackInfo();
            _attack_info_client.m_RoleID = curDmgInfo.id;
            // The int totals are cast to ulong for the wire format; the receiving handler casts
            // them back to int.
            _attack_info_client.m_Attack = (ulong)curDmgInfo.dmg;
            _attack_info_client.m_Damage = (ulong)curDmgInfo.def;
            _attack_info_client.m_Heal = (ulong)curDmgInfo.cur;

            list_info.Add(_attack_info_client);
        }
        // The temporary list is cleared because list_info now holds the converted data.
        party_member_info.Clear();
        // 정리된 정보를 서버에 전송하기
        CliProto.CS_TEAM_ATTACKINFO_RPT attackInfo = new CliProto.CS_TEAM_ATTACKINFO_RPT();
        // The count travels as a byte, and m_AttackInfo is filled from index 0 up to that count.
        attackInfo.m_Count = (byte)list_info.Count;
        // cast List to Array
        for (int i = 0; i < list_info.Count; i++)
        {
            attackInfo.m_AttackInfo[i] = new CliProto.SAttackInfo();
            attackInfo.m_AttackInfo[i] = list_info[i];
        }

        // The server replies to all members with SC_TEAM_ATTACKINFO_NTF, which refills
        // m_List_damage_info.
        SDNetGlobal.SendMessage(attackInfo);
        return;
    }

    //=========================================================

    // 서버에 친구 결과 보내기
    public static void msg_SCID_ASSIST_RESULT_REQ(eyeAsyncPveMgr.RESULT eResult = eyeAsyncPveMgr.RESULT.RESULT_WIN)
    {
        // Reports an assist run's result. The default argument sends a win when the caller passes
        // nothing.
        CliProto.CS_ASSIST_RESULT_REQ Req = new CliProto.CS_ASSIST_RESULT_REQ();
        Req.m_Result = (int)eResult;
        Req.m_SceneID = Singleton<sdTeamMgr>.Instance.CurSenceId;
        // With no friend property loaded the friend ID is sent as 0.
        if (null != Singleton<eyeAsyncPveMgr>.Instance.BaseProperty_Accesor)
        {
            Req.m_FriendID = Singleton<eyeAsyncPveMgr>.Instance.BaseProperty_Accesor.DBID;
        }
        else
        {
            Req.m_FriendID = 0;
        }

        // The previous result is dropped before sending, so a non-null Result afterwards means
        // msg_SCID_ASSIST_RESULT_ACK has stored the new reply.
        Singleton<eyeAsyncPveMgr>.Instance.Result = null;
        SDNetGlobal.SendMessage(Req);
    }

    /// <summary>
    /// A result of 0 shows the "PartyLikeSuc" confirmation; any other result shows nothing.
    /// </summary>
    private static void msg_SCID_TEAM_LIKE_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_TEAM_LIKE_ACK Ack = (CliProto.SC_TEAM_LIKE_ACK)msg;
        int iRet = Ack.m_Result;

        if (iRet == 0)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PartyLikeSuc"), Color.yellow, 0, false);
        }
    }

    // 파티 목록 찾기
    public static void msg_SCID_TEAM_LIST_ACK(int iMsgID, ref CMessage msg)
    {
        // Each team in the reply is passed to sdTeamMgr one at a time; the list window then
        // redraws from what sdTeamMgr collected.
        CliProto.SC_TEAM_LIST_ACK Ack = (CliProto.SC_TEAM_LIST_ACK)msg;
        int iCount = Ack.m_Count;

        for (int i = 0; i < iCount; ++i)
        {
            HeaderProto.SSimpleTeamInfo Info = Ack.m_List[i];
            Singleton<sdTeamMgr>.Instance.Show_PartyList_Info(Info);            
        }

        // The redraw happens only when the team copy window and its party-list child both exist.
        if (null != Singleton<sdUICharacter>.Instance.GetTeamCopyWnd() && null != Singleton<sdUICharacter>.Instance.GetTeamCopyWnd().m_partyListWnd)
            Singleton<sdUICharacter>.Instance.GetTeamCopyWnd().m_partyListWnd.ShowPartyList();
    }
    
    /// <summary>
    /// Passes the friend array and the count to sdTeamMgr as received; the count is used, not the
    /// array length.
    /// </summary>
    public static void msg_SCID_ASSIST_FRIENDLIST_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_ASSIST_FRIENDLIST_ACK Ack = (CliProto.SC_ASSIST_FRIENDLIST_ACK)msg;

        int iCount = Ack.m_Count;
        HeaderProto.SAssistFriendInfo[] List = Ack.m_List;       

        Singleton<sdTeamMgr>.Instance.FriendList_Info(List, iCount);        
    }

    /// <summary>
    /// Starts an assist dungeon on the client alone. It finds the level from the copy config of
    /// CurSenceId, switches scene without a server scene change, and then starts eyeAsyncPveMgr.
    /// </summary>
    public static void msg_SCID_ASSIST_STARTGAME_ACK(int iMsgID, ref CMessage msg)
    {        
        CliProto.SC_ASSIST_STARTGAME_ACK Ack = (CliProto.SC_ASSIST_STARTGAME_ACK)msg;

        // -1 is the only result treated as failure here; any other value continues to scene
        // loading.
        if (Ack.m_Result == -1)
        {            
            Debug.LogError("Async Party Dungeon cant't start : " );
            return;
        }        

        // The copy config maps the party scene ID to a "LevelID" that sdLevelInfo.levelInfos
        // indexes by ID.
        sdHashtable copyInfo = sdConfDataMgr.Instance().GetCopyInfo(Singleton<sdTeamMgr>.Instance.CurSenceId);
        int iSceneId = (int)copyInfo["LevelID"];
        // The level ID is stored before the negative check, so eyeAsyncPveMgr.Scene keeps a
        // negative ID even when the start is aborted.
        Singleton<eyeAsyncPveMgr>.Instance.Scene = iSceneId;

        if (iSceneId < 0)
        {
            Debug.LogWarning("Async Party Dungeon cant't Find in Clinet");
            return ;
        }

        // If no level info matches, scene and path stay empty and are still passed to
        // SwitchSceneOnlyClient.
        string scene = string.Empty;
        string path = string.Empty;

        int Scene;
        for (int i = 0; i < sdLevelInfo.levelInfos.Length; i++)
        {
            if (sdLevelInfo.levelInfos[i].ID == iSceneId)
            {
                string str = sdLevelInfo.levelInfos[i].Scene;
                scene = str + ".unity.unity3d";
                // path is the part after the last '/': "Level/Town/abc" gives index 10 and path
                // "abc". With no '/', LastIndexOf is -1 and path is the whole string.
                Scene = str.LastIndexOf("/");
                path = str.Substring(Scene + 1);

                break;
            }
        }
        
        // The loading UI is shown before the scene switch starts.
        sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.None, string.Empty, null, string.Empty, string.Empty);

        // NextLevelType must be set before the switch so the loaded level starts as Async_PVE.
        sdGameLevel.NextLevelType = sdGameLevel.LevelType.Async_PVE;
        sdUICharacter.SwitchSceneOnlyClient(scene, path);

        // Pet and assist-manager setup run right after the switch request, in this order.
        Singleton<sdNewPetMgr>.Instance.OnEnterLevel();

        Singleton<eyeAsyncPveMgr>.Instance.GameStart();

        return;
    }

    /// <summary>
    /// Supplies the friend's data for an assist run after checking that it matches what the client
    /// expects.
    /// </summary>
    public static void msg_SCID_ASSIST_STARTGAME_NTF( int iMsgID, ref CMessage msg )
    {
        // Closes the small loading indicator first, so it is hidden even when a check below
        // rejects the message.
        sdUILoading.ActiveSmallLoadingUI(false, 10.0f);

        // 파티 친구 결과 Noty... FriendInfo 데이터 입력하기
        CliProto.SC_ASSIST_STARTGAME_NTF Ack = (CliProto.SC_ASSIST_STARTGAME_NTF)msg;

        // The scene must equal sdTeamMgr.CurSenceId and the friend DBID must equal CurFriend; on
        // either mismatch the notification is logged and dropped.
        if (null == Singleton<sdTeamMgr>.Instance || Singleton<sdTeamMgr>.Instance.CurSenceId != Ack.m_SceneID)
        {
            Debug.LogError("Async Party Dungeon is missing : " + Ack.m_SceneID);
            return;
        }

        if (null == Singleton<sdTeamMgr>.Instance || Singleton<sdTeamMgr>.Instance.CurFriend != Ack.m_FriendInfo.m_BaseInfo.m_DBID)
        {
            Debug.LogError("Friend id is missing : " + Ack);
            return;
        }

        // 친구 정보를 기반으로 인터페이스 창 입력하기
        Singleton<eyeAsyncPveMgr>.Instance.Set_AssistInfo(Ack.m_FriendInfo);        
    }

    /// <summary>
    /// Stores the reply in eyeAsyncPveMgr.Result, which msg_SCID_ASSIST_RESULT_REQ cleared before
    /// sending.
    /// </summary>
    public static void msg_SCID_ASSIST_RESULT_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_ASSIST_RESULT_ACK Ack = (CliProto.SC_ASSIST_RESULT_ACK)msg;
        
        Singleton<eyeAsyncPveMgr>.Instance.Result = Ack;

        // On success the outcome screen depends on the local character: alive shows the victory
        // camera, dead shows the TeamDead result. A non-zero result shows nothing.
        if (Ack.m_Result == 0)
        {
            // 승리
            if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.HP > 0)
            {
                sdGameLevel.instance.mainCamera.ShowPartyVictory();
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowTeamResult(TeamResultType.TeamDead);
            }
        }
    }

    /// <summary>
    /// Any non-zero result is logged as an error; the trace line is written in both cases.
    /// </summary>
    public static void msg_SCID_ASSIST_LIKE_ACK( int iMsgID, ref CMessage msg)
    {        
        CliProto.SC_ASSIST_LIKE_ACK Ack = (CliProto.SC_ASSIST_LIKE_ACK)msg;

        if (Ack.m_Result != 0)
        {
            Debug.LogError("Assist Like Ack Error");
        }
        EyeUtil.Log("msg_SCID_ASSIST_RESULT_ACK " + 
                    "\tid: "     + Ack.id +  
                    "\t result : " + Ack.m_Result );
    }

    /// <summary>
    /// Rebuilds m_List_damage_info from the server's per-member totals, which reverses the packing
    /// in Send_TeamResult.
    /// </summary>
    private static void msg_SCID_TEAM_ATTACKINFO_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_TEAM_ATTACKINFO_NTF Ack = (CliProto.SC_TEAM_ATTACKINFO_NTF)msg;

        EyeUtil.Log("msg_SCID_TEAM_ATTACKINFO_NTF  cnt = " + Ack.m_Count);

        // Clearing first means the list holds only this message's entries, even when m_Count is 0.
        m_List_damage_info.Clear();

        // 데미지 Noty
        for (int i = 0; i < Ack.m_Count; i++)
        {
            // Entries are read from index 0 up to m_Count.
            CliProto.SAttackInfo attInfo = Ack.m_AttackInfo[i];

            sdDmgInfo dmgInfo = new sdDmgInfo();
            dmgInfo.id      = attInfo.m_RoleID;
            dmgInfo.isPet   = false;
            // The ulong wire values are cast back to int to match sdDmgInfo.
            dmgInfo.dmg     = (int)attInfo.m_Attack;
            dmgInfo.def     = (int)attInfo.m_Damage;
            dmgInfo.cur     = (int)attInfo.m_Heal;

            m_List_damage_info.Add(dmgInfo);
        }
    }

    /// <summary>
    /// 서버로부터 파티 가입에 대한 응답(SC_TEAM_ENTER_NTF) 을 받았을 때 처리하는 함수
    /// </summary>
    private static void msg_SCID_TEAM_ENTER_NTF(int iMsgID, ref CMessage msg)
    {
        // Joining a team records its scene and team ID, resolves the level ID from the copy
        // config, and closes the party-list and warp-portal windows.
        CliProto.SC_TEAM_ENTER_NTF enterInfo = (CliProto.SC_TEAM_ENTER_NTF)msg;

        // CurLevelId set here is what msg_SCID_TEAM_STARTGAME_NTF uses later to pick the scene to
        // load.
        Singleton<sdTeamMgr>.Instance.CurSenceId = enterInfo.m_SceneID ;
        Singleton<sdTeamMgr>.Instance.CurTeamId = enterInfo.m_TeamID ;

        // The config lookup uses the scene ID just stored, so it must come after the assignment
        // above.
        sdHashtable copyInfo = sdConfDataMgr.Instance().GetCopyInfo(Singleton<sdTeamMgr>.Instance.CurSenceId);
        Singleton<sdTeamMgr>.Instance.CurLevelId = (int)copyInfo["LevelID"];

        EyeSDK.Log(string.Format("sceneID:{0}, teamID:{1}", Singleton<sdTeamMgr>.Instance.CurSenceId, Singleton<sdTeamMgr>.Instance.CurTeamId));

        // The party-list window is closed only when both the team copy window and its list child
        // exist.
        if (null != Singleton<sdUICharacter>.Instance.GetTeamCopyWnd()
         && null != Singleton<sdUICharacter>.Instance.GetTeamCopyWnd().m_partyListWnd)
        {
            Singleton<sdUICharacter>.Instance.GetTeamCopyWnd().m_partyListWnd.OnClose();
        }

        // bThrough marks an open warp-portal flow, which joining a team ends.
        if (Singleton<WarpPortalPanel>.Instance.bThrough)
        {
            Singleton<WarpPortalPanel>.Instance.CloseWarpPortalPanel();
        }
        EyeSDK.Log(string.Format("sceneID:{0}, teamID:{1}, levelID:{2}", Singleton<sdTeamMgr>.Instance.CurSenceId, Singleton<sdTeamMgr>.Instance.CurTeamId, Singleton<sdTeamMgr>.Instance.CurLevelId));
    }

    /// <summary>
    /// @SCID_TEAM_BROADCAST_NTF
    /// </summary>
    private static void msg_SCID_TEAM_BROADCAST_NTF(int iMsgID, ref CMessage msg)
    {
        // Stores the new member count and roster. It announces members when Way_to_PartyList is
        // set, logs the roster, and then refreshes either the lobby or the in-dungeon loading
        // state.
        CliProto.SC_TEAM_BROADCAST_NTF broadCastInfo = (CliProto.SC_TEAM_BROADCAST_NTF)msg;
        Singleton<sdTeamMgr>.Instance.CurSenceId = broadCastInfo.m_SceneID;
        // CurTeamNum bounds every later loop over teamerInfo, including the one in
        // Send_TeamResult.
        Singleton<sdTeamMgr>.Instance.CurTeamNum = broadCastInfo.m_Count;

        // 파티 정보 입력하기
        Singleton<sdTeamMgr>.Instance.SetTeamerInfo(broadCastInfo.m_Teams);      
        
        // 현재 파티원의 정보 보여주기       
        for (int i = 1, iMax = Singleton<sdTeamMgr>.Instance.CurTeamNum; i < iMax; ++i)
        {
            // The announcement loop starts at index 1, so slot 0 is never announced, and it posts
            // one message per other member while Way_to_PartyList is true.
            if (false != Singleton<sdTeamMgr>.Instance.Way_to_PartyList)
            {
              
                Singleton<sdUICharacter>.Instance.ShowMsgLine(    string.Format(EyeLocale.GetLocalText("6371"),
                                                                            Encoding.UTF8.GetString(Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_Name).Trim('\0') + " "),
                                                                        Color.yellow);
            }                
        }
        // The flag is cleared after one broadcast, so later roster changes do not repeat the
        // announcements.
        Singleton<sdTeamMgr>.Instance.Way_to_PartyList = false;


        string log_team_info_desc = "SC_TEAM_BROADCAST_NTF ";
        log_team_info_desc += string.Format("sceneID:{0}, teamCount:{1} \n", Singleton<sdTeamMgr>.Instance.CurSenceId, Singleton<sdTeamMgr>.Instance.CurTeamNum);
        // Appends one "DBID, name" pair per member to a single log line.
        for (int i = 0; i < Singleton<sdTeamMgr>.Instance.CurTeamNum; ++i)
        {
            HeaderProto.STeamRoleInfo Teamer = Singleton<sdTeamMgr>.Instance.teamerInfo[i];
            string name = EyeGlobal.Get_string_from_byte(Teamer.m_Role.m_BaseInfo.m_Name);
            log_team_info_desc += string.Format("DBID:{0}, name:{1}", Teamer.m_Role.m_BaseInfo.m_DBID, name);
        }
        EyeUtil.Log(log_team_info_desc);


        // Outside a running dungeon the sync party lobby is shown. Inside one, the broadcast only
        // hides the small loading indicator.
        if (false == Singleton<sdTeamMgr>.Instance.m_Is_playing_dungeon)
        {
            // 대기 진입 상태에서 인원 수가 변할 때는, 이 방법 이외에는 Update_ReadyWnd() 를 호출할 수 없다.
            sdUIPetWarPnl PnlPetArrange = UIMgr.Get<sdUIPetWarPnl>(eUI.PET_ARRANGE);
            // While the pet arrangement panel is in party-lobby mode and the main character is
            // already READY, the handler returns without reopening the lobby window.
            if( null != PnlPetArrange && PnlPetArrange.isPartyLobbyMenu() )
            {
                // This loop covers the whole teamerInfo array, not just CurTeamNum slots, so empty
                // slots are skipped by the null check.
                for( int i = 0; i < Singleton<sdTeamMgr>.Instance.teamerInfo.Length; ++i )
                {
                    HeaderProto.STeamRoleInfo Teamer = Singleton<sdTeamMgr>.Instance.teamerInfo[i];
                    if( null == Teamer )
                        continue;
                    if( Teamer.m_Role.m_BaseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID &&
                         Teamer.m_ReadyStatus == (int)eLobbyMemberReadyStatus.READY)
                        return;
                }
            }

            // Per the comment above, this call is the only path that refreshes the ready window
            // when the member count changes while waiting.
            Singleton<sdUICharacter>.Instance.Show_SyncPartyLobby_Wnd();
        }
        else
        {
            sdUILoading.ActiveSmallLoadingUI(false, 10.0f);
        }
    }

    // 파티 떠나기
    private static void msg_SCID_TEAM_LEAVE_NTF(int iMsgID, ref CMessage msg)
    {
        // Leaving or losing the team resets the team ID, then picks one of three flows: inside a
        // PVE dungeon, during a warp-portal flow, or elsewhere.
        CliProto.SC_TEAM_LEAVE_NTF Req = (CliProto.SC_TEAM_LEAVE_NTF)msg;       
        EyeUtil.Log("SC_TEAM_LEAVE_NTF team ID = " + Req.m_TeamID + "/ scene id = " + Req.m_SceneID);
        
        // Both special-level checks use CurLevelId, which is not reset here, so they still
        // describe the level of the team just left.
        bool isSpecialLevel = Singleton<eyeLevelMgr>.Instance.IsSpecialLevel(Singleton<sdTeamMgr>.Instance.CurLevelId);
        bool isSpecialPartyDungeonOpen = Singleton<eyeLevelMgr>.Instance.IsSpecialPartyDungeonOpen(Singleton<sdTeamMgr>.Instance.CurLevelId);

        // Only the team ID is reset; scene, level and member data keep their values.
        Singleton<sdTeamMgr>.Instance.CurTeamId = 0;       // 팀Id 초기화 해줌

        // Inside a PVE dungeon the player is always sent to the world map and the dungeon state
        // and UI are torn down.
        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE)
        {
            //던전안에서 팀 해체되면 무조건 월드맵 이동
            //던전 워프 포탈 사용중일 때, 팀 해체되면 워프사용 취소
            if (Singleton<WarpPortalPanel>.Instance.bThrough)
            {
                // Cancels an in-progress warp so it does not continue after the jump.
                Singleton<WarpPortalPanel>.Instance.bThrough = false;
            }

            sdUICharacter.JumpToWorldMap();
            
            // Clearing the flag makes the next BROADCAST_NTF take the lobby branch.
            Singleton<sdTeamMgr>.Instance.m_Is_playing_dungeon = false;
            Singleton<sdUICharacter>.Instance.HidePveLoadProgressWnd();
            sdMainChar MainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
            // Resurrection state is reset only when a main character exists.
            if ((bool)MainChar)
                MainChar.Initialize_resurrection();
            UIMgr.Hide(eUI.PARTY_DUNGEON);

            //스페셜 레벨에서 해체되면 월드맵 이동후 특별한 사건으로 진행
            if (isSpecialLevel && !isSpecialPartyDungeonOpen)
            {
                // Set only when the special party dungeon has closed; the world map side reads it
                // after the jump.
                sdTown.m_isCloseSpecailPartyDungeon = true;
            }
        }
        else if (Singleton<WarpPortalPanel>.Instance.bThrough)
        {
            // 워프 포탈 자신이 속한 파티 해체시
            Singleton<WarpPortalPanel>.Instance.bThrough = false;
            // 파티 던젼 선택 창 닫기
            UIMgr.Hide(eUI.PARTY_DUNGEON);
        }
        else
        {
            // Outside a dungeon and warp flow, the party dungeon window reopens in select mode,
            // unless the special level's dungeon has closed. In that case the player goes to the
            // home UI with a notice.
            if (isSpecialLevel)
            {
                //월드맵에서 파티 해체되면 특별한 이벤트가 아직 등장중이면 동기화 
                if (isSpecialPartyDungeonOpen)
                {
                    Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
                }
                else
                {
                    UIMgr.GlobalHome();
                    Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("6773"), null, false);
                }
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
            }
        }
    }

    // 몬스터 맵 시작
    private static void msg_SCID_TEAM_STARTGAME_NTF(int iMsgID, ref CMessage msg)
    {
        // Any non-zero result only closes the loading UI. On success it builds the monster drop
        // table for the local player, loads the level from CurLevelId and starts the team game.
        CliProto.SC_TEAM_STARTGAME_NTF Ack = (CliProto.SC_TEAM_STARTGAME_NTF)msg;
        if (Ack.m_Result != 0)
        {
            sdLevelLoading.UnactiveLoadingUI();
            return;
        }
        /// 몬스터 정보 설정값 저장
        CliProto.TEAM_ROLE_MONSTERS Monsters = Ack.m_Monsters;

        // The drop table is replaced on every successful start, so entries from a previous run
        // never carry over.
        SDGlobal.msMonsterDropTable = new Hashtable();
        CliProto.TEAM_ROLE_MONSTER curRoleMonster = null;

        // Searches the per-role monster lists for the one whose name matches the main character.
        // If none matches, curRoleMonster keeps the last entry examined.
        for (int j = 0; j < Monsters.m_Count; ++j)
        {
            curRoleMonster = Monsters.m_Monsters[j];
            // Names arrive as UTF-8 bytes padded with '\0', which are trimmed before comparing.
            string roleName = Encoding.UTF8.GetString(curRoleMonster.m_RoleName).Trim('\0');

            if (roleName == Singleton<sdGlobalDatabase>.Instance.mainChar.Name)
                break;
        }
        // curRoleMonster is null here only when the message lists no roles.
        if (curRoleMonster == null)
        {
            Debug.LogWarning("msg_SCID_TEAM_STARTGAME_NTF:monsterInfo = " + curRoleMonster);
            return;
        }

        // Each monster's drop becomes an SDMonsterDrop with money and parallel arrays: items[j] is
        // the template ID and itemCount[j] its count.
        for (int k = 0; k < curRoleMonster.m_Monsters.m_Count; ++k)
        {
            CliProto.SMonsterInfo monster = curRoleMonster.m_Monsters.m_List[k];
            CliProto.SDropInfos drop = monster.m_Drop;
            SDMonsterDrop sdmonster = new SDMonsterDrop();

            sdmonster.money = (int)drop.m_Money;
            // Both arrays are sized by drop.m_Count, so a monster with no drops gets empty arrays,
            // not null.
            sdmonster.items = new int[drop.m_Count];
            sdmonster.itemCount = new int[drop.m_Count];
            CliProto.SDropInfo[] dropInfo = drop.m_List;
            for (int j = 0; j < drop.m_Count; ++j)
            {
                sdmonster.items[j] = (int)dropInfo[j].m_TemplateID;
                sdmonster.itemCount[j] = dropInfo[j].m_Count;
            }
            // Entries are keyed by the monster's m_Index.
            SDGlobal.msMonsterDropTable[monster.m_Index] = sdmonster;
        }
        /// 몹 몰 시작
        string scene = string.Empty;
        // Scene and path are derived as in msg_SCID_ASSIST_STARTGAME_ACK, but from
        // sdTeamMgr.CurLevelId set by ENTER_NTF.
        string path = string.Empty;
        int Scene;
        for (int i = 0; i < sdLevelInfo.levelInfos.Length; i++)
        {
            if (sdLevelInfo.levelInfos[i].ID == Singleton<sdTeamMgr>.Instance.CurLevelId)
            {
                string str = sdLevelInfo.levelInfos[i].Scene;
                scene = str + ".unity.unity3d";
                Scene = str.LastIndexOf("/");
                path = str.Substring(Scene + 1);
                break;
            }
        }

        // The loading UI opens before the server-driven scene switch starts.
        sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.None, string.Empty, null, string.Empty, string.Empty);

        // The scene resource ID comes from the copy config of the message's scene ID, and the
        // instance ID from the server.
        sdHashtable copyInfo = sdConfDataMgr.Instance().GetCopyInfo(Ack.m_SceneID);
        sdUICharacter.SwitchScene((int)copyInfo["SceneResourceID"], (int)Ack.m_InstanceID); 

        UIMgr.Hide(eUI.PARTY_DUNGEON);

        // GameStart runs after the switch request and the party dungeon window are handled; the
        // small loading indicator is closed afterwards.
        Singleton<sdTeamMgr>.Instance.GameStart();

        sdUILoading.ActiveSmallLoadingUI(false, 10.0f);
        // Resets a static warp-portal flag once the dungeon starts.
        WarpPortalPanel.bFullOfParty = false;
    }
    // 팀 초대
    private static void msg_SCID_TEAM_INVITE_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_TEAM_INVITE_NTF inviteInfo = (CliProto.SC_TEAM_INVITE_NTF)msg;

        // Each invite is handed to sdTeamMgr unchanged.
        Singleton<sdTeamMgr>.Instance.AddInvite(inviteInfo);
    }

    /// <summary>
    /// 서버로부터 "파티원 사망" 이벤트를 받았을 때 처리하는 함수
    /// </summary>
    private static void msg_SCID_TEAM_KILL_NTF(int iMsgID, ref CMessage msg)
    {
        // 팀원이 죽으면, 레이드 처리하는 곳에서 부활시키지 말고 여기서 체력 처리를 한다.
        CliProto.SC_TEAM_KILL_NTF Killed = (CliProto.SC_TEAM_KILL_NTF)msg;
        // Zeroes the killed member's HP and removes their pets. A revive collider is offered only
        // while the member's revive count is below the free limit.
        __log("msg_SCID_TEAM_KILL_NTF  m_KilledUID=" + Killed.m_KilledUID);
        
        ulong DBID = Killed.m_KilledUID;
        // A DBID that is not a current team actor is ignored.
        sdGameActor teamer = Singleton<sdTeamMgr>.Instance.Get_teamer_by_dbid(DBID);
        if (null == teamer)
            return;

        __log("msg_SCID_TEAM_KILL_NTF process m_KilledUID= " + DBID +
            "\n 부활 cnt /max = " + teamer.m_resurrection_cnt + "/ " +
            Singleton<sdTeamMgr>.Instance.m_Max_relive_for_free );

        // HP is set here from the server event rather than by local combat code, as the comment
        // above says.
        teamer.SetCurrentHP(0);

        // 죽은 플레이어 펫들 죽이기/소환 해제하기
        if(teamer.actorType == ActorType.AT_Player)        
            teamer.Kill_all_pet();

        // Example: with m_Max_relive_for_free at 2, a member revived for free once (count 1) gets
        // the collider; at count 2 they do not.
        if (teamer.m_resurrection_cnt < Singleton<sdTeamMgr>.Instance.m_Max_relive_for_free)
            teamer.Show_resurrection_collider(true);

        // Later steps need the main character; without one the handler stops after updating the
        // killed actor.
        sdMainChar MainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (null == MainChar)
            return;
        ulong main_dbid = MainChar.DBID;
        // When the local player is the one killed, any pending revive-help request is cancelled
        // through sdTeamMgr.
        if (main_dbid == DBID)
        {
            // 내가 죽은 경우...
            // 혹시 내가 죽는 도중에 다른 이가 도움을 청했는지 아닌 것인지 정리한다.
            Singleton<sdTeamMgr>.Instance.Send_cancel_from_helping_resurrection();
        }
    }

    /// <summary>
    /// 게임 끝남
    /// </summary>
    private static void msg_SCID_TEAM_ENGGAME_NTF(int iMsgID, ref CMessage msg)
    {
        // Error 0 shows the victory camera; any other value shows the TeamDead result.
        CliProto.SC_TEAM_ENGGAME_NTF gameEnd = (CliProto.SC_TEAM_ENGGAME_NTF)msg;        
        __log("msg_SCID_TEAM_ENGGAME_NTF result = " + gameEnd.m_Error);
        if (gameEnd.m_Error == 0)
        {            
            sdGameLevel.instance.mainCamera.ShowPartyVictory();
        }
        else
        {
            Singleton<sdUICharacter>.Instance.ShowTeamResult(TeamResultType.TeamDead);
        }
    }

    private static void msg_SCID_TEAM_ENDGAME_DROP_NTF(int iMsgID, ref CMessage msg)
    {
        // Stores the end-of-game drop message whole for sdTeamMgr to read later; nothing is shown
        // here.
        CliProto.SC_TEAM_ENDGAME_DROP_NTF enngameItem = (CliProto.SC_TEAM_ENDGAME_DROP_NTF)msg;
        Singleton<sdTeamMgr>.Instance.itemInfo = enngameItem;
        UnityEngine.Debug.Log("in msg_SCID_TEAM_ENDGAME_DROP_NTF()");
    }

    // 자신이 주인공인 던전 클리어 회수 목록 받기
    private static void msg_SCID_TEAM_SELF_NTF(int iMsgID, ref CMessage msg)
    {
        // Updates the daily clear count per scene ID in sdTeamMgr.sceneList, overwriting any
        // earlier value for that scene.
        CliProto.SC_TEAM_SELF_NTF Ntf = (CliProto.SC_TEAM_SELF_NTF)msg;

        for (int i = 0; i < Ntf.m_Count; ++i)
        {
            // DB 에 넣지 않고 변경점이 있을 때만 던전 목록에서 변경 시키면 된다.
            Singleton<sdTeamMgr>.Instance.sceneList[Ntf.m_Monsters[i].m_SceneID] = (int)Ntf.m_Monsters[i].m_DayCount;
        }
    }

    // 팀 초청 결과
    private static void msg_SCID_TEAM_INVITE_ACK(int iMsgID, ref CMessage msg)
    {
        // Shows the "TeamInviteRemove1" template with the role name decoded from '\0'-padded
        // UTF-8.
        CliProto.SC_TEAM_INVITE_ACK ack = (CliProto.SC_TEAM_INVITE_ACK)msg;

        string name = Encoding.UTF8.GetString(ack.m_RoleName).Trim('\0');
        Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(sdConfDataMgr.Instance().GetShowStr("TeamInviteRemove1"), name), Color.yellow);    
    }

    /// <summary>
    /// Tells the server this client started helping the target revive;
    /// send_CS_TEAM_RESURRECT_LEAVE_NTF ends it.
    /// </summary>
    public static void send_CS_TEAM_RESURRECT_ENTER_NTF(ulong _target_dbid)
    {
        SDNetGlobal.SendMessage(new CliProto.CS_TEAM_RESURRECT_ENTER_NTF() { m_RoleID = _target_dbid });
    }
    public static void send_CS_TEAM_RESURRECT_LEAVE_NTF(ulong _target_dbid)
    {
        SDNetGlobal.SendMessage(new CliProto.CS_TEAM_RESURRECT_LEAVE_NTF() { m_RoleID = _target_dbid });
    }
    /// <summary>
    /// Paid revive request; a success ACK raises m_relived_count_for_cash.
    /// </summary>
    public static void send_CS_TEAM_RESURRECT_REQ()
    {
        CliProto.CS_TEAM_RESURRECT_REQ req = new CliProto.CS_TEAM_RESURRECT_REQ();
        SDNetGlobal.SendMessage(req);
    }
    /// <summary>
    /// Updates the revive gauge on the actor named by m_RoleID: above 0 shows it, 0 hides it, and
    /// the revive collider is turned off either way.
    /// </summary>
    private static void msg_SCID_TEAM_RESURRECT_POINT_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_TEAM_RESURRECT_POINT_NTF data               = (CliProto.SC_TEAM_RESURRECT_POINT_NTF)msg;
        __log("msg_SCID_TEAM_RESURRECT_POINT_NTF  role_id="+data.m_RoleID+" point= "+data.m_Point );

        // Handling needs a main character even though the target actor is looked up separately.
        sdMainChar MainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (null == MainChar)
            return;

        // Despite the variable name, the actor is whichever team member the server named, not
        // necessarily the local player.
        ulong my_dbid                                           = data.m_RoleID;
        sdGameActor my_actor                                    = Singleton<sdTeamMgr>.Instance.Get_teamer_by_dbid(my_dbid);
        if (null == my_actor)
            return;

        byte value = data.m_Point;
        if (value > 0)
            my_actor.Show_resurrection_gauge(true);
        else
            my_actor.Show_resurrection_gauge(false);
        // Turning the collider off stops other helpers from starting on this actor while the gauge
        // is active.
        my_actor.Set_resurrection_collider_state(false);

        // The point value is passed to the gauge even when it is 0 and the gauge is hidden.
        my_actor.Set_resurrection_gauge(value);
    }

    private static void msg_SCID_TEAM_RESURRECT_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_TEAM_RESURRECT_ACK data = (CliProto.SC_TEAM_RESURRECT_ACK)msg;        
        __log("msg_SCID_TEAM_RESURRECT_ACK  , m_ResultCode = " + data.m_ResultCode);
        // Only result code 0 counts as a paid revive.
        if (data.m_ResultCode == 0)
            Singleton<sdTeamMgr>.Instance.m_relived_count_for_cash++;
    }

    /// <summary>
    /// Revives every target in m_TargetID. m_RoleID names the reviver, and 0 means a timeout
    /// revive, per the comment below.
    /// </summary>
    private static void msg_SCID_TEAM_RESURRECT_NTF(int iMsgID, ref CMessage msg)
    {
        // Builds one log entry listing each target DBID with its index.
        CliProto.SC_TEAM_RESURRECT_NTF data             = (CliProto.SC_TEAM_RESURRECT_NTF)msg;
        string dump_str                                 = "msg_SCID_TEAM_RESURRECT_NTF  = "+data.m_RoleID +"/cnt = " + 
                                                        data.m_Count+"\n";
        for (int i = 0; i < data.m_Count; ++i)
        {
            ulong dbid                                  = data.m_TargetID[i];
            dump_str                                    +=  i+"] "+dbid+"\n";
        }
        __log(dump_str);

        // The main character's DBID is needed to detect the local player's own revive.
        sdMainChar MainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (null == MainChar)
            return;
        ulong main_dbid = MainChar.DBID;

        {            
            // A timeout revive shows no message. Otherwise the reviver's name plus localized text
            // "6558" is shown, and an unknown reviver gives an empty name.
            if (data.m_RoleID == 0)
            { // 시간 초과로 부활
            }
            else
            { // 다른 플레이어에 의한 부활
                string str=string.Empty;
                if (data.m_RoleID == MainChar.DBID)
                    str=MainChar.Property.Name;
                else
                {
                    sdGameActor actor;
                    actor = Singleton<sdTeamMgr>.Instance.Get_teamer_by_dbid(data.m_RoleID);
                    if (null != actor)
                        str=actor.Property.Name;

                }
                string msg_data =str+EyeLocale.GetLocalText("6558");
                Singleton<sdUICharacter>.Instance.ShowMsgLine(msg_data);
            }
        }

        // Each target present as a team actor gets HP and pets restored, collider and gauge
        // hidden, and is removed from the helping list.
        for (int i = 0; i < data.m_Count; ++i)
        {
            ulong dbid = data.m_TargetID[i];
            sdGameActor actor = Singleton<sdTeamMgr>.Instance.Get_teamer_by_dbid(dbid);
            if (null == actor)
                continue;
            
            actor.Recovery_hp();
            actor.Recovery_all_pets_hp();
            actor.Show_resurrection_collider(false);            
            actor.Show_resurrection_gauge(false);
            // Only timeout revives count toward m_resurrection_cnt, which KILL_NTF compares with
            // the free-revive limit.
            if (data.m_RoleID == 0)
                actor.m_resurrection_cnt++;
            Singleton<sdTeamMgr>.Instance.Remove_helping_teamer_list(dbid);

            // When the local player is revived, the observer panel closes, the camera follows the
            // main character again, and pet slots and the revive effect are shown.
            if (dbid == main_dbid)
            {
                //=================================================
                // 내가 부활한 경우엔...
                Singleton<sdUICharacter>.Instance.Show_observer_panel_on_FightUI(false);

                // 내 부활인 경우엔 반드시 저기 있어야 한다... 예외는 없다
                sdGameLevel.instance.mainCamera.followActor = MainChar;

                //펫 슬롯 보여주기
                Singleton<sdUICharacter>.Instance.Active_pet_slot_on_FightUI();

                // 이펙트 준비
                Singleton<sdUICharacter>.Instance.Show_relive_effect();
                //=================================================
            }
        }

        // The result-wait window opened by RESURRECT_VALID_TIME_NTF is closed after any revive
        // message.
        UIMgr.Hide(eUI.PARTY_DUNGEON_RESULT_WAIT);
    }
    /// <summary>
    /// Opens the result-wait window and passes m_TimeSec as userdata0.
    /// </summary>
    private static void msg_SCID_TEAM_RESURRECT_VALID_TIME_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF data   = (CliProto.SC_TEAM_RESURRECT_VALID_TIME_NTF)msg;
        __log("SC_TEAM_RESURRECT_VALID_TIME_NTF  , m_TimeSec = " + data.m_TimeSec);
        ResLoadParams tmp       = new ResLoadParams();
        tmp.userdata0           = data.m_TimeSec;
        UIMgr.Show(eUI.PARTY_DUNGEON_RESULT_WAIT, tmp);
    }

    /// <summary>
    /// 서버로부터 서버에 상황에 대한 응답(SC_TEAM_FIRST_MEET_NTF) 을 받았을 때
    /// </summary>
    private static void msg_SCID_TEAM_FIRST_MEET_NTF(int iMsgID, ref CMessage msg)
    {
        // Replaces the first-meet event list: it is cleared, then each non-null entry up to
        // m_Count is added through sdTeamMgr.
        CliProto.SC_TEAM_FIRST_MEET_NTF getInfo = (CliProto.SC_TEAM_FIRST_MEET_NTF)msg;

        Singleton<sdTeamMgr>.Instance.FirstMeetEventInfoList.Clear();

        for (int i = 0; i < getInfo.m_Count; i++)
        {
            if (getInfo.m_List[i] != null)
            {
                Singleton<sdTeamMgr>.Instance.addFirstMeetEventInfo(getInfo.m_List[i]);
            }
        }

    }

    /// <summary>
    /// Rewards are appended, not replaced, so firstMeetRewardInfo grows across messages.
    /// </summary>
    private static void msg_SCID_TEAM_FIRST_MEET_REWARD_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_TEAM_FIRST_MEET_REWARD_NTF getInfo = (CliProto.SC_TEAM_FIRST_MEET_REWARD_NTF)msg;

        for (int i = 0; i < getInfo.m_Count; i++)
        {
            if (getInfo.m_Rewards[i] != null)
            {
                Singleton<sdTeamMgr>.Instance.firstMeetRewardInfo.Add(getInfo.m_Rewards[i]);
            }
        }
        // The event type comes from the first reward's scene ID: 0 maps to EVENT_PARTY_ALL, and
        // any other value stays EVENT_NONE.
        if (getInfo.m_Count > 0)
        {
            sdFirstMeetEvent.EventType eventType = sdFirstMeetEvent.EventType.EVENT_NONE;

            switch (getInfo.m_Rewards[0].m_SceneID)
            {
                case 0:
                    eventType = sdFirstMeetEvent.EventType.EVENT_PARTY_ALL;
                    break;
            }

            FirstMeetEventInfo singleInfo;
            // The entry read by TryGetValue is written back after its curCount changes, so the
            // list holds the new count whether FirstMeetEventInfo is a struct or a class.
            if (Singleton<sdTeamMgr>.Instance.FirstMeetEventInfoList.TryGetValue(eventType, out singleInfo))
            {
                // The current count is taken from the last reward in the message.
                singleInfo.curCount = getInfo.m_Rewards[getInfo.m_Count - 1].m_CurCount;
                Singleton<sdTeamMgr>.Instance.FirstMeetEventInfoList[eventType] = singleInfo;
            }

        }


    }
    
    /// <summary>
    /// Forwards one member's ready status to the sync party lobby window when it exists.
    /// </summary>
    private static void msg_SCID_TEAM_READY_STATUS_NTF(int iMsgID, ref CMessage msg)
    {
        UnityEngine.Debug.Log("msg_SCID_TEAM_READY_STATUS_NTF()");
        CliProto.SC_TEAM_READYSTATUS_NTF getInfo = (CliProto.SC_TEAM_READYSTATUS_NTF)msg;
        if (getInfo == null)
            return;
        eyeSyncPartyLobbyWnd lobbyWnd = Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd;
        if (lobbyWnd != null)
        {
            lobbyWnd.ChangeCharacterStatus(getInfo.m_RoleID, getInfo.m_Status);
        }
    }

    /// <summary>
    /// Reports a role's ready status to the server, which sends SC_TEAM_READYSTATUS_NTF to update
    /// lobby windows.
    /// </summary>
    public static void send_CS_TEAM_READYSTATUS_NTF(ulong _id, int _status)
    {
        UnityEngine.Debug.Log("send_CS_TEAM_READYSTATUS_NTF()");

        SDNetGlobal.SendMessage(new CliProto.CS_TEAM_READYSTATUS_NTF() { m_RoleID = _id, m_Status = _status });
    }
    private static void msg_SCID_TEAM_DESTROY_NTF(int iMsgID, ref CMessage msg)
    {
        UnityEngine.Debug.Log("msg_SCID_TEAM_DESTROY_NTF()");
        CliProto.SC_TEAM_DESTROY_NTF getInfo = (CliProto.SC_TEAM_DESTROY_NTF)msg;
        if (getInfo == null)
            return;

        eyeSyncPartyLobbyWnd lobbyWnd = Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd;
        if (lobbyWnd != null)
        {
        }
    }
}
