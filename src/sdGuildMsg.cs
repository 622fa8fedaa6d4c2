/*
 * Client-side network glue for guild features: init binds server message IDs to static handlers
 * through SDNetGlobal, and the Send_ methods build and send the matching client requests. Each
 * incoming handler casts the generic CMessage to its concrete type. It then copies fields into the
 * shared Singleton<sdGuildManager> state and calls its Refresh_ methods, forwards the payload to
 * one of the static Action events for open panels, or shows a localized message picked by the
 * result code. Some replies chain further requests; the base-info handler, for example, asks for
 * details, day activity and sometimes the guild scene. Handlers only run for IDs registered in
 * init, so init has to run before guild traffic arrives. The quick-add invitation flow keeps its
 * pending request in a static field between the incoming prompt and the confirm or cancel
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using static CliProto;
using static HeaderProto;

/// <summary>
/// All members are static, so the class works as a namespace for guild message handlers and request
/// senders, and no instance is created in this code.
/// </summary>
public class sdGuildMsg : UnityEngine.Object
{
	/// <summary>
	/// msg_SC_GUILD_DETAIL_ACK invokes this only when it is non-null, so a detail reply that
	/// arrives with no subscriber is dropped rather than queued; a panel subscribing late must call
	/// Send_CSID_GUILD_DETAIL_REQ again.
	/// </summary>
	public static System.Action<HeaderProto.SGuildDetailAck> GuildMemberInfoEvent; //用于成员选项页同步信息
	/// <summary>
	/// Raised from msg_SC_GUILD_LOG_ACK with the raw log payload; nothing is cached here, so a
	/// panel that subscribes after the reply has to request again through Send_CSID_GUILD_LOG_REQ.
	/// </summary>
	public static System.Action<HeaderProto.SGuildLogAck> GuildLogEvent; //用于公会日志页同步信息
	/// <summary>
	/// Raised from msg_SC_GUILD_ENTERLIST_ACK, which answers Send_CSID_GUILD_ENTERLIST_REQ; the
	/// handler stores nothing itself, so the subscriber owns any list it builds from the payload.
	/// </summary>
	public static System.Action<HeaderProto.SGuildEnterListAck> GuildEnterListEvent; //用于请求加盟公会列表同步信息
	/// <summary>
	/// The change-notice handler only raises this event and does not write sdGuildManager.m_notice,
	/// so keeping the manager's notice in step after a change is left to subscribers or to the next
	/// base-info reply.
	/// </summary>
	public static System.Action<HeaderProto.SGuildChangeNoticeAck> GuildNoticChangeEvent; //用于公会公告更改同步信息
	/// <summary>
	/// As with the notice event, the change-aim handler does not touch
	/// sdGuildManager.m_declaration; only a later base-info reply refreshes that field from the
	/// server.
	/// </summary>
	public static System.Action<HeaderProto.SGuildChangeAimAck> GuildChangeAimEvent; //用于公会宗旨更改同步信息
	/// <summary>
	/// Besides an explicit Send_CS_GUILD_DAY_ACTIVITY_REQ, every base-info reply triggers a
	/// day-activity request, so subscribers can expect this event after each base-info refresh.
	/// </summary>
	public static System.Action<HeaderProto.SGuildDayActivityAck> GuildDayActivityEvent;//用于公会活跃度同步
	/// <summary>
	/// Fired when the server pushes MSG_ID_GUILD_SELF_INFO; no sender in this class requests it, so
	/// subscribers only hear from it when the server chooses to send it.
	/// </summary>
	public static System.Action<HeaderProto.SGuildSelfInfo> GuildSelfInfoEvent;
	/// <summary>
	/// Carries the result of a pray request; the counters that drive the pray UI are updated
	/// separately by msg_SCID_GUILD_PRAY_INFO_ACK, not by this event.
	/// </summary>
	public static System.Action<HeaderProto.SGuildPrayAck> GuildPrayEvent;//用于祭祀
	
	/// <summary>
	/// Holds a copy of the latest incoming invitation between msg_SCID_GUILD_QUICKADD_REQ and the
	/// parameterless dialog callbacks QuickAdd_Confirm and QuickAdd_Cancel. A second invitation
	/// arriving before the first is answered overwrites it, so both callbacks always answer the
	/// most recent one.
	/// </summary>
	static CliProto.SC_GUILD_QUICKADD_REQ quickAddMsg = new CliProto.SC_GUILD_QUICKADD_REQ();
	/// <summary>
	/// Registers every guild-related server message ID with its handler; it has no failure path and
	/// returns true unconditionally.
	/// </summary>
	public static bool init()
	{
		SDGlobal.Log("sdGuildMsg.init");
		// Each call pairs one server message ID with the handler that casts CMessage to that
		// message's concrete SC_ type, so a handler bound to the wrong ID would hit an invalid
		// cast when the message arrives.
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_LIST_ACK,		  msg_SC_GUILD_LIST_ACK);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_LEAVE_ACK,	  	  msg_SC_GUILD_LEAVE_ACK);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_KICKOUT_ACK,	  msg_SCID_GUILD_KICKOUT_ACK);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_ENTER_ACK,	  	  msg_SC_GUILD_ENTER_ACK);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_BASEINFO_ACK,	  msg_SC_GUILD_BASEINFO_ACK);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_LOG_ACK,	      msg_SC_GUILD_LOG_ACK);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_DETAIL_ACK,	  msg_SC_GUILD_DETAIL_ACK);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_ENTERLIST_ACK,   msg_SC_GUILD_ENTERLIST_ACK);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_ENTER_ACCEPT_ACK,msg_SC_GUILD_ENTER_ACCEPT_ACK);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_ENTER_CLEAR_ACK, msg_SC_GUILD_ENTER_CLEAR_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_CREATE_ACK, msg_SCID_GUILD_CREATE_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_SEARCH_ACK, msg_SCID_GUILD_SEARCH_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_CHANGE_NOTICE_ACK, msg_SCID_GUILD_CHANGE_NOTICE_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_PRAY_INFO_ACK, msg_SCID_GUILD_PRAY_INFO_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_PRAY_ACK, msg_SCID_GUILD_PRAY_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_CHANGE_AIM_ACK, msg_SCID_GUILD_CHANGE_AIM_ACK);
        // The role-info reply serves ranking, tower and PVP views as well as guild tips, because
        // msg_SCID_ROLE_INF_ACK branches on the request type the reply echoes back.
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_ROLE_INF_ACK, msg_SCID_ROLE_INF_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_SET_POSITION_ACK, msg_SCID_GUILD_SET_POSITION_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_PRESIDENT_IMPEACH_ACK, msg_SCID_GUILD_PRESIDENT_IMPEACH_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_PARTIES_NTF, msg_SCID_GUILD_PARTIES_NTF);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_PARTY_NTF, msg_SCID_GUILD_PARTY_NTF);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_PARTY_OPEN_ACK, msg_SCID_GUILD_PARTY_OPEN_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_PARTY_ENTER_ACK, msg_SCID_GUILD_PARTY_ENTER_ACK);
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_PARTY_ADDSAUCE_ACK, msg_SCID_GUILD_PARTY_ADDSAUCE_ACK);		

        //公会活跃相关消息接口
        SDNetGlobal.setCallBackFunc((int)MSG_ID.MSG_ID_GUILD_DAY_ACTIVITY_ACK, msg_SCID_GUILD_DAY_ACTIVITY_ACK);
        SDNetGlobal.setCallBackFunc((int)MSG_ID.MSG_ID_GUILD_DAY_ACTIVITY_GIFT_ACK, msg_SCID_GUILD_DAY_ACTIVITY_GIFT_ACK);

        SDNetGlobal.setCallBackFunc((int)MSG_ID.MSG_ID_GUILD_TECH_ACK, msg_SCID_GUILD_TECH_ACK);
        SDNetGlobal.setCallBackFunc((int)MSG_ID.MSG_ID_GUILD_TECH_UP_ACK, msg_SCID_GUILD_TECH_UP_ACK);

        //公会成员
        SDNetGlobal.setCallBackFunc((int)MSG_ID.MSG_ID_GUILD_SELF_INFO, msg_SCID_GUILD_SELF_INFO);

        //公会一键添加
        SDNetGlobal.setCallBackFunc((int)MSG_ID.MSG_ID_GUILD_QUICKADD_ACK, msg_SCID_GUILD_QUICKADD_ACK);
        // This ID is an incoming invitation that another player sent through the server; the
        // client answers it later with Send_CS_GUILD_QUICKADD_ACK, either at once or after the
        // player picks in a dialog.
        SDNetGlobal.setCallBackFunc((int)MSG_ID.MSG_ID_GUILD_QUICKADD_REQ, msg_SCID_GUILD_QUICKADD_REQ);

        // Red-point notifications are not limited to guild types: the handler records every type
        // in sdGuildManager.m_redPoint and only adds a new-info entry for the two guild types.
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_REDPOINT_NTF, msg_SCID_REDPOINT_NTF);
		//公会Banner
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_BANNER_OPEN_NTF, msg_SCID_GUILD_BANNER_OPEN_NTF);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_BANNER_CLOSE_NTF,msg_SCID_GUILD_BANNER_CLOSE_NTF);
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_BANNER_INFO_ACK, msg_SCID_GUILD_BANNER_INFO_ACK);
		// The banner list is a full snapshot; its handler deletes all existing banners before
		// recreating them, unlike the open and close notifications, which change one guild's
		// banner.
		SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_ALL_BANNER_LIST_NTF,	msg_SCID_ALL_BANNER_LIST_NTF);

        //公会Scene
        SDNetGlobal.setCallBackFunc((int)HeaderProto.MSG_ID.MSG_ID_GUILD_ENTER_SCENE_ACK, msg_SCID_GUILD_ENTER_SCENE_ACK);
		// Always true; registration results from SDNetGlobal are not checked.
		return true;
	}

    /// <summary>
    /// Marks the notified red-point type as pending in m_redPoint, keyed by the raw m_Type value. A
    /// repeated notification just sets true again. Send_CS_REDPOINT_OPEN later clears the flag and
    /// the new-info entry created here.
    /// </summary>
    private static void msg_SCID_REDPOINT_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_REDPOINT_NTF _msg = (CliProto.SC_REDPOINT_NTF)msg;
        // The enum cast is only used to pick a case in the switch below; the map write uses the
        // untouched wire value, so types without a case still get their flag set.
        HeaderProto.ERedPointType _type = (HeaderProto.ERedPointType)_msg.m_Ntf.m_Type;
        Singleton<sdGuildManager>.Instance.m_redPoint[_msg.m_Ntf.m_Type] = true;
        switch (_type)
        {
            case HeaderProto.ERedPointType.ERedPointType_Guild_Accepted:
                Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_Guild);
                break;
            case HeaderProto.ERedPointType.ERedPointType_Guild_EnterReq:
                Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(NewInfoType.Type_GuildApply);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The self-info payload is passed through unchanged; nothing in sdGuildManager is written
    /// here.
    /// </summary>
    private static void msg_SCID_GUILD_SELF_INFO(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_SELF_INFO _msg = (CliProto.SC_GUILD_SELF_INFO)msg;
        if (GuildSelfInfoEvent != null)
        {
            GuildSelfInfoEvent(_msg.m_Ack);
        }
    }

    /**
     * @brief 弹劾会长
     * 
     * @param iMsgID 
     * @param msg 
     * @return void 
     */
    private static void msg_SCID_GUILD_PRESIDENT_IMPEACH_ACK(int iMsgID, ref CMessage msg)
    {
        // Result 0 shows the success text and lets sdGuildManager.Impeach update its roster using
        // the former president's id from the ack; every nonzero result shows the same failure text
        // without touching local state.
        CliProto.SC_GUILD_PRESIDENT_IMPEACH_ACK _msg = (CliProto.SC_GUILD_PRESIDENT_IMPEACH_ACK)msg;
        if (_msg.m_Ack.m_Result == 0)
        {
            //弹劾会长成功
            Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("impeachok"), null, false);
            Singleton<sdGuildManager>.Instance.Impeach(_msg.m_Ack.m_FormerPresidentId);
        }
        else{
            //弹劾会长失败
            Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("impeachfail"), null, false);
        }
    }

    /// <summary>
    /// Result 0 applies the new position locally; results 1, 2 and 3 each show a different
    /// localized text; any other result value shows nothing and changes nothing.
    /// </summary>
    private static void msg_SCID_GUILD_SET_POSITION_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_SET_POSITION_ACK _msg = (CliProto.SC_GUILD_SET_POSITION_ACK)msg;
        if (_msg.m_Ack.m_Result == 0)
        {
            //任命成功
            stGuildMember _mem = Singleton<sdGuildManager>.Instance.GetMember(_msg.m_Ack.m_RoleId);
            // _mem comes from the local member list. If the role is not cached, no message is
            // shown, but AdjustPos still runs.
            string _str = Singleton<sdGuildManager>.Instance.GetPosName((EGuildPosition)_msg.m_Ack.m_Position);
            if (null != _mem)
            {
                // Text 6165 is formatted with the cached member's name and the new position name,
                // in that argument order.
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("6165"), _mem.name, _str) , null, false);
            }
            Singleton<sdGuildManager>.Instance.AdjustPos(_msg.m_Ack.m_RoleId, _msg.m_Ack.m_Position);
        }
        else if (_msg.m_Ack.m_Result == 1)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("guildadjustposfail2") , null, false);
        }
        else if (_msg.m_Ack.m_Result == 2)
        {
            //任命失败
            Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("guildadjustposfail") , null, false);
        }
        else if (_msg.m_Ack.m_Result == 3)
        {
            // String.Format is given only the format string with no arguments, so the localized
            // text is shown as returned apart from brace escapes.
            Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5065")), null, false);
        }
    }

    /// <summary>
    /// Handles role-info replies for several screens, chosen by m_ReqType. A nonzero result only
    /// shows a failure message. The maze type feeds the tower killer list. Async PVP builds a
    /// compact battle-pet set. Every other type builds an sdFriend role tip with equipment and pets
    /// and opens the tip window.
    /// </summary>
    private static void msg_SCID_ROLE_INF_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_ROLE_INF_ACK _msg = (CliProto.SC_ROLE_INF_ACK)msg;
        if (_msg.m_Ack.m_Result != 0)
        {
            //查看失败
            Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("guildviewfail") , null, false);
            return;
        }
        // For the maze rank type the whole info block goes to the tower manager and no tip window
        // is opened.
        if (_msg.m_Ack.m_ReqType == (int)ERankType.MAZE_RANKTYPE)
        {
            Singleton<sdFmTowerManager>.Instance.SetFmTowerKillerList(_msg.m_Ack.m_Info);
            return;
        }
        // For async PVP only the battle pets are needed: they are gathered from the first pet book
        // of type 1 and delivered either to an open pet-info panel or to the team manager.
        if (_msg.m_Ack.m_ReqType == (int)ERankType.ASYNC_PVP_RANK)
        {
            SRSBPets _petInfo = _msg.m_Ack.m_Info.m_BattlePets;
            SRSBattlePets _battlePets = new SRSBattlePets();
            // Books are scanned up to m_BookCnt and the loop breaks after the first book with type
            // 1; if none has that type, _battlePets stays as constructed, with its default count.
            for (int i = 0; i < _petInfo.m_BookCnt; i++)
            {
                SRSBPetBook _petBook = _petInfo.m_BPetBooks[i];
                if (_petBook.m_Type == 1)
                {
                    // slot_index compacts the six book slots, skipping zero UIDs; for slot UIDs
                    // [0, A, 0, B, 0, 0] it stores A at 0 and B at 1 and sets m_Count to 2.
                    byte slot_index = 0;
                    for (int j = 0; j < 6; j++)
                    {
                        ulong petUUid = _petBook.m_PetUID[j];
                        if (petUUid == 0) continue;
                        _battlePets.m_PetUUID[slot_index] = petUUid;
                        _battlePets.m_Pets[slot_index] = _petInfo.m_Pets[slot_index];
                        slot_index++;
                    }
                    _battlePets.m_Count = slot_index;
                    break;
                }
            }

            // In the Async_PVE level an existing pet-info panel receives the pets and the handler
            // returns without telling the team manager; with no panel found, control falls through
            // to the team-manager path below.
            if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.Async_PVE)
            {
                //设置宠物等加载完毕后初始化
                eyePetInfoPanel petInfoPanel = GameObject.FindObjectOfType<eyePetInfoPanel>();
                if (petInfoPanel != null)
                {
                    petInfoPanel.Init = true;
                    petInfoPanel.PetInfo = _battlePets;
                    return;
                }
            }
            //设置Pet信息，只有异步PVP和PVE是唯一那个需要在roletip，点选好友入场时，获得pet信息，其他情况不需要
            Singleton<sdTeamMgr>.Instance.Set_UnSync_Battle_PetInfo(_battlePets);
            //设置Pet信息来源为roletip
            Singleton<sdTeamMgr>.Instance.Set_ACK_PetInfo(true);
            // Returning here keeps the async PVP reply from also building a role tip.
            return;
        }
        //创建好友tips装备相关的数据
        sdFriend _friendTip = new sdFriend();
        // Any other request type builds a role tip; numeric fields such as DBID, level and attack
        // are turned into strings with ToString as sdFriend stores them.
        _friendTip.id = _msg.m_Ack.m_Info.m_BaseInfo.m_DBID.ToString();
        _friendTip.gender = _msg.m_Ack.m_Info.m_BaseInfo.m_Sex;
        _friendTip.hairStyle = _msg.m_Ack.m_Info.m_BaseInfo.m_HairStyle;
        _friendTip.color = _msg.m_Ack.m_Info.m_BaseInfo.m_SkinColor;
        // Names arrive as UTF-8 bytes; Trim('\0') strips NUL characters from both ends so zero
        // padding does not show up in the name.
        _friendTip.name = System.Text.Encoding.UTF8.GetString(_msg.m_Ack.m_Info.m_BaseInfo.m_Name).Trim('\0');
        _friendTip.level = _msg.m_Ack.m_Info.m_BaseInfo.m_Level.ToString();
        _friendTip.job = _msg.m_Ack.m_Info.m_BaseInfo.m_Job;
        _friendTip.power = _msg.m_Ack.m_Info.m_BaseInfo.m_Attack.ToString();
        // Only the value 1 counts as wearing a hat; any other value gives false.
        _friendTip.bWithHat = (_msg.m_Ack.m_Info.m_BaseInfo.m_WithHat == 1) ? true : false;
        _friendTip.bWithAvatar = false; //暂时没有时装功能
        _friendTip.vipLevel = _msg.m_Ack.m_Info.m_BaseInfo.m_VIPLevel;
        _friendTip.militaryLevel = _msg.m_Ack.m_Info.m_BaseInfo.m_MilitaryLevel;
        // The tip item store is emptied first so it holds only the equipment of the role in this
        // reply, replacing whatever the previous tip showed.
        Singleton<sdGameItemMgr>.Instance.RoleTipItemDB.Clear();
        for (int i = 0; i < _msg.m_Ack.m_Info.m_Equip.m_Count; ++i)
        {
            SXITEM xItemInfo = _msg.m_Ack.m_Info.m_Equip.m_EquipInfo[i];
            sdItemProperty itemTemplate = sdConfDataMgr.Instance().GetItemById(xItemInfo.m_TID);
            // An equipment entry whose template ID has no config item is skipped entirely: it is
            // neither added to RoleTipItemDB nor to the tip's equipList.
            if (itemTemplate == null)
            {
                continue;
            }
            sdGameItem instanceItem = new sdGameItem();
            instanceItem.bagIndex = 32768;
            instanceItem.templateID = xItemInfo.m_TID;
            instanceItem.instanceID = xItemInfo.m_UID;
            instanceItem.count = xItemInfo.m_CT;
            instanceItem.upExp = xItemInfo.m_EXP;
            instanceItem.upLevel = xItemInfo.m_UP;
            instanceItem.equipPos = itemTemplate.Character;
            instanceItem.gemNum = xItemInfo.m_GEMCount;
            // The gem array is sized from m_GEMCount and filled from the first m_GEMCount entries
            // of m_GEM, so a count of 0 yields an empty array, not null.
            instanceItem.gemList = new int[xItemInfo.m_GEMCount];
            for (int j = 0; j < xItemInfo.m_GEMCount; ++j)
                instanceItem.gemList[j] = xItemInfo.m_GEM[j].m_TID;
            instanceItem.itemClass = itemTemplate.Class;
            instanceItem.subClass = itemTemplate.SubClass;
            instanceItem.iRDNum = xItemInfo.m_RDCount;
            // The random-attribute list is only allocated when m_RDCount is above zero; with zero,
            // iRDList keeps whatever sdGameItem sets by default.
            if (xItemInfo.m_RDCount > 0)
            {
                instanceItem.iRDList = new int[xItemInfo.m_RDCount];
                for (int j = 0; j < xItemInfo.m_RDCount; ++j)
                    instanceItem.iRDList[j] = xItemInfo.m_RD[j].m_SID;
            }
            // Items are keyed by instance UID, so two entries with the same UID leave one item in
            // RoleTipItemDB, yet both are appended to equipList below.
            Singleton<sdGameItemMgr>.Instance.RoleTipItemDB[xItemInfo.m_UID] = instanceItem;
            //保存装备到角色tips的装备列表
            stEquipID _equip = new stEquipID();
            _equip.templateID = xItemInfo.m_TID;
            _equip.uID = xItemInfo.m_UID;
            _equip.num = xItemInfo.m_CT;
            _friendTip.equipList.Add (_equip);
        }
        //创建好友tips宠物相关的数据
        for (int i = 0; i < _msg.m_Ack.m_Info.m_BattlePets.m_PetCnt; ++i)
        {
            // Each battle pet is first filled from its template by CreatePetTemplateInfo and then
            // overlaid with the level, up value and breakthrough from the reply, so those fields
            // win over template values.
            sdPetProperty _pet = new sdPetProperty();
            SDBPET xPetInfo = _msg.m_Ack.m_Info.m_BattlePets.m_Pets[i];
            _pet.TemplateID = xPetInfo.m_TID;

            Singleton<sdNewPetMgr>.Instance.CreatePetTemplateInfo(_pet.TemplateID, ref _pet);
            _pet.Level = xPetInfo.m_LV;
            _pet.Up = xPetInfo.m_UP;
            // Ability is derived from the up value through the pet manager's star lookup, not read
            // from the reply.
            _pet.Ability = Singleton<sdNewPetMgr>.Instance.GetPetStarFromUp(_pet.Up);
            _pet.Tupo = xPetInfo.m_Br;
            // 0 - 5 离出战宠物的槽索引
            for (int j = 0; j < 6; ++j)
            {
                // The slot index comes from the first pet book (index 0) whatever its type, while
                // the async PVP branch above searches for a type-1 book; a pet whose UID is in
                // none of the six slots keeps the default m_slot_index.
                ulong uuid = _msg.m_Ack.m_Info.m_BattlePets.m_BPetBooks[0].m_PetUID[j];
                if (xPetInfo.m_UID == uuid)
                {
                    _pet.m_slot_index = (int)j;
                    break;
                }
            }
             // Pets are appended in the order they appear in m_Pets, up to m_PetCnt.
             _friendTip.petList.Add (_pet);
        }
        //创建好友Tip
        Singleton<sdUICharacter>.Instance.ShowRoleTipWnd(_friendTip, true, (ERankType)_msg.m_Ack.m_ReqType);
    }

    /// <summary>
    /// The new aim is only forwarded to subscribers; local guild state is not updated here.
    /// </summary>
    private static void msg_SCID_GUILD_CHANGE_AIM_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_CHANGE_AIM_ACK _msg = (CliProto.SC_GUILD_CHANGE_AIM_ACK)msg;
        if (GuildChangeAimEvent != null)
        {
            GuildChangeAimEvent(_msg.m_Ack);
        }
    }

    /// <summary>
    /// Copies the caller's contribution, guild activity and pray counters into sdGuildManager, with
    /// uint casts, then refreshes the base-info views that read them.
    /// </summary>
    private static void msg_SCID_GUILD_PRAY_INFO_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_PRAY_INFO_ACK _msg = (CliProto.SC_GUILD_PRAY_INFO_ACK)msg;
        Singleton<sdGuildManager>.Instance.m_contribution = (uint)_msg.m_Ack.m_MyContri;
        Singleton<sdGuildManager>.Instance.m_activity = (uint)_msg.m_Ack.m_GuildActivity;
        Singleton<sdGuildManager>.Instance.m_nPrayMaxTime = (uint)_msg.m_Ack.m_MaxPrayTimes;
        Singleton<sdGuildManager>.Instance.m_nPrayTime = (uint)_msg.m_Ack.m_AvaPrayTimes;
        // The sending flag is cleared once the reply has arrived and before the refresh, so the
        // role window button can send another pray-info request.
        sdRoleWndButton.bIsSendingPray = false;
        Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
    }

    /// <summary>
    /// Pray results are passed to subscribers as-is; the counters shown in the base info change
    /// only when a pray-info reply arrives.
    /// </summary>
    private static void msg_SCID_GUILD_PRAY_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_PRAY_ACK _msg = (CliProto.SC_GUILD_PRAY_ACK)msg;
        if (GuildPrayEvent != null)
        {
            GuildPrayEvent(_msg.m_Ack);
        }
    }

    /// <summary>
    /// The changed notice is forwarded to subscribers only.
    /// </summary>
    private static void msg_SCID_GUILD_CHANGE_NOTICE_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_CHANGE_NOTICE_ACK _msg = (CliProto.SC_GUILD_CHANGE_NOTICE_ACK)msg;
        if (GuildNoticChangeEvent != null)
        {
            GuildNoticChangeEvent(_msg.m_Ack);
        }
    }

    /// <summary>
    /// Reacts to a guild-creation reply: success closes the create window and opens the main guild
    /// window; each failure code shows its own localized text, the cash code opens a recharge
    /// prompt instead, and unknown codes do nothing.
    /// </summary>
    private static void msg_SCID_GUILD_CREATE_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_CREATE_ACK _msg = (CliProto.SC_GUILD_CREATE_ACK)msg;
        // The explicit cast above would throw on a mismatched type, so this check only catches a
        // null msg.
        if (_msg == null)
        {
            return;
        }
        EGuildCreateResult _result = (EGuildCreateResult)_msg.m_Ack.m_Result;
        switch (_result)
        {
            // Success needs both the create window object and its sdGuildCreate component; if
            // either is absent the case breaks before ShowGuildMainWnd, so the main window is not
            // opened.
            case EGuildCreateResult.EGuildCreateResult_OK:
                GameObject _gc = Singleton<sdUICharacter>.Instance.guildCreate;
                if (null == _gc)
                {
                    break;
                }
                sdGuildCreate _sgc = _gc.GetComponent<sdGuildCreate>();
                if (null == _sgc)
                {
                    break;
                }
                _sgc.FadeOut();
                Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, true);
                break;
            case EGuildCreateResult.EGuildCreateResult_NameExist:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5075")), null, false);
                break;
            case EGuildCreateResult.EGuildCreateResult_NameShort:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5076")), null, false);
                break;
            case EGuildCreateResult.EGuildCreateResult_NameLong:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5077")), null, false);
                break;
            case EGuildCreateResult.EGuildCreateResult_AimShort:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5078")), null, false);
                break;
            case EGuildCreateResult.EGuildCreateResult_AimLong:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5079")), null, false);
                break;
            case EGuildCreateResult.EGuildCreateResult_Money:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5080")), null, false);
                break;
            // A cash shortfall opens the recharge confirm dialog rather than a plain message.
            case EGuildCreateResult.EGuildCreateResult_Cash:
                Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
                break;
            case EGuildCreateResult.EGuildCreateResult_Level:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5081")), null, false);
                break;
            case EGuildCreateResult.EGuildCreateResult_SysError:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5082")), null, false);
                break;
            // When the player is already in a guild, the create window is also closed after the
            // message.
            case EGuildCreateResult.EGuildCreateResult_InGuild:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5083")), null, false);
                Singleton<sdUICharacter>.Instance.ShowGuildCreateWnd(false);
                break;
            case EGuildCreateResult.EGuildCreateResult_LeaveCD:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5819")), null, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Success shows text 5084 and records the joined guild through JoinGuild; each failure result
    /// shows a message only, and unknown results are ignored.
    /// </summary>
    private static void msg_SC_GUILD_ENTER_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_ENTER_ACK _msg = (CliProto.SC_GUILD_ENTER_ACK)msg;
        EGuildEnterResult _result = (EGuildEnterResult)_msg.m_Ack.m_Result;
        switch (_result)
        {
            case EGuildEnterResult.EGuildEnterResult_OK:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5084")), null, false);
	            // JoinGuild is given the guild's database id from the ack, not the runtime guild
	            // id.
	            Singleton<sdGuildManager>.Instance.JoinGuild(_msg.m_Ack.m_GuildDBId);
                break;
            case EGuildEnterResult.EGuildEnterResult_InGuild:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5085")), null, false);
                break;
            case EGuildEnterResult.EGuildEnterResult_EnterMax:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5086")), null, false);
                break;
            case EGuildEnterResult.EGuildEnterResult_MemberMax:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5087")), null, false);
                break;
            // ApplyMax reuses the same text as EnterMax.
            case EGuildEnterResult.EGuildEnterResult_ApplyMax:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5086")), null, false);
                break;
            case EGuildEnterResult.EGuildEnterResult_Level:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5089")), null, false);
                break;
            case EGuildEnterResult.EGuildEnterResult_LeaveCD:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(System.String.Format(EyeLocale.GetLocalText("5820")), null, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Every leave result, failures included, is passed to LeaveGuild, which decides what to show
    /// and whether to clear local guild state.
    /// </summary>
    private static void msg_SC_GUILD_LEAVE_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_LEAVE_ACK _msg = (CliProto.SC_GUILD_LEAVE_ACK)msg;
        EGuildLeaveResult _result = (EGuildLeaveResult)_msg.m_Ack.m_Result;

	    Singleton<sdGuildManager>.Instance.LeaveGuild(_result);
    }

    /// <summary>
    /// Result 0 only acts when the kicked role is in the cached member list: then it shows text
    /// 6164 with that name and removes the member through Kickout. An uncached role leaves local
    /// state unchanged. Results 1 to 3 show their own texts.
    /// </summary>
    private static void msg_SCID_GUILD_KICKOUT_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_KICKOUT_ACK _msg = (CliProto.SC_GUILD_KICKOUT_ACK)msg;
        if (_msg.m_Ack.m_Result == 0)
        {
            //踢人成功
            stGuildMember _mem = Singleton<sdGuildManager>.Instance.GetMember(_msg.m_Ack.m_RoleId);
	        if (null != _mem)
	        {
                string _str = System.String.Format(EyeLocale.GetLocalText("6164"), _mem.name);
		        Singleton<sdUICharacter>.Instance.ShowOkMsg(_str , null, false);
		        Singleton<sdGuildManager>.Instance.Kickout(_msg.m_Ack.m_RoleId);
            }
        }
        else if (_msg.m_Ack.m_Result == 1)
        {
            //踢人失败
            Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("kickoutfail") , null, false);
        }
        else if (_msg.m_Ack.m_Result == 2)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("selfnotmember") , null, false);
        }
        else if (_msg.m_Ack.m_Result == 3)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("othernotmember") , null, false);
        }
    }

    /// <summary>
    /// Copies the server's guild summary into sdGuildManager, refreshes base-info views, then
    /// requests member details and day activity. Op type 1 also starts entering the guild scene.
    /// </summary>
    private static void msg_SC_GUILD_BASEINFO_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_BASEINFO_ACK _msg = (CliProto.SC_GUILD_BASEINFO_ACK)msg;
        if (_msg == null)
        {
            return;
        }
	    // Numeric fields are narrowed on copy: the ids and counters to uint, member counts to
	    // ushort, so a member count above 65535 would wrap.
	    Singleton<sdGuildManager>.Instance.m_ID = (uint)_msg.m_Ack.m_GuildId;
	    Singleton<sdGuildManager>.Instance.m_DBID = _msg.m_Ack.m_GuildDBId;
	    Singleton<sdGuildManager>.Instance.m_name = System.Text.Encoding.UTF8.GetString(_msg.m_Ack.m_GuildName).Trim('\0');
        Singleton<sdGuildManager>.Instance.m_declaration = System.Text.Encoding.UTF8.GetString(_msg.m_Ack.m_GuildAim).Trim('\0');
        Singleton<sdGuildManager>.Instance.m_notice = System.Text.Encoding.UTF8.GetString(_msg.m_Ack.m_GuildNotice).Trim('\0');
	    Singleton<sdGuildManager>.Instance.m_members = (ushort)_msg.m_Ack.m_MemberCount;
	    Singleton<sdGuildManager>.Instance.m_membersMax = (ushort)_msg.m_Ack.m_MemberMax;
        Singleton<sdGuildManager>.Instance.m_contribution = (uint)_msg.m_Ack.m_MyContribution;	
        Singleton<sdGuildManager>.Instance.m_dayActivity = _msg.m_Ack.m_DayActivity;
	    Singleton<sdGuildManager>.Instance.m_nPrayTime = (uint)_msg.m_Ack.m_AvaPrayTimes;
        Singleton<sdGuildManager>.Instance.m_nPrayMaxTime = (uint)_msg.m_Ack.m_MaxPrayTimes;
        Singleton<sdGuildManager>.Instance.m_position = (EGuildPosition)_msg.m_Ack.m_Position;
        // The refresh runs only after every field has been written, so views never read a
        // half-updated summary.
        Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
	
        // The detail reply raises GuildMemberInfoEvent and the day-activity reply raises
        // GuildDayActivityEvent, so both panels are re-synced after every base-info reply.
        Send_CSID_GUILD_DETAIL_REQ();
        Send_CS_GUILD_DAY_ACTIVITY_REQ();

        // Only op type 1 triggers the scene request, which also brings up the loading screen;
        // other op types end here.
        if (_msg.m_Ack.m_OpType == 1)
        {
            send_SCID_GUILD_ENTER_SCENE_REQ();
        }
    }

    /// <summary>
    /// The log payload goes to subscribers unchanged.
    /// </summary>
    private static void msg_SC_GUILD_LOG_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_LOG_ACK _msg = (CliProto.SC_GUILD_LOG_ACK)msg;
        if (GuildLogEvent != null)
        {
            GuildLogEvent(_msg.m_Ack);
        }
    }

    /// <summary>
    /// Member details are not stored here; only subscribers of GuildMemberInfoEvent see them.
    /// </summary>
    private static void msg_SC_GUILD_DETAIL_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_DETAIL_ACK _msg = (CliProto.SC_GUILD_DETAIL_ACK)msg;
        if (GuildMemberInfoEvent != null)
        {
            GuildMemberInfoEvent(_msg.m_Ack);
        }
    }

    /// <summary>
    /// The application list reply is forwarded without local bookkeeping.
    /// </summary>
    private static void msg_SC_GUILD_ENTERLIST_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_ENTERLIST_ACK _msg = (CliProto.SC_GUILD_ENTERLIST_ACK)msg;
        if (GuildEnterListEvent != null)
        {
            GuildEnterListEvent(_msg.m_Ack);
        }
    }

    /// <summary>
    /// The accepted or rejected applicant's role id and the result go to JoinGuildAck, which owns
    /// the list and UI updates.
    /// </summary>
    private static void msg_SC_GUILD_ENTER_ACCEPT_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_ENTER_ACCEPT_ACK _msg = (CliProto.SC_GUILD_ENTER_ACCEPT_ACK)msg;
	    Singleton<sdGuildManager>.Instance.JoinGuildAck(_msg.m_Ack.m_RoleId, (EGuildEnterAcceptResult)_msg.m_Ack.m_Result);
    }

    /// <summary>
    /// The result of clearing all applications is reported to JoinGuildClearAck, cast to the
    /// enter-result enum.
    /// </summary>
    private static void msg_SC_GUILD_ENTER_CLEAR_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_ENTER_CLEAR_ACK _msg = (CliProto.SC_GUILD_ENTER_CLEAR_ACK)msg;
	    Singleton<sdGuildManager>.Instance.JoinGuildClearAck((EGuildEnterResult)_msg.m_Ack.m_Result);
    }

    /// <summary>
    /// Rebuilds the whole party list from the notification, recomputing for each party whether the
    /// main character takes part and whether it is the sponsor, then refreshes party views once.
    /// </summary>
    private static void msg_SCID_GUILD_PARTIES_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_PARTIES_NTF _msg = (CliProto.SC_GUILD_PARTIES_NTF)msg;
        // Clearing first makes m_lstParty mirror the notification exactly; a count of zero leaves
        // the list empty.
        Singleton<sdGuildManager>.Instance.m_lstParty.Clear();
        ulong _dbid = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.DBID;
        // The daily remaining counts for hosting and joining parties are stored before the list is
        // rebuilt.
        Singleton<sdGuildManager>.Instance.m_HoldPartyTimes = _msg.m_Ntf.m_DayPartySponsorRemain;
        Singleton<sdGuildManager>.Instance.m_JoinPartyTimes = _msg.m_Ntf.m_DayPartyEnterRemain;
        for (int i = 0; i < _msg.m_Ntf.m_Count; ++i)
        {
            stParty _sp = new stParty();
            // A fresh SGuildParty is filled field by field, and names are copied with Clone, so
            // the manager's list does not share arrays with the received message.
            HeaderProto.SGuildParty _party = new SGuildParty();
            _sp.party = _party;
            _party.m_UID = _msg.m_Ntf.m_GuildParty[i].m_UID;
            _party.m_PartyType = _msg.m_Ntf.m_GuildParty[i].m_PartyType;
            _party.m_Sponsor = _msg.m_Ntf.m_GuildParty[i].m_Sponsor;
            _party.m_Count = _msg.m_Ntf.m_GuildParty[i].m_Count;
            _party.m_Participants = new SPartyParticipant[_party.m_Count];
            bool _bIn = false;
            for (int j = 0; j < _party.m_Count; ++j)
            {
                _party.m_Participants[j] = new SPartyParticipant();
                _party.m_Participants[j].m_AddedSauce = _msg.m_Ntf.m_GuildParty[i].m_Participants[j].m_AddedSauce;
                _party.m_Participants[j].m_Name = (byte[])_msg.m_Ntf.m_GuildParty[i].m_Participants[j].m_Name.Clone();
                // bIn becomes true as soon as any participant's DBID equals the main character's
                // DBID.
                if (_dbid == _msg.m_Ntf.m_GuildParty[i].m_Participants[j].m_RoleDBID)
                {
                    _bIn = true;
                }
                _party.m_Participants[j].m_HairColor = _msg.m_Ntf.m_GuildParty[i].m_Participants[j].m_HairColor;
                _party.m_Participants[j].m_HairStyle = _msg.m_Ntf.m_GuildParty[i].m_Participants[j].m_HairStyle;
                _party.m_Participants[j].m_Sex = _msg.m_Ntf.m_GuildParty[i].m_Participants[j].m_Sex;
                _party.m_Participants[j].m_RoleDBID = _msg.m_Ntf.m_GuildParty[i].m_Participants[j].m_RoleDBID;
            }
            _sp.bIn = _bIn;
            // m_Sponsor is an index into the participant array, not a DBID, so it must be below
            // m_Count; with sponsor 0 and participant 0 holding the player's DBID, bSponsor is
            // true.
            _sp.bSponsor = (_dbid == _msg.m_Ntf.m_GuildParty[i].m_Participants[_msg.m_Ntf.m_GuildParty[i].m_Sponsor].m_RoleDBID) ? true : false;
            _party.m_StartTime = _msg.m_Ntf.m_GuildParty[i].m_StartTime;
            _party.m_State = _msg.m_Ntf.m_GuildParty[i].m_State;
            _party.m_CanEnter = _msg.m_Ntf.m_GuildParty[i].m_CanEnter;
            Singleton<sdGuildManager>.Instance.m_lstParty.Add(_sp);
        }
        // A single refresh after the loop keeps views from redrawing once per party.
        Singleton<sdGuildManager>.Instance.Refresh_Party();
    }

    /// <summary>
    /// Applies one party's update: a known UID with state 4 or 5 is removed, any other state
    /// overwrites the stored party in place, and an unknown UID is appended as a new entry; party
    /// views are refreshed in every case.
    /// </summary>
    public static void msg_SCID_GUILD_PARTY_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_PARTY_NTF _msg = (CliProto.SC_GUILD_PARTY_NTF)msg;
        bool flag = false;
        ulong _dbid = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.DBID;
        Singleton<sdGuildManager>.Instance.m_HoldPartyTimes = _msg.m_Ntf.m_DayPartySponsorRemain;
        Singleton<sdGuildManager>.Instance.m_JoinPartyTimes = _msg.m_Ntf.m_DayPartyEnterRemain;
        // Parties are matched on UID with a linear scan of m_lstParty.
        for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; ++i)
        {
            stParty _sp = Singleton<sdGuildManager>.Instance.m_lstParty[i];
            if (_sp.party.m_UID == _msg.m_Ntf.m_UID)
            {
                if (_msg.m_Ntf.m_State == 4 || _msg.m_Ntf.m_State == 5)
                {
                    // The loop breaks right after RemoveParty, so the shortened list is not read
                    // again in this pass.
                    Singleton<sdGuildManager>.Instance.RemoveParty(_msg.m_Ntf.m_UID);
                }
                else
                {
                    // The stored entry is updated in place and keeps its UID; unlike the append
                    // path below, bSponsor is left as it was.
                    _sp.party.m_PartyType = _msg.m_Ntf.m_PartyType;
                    _sp.party.m_Sponsor = _msg.m_Ntf.m_Sponsor;
                    _sp.party.m_Count = _msg.m_Ntf.m_Count;
                    // A new participant array replaces the old one, so participants dropped since
                    // the previous notification disappear.
                    _sp.party.m_Participants = new SPartyParticipant[_sp.party.m_Count];
                    bool _bIn = false;
                    for (int j = 0; j < _sp.party.m_Count; ++j)
                    {
                        _sp.party.m_Participants[j] = new SPartyParticipant();
                        _sp.party.m_Participants[j].m_AddedSauce = _msg.m_Ntf.m_Participants[j].m_AddedSauce;
                        _sp.party.m_Participants[j].m_RoleDBID = _msg.m_Ntf.m_Participants[j].m_RoleDBID;
                        _sp.party.m_Participants[j].m_Name = (byte[])_msg.m_Ntf.m_Participants[j].m_Name.Clone();
                        if (_msg.m_Ntf.m_Participants[j].m_RoleDBID == _dbid)
                        {
                            _bIn = true;
                        }
                        _sp.party.m_Participants[j].m_HairColor = _msg.m_Ntf.m_Participants[j].m_HairColor;
                        _sp.party.m_Participants[j].m_HairStyle = _msg.m_Ntf.m_Participants[j].m_HairStyle;
                        _sp.party.m_Participants[j].m_Sex = _msg.m_Ntf.m_Participants[j].m_Sex;
                    }
                    _sp.bIn = _bIn;
                    _sp.party.m_StartTime = _msg.m_Ntf.m_StartTime;
                    _sp.party.m_State = _msg.m_Ntf.m_State;
                    _sp.party.m_CanEnter = _msg.m_Ntf.m_CanEnter;
                }
                flag = true;
                break;
            }
        }
        // An unknown UID is appended without checking its state, so an update with state 4 or 5
        // for a party not in the list adds it.
        if (!flag)
        {
            stParty _sp = new stParty();
            _sp.party = new SGuildParty();
            _sp.party.m_UID = _msg.m_Ntf.m_UID;
            _sp.party.m_PartyType = _msg.m_Ntf.m_PartyType;
            _sp.party.m_Sponsor = _msg.m_Ntf.m_Sponsor;
            _sp.party.m_Count = _msg.m_Ntf.m_Count;
            _sp.party.m_Participants = new SPartyParticipant[_sp.party.m_Count];
            bool _bIn = false;
            for (int i = 0; i < _sp.party.m_Count; ++i)
            {
                _sp.party.m_Participants[i] = new SPartyParticipant();
                _sp.party.m_Participants[i].m_AddedSauce = _msg.m_Ntf.m_Participants[i].m_AddedSauce;
                _sp.party.m_Participants[i].m_RoleDBID = _msg.m_Ntf.m_Participants[i].m_RoleDBID;
                _sp.party.m_Participants[i].m_Name = (byte[])_msg.m_Ntf.m_Participants[i].m_Name.Clone();
                if (_msg.m_Ntf.m_Participants[i].m_RoleDBID == _dbid)
                {
                    _bIn = true;
                }
                _sp.party.m_Participants[i].m_HairColor = _msg.m_Ntf.m_Participants[i].m_HairColor;
                _sp.party.m_Participants[i].m_HairStyle = _msg.m_Ntf.m_Participants[i].m_HairStyle;
                _sp.party.m_Participants[i].m_Sex = _msg.m_Ntf.m_Participants[i].m_Sex;
            }
            _sp.bIn = _bIn;
            // As in the full list, m_Sponsor indexes the participant array; for sponsor 1 the DBID
            // of the second participant is compared with the main character's.
            _sp.bSponsor = (_dbid == _msg.m_Ntf.m_Participants[_msg.m_Ntf.m_Sponsor].m_RoleDBID) ? true : false;
            _sp.party.m_StartTime = _msg.m_Ntf.m_StartTime;
            _sp.party.m_State = _msg.m_Ntf.m_State;
            _sp.party.m_CanEnter = _msg.m_Ntf.m_CanEnter;
            Singleton<sdGuildManager>.Instance.m_lstParty.Add(_sp);
        }
        // Refresh runs whether the party was updated, removed or added.
        Singleton<sdGuildManager>.Instance.Refresh_Party();
    }

    /// <summary>
    /// On success the hold window fades out and the new party's detail opens; the handler then
    /// posts a guild chat announcement. Results 1 to 6 and 100 each show a yellow message line, and
    /// result 2 also drops the party from the local list.
    /// </summary>
    public static void msg_SCID_GUILD_PARTY_OPEN_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_PARTY_OPEN_ACK _msg = (CliProto.SC_GUILD_PARTY_OPEN_ACK)msg;
        if (_msg.m_Ack.m_Result == 0)
        {
            //成功
            GameObject _ph = Singleton<sdUICharacter>.Instance.guildPartyHold;
            // The hold window is only faded when both its object and its sdGuildPartyHoldWnd
            // component exist; the detail window opens either way.
            if (_ph != null)
            {
                sdGuildPartyHoldWnd _sph = _ph.GetComponent<sdGuildPartyHoldWnd>();
                if (_sph != null)
                {
                    _sph.FadeOut();
                }
            }
            // The detail opens for the UID from the ack; msg_SCID_GUILD_PARTY_ENTER_ACK calls the
            // same method with false as the last argument.
            Singleton<sdUICharacter>.Instance.ShowGuildPartyDetail(true, _msg.m_Ack.m_UID, true);
            // The announcement needs the party to be in m_lstParty already, filled by the party
            // notifications; if no entry matches the UID, no chat message is sent.
            for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; ++i)
            {
                stParty _sp = Singleton<sdGuildManager>.Instance.m_lstParty[i];
                if (_sp.party.m_UID == _msg.m_Ack.m_UID)
                {
                    // The party config is keyed by party type as int; if the type is missing no
                    // announcement is made, but the loop still breaks because the UID matched.
                    sdHashtable _table = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildparty");
                    if (_table.ContainsKey((int)_sp.party.m_PartyType))
                    {
                        sdHashtable _innerTable = _table[(int)_sp.party.m_PartyType] as sdHashtable;
                        string _str = null;
                        if (_sp.bSponsor)
                        {
                            // When the player is the sponsor, the name comes from the selected
                            // role in SDNetGlobal.playerList rather than from the party data.
                            sdPlayerInfo _pl = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
                            _str = System.String.Format(EyeLocale.GetLocalText("5091"), _pl.mRoleName, _innerTable["Name"]);
                        }
                        else
                        {
                           // Otherwise the sponsor's name is decoded from the participant at index
                           // m_Sponsor; text 5090 also takes the party name and its maximum
                           // participant count from config.
                           string _name = System.Text.Encoding.UTF8.GetString(_sp.party.m_Participants[_sp.party.m_Sponsor].m_Name).Trim('\0');
                            _str = System.String.Format(EyeLocale.GetLocalText("5090"),  _name, _innerTable["Name"], _innerTable["MaxParticipants"]);
                        }
                        // The announcement is sent as a normal guild chat message from the main
                        // character.
                        Singleton<sdChatMgr>.Instance.MainCharSendChat(EChatType.CHAT_TYPE_GUILD, _str, EChatDataType.CHAT_DATA_TYPE_DEFAULT, string.Empty, string.Empty);
                    }
                    break;
                }
            }
        }
        else if (_msg.m_Ack.m_Result == 1)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5092")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 2)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5093")), Color.yellow, 0, false);
            // Besides the message, result 2 removes the party with that UID from the local list.
            Singleton<sdGuildManager>.Instance.RemoveParty(_msg.m_Ack.m_UID);
        }
        else if (_msg.m_Ack.m_Result == 3)
        {
			Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5691")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 4)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5095")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 5)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5096")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 6)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5821")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 100)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5098")), Color.yellow, 0, false);
        }
    }

    /// <summary>
    /// Success opens the party detail; every other result shows a yellow message line. Results 1
    /// and 7 share text 5107, and any result without its own branch falls to the final else, which
    /// shows the same text as 100.
    /// </summary>
    public static void msg_SCID_GUILD_PARTY_ENTER_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_PARTY_ENTER_ACK _msg = (CliProto.SC_GUILD_PARTY_ENTER_ACK)msg;
        if (_msg.m_Ack.m_Result == 0)
        {
            //成功
            Singleton<sdUICharacter>.Instance.ShowGuildPartyDetail(true, _msg.m_Ack.m_UID, false);
        }
        else if (_msg.m_Ack.m_Result == 1 || _msg.m_Ack.m_Result == 7)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5107")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 2)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5093")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 3)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5109")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 4)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5110")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 5)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5096")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 6)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5821")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 100)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5098")), Color.yellow, 0, false);
        }
        else
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5098")), Color.yellow, 0, false);
        }
    }

    /// <summary>
    /// Success shows text 5106 and lets an open party detail window react through AddSauceAck;
    /// other listed results show message lines, and unlisted ones show nothing.
    /// </summary>
    public static void msg_SCID_GUILD_PARTY_ADDSAUCE_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_PARTY_ADDSAUCE_ACK _msg = (CliProto.SC_GUILD_PARTY_ADDSAUCE_ACK)msg;
        if (_msg.m_Ack.m_Result == 0)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5106")), Color.yellow, 0, false);
            if (Singleton<sdUICharacter>.Instance.guildPartyDetail != null)
            {
                sdGuildPartyDetail _spd = Singleton<sdUICharacter>.Instance.guildPartyDetail.GetComponent<sdGuildPartyDetail>();
                if (_spd != null)
                {
                    // AddSauceAck is called only when the detail window object and its
                    // sdGuildPartyDetail component both exist.
                    _spd.AddSauceAck();
                }
            }
        }
        else if (_msg.m_Ack.m_Result == 1)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5107")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 2)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5093")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 3)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5109")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 4)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5110")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 5)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5096")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 6)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5821")), Color.yellow, 0, false);
        }
        else if (_msg.m_Ack.m_Result == 100)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5098")), Color.yellow, 0, false);
        }
    }

    /// <summary>
    /// The day-activity payload is forwarded to subscribers without being stored.
    /// </summary>
    public static void msg_SCID_GUILD_DAY_ACTIVITY_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_DAY_ACTIVITY_ACK _msg = (CliProto.SC_GUILD_DAY_ACTIVITY_ACK)msg;
        if (GuildDayActivityEvent != null)
        {
            GuildDayActivityEvent(_msg.m_Ack);
        }
    }

    /// <summary>
    /// On success the matching gift in m_lstDayActivityGift is updated, a reward popup lists the
    /// received items, and gift and base-info views refresh; each failure result shows its own
    /// message line.
    /// </summary>
    public static void msg_SCID_GUILD_DAY_ACTIVITY_GIFT_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_DAY_ACTIVITY_GIFT_ACK _msg = (CliProto.SC_GUILD_DAY_ACTIVITY_GIFT_ACK)msg;
        EGuildOpResult _result = (EGuildOpResult)_msg.m_Ack.m_Result;
        switch (_result)
        {
            case EGuildOpResult.EGuildOpResult_OK:
                for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstDayActivityGift.Count; ++i)
                {
                    HeaderProto.SGuildDayActivityGift _dag = Singleton<sdGuildManager>.Instance.m_lstDayActivityGift[i];
                    // Gifts are matched by UID; if none matches, nothing is shown and no refresh
                    // runs.
                    if (_dag.m_UID == _msg.m_Ack.m_NewGiftInfo.m_UID)
                    {
                        _dag.m_GiftReceived = _msg.m_Ack.m_NewGiftInfo.m_GiftReceived;
                        // One ItemInfo is built per gift item, so an m_Count of 2 yields a
                        // two-entry array pairing each template id with its quantity.
                        GetItemTips.ItemInfo[] _info = new GetItemTips.ItemInfo[_msg.m_Ack.m_NewGiftInfo.m_Count];
                        for (int j = 0; j < _msg.m_Ack.m_NewGiftInfo.m_Count; ++j)
                        {
                            _info[j] = new GetItemTips.ItemInfo((int)_msg.m_Ack.m_NewGiftInfo.m_GiftItems[j].m_TemplateId, _msg.m_Ack.m_NewGiftInfo.m_GiftItems[j].m_Num);
                        }
                        Singleton<GetItemTips>.Instance.Init(System.String.Format(EyeLocale.GetLocalText("5137")), _info, _msg.m_Ack.m_NewGiftInfo.m_Count, 0.3f, null, 0);
                        // The popup is opened only after Init has received the title, items and
                        // count.
                        Singleton<GetItemTips>.Instance.OpenPanel();
                        Singleton<sdGuildManager>.Instance.Refresh_DayActivityGift();
                        // Base info refreshes as well as the gift list.
                        Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
                        break;
                    }
                }
                break;
            case EGuildOpResult.EGuildOpResult_Fail:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5115")), Color.yellow, 0, false);
                break;
            case EGuildOpResult.EGuildOpResult_NotInGuild:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5116")), Color.yellow, 0, false);
                break;
            case EGuildOpResult.EGuildOpResult_ParamError:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5117")), Color.yellow, 0, false);
                break;
            case EGuildOpResult.EGuildOpResult_Already:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5118")), Color.yellow, 0, false);
                break;
            case EGuildOpResult.EGuildOpResult_NoDayActivity:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5119")), Color.yellow, 0, false);
                break;
            case EGuildOpResult.EGuildOpResult_SysError:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(System.String.Format(EyeLocale.GetLocalText("5098")), Color.yellow, 0, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Replaces the tech list with the reply's entries, applying each level through Tech_up, then
    /// refreshes tech and base-info views.
    /// </summary>
    public static void msg_SCID_GUILD_TECH_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_TECH_ACK _msg = (CliProto.SC_GUILD_TECH_ACK)msg;
        Singleton<sdGuildManager>.Instance.m_activity = (uint)_msg.m_Ack.m_GuildActivity;
        // Clearing before the loop keeps one entry per reply item; an empty reply leaves the tech
        // list empty.
        Singleton<sdGuildManager>.Instance.m_lstTech.Clear();
        for (int i = 0; i < _msg.m_Ack.m_Count; ++i)
        {
            HeaderProto.SGuildTech _tech = new SGuildTech();
            _tech.m_TechID = _msg.m_Ack.m_GuildTech[i].m_TechID;
            _tech.m_Level = _msg.m_Ack.m_GuildTech[i].m_Level;
            _tech.m_LevelMax = _msg.m_Ack.m_GuildTech[i].m_LevelMax;
            Singleton<sdGuildManager>.Instance.m_lstTech.Add(_tech);
            // Tech_up is called for every entry as it is added, so each received level is applied
            // even when it is unchanged.
            Singleton<sdGuildManager>.Instance.Tech_up(_tech.m_TechID, _tech.m_Level);
        }
        Singleton<sdGuildManager>.Instance.Refresh_Tech();
        Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
    }

    /// <summary>
    /// Updates guild activity, then, if the tech id is in the tech config, shows a result message
    /// and on success updates the stored tech entry. Tech id 13 uses its own message texts and adds
    /// an ExistBanner case.
    /// </summary>
    public static void msg_SCID_GUILD_TECH_UP_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_TECH_UP_ACK _msg = (CliProto.SC_GUILD_TECH_UP_ACK)msg;
        EGuildTechUpResult _result = (EGuildTechUpResult)_msg.m_Ack.m_Result;
        // Activity is stored before the config lookup, so even a reply for an unknown tech id
        // updates it.
        Singleton<sdGuildManager>.Instance.m_activity = (uint)_msg.m_Ack.m_GuildActivity;
        sdHashtable _table = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildtechconfig");
        // A tech id missing from the config ends the handler with only a debug log; the player
        // sees no message.
        if (!_table.ContainsKey(_msg.m_Ack.m_TechInfo.m_TechID))
        {
            Debug.Log("msg_SCID_GUILD_TECH_UP_ACK  return");
            return;
        }
        Debug.Log("msg_SCID_GUILD_TECH_UP_ACK");
        sdHashtable _inner = _table[_msg.m_Ack.m_TechInfo.m_TechID] as sdHashtable;
        string _name = _inner["Name"].ToString();
        // Tech id 13 gets a separate switch whose texts differ for OK, Fail and NoRight, and which
        // is the only one handling ExistBanner.
        if (_msg.m_Ack.m_TechInfo.m_TechID == 13)
        {
            switch (_result)
            {
                case EGuildTechUpResult.EGuildTechUpResult_OK:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("107"), Color.yellow, 0, false);
                    // The success message is shown before the lookup, so it appears even if the
                    // tech id is not in m_lstTech, in which case nothing is updated.
                    for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstTech.Count; ++i)
                    {
                        SGuildTech _tech = Singleton<sdGuildManager>.Instance.m_lstTech[i];
                        if (_tech.m_TechID == _msg.m_Ack.m_TechInfo.m_TechID)
                        {
                            _tech.m_Level = _msg.m_Ack.m_TechInfo.m_Level;
                            _tech.m_LevelMax = _msg.m_Ack.m_TechInfo.m_LevelMax;
                            // The guild-level tech also drives sdGuildManager.m_level, narrowed to
                            // ushort.
                            if (_tech.m_TechID == (int)EGuildTechType.EGuildTechType_Level)
                            {
                                Singleton<sdGuildManager>.Instance.m_level = (ushort)_tech.m_Level;
                            }
                            // Base info is refreshed before Tech_up applies the new level.
                            Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
                            Singleton<sdGuildManager>.Instance.Tech_up(_tech.m_TechID, _tech.m_Level);
                            break;
                        }
                    }
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_Fail:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6316"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_NotInGuild:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5123"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_SysError:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5098"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_NoRight:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6365"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_ParamError:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5117"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_LevelMax:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5127"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_NoMoney:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5119"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_ExistBanner:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6363"), Color.yellow, 0, false);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // The path for all other tech ids updates state the same way; an ExistBanner result
            // has no case here and shows nothing.
            switch (_result)
            {
                case EGuildTechUpResult.EGuildTechUpResult_OK:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5121"), Color.yellow, 0, false);
                    for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstTech.Count; ++i)
                    {
                        SGuildTech _tech = Singleton<sdGuildManager>.Instance.m_lstTech[i];
                        if (_tech.m_TechID == _msg.m_Ack.m_TechInfo.m_TechID)
                        {
                            _tech.m_Level = _msg.m_Ack.m_TechInfo.m_Level;
                            _tech.m_LevelMax = _msg.m_Ack.m_TechInfo.m_LevelMax;
                            if (_tech.m_TechID == (int)EGuildTechType.EGuildTechType_Level)
                            {
                                Singleton<sdGuildManager>.Instance.m_level = (ushort)_tech.m_Level;
                            }
                            Singleton<sdGuildManager>.Instance.Refresh_BaseInfo();
                            Singleton<sdGuildManager>.Instance.Tech_up(_tech.m_TechID, _tech.m_Level);
                            break;
                        }
                    }
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_Fail:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5122"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_NotInGuild:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5123"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_SysError:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5098"), Color.yellow, 0, false);
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_NoRight:
                    // NoRight shows a different text here than in the tech 13 branch.
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5125"), Color.yellow, 0, false); //没有权限
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_ParamError:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5117"), Color.yellow, 0, false); //参数错误
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_LevelMax:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5127"), Color.yellow, 0, false);//等级已满
                    break;
                case EGuildTechUpResult.EGuildTechUpResult_NoMoney:
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5119"), Color.yellow, 0, false);//贡献不足
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Reports the outcome of an invitation this client sent; the five listed results each show a
    /// message line and any other result is silent.
    /// </summary>
    public static void msg_SCID_GUILD_QUICKADD_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_QUICKADD_ACK _msg = (CliProto.SC_GUILD_QUICKADD_ACK)msg;
        EGuildOpResult _result = (EGuildOpResult)_msg.m_Ack.m_Result;
        switch (_result)
        {
            case EGuildOpResult.EGuildOpResult_OK:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(String.Format(EyeLocale.GetLocalText("5129")), Color.yellow, 0, false);
                break;
            case EGuildOpResult.EGuildOpResult_Already:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(String.Format(EyeLocale.GetLocalText("5130")), Color.yellow, 0, false);
                break;
            case EGuildOpResult.EGuildOpResult_NotOnline:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(String.Format(EyeLocale.GetLocalText("5131")), Color.yellow, 0, false);
                break;
            case EGuildOpResult.EGuildOpResult_GuildLvl:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(String.Format(EyeLocale.GetLocalText("5132")), Color.yellow, 0, false);
                break;
            case EGuildOpResult.EGuildOpResult_CD:
                Singleton<sdUICharacter>.Instance.ShowMsgLine(String.Format(EyeLocale.GetLocalText("5824")), Color.yellow, 0, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Handles an invitation from another player: outside the world map it is answered at once with
    /// type 3, otherwise the player gets a timed OK/Cancel dialog and a sound, and the choice is
    /// sent from QuickAdd_Confirm or QuickAdd_Cancel.
    /// </summary>
    public static void msg_SCID_GUILD_QUICKADD_REQ(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_GUILD_QUICKADD_REQ _msg = (CliProto.SC_GUILD_QUICKADD_REQ)msg;
        // The existing comment calls this path an automatic refusal: the reply echoes the sender's
        // role id, name, guild id and guild name with type 3 and no dialog.
        if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
        {
            //自动拒绝
            Send_CS_GUILD_QUICKADD_ACK(3, _msg.m_Req.m_RoleId,
                System.Text.Encoding.UTF8.GetString(_msg.m_Req.m_Name).Trim('\0'),
                _msg.m_Req.m_GuildDBId,
                System.Text.Encoding.UTF8.GetString(_msg.m_Req.m_GuildName).Trim('\0'));
        }
        else
        {
            // The prompt is assembled as inviter name, text 5133, guild name, text 5134, with the
            // names decoded from UTF-8 and NUL-trimmed.
            string _content = System.Text.Encoding.UTF8.GetString(_msg.m_Req.m_Name).Trim('\0');
            _content = _content + String.Format(EyeLocale.GetLocalText("5133"));
            _content = _content + System.Text.Encoding.UTF8.GetString(_msg.m_Req.m_GuildName).Trim('\0');
            _content = _content + String.Format(EyeLocale.GetLocalText("5134"));
            // The request is saved in quickAddMsg before the dialog opens, so the callbacks can
            // read it; the byte arrays are cloned so the saved copy does not share arrays with the
            // received message.
            quickAddMsg.m_Req.m_GuildDBId = _msg.m_Req.m_GuildDBId;
            quickAddMsg.m_Req.m_GuildName = (byte[])_msg.m_Req.m_GuildName.Clone();
            quickAddMsg.m_Req.m_Name = (byte[])_msg.m_Req.m_Name.Clone();
            quickAddMsg.m_Req.m_RoleId = _msg.m_Req.m_RoleId;
            quickAddMsg.m_Req.m_Type = _msg.m_Req.m_Type;
            // QuickAdd_Confirm and QuickAdd_Cancel are the dialog's callbacks; the 60 and -710.0f
            // arguments are passed straight to ShowOkCancelMsg.
            Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(_content, QuickAdd_Confirm, QuickAdd_Cancel, 60, -710.0f);
            Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound/guild_invite.wav", 1.0f);
        }
    }

    /// <summary>
    /// Creates a banner for one guild; positions arrive as integers scaled by 1000, so X = 12500
    /// becomes 12.5 in world units.
    /// </summary>
    public static void msg_SCID_GUILD_BANNER_OPEN_NTF(int iMsgID, ref CMessage msg)
    {
		CliProto.SC_GUILD_BANNER_OPEN_NTF _msg = (CliProto.SC_GUILD_BANNER_OPEN_NTF) msg;
		sdGameLevel.instance.getGuildBannerManager().createBanner(_msg.m_Info.m_GuildDBId,System.Text.Encoding.UTF8.GetString(_msg.m_Info.m_GuildName).Trim('\0'),
                                                                  new Vector3(_msg.m_Info.m_Pos.m_X*0.001f,_msg.m_Info.m_Pos.m_Y*0.001f,_msg.m_Info.m_Pos.m_Z*0.001f));

		Debug.Log("in msg_SCID_GUILD_BANNER_OPEN_NTF");
    }

    /// <summary>
    /// Removes the banner of the guild whose database id is in the notification.
    /// </summary>
    public static void msg_SCID_GUILD_BANNER_CLOSE_NTF(int iMsgID, ref CMessage msg)
    {
		CliProto.SC_GUILD_BANNER_CLOSE_NTF _msg = (CliProto.SC_GUILD_BANNER_CLOSE_NTF) msg;
		sdGameLevel.instance.getGuildBannerManager().deleteBanner(_msg.m_GuildDBId);
		Debug.Log("in msg_SCID_GUILD_BANNER_CLOSE_NTF");
    }

    /// <summary>
    /// Hands the banner info straight to the level to build its info window.
    /// </summary>
    public static void msg_SCID_GUILD_BANNER_INFO_ACK(int iMsgID, ref CMessage msg)
    {
		CliProto.SC_GUILD_BANNER_INFO_ACK _msg = (CliProto.SC_GUILD_BANNER_INFO_ACK) msg;
		Debug.Log("in msg_SCID_GUILD_BANNER_INFO_ACK");
		sdGameLevel.instance.createGuildInfoWnd(_msg.m_Info);
    }

    /// <summary>
    /// Rebuilds every guild banner from the snapshot, then reinitializes the party banner manager
    /// and adds one entry per team banner.
    /// </summary>
    public static void msg_SCID_ALL_BANNER_LIST_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_ALL_BANNER_LIST_NTF _msg = (CliProto.SC_ALL_BANNER_LIST_NTF)msg;
        Debug.Log("msg_SCID_ALL_BANNER_LIST_NTF");

        //战场有可能为null，特别在读取切换期间可能会有此问题。
        if(sdGameLevel.instance.getGuildBannerManager() == null)
            return;

        // Deleting everything first makes the scene match the snapshot, dropping banners no longer
        // listed.
        sdGameLevel.instance.getGuildBannerManager().deleteAllBanner();

        foreach (SGuildBanner _aBanner in _msg.m_GuildBannerList)
        {
            // Null entries in the guild list are skipped; positions use the same divide-by-1000
            // scaling as the single open notification.
            if (_aBanner != null)
            {
                sdGameLevel.instance.getGuildBannerManager().createBanner(
                    _aBanner.m_GuildDBId, System.Text.Encoding.UTF8.GetString(_aBanner.m_GuildName).Trim('\0'),
                    new Vector3(_aBanner.m_Pos.m_X * 0.001f, _aBanner.m_Pos.m_Y * 0.001f, _aBanner.m_Pos.m_Z * 0.001f));
            }
        }

        // 创建小队Banner
        Singleton<PartyBannerMgr>.Instance.Initialize();
        // The party banner manager is initialized before the team banners are added, and null team
        // entries are skipped.
        foreach (STeamBanner _aBanner in _msg.m_TeamBannerList)
        {
            if (_aBanner == null)
                continue;

            PartyBannerData pbd = new PartyBannerData();
            pbd.m_TeamId = _aBanner.m_TeamId;
            pbd.m_SceneId = _aBanner.m_SceneId;
            pbd.m_MemberCnt = _aBanner.m_MemberCnt;
            pbd.m_RoleId = _aBanner.m_RoleId;
            Singleton<PartyBannerMgr>.Instance.Add_PartyBanner(pbd);
        }
    }

    /// <summary>
    /// Sends type 2 for the invitation stored in quickAddMsg, re-encoding the saved names from
    /// their trimmed strings.
    /// </summary>
    public static void QuickAdd_Confirm()
    {
        Send_CS_GUILD_QUICKADD_ACK(2, quickAddMsg.m_Req.m_RoleId,
            System.Text.Encoding.UTF8.GetString(quickAddMsg.m_Req.m_Name).Trim('\0'),
            quickAddMsg.m_Req.m_GuildDBId,
            System.Text.Encoding.UTF8.GetString(quickAddMsg.m_Req.m_GuildName).Trim('\0'));
    }

    /// <summary>
    /// Sends type 3, the same reply used for the automatic refusal outside the world map.
    /// </summary>
    public static void QuickAdd_Cancel()
    {
        Send_CS_GUILD_QUICKADD_ACK(3, quickAddMsg.m_Req.m_RoleId,
            System.Text.Encoding.UTF8.GetString(quickAddMsg.m_Req.m_Name).Trim('\0'),
            quickAddMsg.m_Req.m_GuildDBId,
            System.Text.Encoding.UTF8.GetString(quickAddMsg.m_Req.m_GuildName).Trim('\0'));
    }

    /// <summary>
    /// Name and aim are sent as UTF-8 bytes and the cost type is passed through unchanged; the
    /// outcome arrives in msg_SCID_GUILD_CREATE_ACK. The method returns true whatever happens to
    /// the send.
    /// </summary>
    public static bool Send_CSID_GUILD_CREATE_REQ(string name, string declaration, byte costtype)
    {
        CliProto.CS_GUILD_CREATE_REQ _msg = new CliProto.CS_GUILD_CREATE_REQ();
        Debug.Log("Send_CSID_GUILD_CREATE_REQ");
        _msg.m_Req.m_GuildName = System.Text.Encoding.UTF8.GetBytes(name);
        _msg.m_Req.m_GuildAim = System.Text.Encoding.UTF8.GetBytes(declaration);
        _msg.m_Req.m_CostType = costtype;
        SDNetGlobal.SendMessage(_msg);

        return true;
    }

    /// <summary>
    /// The reply is handled by msg_SC_GUILD_LEAVE_ACK, which passes every result to LeaveGuild.
    /// </summary>
    public static bool Send_CSID_GUILD_LEAVE_REQ()
    {
        CliProto.CS_GUILD_LEAVE_REQ _msg = new CliProto.CS_GUILD_LEAVE_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// Returns false without sending when the player is already in the guild level, after showing
    /// text 554; otherwise it resets the list flags and sends.
    /// </summary>
    public static bool Send_CSID_GUILD_INFO_REQ()
    {
        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.Guild)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("554"));
            return false;
        }

        CliProto.CS_GUILD_INFO_REQ _msg = new CliProto.CS_GUILD_INFO_REQ();

        // Marks the next list as not coming from a search and flags the guild window as opening
        // for the first time.
        Singleton<sdGuildManager>.Instance.m_IsResultByRetrieve = false;
        Singleton<sdGuildManager>.Instance.m_isFirstOpenGuildWnd = true;

        Debug.Log("Send Guild Info");

        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The requested page number is sent as is; clearing the first-open flag marks this as paging
    /// within an open window.
    /// </summary>
    public static bool Send_CSID_GUILD_LIST_REQ(uint _page)
    {
        CliProto.CS_GUILD_LIST_REQ _msg = new CliProto.CS_GUILD_LIST_REQ();
        _msg.m_Req.m_Page = _page;
        Singleton<sdGuildManager>.Instance.m_isFirstOpenGuildWnd = false;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// Sets the search flag so the list reply is treated as search results; the page is an int here
    /// while the list request uses uint.
    /// </summary>
    public static bool Send_CS_GUILD_SEARCH_REQ(int _page,string name)
    {
        CliProto.CS_GUILD_SEARCH_REQ _msg = new CliProto.CS_GUILD_SEARCH_REQ();
        _msg.m_Req.m_Page = _page;
        Singleton<sdGuildManager>.Instance.m_isFirstOpenGuildWnd = false;
        Singleton<sdGuildManager>.Instance.m_IsResultByRetrieve = true;// 是否通过搜索得来的公会列表信息
        // CurPage is set to -1 until msg_SC_GUILD_LIST_ACK writes the page from the reply.
        sdGuildViewWnd.CurPage = -1;   // 只适用于公会搜索结果，让翻页可用
        _msg.m_Req.m_GuildName = System.Text.Encoding.UTF8.GetBytes(name);
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// Takes the guild's database id; msg_SC_GUILD_ENTER_ACK reports the outcome.
    /// </summary>
    public static bool Send_CSID_GUILD_ENTER_REQ(ulong guildID)
    {
        CliProto.CS_GUILD_ENTER_REQ _msg = new CliProto.CS_GUILD_ENTER_REQ();
        _msg.m_Req.m_GuildDBId = guildID;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply raises GuildLogEvent.
    /// </summary>
    public static bool Send_CSID_GUILD_LOG_REQ()
    {
        CliProto.CS_GUILD_LOG_REQ _msg = new CliProto.CS_GUILD_LOG_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The new notice is sent as UTF-8 bytes; the reply raises GuildNoticChangeEvent.
    /// </summary>
    public static bool Send_CSID_GUILD_CHANGE_NOTICE_REQ(string notice)
    {
        CliProto.CS_GUILD_CHANGE_NOTICE_REQ _msg = new CliProto.CS_GUILD_CHANGE_NOTICE_REQ();
        _msg.m_Req.m_NewNotice = System.Text.Encoding.UTF8.GetBytes(notice);
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The new aim is sent as UTF-8 bytes; the reply raises GuildChangeAimEvent.
    /// </summary>
    public static bool Send_CS_GUILD_CHANGE_AIM_REQ(string declaration)
    {
        CliProto.CS_GUILD_CHANGE_AIM_REQ _msg = new CliProto.CS_GUILD_CHANGE_AIM_REQ();
        _msg.m_Req.m_NewAim = System.Text.Encoding.UTF8.GetBytes(declaration);
        SDNetGlobal.SendMessage(_msg);
        return true;
    }




    /// <summary>
    /// Also sent automatically after every base-info reply.
    /// </summary>
    public static bool Send_CSID_GUILD_DETAIL_REQ()
    {
        CliProto.CS_GUILD_DETAIL_REQ _msg = new CliProto.CS_GUILD_DETAIL_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply raises GuildEnterListEvent.
    /// </summary>
    public static bool Send_CSID_GUILD_ENTERLIST_REQ()
    {
        CliProto.CS_GUILD_ENTERLIST_REQ _msg = new CliProto.CS_GUILD_ENTERLIST_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The applicant's id, name and the accept byte are sent unchanged;
    /// msg_SC_GUILD_ENTER_ACCEPT_ACK passes the outcome to JoinGuildAck.
    /// </summary>
    public static bool Send_CSID_GUILD_ENTER_ACCEPT_REQ(ulong ID,string name, byte accept)
    {
        CliProto.CS_GUILD_ENTER_ACCEPT_REQ _msg = new CliProto.CS_GUILD_ENTER_ACCEPT_REQ();
        _msg.m_Req.m_Name = System.Text.Encoding.UTF8.GetBytes(name);
        _msg.m_Req.m_Accept = accept;
	    _msg.m_Req.m_RoleId = ID;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply goes to JoinGuildClearAck.
    /// </summary>
    public static bool Send_CSID_GUILD_ENTER_CLEAR_REQ()
    {
        CliProto.CS_GUILD_ENTER_CLEAR_REQ _msg = new CliProto.CS_GUILD_ENTER_CLEAR_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// Sends a pray request with an explicit m_Type; the overload below leaves m_Type at the value
    /// the message is constructed with.
    /// </summary>
    public static bool Send_CS_GUILD_PRAY_REQ(int nType)
    {
        CliProto.CS_GUILD_PRAY_REQ _msg = new CliProto.CS_GUILD_PRAY_REQ();
        _msg.m_Req.m_Type = nType;
        SDNetGlobal.SendMessage(_msg);
        return true; 
    }
	
	/// <summary>
	/// Same request without setting a type.
	/// </summary>
	public static bool Send_CS_GUILD_PRAY_REQ()
    {
        CliProto.CS_GUILD_PRAY_REQ _msg = new CliProto.CS_GUILD_PRAY_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply updates the contribution, activity and pray counters in sdGuildManager.
    /// </summary>
    public static bool Send_CS_GUILD_PRAY_INFO_REQ()
    {
        CliProto.CS_GUILD_PRAY_INFO_REQ _msg = new CliProto.CS_GUILD_PRAY_INFO_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The request type decides which branch of msg_SCID_ROLE_INF_ACK handles the reply.
    /// </summary>
    public static bool Send_CS_ROLE_INF_REQ(ulong DBID, int type ,int RoletipWndPosZ = 0)
    {
        CliProto.CS_ROLE_INF_REQ _msg = new CliProto.CS_ROLE_INF_REQ();
        _msg.m_Req.m_ReqType = type;
        _msg.m_Req.m_RoleId = DBID;
        // The tip window's Z position is stored on the UI singleton before sending, ready for when
        // the reply opens the tip.
        Singleton<sdUICharacter>.Instance.m_nRoleTipPosZ = RoletipWndPosZ;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply is handled by msg_SCID_GUILD_KICKOUT_ACK, which only updates local state if the
    /// member is cached.
    /// </summary>
    public static bool Send_CS_GUILD_KICKOUT_REQ(ulong DBID)
    {
        CliProto.CS_GUILD_KICKOUT_REQ _msg = new CliProto.CS_GUILD_KICKOUT_REQ();
        _msg.m_Req.m_RoleId = DBID;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The position enum is sent as its int value.
    /// </summary>
    public static bool Send_CS_GUILD_SET_POSITION_REQ(ulong DBID, EGuildPosition pos)
    {
        CliProto.CS_GUILD_SET_POSITION_REQ _msg = new CliProto.CS_GUILD_SET_POSITION_REQ();
        _msg.m_Req.m_RoleId = DBID;
        _msg.m_Req.m_Position = (int)pos;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    public static bool Send_CS_GUILD_PRESIDENT_IMPEACH_REQ()
    {
        CliProto.CS_GUILD_PRESIDENT_IMPEACH_REQ _msg = new CliProto.CS_GUILD_PRESIDENT_IMPEACH_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply opens the detail window and announces the party in guild chat on success.
    /// </summary>
    public static bool Send_CS_GUILD_PARTY_OPEN_REQ(byte partyType)
    {
        CliProto.CS_GUILD_PARTY_OPEN_REQ _msg = new CliProto.CS_GUILD_PARTY_OPEN_REQ();
        _msg.m_Req.m_PartyType = partyType;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// Parties are identified by their int UID, the same value carried by the party notifications.
    /// </summary>
    public static bool Send_CS_GUILD_PARTY_ENTER_REQ(int uid)
    {
        CliProto.CS_GUILD_PARTY_ENTER_REQ _msg = new CliProto.CS_GUILD_PARTY_ENTER_REQ();
        _msg.m_Req.m_UID = uid;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply shows a message and, on success, notifies the open detail window.
    /// </summary>
    public static bool Send_CS_GUILD_PARTY_ADDSAUCE_REQ(int uid)
    {
        CliProto.CS_GUILD_PARTY_ADDSAUCE_REQ _msg = new CliProto.CS_GUILD_PARTY_ADDSAUCE_REQ();
        _msg.m_Req.m_UID = uid;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply raises GuildDayActivityEvent.
    /// </summary>
    public static bool Send_CS_GUILD_DAY_ACTIVITY_REQ()
    {
        CliProto.CS_GUILD_DAY_ACTIVITY_REQ _msg = new CliProto.CS_GUILD_DAY_ACTIVITY_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The gift is identified by UID; the reply updates the matching entry in m_lstDayActivityGift.
    /// </summary>
    public static bool Send_CS_GUILD_DAY_ACTIVITY_GIFT_REQ(int uid)
    {
        CliProto.CS_GUILD_DAY_ACTIVITY_GIFT_REQ _msg = new CliProto.CS_GUILD_DAY_ACTIVITY_GIFT_REQ();
        _msg.m_Req.m_UID = uid;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply replaces m_lstTech and reapplies every tech level.
    /// </summary>
    public static bool Send_CS_GUILD_TECH_REQ()
    {
        CliProto.CS_GUILD_TECH_REQ _msg = new CliProto.CS_GUILD_TECH_REQ();
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// The reply is handled by msg_SCID_GUILD_TECH_UP_ACK, where id 13 uses its own message set.
    /// </summary>
    public static bool Send_CS_GUILD_TECH_UP_REQ(int id)
    {
        CliProto.CS_GUILD_TECH_UP_REQ _msg = new CliProto.CS_GUILD_TECH_UP_REQ();
        _msg.m_Req.m_TechID = id;
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// Sends an invitation; the inviter's outcome comes back through msg_SCID_GUILD_QUICKADD_ACK,
    /// while the invited player receives it through msg_SCID_GUILD_QUICKADD_REQ.
    /// </summary>
    public static bool Send_CS_GUILD_QUICKADD_REQ(byte type, ulong roleID, string roleName, ulong guildID, string guildName)
    {
        CliProto.CS_GUILD_QUICKADD_REQ _msg = new CliProto.CS_GUILD_QUICKADD_REQ();
        _msg.m_Req.m_Type = type;
        _msg.m_Req.m_RoleId = roleID;
        _msg.m_Req.m_Name = System.Text.Encoding.UTF8.GetBytes(roleName);
        _msg.m_Req.m_GuildDBId = guildID;
        _msg.m_Req.m_GuildName = System.Text.Encoding.UTF8.GetBytes(guildName);
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// Answers an invitation with the given type, echoing the inviter's id and guild details as
    /// UTF-8 bytes.
    /// </summary>
    public static bool Send_CS_GUILD_QUICKADD_ACK(byte type, ulong roleID, string roleName, ulong guildID, string guildName)
    {
        CliProto.CS_GUILD_QUICKADD_ACK _msg = new CliProto.CS_GUILD_QUICKADD_ACK();
        _msg.m_Ack.m_Type = type;
        _msg.m_Ack.m_RoleId = roleID;
        _msg.m_Ack.m_Name = System.Text.Encoding.UTF8.GetBytes(roleName);
        _msg.m_Ack.m_GuildDBId = guildID;
        _msg.m_Ack.m_GuildName = System.Text.Encoding.UTF8.GetBytes(guildName);
        SDNetGlobal.SendMessage(_msg);
        return true;
    }

    /// <summary>
    /// Sends an open notice only when the type is present in m_redPoint and still flagged true, so
    /// calling it again after the first send does nothing until a new red-point notification
    /// arrives.
    /// </summary>
    public static bool Send_CS_REDPOINT_OPEN(byte type)
    {
        if (Singleton<sdGuildManager>.Instance.m_redPoint.ContainsKey(type))
        {
            bool open = (bool)Singleton<sdGuildManager>.Instance.m_redPoint[type];

            if (open)
            {
                CliProto.CS_REDPOINT_OPEN _msg = new CliProto.CS_REDPOINT_OPEN();
                // The flag is cleared before sending, and the two guild types also have their
                // new-info marker removed.
                Singleton<sdGuildManager>.Instance.m_redPoint[type] = false;
                ERedPointType _type = (ERedPointType)type;
                switch (_type)
                {
                    case ERedPointType.ERedPointType_Guild_Accepted:
                        Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_Guild);
                        break;
                    case ERedPointType.ERedPointType_Guild_EnterReq:
                        Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_GuildApply);
                        break;
                    default:
                        break;
                }

                _msg.m_Ntf.m_Type = type;
                SDNetGlobal.SendMessage(_msg);
            }
        }
        return true;
    }

	/// <summary>
	/// The reply creates the guild's banner info window.
	/// </summary>
	public static bool Send_CS_GUILD_BANNER_INFO_REQ(ulong guildid)
	{
		CliProto.CS_GUILD_BANNER_INFO_REQ _msg = new CliProto.CS_GUILD_BANNER_INFO_REQ();
		_msg.m_GuildDBId = guildid;
		SDNetGlobal.SendMessage(_msg);
		return true;
	}

    /**
     * @brief 收到返回消息后通知界面
     * 
     * @param iMsgID 
     * @param msg 
     * @return void 
     */
    private static void msg_SC_GUILD_LIST_ACK(int iMsgID, ref CMessage msg)
    {
        // Rebuilds the guild list, creation prices and paging from the reply, then opens the guild
        // window or refreshes it if already visible.
        CliProto.SC_GUILD_LIST_ACK _msg = (CliProto.SC_GUILD_LIST_ACK)msg;
        if (_msg == null)
        {
            return;
        }

        // The small loading indicator is closed as soon as a list reply arrives.
        sdUILoading.ActiveSmallLoadingUI(false);//关菊花

        // The list is cleared first, so it holds exactly the guilds in this reply.
        Singleton<sdGuildManager>.Instance.m_guildlist.Clear();
        for (int i = 0; i < _msg.m_Ack.m_Count; ++i)
        {
            HeaderProto.SGuildListInfo _info = _msg.m_Ack.m_Info[i];
            stGuild _guild = new stGuild();
            _guild.DBID = _info.m_GuildDBId;
            _guild.ID = _info.m_GuildId;
            _guild.status = _info.m_Status;
            _guild.name = System.Text.Encoding.UTF8.GetString(_info.m_GuildName).Trim('\0');
            _guild.level = (ushort)_info.m_GuildLv;
            _guild.chairman = System.Text.Encoding.UTF8.GetString(_info.m_PresidentName).Trim('\0');
            _guild.members = (ushort)_info.m_MemberCount;
            _guild.membersMax = (ushort)_info.m_MemberMax;
            _guild.declaration = System.Text.Encoding.UTF8.GetString(_info.m_GuildAim).Trim('\0');
            Singleton<sdGuildManager>.Instance.m_guildlist.Add(_guild);
        }
		// The gold and cash prices for creating a guild travel with every list reply.
		Singleton<sdGuildManager>.Instance.m_guild_MakingGold = _msg.m_GoldPrice;
		Singleton<sdGuildManager>.Instance.m_guild_MakingCash = _msg.m_CashPrice;

        // Page count rounds up by 100: 250 gives 2 full pages plus a remainder, so 3 pages; 200
        // gives 2; 0 gives 0.
        int _count = _msg.m_Ack.m_EnterRequestCount;
        int _maxpage = _count / 100;
        if (_count % 100 > 0)
        {
            _maxpage++;
        }
        int _curpage = _msg.m_Ack.m_Page;

        // m_Idx_Max keeps the raw count the page numbers were derived from.
        Singleton<sdGuildManager>.Instance.m_Idx_Max = _count;
        // The reply's page replaces the -1 set by a search request.
        sdGuildViewWnd.CurPage = _curpage;
        sdGuildViewWnd.MaxPage = _maxpage;

        Debug.Log("Guild List Ack");

        // If the window is missing or inactive it is shown through UIMgr; otherwise only its
        // contents refresh.
        sdGuildViewWnd _gw = UIMgr.Get(eUI.GUILD) as sdGuildViewWnd;
        if ((null == _gw) || (!_gw.gameObject.activeSelf))
        {
            UIMgr.Show(eUI.GUILD);
        }
        else
        {
            _gw.Refresh();
        }
    }

    private static void msg_SCID_GUILD_SEARCH_ACK(int iMsgID, ref CMessage msg)
    {
    }

    /// <summary>
    /// Sends the scene request and immediately shows the loading screen for the guild level; the
    /// reply then asks the level manager to load that level.
    /// </summary>
    public static void send_SCID_GUILD_ENTER_SCENE_REQ()
    {
        CliProto.CS_GUILD_ENTER_SCENE_REQ _msg = new CliProto.CS_GUILD_ENTER_SCENE_REQ();
        SDNetGlobal.SendMessage(_msg);

        // 弹出加载场景界面
        sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.Guild, EyeLocale.GetLocalText("554"));

        Debug.Log("Send guild req");
    }

    /// <summary>
    /// The reply's contents are not read: any answer requests the guild level from the level
    /// manager with -1 as the second argument.
    /// </summary>
    private static void msg_SCID_GUILD_ENTER_SCENE_ACK(int iMsgID, ref CMessage msg)
    {
        Singleton<eyeLevelMgr>.Instance.SendLevelRequest(SEVER_LEVEL.Guild, -1);
    }

    /// <summary>
    /// Has a single member, which takes its value from the rank type used to ask for pet info.
    /// </summary>
    public enum ROLEINFO_TYPE
    {
        PET_DETAIL = ERankType.RANKTYPE_GET_PETINFO,
    }
}
