/*
 * Runs the party dungeon window: a mode screen with Sync and UnSync radio panels, two card grids
 * built once in Awake from the team scene table, a level popup listing the scenes of the clicked
 * card's group, and lobby panels for a live team or for the player plus one assisting friend. The
 * handlers share state on sdTeamMgr (current scene, level, team count, chosen unsync friend) and
 * the static ConnectType, which most of them check to pick the sync or unsync path. A typical path
 * runs Show, ShowWnd, a tab menu, Select, the level popup and then CreateTeam. CreateTeam either
 * asks sdTeamMgr to create a team or calls ShowWnd again for the unsync lobby. Update runs the
 * random match timer and the invite cooldowns, and polls sdTeamMgr for friend pet details asked
 * for from the unsync invite popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using static HeaderProto;

public class sdTeamCopyWnd : CBaseUI {
	
	public GameObject SyncPanel;
	public GameObject UnSyncPanel;
    public GameObject Select_LevelWnd;
    public GameObject PartyListWnd;
    public eyePartyListWnd m_partyListWnd;
	public GameObject Level_Slot;
	public GameObject SpecialLevel_Slot;
	public GameObject Select_Frame;
	public GameObject Select_Frame_UnSyncFri;

	public GameObject prop_Model;
	public GameObject ShowPropertyWnd;

	/// <summary>
	/// Copy of the Sync radio button state, taken when the sync lobby opens and again when a team
	/// is created.
	/// </summary>
	bool SyncActiveState = false;
	/// <summary>
	/// Scene chosen in the level popup. 0 means none, and CreateTeam refuses to create in that
	/// case. Rebuilding the popup sets it to the first listed scene, and both tab menus reset it to
	/// 0.
	/// </summary>
	int Create_teamSceneID = 0;

	/// <summary>
	/// Every dungeon card from both grids, plus the special card once it is configured. Select
	/// walks this list so that only the clicked card is highlighted.
	/// </summary>
	List<sdCopyIcon> CopyiconList = new List<sdCopyIcon>();
	public GameObject copyItem;
	public GameObject AsyncItem;
	sdCopyIcon current;

	/// <summary>
	/// Invite rows are reused across ShowInvite calls. Rows beyond the current list are hidden, not
	/// destroyed, so the list only grows.
	/// </summary>
	List<sdFriendIcon> friList = new List<sdFriendIcon>();
	public GameObject friItem;
	
	/// <summary>
	/// Three lobby member slots. SetTeamMemberInfo and SetSelfInfo index the array directly, so any
	/// count passed to them must stay at three or below.
	/// </summary>
	public sdTeamerIcon[] teamerList = new sdTeamerIcon[3];
	
	public GameObject createPanel;
	public GameObject teamPanel;
	
	public GameObject invitePanel;
	public GameObject UnSync_Invite;
	public GameObject Select_Fri_item;
	
	public GameObject timePanel;
	public GameObject startBtn;
	public UILabel timeLbl;
	
	public GameObject checkItem;
	public GameObject guildbtn;
	
	public UISprite curCopyName;
	
	public GameObject chatPos;
	public UILabel tipLbl;
	
    GameObject[] Level_SlotCheckList = null;
    /// <summary>
    /// Click targets for the pet icons on the unsync friend rows, two per friend, so friend i's
    /// icons sit at 2i and 2i+1.
    /// </summary>
    GameObject[] UnSync_PetInfo = null;
    GameObject[] UnSync_FriInfo = null;
    GameObject[] Sync_Fri_listener = null;

	/// <summary>
	/// Rows shown in the level popup for the current card. The list is cleared before each rebuild,
	/// but the row objects stay under dragpanel and are found again by name.
	/// </summary>
	List<GameObject> Level_SlotList = new List<GameObject>();
	List<GameObject> m_SyncDungeonList = new List<GameObject>();
	List<GameObject> m_AsyncDungeonList = new List<GameObject>();
	List<GameObject> SpecialLevel_SlotList = new List<GameObject>();
	List<GameObject> UnSyncFri_List = new List<GameObject>();
	public GameObject recruitCheckItem;
	
	/// <summary>
	/// Unsync friend list copied from sdTeamMgr. Popup row i shows entry i, and name lookups go
	/// through this list to map a friend name back to a role DBID.
	/// </summary>
	List<FriendList_Info> PartyListInfo_List = new List<FriendList_Info>();
	
	List<UILabel> Main_DungeonTime = new List<UILabel>();
	/// <summary>
	/// Text of the last clicked pet icon's name label. It is compared with pet template names to
	/// pick which battle pet to show.
	/// </summary>
	string UnSync_SelectPet = string.Empty;

	
    GameObject[] SpecialLevel_SlotCheckList = null;
	/// <summary>
	/// Records whether ShowInvite last filled the friend list or the guild list. The field is
	/// static, so every instance shares it.
	/// </summary>
	public static PartyDungenHelpTap helpTap = PartyDungenHelpTap.Friend;
	public GameObject m_SpecialDungeonCard_Ori = null;
	public GameObject m_SpecialDungeonCard = null;

    GameObject PetModel = null;
	public GameObject m_SelectGroup = null;
	public GameObject m_wifiLabel = null;

	public GameObject btn_emoticonlist = null; // 이모티콘 버튼
	/// <summary>
	/// Unscaled time of the last world chat invite. 0 means none has been sent yet, which lets the
	/// first SendChat skip the 30 second cooldown.
	/// </summary>
	float lastTime = 0;
	/// <summary>
	/// Static lists shared by all instances of the window. Update walks both every frame and
	/// removes entries whose time has run out.
	/// </summary>
	public static List<inviteSendedTime> inviteTimeList = new List<inviteSendedTime>();
	public static List<inviteSendedTime> guildTimeList = new List<inviteSendedTime>();

	/// <summary>
	/// Seconds shown on the random match wait panel. RandomTeam resets it to 60, and Update counts
	/// it down to a floor of 0.
	/// </summary>
	float lifeTime = 60;

	/// <summary>
	/// Static sync or unsync mode shared by every instance. Create and level handlers set it from
	/// the Sync radio button, and the lobby builders force it to PD_Sync or PD_UnSync.
	/// </summary>
	public static PartyDungenConnectType ConnectType = PartyDungenConnectType.PD_Sync;
	
	public GameObject m_selectsyncmode	= null ;
	public UILabel	m_lbselectdungeon	= null ;
	
	public UIScrollView syncScrollView = null;
	public UIGrid syncGrid = null;
	public UIScrollView asyncScrollView = null;
	public UIGrid asyncGrid = null;

	public eUI_PARTYDUNGEON_PANELINDEX m_uiState = eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTDUNGEON ;
	public override eUI Get_ui_type()
	{
		return eUI.PARTY_DUNGEON ;
	}

	/// <summary>
	/// Reopens the panel index stored in sdUICharacter.panelIndexPartyDungeon, so the window comes
	/// back where it was left. An invite panel that is still open is filled again with fresh data.
	/// The pet book is switched to the team book, and the sync lobby window is hidden.
	/// </summary>
	public override void Show()
	{
		ShowWnd((eUI_PARTYDUNGEON_PANELINDEX)Singleton<sdUICharacter>.Instance.panelIndexPartyDungeon);

		if (invitePanel.activeSelf) {
			OnShowFriInvite ();
		}
		//pet book loading.
		Singleton<sdNewPetMgr>.Instance.Set_current_book(EBATTLE_PET_BOOK_TYPE.PET_BOOK_TEAM);
		eyeSyncPartyLobbyWnd lobbuWnd = Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd;
		if(lobbuWnd!=null) 
		{
			lobbuWnd.gameObject.SetActive(false);	
		}
	}

	/// <summary>
	/// If the player is inside a level, the game first returns to the world map. The room list and
	/// the level popup are closed as well, so they are not left on top the next time the window
	/// opens.
	/// </summary>
	public override void Hide ()
	{
		//이동하기
		if(sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
		{
			sdUICharacter.JumpToWorldMap();
		}

		WndAni.HideWndAni(this.gameObject, true, "w_black", 0.2f);
		sdGameLevel.instance.isChangeUIShaderDir = false;
		sdTownTopUI.ThisComponent().SetInfo(false, "");

        UIMgr.Hide(eUI.PARTY_ROOM_LIST_WINDOW);
        CloseSelect_LevelWnd();
	}

	/// <summary>
	/// Closes the topmost open layer in a fixed order: wait timer, unsync invite, team panel (its
	/// invite list first), room list, level popup, then either card grid back to mode select. false
	/// tells the caller the key was used up. true is returned only when no inner layer was open, so
	/// the caller may close the whole window.
	/// </summary>
	public override bool Back ()
	{
		if (timePanel.activeSelf) {
			OnLeaveWait ();
			return false;
		} else if (UnSync_Invite.activeSelf) {
			Close_UnSyncFri_Invite ();
			return false;
		} else if (teamPanel.activeSelf) {
			if (invitePanel.activeSelf) {
				CloseInvite ();
			} else {
				OnCloseTeam ();
			}
			return false;
		} else if (PartyListWnd.activeSelf) {
			PartyListWnd.SetActive(false);
			return false;
		} else if (Select_LevelWnd.activeSelf) {
			Select_LevelWnd.SetActive(false);
			return false;
		} else if (syncScrollView.gameObject.activeSelf) {
			SyncParty_SelectMode ();
			return false;
		} else if (asyncScrollView.gameObject.activeSelf) {
			SyncParty_SelectMode ();
			return false;
		}
		return true;
	}

	/// <summary>
	/// The component can run on an object named propModel (OnDrag checks the same name). On that
	/// object the checkbox, guild and recruit setup is skipped, but the cards are still built. The
	/// sync pass must come first because it fills dicSpecial, and the async pass creates
	/// m_SpecialDungeonCard; Set_SpecialDungeon needs both later.
	/// </summary>
	void Awake () {
        if (this.gameObject.name != "propModel")
        {
            //队伍中随机邀请成员标记框
            checkItem.SetActive(Singleton<sdTeamMgr>.Instance.bRandom);

            //判断人物是否有公会。有就显示公会按钮。
            if (Singleton<sdGuildManager>.Instance.m_DBID == 0)
            {
                // The guild invite button shows only when the guild DBID is non-zero.
                guildbtn.SetActive(false);
            }
            else
            {
                guildbtn.SetActive(true);
            }
            recruitCheckItem.SetActive(false);
        }

		Create_SyncPartyDungoenCard();
		Create_AsyncPartyDungoenCard();
	}
	
	void Start () {
	}

	/// <summary>
	/// Entry point for every panel of the window. It always clears the main character's buffs and
	/// refreshes the random checkbox and guild button first. The rest depends on the index: each
	/// index runs its own panel builder, the maximum EP label is refreshed, and the top bar is
	/// shown except in the unsync lobby.
	/// </summary>
	public void  ShowWnd (eUI_PARTYDUNGEON_PANELINDEX index) {
		
		m_uiState = index;
		Singleton<sdGlobalDatabase>.Instance.mainChar.ClearBuff();

        checkItem.SetActive(Singleton<sdTeamMgr>.Instance.bRandom);

        if (Singleton<sdGuildManager>.Instance.m_DBID == 0)
        {
            guildbtn.SetActive(false);
        }
        else
        {
            guildbtn.SetActive(true);
        }

		sdGameLevel.instance.isChangeUIShaderDir = true;

        // While sdTeamMgr reports a dungeon in play, the method stops here unless the player is on
        // the world map. On the world map the flag is cleared and the panel opens normally.
        if (Singleton<sdTeamMgr>.Instance.m_Is_playing_dungeon) {
            if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
                return;
            else
                Singleton<sdTeamMgr>.Instance.m_Is_playing_dungeon = false;
        }
		
		// The open animation and the PvE chat hook run only when the window was hidden. Switching
		// panels while the window is open does not replay them.
		if (this.gameObject.activeSelf == false)
		{
			WndAni.ShowWndAni(this.gameObject, true, "w_black", 0.1f);
			Singleton<sdChatMgr>.Instance.OnPveChat();
		}

        if (index == eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE)
        {
            SyncParty_SelectMode();

			// 명예의 전당 이미지를 통한 미접속으로 진입 시 보여주는 기본 탭메뉴 세팅 
			if ( Singleton<sdUICharacter>.Instance.failType == FailChooseType.PARTY_DUNGEON_UNSYNC ) {
				// SetUnSyncMenu sets this failType before jumping to the world map. Reading it
				// here opens the UnSync tab once, and resetting it makes later visits to the mode
				// screen start on Sync again.
				Singleton<sdUICharacter>.Instance.GetTeamCopyWnd().SetUnsyncTabMenu();
				Singleton<sdUICharacter>.Instance.failType = FailChooseType.None;
			}
        }
        else if (index == eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTDUNGEON)
        {
            // SELECTDUNGEON reopens whichever tab the Sync radio button currently shows.
            bool result = SyncPanel.GetComponent<sdRadioButton>().isActive;
            if (result == true)
            {
                SyncTab_Menu();
            }
            else
            {
                AsyncTab_Menu();
            }

        }
        else if (index == eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_LOBBY)
        {
            ShowPartyLobby();
        }
		else if ( index == eUI_PARTYDUNGEON_PANELINDEX.UNSYNCPARTY_LOBBY )
		{
            ShowUnsyncPartyLobby();
		}

		if ( index == eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTDUNGEON
			|| index == eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_LOBBY
			|| index == eUI_PARTYDUNGEON_PANELINDEX.UNSYNCPARTY_LOBBY
			|| index == eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE )
		{
			sdActorProperty baseProperty = Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty();
			string maxEp = string.Empty;
			if (baseProperty != null)
			{
				maxEp = baseProperty.MaxEP.ToString();
			}
			// The label reads "/ " plus the maximum EP, or just "/ " when the base property is
			// missing.
			ShowPropertyWnd.transform.FindChild("epbg/maxEp").gameObject.GetComponent<UILabel>().text = "/ " + maxEp;
		}
		
		// 원정대 던전에서는 TopUI를 보이지 않음
		if ( index != eUI_PARTYDUNGEON_PANELINDEX.UNSYNCPARTY_LOBBY ) {			
			sdTownTopUI.ThisComponent().Show();	
	        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("528"));	// 원정대 던전
		}
	}
	
	/// <summary>
	/// Builds the sync team lobby from the team data in sdTeamMgr. Outside unsync mode it does
	/// nothing until teamerInfo exists. Member slots, the start button and the recruit banner
	/// depend on two things: whether a warp portal is being passed through, and whether the player
	/// holds team slot 0.
	/// </summary>
	public void ShowPartyLobby()
	{
		if(ConnectType != PartyDungenConnectType.PD_UnSync
		&& null == Singleton<sdTeamMgr>.Instance.teamerInfo)
		{
			return;
		}
		
		teamPanel.SetActive(true);
		createPanel.SetActive(false);
		Select_LevelWnd.SetActive(false);
		SyncPanel.SetActive(false);
		UnSyncPanel.SetActive(false);
		PartyListWnd.SetActive(false);
		showEmoticonUI(true);

		teamPanel.transform.FindChild("btn_Select_invite").gameObject.SetActive(false);
		teamPanel.transform.FindChild("lb_notice_about_friend").gameObject.SetActive(false);
		teamPanel.transform.FindChild("btn_world").gameObject.SetActive(true);
		teamPanel.transform.FindChild("btn_sns_invite").gameObject.SetActive(true);
		teamPanel.transform.FindChild("btn_Request_invite").gameObject.SetActive(true);
		
		sdHashtable hash = sdConfDataMgr.Instance().GetCopyInfo(Singleton<sdTeamMgr>.Instance.CurSenceId);
		string name = string.Empty;
		// Only the four Name values below get a localized title. Any other name leaves the title
		// label blank.
		switch(hash["Name"].ToString())
		{
        case "Tfb1":
            name = EyeLocale.GetLocalText("6187");
            break;
        case "Tfb2":
            name = EyeLocale.GetLocalText("6188");
            break;
        case "Tfb3":
            name = EyeLocale.GetLocalText("6189");
            break;
        case "Tfb4":
            name = EyeLocale.GetLocalText("6190");
            break;
		}

		curCopyName.gameObject.transform.FindChild("LB_sp_title").GetComponent<UILabel>().text = name; //원정대 던전 정보
        int killCount = 0;
		// The tip colour compares this scene's count in sceneList with the table's DayCount. With
		// DayCount 5, a count of 3 gives green TeamTip1, 5 to 7 give yellow TeamTip2, and 8 or
		// more give red TeamTip3. If the scene is not in sceneList, the label keeps its earlier
		// text.
		if(false != Singleton<sdTeamMgr>.Instance.sceneList.TryGetValue(Singleton<sdTeamMgr>.Instance.CurSenceId, out killCount))
		{
			if((int)hash["DayCount"] > killCount)
			{
				tipLbl.text = string.Format("[{0}]{1}",sdConfDataMgr.Instance().GetColorHex(Color.green), sdConfDataMgr.Instance().GetShowStr("TeamTip1"));
			}
			else if((killCount - (int)hash["DayCount"]) < 3)
			{
				tipLbl.text = string.Format("[{0}]{1}",sdConfDataMgr.Instance().GetColorHex(Color.yellow), sdConfDataMgr.Instance().GetShowStr("TeamTip2"));
			}
			else
			{
				tipLbl.text = string.Format("[{0}]{1}",sdConfDataMgr.Instance().GetColorHex(Color.red), sdConfDataMgr.Instance().GetShowStr("TeamTip3"));
			}
		}

		int curCount = Singleton<sdTeamMgr>.Instance.CurTeamNum; //몇명이 원정대 던전에 들어와 있는지.
        int maxCount = 0;
		
		// Portal path: visible slots follow the portal's m_MaxCount. 1 shows slot 0 only, 2 shows
		// slots 0 and 1, and any other value shows all three. The start and recruit controls are
		// hidden, and the tip becomes a fixed waiting text.
		if(Singleton<WarpPortalPanel>.Instance.bThrough)
		{
	        CliProto.SPortalAppearInfo Info = Singleton<WarpPortalPanel>.Instance.GetPortal(Singleton<WarpPortalPanel>.Instance.portalServerIndex);

	        if (Info.m_MaxCount == 1)
	        {
                ShowAvatarObject(true, false, false);
	        }
	        else if (Info.m_MaxCount == 2)
	        {
                ShowAvatarObject(true, true, false);
	        }
	        else
	        {
                ShowAvatarObject(true, true, true);
	        }
	        SetAvatarPosition(-350, 0);
	        maxCount = 3;
	        startBtn.SetActive(false);
	        teamPanel.transform.FindChild("btn_recruit_banner").gameObject.SetActive(false);
	        tipLbl.text = "Waiting members";
		}
		else
		{
            // The non-portal path always switches to sync mode and shows all three frames. Avatar
            // models appear only in the first curCount frames.
            SyncActiveState = SyncPanel.GetComponent<sdRadioButton>().isActive;
            ConnectType = PartyDungenConnectType.PD_Sync;
            ShowAvatarObject(true, true, true);

			ShowAvatar(curCount);
			SetAvatarPosition(-350, 0);
			maxCount = 3;			
			if (ConnectType == PartyDungenConnectType.PD_Sync)
			{
	       		// Only the player stored in teamerInfo[0] gets the start button. That player is
	       		// offered the recruit banner only while on the world map.
	       		if(curCount > 0 && Singleton<sdTeamMgr>.Instance.teamerInfo[0].m_Role.m_BaseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
				{
					startBtn.SetActive(true);
					if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
					{
						teamPanel.transform.FindChild("btn_recruit_banner").gameObject.SetActive(true);
					}
					else
					{
						teamPanel.transform.FindChild("btn_recruit_banner").gameObject.SetActive(false);
					}
				}
				else
				{
					startBtn.SetActive(false);
                    teamPanel.transform.FindChild("btn_recruit_banner").gameObject.SetActive(false);
				}
			}
		}
		// Member slots are filled only in sync mode. The portal path reaches this line with
		// whatever ConnectType was already set.
		if (ConnectType == PartyDungenConnectType.PD_Sync)
		{
			SetTeamMemberInfo(curCount, maxCount);
		}
	}

	/// <summary>
	/// Builds the two-slot lobby for an unsync run: the player's slot, a slot for one assisting
	/// friend, and a request for the friend list. The title and top bar come from the scene and
	/// level ids that CreateTeam stored in sdTeamMgr. Unlike the sync lobby, the tip has no count
	/// check and starts as green TeamTip1.
	/// </summary>
	public void ShowUnsyncPartyLobby() {
		
		ConnectType = PartyDungenConnectType.PD_UnSync;
		teamPanel.SetActive(true);
		UnSyncPanel.SetActive(false);
		SyncPanel.SetActive(false);		
		createPanel.SetActive(false);
		Select_LevelWnd.SetActive(false);
        PartyListWnd.SetActive(false);
		showEmoticonUI(false);
		
		if (null != m_wifiLabel) m_wifiLabel.SetActive(false);
		if(null != m_lbselectdungeon) m_lbselectdungeon.gameObject.SetActive(false);
		
		teamPanel.transform.FindChild("btn_Select_invite").gameObject.SetActive(true);
		teamPanel.transform.FindChild("lb_notice_about_friend").gameObject.SetActive(true);
		teamPanel.transform.FindChild("btn_world").gameObject.SetActive(false);
		teamPanel.transform.FindChild("btn_sns_invite").gameObject.SetActive(false);
		teamPanel.transform.FindChild("btn_Request_invite").gameObject.SetActive(false);
		
		// SetSelfInfo fills slots 0 and 1 and sets CurTeamNum to 1 before CurCount is read below.
		SetSelfInfo();		
		sdHashtable curinfo = sdConfDataMgr.Instance().GetCopyInfo(Singleton<sdTeamMgr>.Instance.CurSenceId);
		int CurCount = Singleton<sdTeamMgr>.Instance.CurTeamNum;
        int MaxCount = 0;
		string current_name = string.Empty;
		switch(curinfo["Name"].ToString())
		{
        case "Tfb1":
            current_name = EyeLocale.GetLocalText("6187");
            break;
        case "Tfb2":
            current_name = EyeLocale.GetLocalText("6188");
            break;
        case "Tfb3":
            current_name = EyeLocale.GetLocalText("6189");
            break;
        case "Tfb4":
            current_name = EyeLocale.GetLocalText("6190");
            break;
		}
		curCopyName.gameObject.transform.FindChild("LB_sp_title").GetComponent<UILabel>().text=current_name;

		//TipInfo
		tipLbl.text = string.Format("[{0}]{1}",sdConfDataMgr.Instance().GetColorHex(Color.green), sdConfDataMgr.Instance().GetShowStr("TeamTip1"));

		
		if(Singleton<WarpPortalPanel>.Instance.bThrough)
		{
	        CliProto.SPortalAppearInfo Info = Singleton<WarpPortalPanel>.Instance.GetPortal(Singleton<WarpPortalPanel>.Instance.portalServerIndex);
	        if (Info.m_MaxCount == 1)
	        {
                ShowAvatarObject(true, false, false);
	        }
	        else if (Info.m_MaxCount == 2)
	        {
                ShowAvatarObject(true, true, false);
	        }
	        else
	        {
                ShowAvatarObject(true, true, true);
	        }
	        SetAvatarPosition(-350, 0);
	        MaxCount = 3;
	        startBtn.SetActive(false);
	        teamPanel.transform.FindChild("btn_recruit_banner").gameObject.SetActive(false);
			tipLbl.text = "Waiting members";
		}
		else
		{
	        // 친구리스트 요청.
	        Send_UnSyncFriendList();
    		// Below three members, only slots 0 and 1 are shown, placed at x -210 and 210. A full
    		// team shows message 5256 and returns before the top bar is updated.
    		if (CurCount < 3)
    		{
                ShowAvatarObject(true, true, false);
    			SetAvatarPosition(-210, 210);
    			MaxCount = 2;
    		}
    		else
    		{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5256"), Color.yellow, 0, false);
				return;
    		}		
			startBtn.SetActive(false);
            teamPanel.transform.FindChild("btn_recruit_banner").gameObject.SetActive(false);
		}

		string levelname = string.Empty;
		// The loop does not break, so if several levels share the ID, the name of the last match
		// is used.
		foreach(sdLevelProperty itor in sdLevelInfo.levelInfos)
		{
			if( itor.ID == Singleton<sdTeamMgr>.Instance.CurLevelId )
			{
				levelname = itor.ShowName;
			}
		}
		sdTownTopUI.ThisComponent().SetInfo(true, levelname, false, false, false);
		sdTownTopUI.ThisComponent().Show();		
	}
	
	/// <summary>
	/// 원정대 던전 SELECT MODE 에서 선택 하는거 부분.
	/// </summary>
    public void SyncParty_SelectMode()
    {
        // The SelectSyncMode child is looked up once and then cached. Both radio panels are shown
        // with Sync preselected and both card grids hidden. Back returns to this same state from
        // either grid.
        if (m_selectsyncmode == null)
        {
            m_selectsyncmode = transform.FindChild("createPanel/SelectSyncMode").gameObject;
        }
        if (m_selectsyncmode != null)
        {
            teamPanel.SetActive(false);

            m_lbselectdungeon.gameObject.SetActive(false);

            m_selectsyncmode.SetActive(true);

            SyncPanel.SetActive(true);
            UnSyncPanel.SetActive(true);

            SyncPanel.GetComponent<sdRadioButton>().Active(true);
            UnSyncPanel.GetComponent<sdRadioButton>().Active(false);
            if (null != syncScrollView) syncScrollView.gameObject.SetActive(false);
            if (null != asyncScrollView) asyncScrollView.gameObject.SetActive(false);
        }
        else
        {
            Debug.LogError("can't find SelectSyncMode gameobject!!");
        }
    }

	/// <summary>
	/// ▽원정대 던전 선택 나오는 부분.▼
	/// </summary>
	public void SyncTab_Menu() 
	{	
		// Relies on m_selectsyncmode having been found by SyncParty_SelectMode beforehand.
		m_selectsyncmode.SetActive(false);
        m_lbselectdungeon.gameObject.SetActive(true);
	    if (null != m_wifiLabel) m_wifiLabel.SetActive(true);

		// Clearing the team count and the chosen scene makes CreateTeam refuse to create until a
		// level row is picked again.
		Singleton<sdTeamMgr>.Instance.CurTeamNum = 0;
		Create_teamSceneID = 0;
		createPanel.SetActive(true);
		teamPanel.SetActive(false);		
		recruitCheckItem.SetActive(false);

		if (true == SyncPanel.activeSelf || true == UnSyncPanel.activeSelf)
		{
			SyncPanel.SetActive(false);
			UnSyncPanel.SetActive(false);
		}
		
		CloseSelect_LevelWnd();
		// The special card's active state has to be settled before arranging, because the arrange
		// pass names it "0" only when it is active.
		Update_SpecialPartyDungeon();
		SyncPartyDungeonCard_Arrange();
		Debug.Log("Update Sync Party list");
	}

    /// <summary>
    /// ▽원정대 던전 선택 나오는 부분 ASYNC▼
    /// </summary>
    public void AsyncTab_Menu()
    {
        // Mirrors SyncTab_Menu, with three differences: the select-dungeon label and wifi label
        // stay hidden, both radio panels stay visible (turned on if either is hidden), and the
        // special card is always turned off.
        m_selectsyncmode.SetActive(false);
        m_lbselectdungeon.gameObject.SetActive(false);
        if (null != m_wifiLabel) m_wifiLabel.SetActive(false);

        Singleton<sdTeamMgr>.Instance.CurTeamNum = 0;
        Create_teamSceneID = 0;
        createPanel.SetActive(true);
        teamPanel.SetActive(false);
        recruitCheckItem.SetActive(false);

        if (false == SyncPanel.activeSelf || false == UnSyncPanel.activeSelf)
        {
            SyncPanel.SetActive(true);
            UnSyncPanel.SetActive(true);
        }

        CloseSelect_LevelWnd();
        // 특수 원정대 던전은 없앰.
        if (null != m_SpecialDungeonCard)
        {
            m_SpecialDungeonCard.SetActive(false);
        }
        AsyncPartyDungeonCard_Arrange();
    }

	/// <summary>
	/// 원정대 avatar 셋팅
	/// </summary>
	/// <param name="bAvatar0">bAvatar0.</param>
	/// <param name="bAvatar1">bAvatar1.</param>
	/// <param name="bAvatar2">bAvatar2.</param>
	void ShowAvatarObject(bool bAvatar0, bool bAvatar1, bool bAvatar2)
	{
		// Shows or hides the three avatar frames one by one. The member models inside the frames
		// are handled by ShowAvatar.
		teamPanel.transform.FindChild("avatar0").gameObject.SetActive(bAvatar0);
		teamPanel.transform.FindChild("avatar1").gameObject.SetActive(bAvatar1);
		teamPanel.transform.FindChild("avatar2").gameObject.SetActive(bAvatar2);
	}

	/// <summary>
	/// Turns on all three avatar frames and shows the sdFriAvatar model only in the first teamCount
	/// frames. For example, teamCount 2 leaves avatar0 and avatar1 with models and avatar2 as an
	/// empty frame. Frames missing the child or the component are skipped.
	/// </summary>
	void ShowAvatar (int teamCount) 
	{
		for (int i = 0; i < 3; i++)
		{
			Transform trans = teamPanel.transform.FindChild("avatar" + i);
			if (null == trans)
				continue;
			
			trans.gameObject.SetActive(true);
			sdFriAvatar friAvatar = trans.GetComponentInChildren<sdFriAvatar>();
			if (null== friAvatar)
				continue;

			if (i < teamCount) {
				trans.GetComponentInChildren<sdFriAvatar>().gameObject.SetActive(true);
			} else {
				trans.GetComponentInChildren<sdFriAvatar>().gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Places avatar0 at xPos1 and avatar1 at xPos2, while avatar2 keeps its own x. All three get y
	/// 40 and z 0.
	/// </summary>
	void SetAvatarPosition(float xPos1, float xPos2)
	{
		Transform trans = teamPanel.transform.FindChild("avatar0");
		if(null != trans){
			trans.localPosition = new Vector3(xPos1,40f,0);
		}

		Transform trans2 = teamPanel.transform.FindChild("avatar1");
		if(null != trans2){
			trans2.localPosition = new Vector3(xPos2, 40.0f, 0);
		}

		Transform trans3 = teamPanel.transform.FindChild("avatar2");
		if(null != trans3){
			Vector3 pos = trans3.GetComponent<Transform>().localPosition;
			trans3.localPosition = new Vector3(pos.x,40f,0);
		}
	}
	
	/// <summary>
	/// Slots below curCount get sdTeamMgr's teamerInfo entries in order. Slots from curCount up to
	/// maxCount are cleared with null. teamerInfo must hold at least curCount entries, and maxCount
	/// must not exceed the three slots.
	/// </summary>
	void SetTeamMemberInfo(int curCount, int maxCount)
	{
		for (int i = 0; i < curCount; i++) {
			teamerList[i].SetInfo(Singleton<sdTeamMgr>.Instance.teamerInfo[i]);
		}
		for (int i = curCount; i < maxCount; i++) {
			teamerList[i].SetInfo(null);
		}
	}
	
	/// <summary>
	/// Slot 0 gets SetInfo_UnSync(false) plus a pet refresh, and slot 1 gets SetInfo_UnSync(true).
	/// The team count is then set to 1.
	/// </summary>
	void SetSelfInfo() 
	{
		teamerList[0].SetInfo_UnSync(false);
		teamerList[0].Refresh_pet_data();
		teamerList[1].SetInfo_UnSync(true);
		Singleton<sdTeamMgr>.Instance.CurTeamNum = 1;
	}
	
	/// <summary>
	/// Opens the invite list for the current mode. In unsync mode the friend picker opens while the
	/// team has fewer than two members; in sync mode the online friend list opens while it has
	/// fewer than three. At the limit, message 6360 is shown instead.
	/// </summary>
	public void OnShowFriInvite() {
		int iCurTeamNum = Singleton<sdTeamMgr>.Instance.CurTeamNum;
		if ( ConnectType == PartyDungenConnectType.PD_UnSync ) {
			if ( iCurTeamNum >= 2 ) {
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6360"), Color.red, 0, false);
				return;
			}
            OnSelectFriend();
		} else {
			if ( iCurTeamNum >= 3 ) {
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6360"), Color.red, 0, false);
				return;
			}
            ShowInvite(0);
		}
	}

    /// <summary>
    /// Sends an assist friend list request with no fields set. OnSelectFriend later reads the list
    /// through sdTeamMgr.Get_Unsync_Fri_Info.
    /// </summary>
    void Send_UnSyncFriendList()
    {
        CliProto.CS_ASSIST_FRIENDLIST_REQ req = new CliProto.CS_ASSIST_FRIENDLIST_REQ();
        SDNetGlobal.SendMessage(req);
    }

    /// <summary>
    /// Finds the friend's battle pet whose template Name equals UnSync_SelectPet, fills the detail
    /// panel and loads the pet's UI model. Only the first match is used, null pet entries are
    /// skipped, and with no match the panel stays as it was.
    /// </summary>
    void Show_UnSync_Fri_PetInfo(SRSBattlePets battle_petinfo)
    {
        uint petTID = 0;
        sdPetProperty petProp = null;
        for (uint i = 0; i < battle_petinfo.m_Pets.Length; i++)
        {
            if (null != battle_petinfo.m_Pets[i])
            {
                sdPetProperty prop_data = sdConfDataMgr.Instance().GetPetTemplate(battle_petinfo.m_Pets[i].m_TID);
                if (prop_data.Name == UnSync_SelectPet)
                {
                    petProp = prop_data;
                    petTID = battle_petinfo.m_Pets[i].m_TID;
                    Setting_PetInfo(battle_petinfo.m_Pets[i], petProp);

                    Destroy_PetModel();
                    ResLoadParams param = new ResLoadParams();
                    param.pos = new Vector3(0, -105, 0);
                    // The UI model path comes from replacing ".prefab" with "_UI.prefab", so
                    // "X.prefab" becomes "X_UI.prefab". The old model is destroyed first, so only
                    // one model sits under prop_Model.
                    string path = prop_data.Res.Replace(".prefab", "_UI.prefab");
                    Singleton<sdResourceMgr>.Instance.LoadResourceFast(path, OnPetLoadModel, param);

                    UnSync_Invite.transform.FindChild("UnSync_PetInfo").gameObject.SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Maps the friend name in sdTeamMgr.send_UnSync_Name back to a role DBID through
    /// PartyListInfo_List, using the first match. It then asks for that role's pet details. Nothing
    /// is sent when no pet label was picked (the text is empty or still the literal "name") or when
    /// no friend matches. While the popup is open, Update polls sdTeamMgr for the pet data.
    /// </summary>
    void Unsync_Petinfo_Request()
    {
        ulong role_dbid = 0;
        bool isDBid = false;
        for (int i = 0; i < PartyListInfo_List.Count; i++)
        {
            if (PartyListInfo_List[i].Name == Singleton<sdTeamMgr>.Instance.send_UnSync_Name)
            {
                role_dbid = PartyListInfo_List[i].Role_DBID;
                isDBid = true;
            }

            if (isDBid)
            {
                break;
            }
        }
        if(UnSync_SelectPet == string.Empty || UnSync_SelectPet == "name")
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6407"), Color.yellow, 0, false);            
            return;
        }
        
		if( true == isDBid )
		{
			sdGuildMsg.Send_CS_ROLE_INF_REQ(role_dbid, (byte)sdGuildMsg.ROLEINFO_TYPE.PET_DETAIL, 0 );
		}
    }
	/// <summary>
	/// Fills the detail panel from two sources. The live pet record gives level, attack, defence,
	/// HP and score; the template gives name, description, job, grade and element. pnumObj is
	/// filled in reverse, so index 5 is the num0 child and index 0 is num5, which matches
	/// SetPetPowerValue's leading-digit-first layout.
	/// </summary>
	void Setting_PetInfo(HeaderProto.SDBPET petinfo, sdPetProperty pet_property)
	{
		GameObject wnd = UnSync_Invite.transform.FindChild("UnSync_PetInfo/model_panel").gameObject;
		if (wnd != null)
		{
			sdNewPetMgr.SetLabelColorByAbility(pet_property.Ability, wnd.transform.FindChild("picJob/lbName").gameObject);
			wnd.transform.FindChild("picJob/lbName").gameObject.GetComponent<UILabel>().text = pet_property.Name;
			wnd.transform.FindChild("lbLevel/lbLevel2").gameObject.GetComponent<UILabel>().text = "Lv." + petinfo.m_LV;
			wnd.transform.FindChild("lbAttack/lbAttack2").gameObject.GetComponent<UILabel>().text = petinfo.m_TotalAttack.ToString();
			wnd.transform.FindChild("lbDef/lbDef2").gameObject.GetComponent<UILabel>().text = petinfo.m_Def.ToString();
			wnd.transform.FindChild("lbHp/lbHp2").gameObject.GetComponent<UILabel>().text = petinfo.m_HP.ToString();
			wnd.transform.FindChild("lbDesc/lbDesc2").gameObject.GetComponent<UILabel>().text = pet_property.Desc;
			Setting_JobIcon(wnd.transform.FindChild("picJob").gameObject, pet_property);
            GameObject[] starObj = new GameObject[5];
            starObj[0] = wnd.transform.FindChild("picJob/pstar0").gameObject;
            starObj[1] = wnd.transform.FindChild("picJob/pstar0/pstar1").gameObject;
            starObj[2] = wnd.transform.FindChild("picJob/pstar0/pstar2").gameObject;
            starObj[3] = wnd.transform.FindChild("picJob/pstar0/pstar3").gameObject;
            starObj[4] = wnd.transform.FindChild("picJob/pstar0/pstar4").gameObject;
            UISprite[] GradeObj = new UISprite[5];
            GradeObj[0] = wnd.transform.FindChild("picJob/GradeB").gameObject.GetComponent<UISprite>();
            GradeObj[1] = wnd.transform.FindChild("picJob/GradeA").gameObject.GetComponent<UISprite>();
            GradeObj[2] = wnd.transform.FindChild("picJob/GradeS").gameObject.GetComponent<UISprite>();
            GradeObj[3] = wnd.transform.FindChild("picJob/GradeSS").gameObject.GetComponent<UISprite>();
            GradeObj[4] = wnd.transform.FindChild("picJob/GradeSSS").gameObject.GetComponent<UISprite>();
            GameObject[] pnumObj = new GameObject[6];
            pnumObj[0] = wnd.transform.FindChild("picJob/zlBg/num5").gameObject;
            pnumObj[1] = wnd.transform.FindChild("picJob/zlBg/num4").gameObject;
            pnumObj[2] = wnd.transform.FindChild("picJob/zlBg/num3").gameObject;
            pnumObj[3] = wnd.transform.FindChild("picJob/zlBg/num2").gameObject;
            pnumObj[4] = wnd.transform.FindChild("picJob/zlBg/num1").gameObject;
            pnumObj[5] = wnd.transform.FindChild("picJob/zlBg/num0").gameObject; 

			Setting_PetStar(starObj,pet_property,petinfo);
			Setting_PetGrade(pet_property.Grade, GradeObj);

			int iScore = sdConfDataMgr.Instance().GetPetScoreByTemplateID(petinfo.m_TID, petinfo.m_UP, petinfo.m_LV);
			SetPetPowerValue(pnumObj, iScore );


			UISprite pElements = wnd.transform.FindChild("spriteElement").gameObject.GetComponent<UISprite>();
			string sElementsName = pet_property.get_element_sprite_name((int)GMDefine.pet_element_info.ELEMENT_INFO_2);
			pElements.spriteName = sElementsName;
		}
	}

	/// <summary>
	/// Shows only the sprite at index pet_grade - 1; grade 3, for example, turns on graid[2] and
	/// hides the rest. A grade of 0 or one above the array length hides all five.
	/// </summary>
	void Setting_PetGrade(int pet_grade, UISprite[] graid)
	{
		int tep = pet_grade-1;
		for (int i = 0; i < graid.Length; i++ )
		{
			if(i == tep)
			{
				graid[i].gameObject.SetActive(true);
			}
			else
			{
				graid[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Sets the sprite to "zl" plus the digit and shows it. A value outside 0 to 9, or a null
	/// object, leaves the object untouched.
	/// </summary>
	void SetPicNum(GameObject obj, int iNum)
	{
		if( obj != null && iNum >=0 && iNum <= 9 )
		{
			string sSpriteName = string.Format("zl{0}", iNum );
			obj.GetComponent<UISprite>().spriteName = sSpriteName;
			obj.SetActive(true);
		}
	}

	void SetPicUnVisible(GameObject obj)
	{
		if( obj != null )
		{
			obj.SetActive(false);
		}
	}

	/// <summary>
	/// Draws the score with its leading digit in obj[5] and each following digit one index lower,
	/// hiding unused slots. For 1234 this gives obj[5]=1, obj[4]=2, obj[3]=3 and obj[2]=4, with
	/// obj[1] and obj[0] hidden. Negative scores show 0, and scores of 1,000,000 or more show
	/// 999999.
	/// </summary>
	void SetPetPowerValue(GameObject[] obj, int iValue)
	{
		if( iValue < 0 )
			iValue = 0;

		if( iValue < 10 )
		{
			SetPicNum(obj[5], iValue);
			SetPicUnVisible(obj[4]);
			SetPicUnVisible(obj[3]);
			SetPicUnVisible(obj[2]);
			SetPicUnVisible(obj[1]);
			SetPicUnVisible(obj[0]);
		}
		else if (iValue >= 10 && iValue < 100) {
			int iNum10 = iValue/10;
			int iNum1 = iValue%10;
			SetPicNum(obj[5], iNum10);
			SetPicNum(obj[4], iNum1);
			SetPicUnVisible(obj[3]);
			SetPicUnVisible(obj[2]);
			SetPicUnVisible(obj[1]);
			SetPicUnVisible(obj[0]);

		}
		else if (iValue >= 100 && iValue < 1000) {
			int iNum100 = iValue / 100;
			int iTemp = iValue % 100;
			int iNum10 = iTemp / 10;
			int iNum1 = iTemp % 10;
			SetPicNum(obj[5], iNum100);
			SetPicNum(obj[4], iNum10);
			SetPicNum(obj[3], iNum1);
			SetPicUnVisible(obj[2]);
			SetPicUnVisible(obj[1]);
			SetPicUnVisible(obj[0]);
		}
		else if (iValue >= 1000 && iValue < 10000) {
			int iNum1000 = iValue / 1000;
			int iTempp1 = iValue % 1000;
			int iNum100 = iTempp1 / 100;
			int iTemp2 = iTempp1 % 100;
			int iNum10 = iTemp2 / 10;
			int iNum1 = iTemp2 % 10;
			SetPicNum(obj[5], iNum1000);
			SetPicNum(obj[4], iNum100);
			SetPicNum(obj[3], iNum10);
			SetPicNum(obj[2], iNum1);
			SetPicUnVisible(obj[1]);
			SetPicUnVisible(obj[0]);
		}
		else if (iValue >= 10000 && iValue < 100000) {
			int iNum10000 = iValue / 10000;
			int iTempp1 = iValue % 10000;
			int iNum1000 = iTempp1 / 1000;
			int iTemp2 = iTempp1 % 1000;
			int iNum100 = iTemp2 / 100;
			int iTemp3 = iTemp2 % 100;
			int iNum10 = iTemp3 / 10;
			int iNum1 = iTemp3 % 10;
			SetPicNum(obj[5], iNum10000);
			SetPicNum(obj[4], iNum1000);
			SetPicNum(obj[3], iNum100);
			SetPicNum(obj[2], iNum10);
			SetPicNum(obj[1], iNum1);
			SetPicUnVisible(obj[0]);
		}
		else if (iValue >= 100000 && iValue < 1000000) {
			int iNum100000 = iValue / 100000;
			int iTempp1 = iValue % 100000;
			int iNum10000 = iTempp1 / 10000;
			int iTemp2 = iTempp1 % 10000;
			int iNum1000 = iTemp2 / 1000;
			int iTemp3 = iTemp2 % 1000;
			int iNum100 = iTemp3 / 100;
			int iTemp4 = iTemp3 % 100;
			int iNum10 = iTemp4 / 10;
			int iNum1 = iTemp4 % 10;
			SetPicNum(obj[5], iNum100000);
			SetPicNum(obj[4], iNum10000);
			SetPicNum(obj[3], iNum1000);
			SetPicNum(obj[2], iNum100);
			SetPicNum(obj[1], iNum10);
			SetPicNum(obj[0], iNum1);
		}
		else
		{
			SetPicNum(obj[5], 9);
			SetPicNum(obj[4], 9);
			SetPicNum(obj[3], 9);
			SetPicNum(obj[2], 9);
			SetPicNum(obj[1], 9);
			SetPicNum(obj[0], 9);
		}
	}
	/// <summary>
	/// Returns with no change if any star object is missing. Otherwise all five stars get "x2", and
	/// the first m_Br stars (capped at 5) switch to "x1"; m_Br 3 gives three "x1" followed by two
	/// "x2". A value of 0 or less leaves every star at "x2".
	/// </summary>
	void Setting_PetStar(GameObject[] star_obj, sdPetProperty pet_Prop, HeaderProto.SDBPET petinfo)
	{
		for (int i = 0; i < star_obj.Length; i++)
		{
			if( star_obj[i] == null )
			{
				return;
			}
		}

		int grade = petinfo.m_Br;
		int uplevel = petinfo.m_UP;

		if(grade > 5)
		{
			grade = 5;
		}

		star_obj[0].GetComponent<UISprite>().spriteName = "x2";
		star_obj[1].GetComponent<UISprite>().spriteName = "x2"; 
		star_obj[2].GetComponent<UISprite>().spriteName = "x2";
		star_obj[3].GetComponent<UISprite>().spriteName = "x2";
		star_obj[4].GetComponent<UISprite>().spriteName = "x2";
		
		for (int i = 0; i < grade; i++) 
		{
			if(star_obj[i] != null)
			{
				star_obj[i].GetComponent<UISprite>().spriteName = "x1";		
			}
		}
	}
	
	/// <summary>
	/// BaseJob values 1 to 4 each pick a fixed sprite. Any other value hides the icon.
	/// </summary>
	void Setting_JobIcon(GameObject obj, sdPetProperty petinfo)
	{
		if (petinfo.BaseJob == 1)
		{
			obj.GetComponent<UISprite>().spriteName = "zzs";
			obj.SetActive(true);
		}
		else if (petinfo.BaseJob == 2)
		{
			obj.GetComponent<UISprite>().spriteName = "zfs";
			obj.SetActive(true);
		}
		else if (petinfo.BaseJob == 3)
		{
			obj.GetComponent<UISprite>().spriteName = "zyx";
			obj.SetActive(true);
		}
		else if (petinfo.BaseJob == 4)
		{
			obj.GetComponent<UISprite>().spriteName = "zms";
			obj.SetActive(true);
		}
		else
		{
			obj.SetActive(false);				
		}
	}

	public void Close_PetInfoModel()
	{
		Destroy_PetModel();
		UnSync_Invite.transform.FindChild("UnSync_PetInfo").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The field is set to null even when no model existed, so later checks see an empty slot
	/// rather than a destroyed object.
	/// </summary>
	void Destroy_PetModel()
	{
		if(PetModel)
		{
			Destroy(PetModel);
        }
        PetModel = null;
	}

    /// <summary>
    /// Load callback passed to sdResourceMgr. It instantiates the model under prop_Model at the
    /// requested position, applies the configured scale and the idle animation, and registers the
    /// model with sdFriendMgr. A null asset is ignored.
    /// </summary>
    void OnPetLoadModel(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        PetModel = Instantiate(obj) as GameObject;
        PetModel.name = "PetGrowModel";
        PetModel.transform.parent = prop_Model.transform;
		PetModel.transform.localPosition = param.pos;
		sdConfDataMgr.Instance().SetModelScale(PetModel);
        PetModel.SetActive(true);
        // OnDrag, on an object named propModel, gets the model from sdFriendMgr instead of its own
        // field, so this registration is what lets that object rotate it.
        Singleton<sdFriendMgr>.Instance.Set_PetModel(PetModel);
        sdConfDataMgr.Instance().OnModelPlayIdleAnm(PetModel);
    }

    /// <summary>
    /// Only an object named propModel reacts. It turns the registered pet model about its vertical
    /// axis by half the horizontal drag, so a drag of 40 units to the right turns it by -20
    /// degrees.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (this.gameObject.name == "propModel")
        {
            PetModel = Singleton<sdFriendMgr>.Instance.Get_PetModel();
            if (PetModel == null)
            {
                return;
            }
            PetModel.transform.Rotate(0, -delta.x / 2, 0);
        }
    }
	#region Select_UnSync_BeginGame    -> 비동기 원정대 던전 시작
	/// <summary>
	/// Starts an unsync run. 99999 marks "no friend found", and an empty friend name sends friend
	/// ID 0. A matched friend's ID and pet summary are copied into sdTeamMgr and eyeAsyncPveMgr
	/// before the start request goes out. A non-empty name with no match shows message 6408 and
	/// stops.
	/// </summary>
	public void Select_UnSync_BeginGame()
	{
		ulong CurFriend = 99999;
		if( Singleton<sdTeamMgr>.Instance.send_UnSync_Name == string.Empty )
		{
			CurFriend = 0;
		}
		else
		{
			for(int i=0; i<PartyListInfo_List.Count; i++)
			{
				if( PartyListInfo_List[i].Name == Singleton<sdTeamMgr>.Instance.send_UnSync_Name.ToString())
				{
					CurFriend = PartyListInfo_List[i].Role_DBID;
					if(PartyListInfo_List[i].PetInfo == null)
						Singleton<eyeAsyncPveMgr>.Instance.PetSimpleInfo = null;
					else
						Singleton<eyeAsyncPveMgr>.Instance.PetSimpleInfo = PartyListInfo_List[i].PetInfo;
				}
				// This assignment runs on every pass of the loop, so sdTeamMgr.CurFriend ends up
				// holding the matched ID, or 99999 if no row matched.
				if(Singleton<sdTeamMgr>.Instance)
				{
					Singleton<sdTeamMgr>.Instance.CurFriend = CurFriend;
				}
			}

			if( CurFriend == 99999 )
			{
				Debug.Log("Wrong Friend Select !!");
				Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("6408")), Color.red, 0, false);
				return;
			}						
		}
        CliProto.CS_ASSIST_STARTGAME_REQ msg = new CliProto.CS_ASSIST_STARTGAME_REQ();
		msg.m_FriendID = CurFriend;
		
		// When no level row was picked in this window, the request falls back to sdTeamMgr's
		// current scene.
		if(Create_teamSceneID == 0)
		{
			Create_teamSceneID = Singleton<sdTeamMgr>.Instance.CurSenceId;
		}
		msg.m_SceneID = Create_teamSceneID;
		
		sdUILoading.ActiveSmallLoadingUI(true);
		SDNetGlobal.SendMessage(msg);
	}
	#endregion
	
	

	//비동기 방식 진행 시 친구 선택 부분
	public void OnSelectFriend()
	{
		// Rebuilds the unsync friend popup. Old rows are destroyed, then one row per friend is
		// cloned from Select_Fri_item, each 160 units below the previous one and carrying two
		// clickable pet icons. The first friend becomes the default choice, both in
		// send_UnSync_Name and under the selection frame.
		if (UnSyncFri_List.Count > 0)
		{
			for (int i = 0; i < UnSyncFri_List.Count; i++)
			{
				Destroy(UnSyncFri_List[i]);
			}
			UnSyncFri_List.Clear();
		}

		// The list is read again on every open. With more than one member, the friend already in
		// team slot 1 is taken off the list.
		PartyListInfo_List = Singleton<sdTeamMgr>.Instance.Get_Unsync_Fri_Info();
		
		if (null != PartyListInfo_List)
		{
			if (Singleton<sdTeamMgr>.Instance.CurTeamNum > 1)
			{
				for (int i = 0; i < Singleton<sdTeamMgr>.Instance.CurTeamNum; i++)
				{
					if (PartyListInfo_List[i].Role_DBID == Singleton<sdTeamMgr>.Instance.teamerInfo[1].m_Role.m_BaseInfo.m_DBID)
					{
						PartyListInfo_List.RemoveAt(i);
					}
				}
			}			
			
			if (PartyListInfo_List.Count > 0)
			{
				// The pet icon array holds two entries per friend, filled in row order.
				UnSync_PetInfo = new GameObject[PartyListInfo_List.Count * 2];
			}
			UnSync_FriInfo = new GameObject[PartyListInfo_List.Count];
			
			int count = 0;
			
			for (int i = 0; i < PartyListInfo_List.Count; i++)
			{
				GameObject copy = Instantiate(Select_Fri_item) as GameObject;
				copy.name = "UnsyncFri" + i;
				copy.transform.parent = Select_Fri_item.transform.parent;
				copy.transform.localScale = Select_Fri_item.transform.localScale;
				
				Vector3 pos = Select_Fri_item.transform.localPosition;
				pos.y -= 160 * i;
				copy.transform.localPosition = pos;
				copy.SetActive(true);
				
				sdFriendIcon icon = copy.GetComponent<sdFriendIcon>();
				FriendList_Info info = PartyListInfo_List[i];
				icon.Set_UnSyncFriend(info);
				
				for (int k = 0; k < 2; k++)
				{
					GameObject petIcon_obj = copy.transform.FindChild("pet_info/item" + k).gameObject;
					UnSync_PetInfo[count] = petIcon_obj;
					UIEventListener.Get(UnSync_PetInfo[count]).onClick = Select_UnSyncPetInfo;
					count++;
				}
				
				UnSyncFri_List.Add(copy);
				
				// Each row is found again by name under UnSync_Invite/dragpanel, so
				// Select_Fri_item must sit under that panel for the row click handler to attach.
				UnSync_FriInfo[i] = UnSync_Invite.transform.FindChild("dragpanel/UnsyncFri" + i.ToString()).gameObject;
				UIEventListener.Get(UnSync_FriInfo[i]).onClick = Select_UnSyncFriList;
				
				if (i == 0)
				{
					Singleton<sdTeamMgr>.Instance.send_UnSync_Name = PartyListInfo_List[i].Name;
				}
			}
			
			//시작 first 체크표 추가해 줌.
			if (Select_Frame_UnSyncFri != null)
			{
				if (PartyListInfo_List.Count > 0)
				{
					Vector3 obj_pos = new Vector3(0f, 0f, 0f);
					obj_pos = UnSyncFri_List[0].transform.localPosition;
					Select_Frame_UnSyncFri.transform.localPosition = obj_pos;
					Select_Frame_UnSyncFri.SetActive(true);
				}
				else
				{
					Select_Frame_UnSyncFri.SetActive(false);
				}
			}
		}
		else
		{
			// With no friend list, the existing rows are destroyed, message 6426 is shown, and the
			// popup stays closed.
			int Size = UnSyncFri_List.Count;
			for (int i = 0; i < Size; i++)
			{
				Destroy(UnSyncFri_List[i]);
			}
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("6426"),MSGCOLOR.Yellow);
			return;
		}
		UnSync_Invite.SetActive(true);
		Singleton<sdUICharacter>.Instance.Show_collected_go_when_ui_popup(false);
	}

	/// <summary>
	/// Only moves the frame onto the clicked row. send_UnSync_Name is not changed here.
	/// </summary>
	void Select_UnSyncFriList(GameObject obj)
	{
		if (Select_Frame_UnSyncFri != null)
		{
			Vector3 obj_pos = new Vector3(0f, 0f, 0f);
			obj_pos = obj.transform.localPosition;
			Select_Frame_UnSyncFri.transform.localPosition = obj_pos;
			Select_Frame_UnSyncFri.SetActive(true);
		}
	}

	/// <summary>
	/// Stores the clicked icon's name label text, then requests pet details for the friend
	/// currently held in send_UnSync_Name.
	/// </summary>
	void Select_UnSyncPetInfo(GameObject obj)
	{
		
		UnSync_SelectPet = obj.transform.FindChild("name/text").gameObject.GetComponent<UILabel>().text;				
		Unsync_Petinfo_Request();

	}
	
	//동기방식 진행 시 친구 초대 / 길드 초대 부분.
	public void ShowInvite(int type)
	{
		// Fills the sync invite list. Type 0 lists online friends and any other value lists online
		// guild members, with current team members left out in both cases. Rows are reused from
		// friList, extra rows are cloned from friItem, and unused rows are hidden. The selection
		// bar starts on the first row, and the panel opens at the end.
		GameObject selectBar = invitePanel.transform.FindChild("dragpanel/select_frame").gameObject;
		Sync_Fri_listener = null;
		if (type == 0)
		{
			//친구 초대
			selectBar.SetActive(false);
			helpTap = PartyDungenHelpTap.Friend;
			Hashtable temp = null;			
			temp = Singleton<sdFriendMgr>.Instance.GetOnlineFriends() ;
			// With no online friends, every row is hidden and the method returns without opening
			// the panel.
			if (null == temp)
			{
				int friCount = friList.Count;
				for (int i = 0; i < friCount; i++)
				{
					friList[i].gameObject.SetActive(false);
				}
				return;
			}
			for (int i = 0; i < Singleton<sdTeamMgr>.Instance.CurTeamNum; i++)
			{
				// Online friends are keyed by the DBID string, so teammates are dropped from the
				// table by key before sorting.
				temp.Remove(Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_DBID.ToString());
			}
			
			List<sdFriend> friends = new List<sdFriend>();
			foreach (DictionaryEntry item in temp)
			{
				sdFriend friend = item.Value as sdFriend;
				friends.Add(friend);
			}
			
			friends.Sort(OnSortFriend);
			
			Vector3 objPos = new Vector3(0f, 0f, 0f);
			int friendCount = friends.Count;
			int listIdx = 0;
			Sync_Fri_listener = new GameObject[friendCount];
			foreach(sdFriend fri in friends)
			{
				if (listIdx == friList.Count)
				{
					GameObject copy = Instantiate(friItem) as GameObject;
					copy.name = "Sync_Friend";
					copy.transform.parent = friItem.transform.parent;
					copy.transform.localScale = friItem.transform.localScale;
					
					Vector3 pos = friItem.transform.localPosition;
					// New friend rows are stacked 118 units apart, measured from friItem. Guild
					// rows use 130.
					pos.y -= 118 * listIdx;
					copy.transform.localPosition = pos;
					copy.SetActive(true);
					
					sdFriendIcon icon = copy.GetComponent<sdFriendIcon>();
					icon.SetInfo(fri);
					friList.Add(icon);
					
					Sync_Fri_listener[listIdx] = copy;
					UIEventListener.Get(Sync_Fri_listener[listIdx]).onClick = Select_Sync_Friend;
					
					if (listIdx == 0)
					{
						objPos = copy.transform.localPosition;
					}
				}
				else
				{
					friList[listIdx].SetInfo(fri);
					if (listIdx == 0)
					{
						objPos = friList[0].gameObject.transform.localPosition;
					}
				}
				
				if (listIdx == 0)
				{
					selectBar.transform.localPosition = objPos;
					selectBar.SetActive(true);
				}
				
				friList[listIdx].gameObject.SetActive(true);
				listIdx++;
			}
			
			for (; listIdx < friList.Count; listIdx++)
			{
				friList[listIdx].gameObject.SetActive(false);
			}
		}
		else
		{
			//길드 초대
			selectBar.SetActive(false);
			helpTap = PartyDungenHelpTap.Guild;
			List<stGuildMember> onlineGuildMembers = new List<stGuildMember>();
			
			foreach (stGuildMember member in Singleton<sdGuildManager>.Instance.m_memberList)
			{
				if (member.bOnline == 1)
				{
					onlineGuildMembers.Add(member);
				}
			}
			
			onlineGuildMembers.Sort(OnSortGuild);
			
			int guildCount = onlineGuildMembers.Count - 1; // 접속 중 나를 제외한 길드원
			
			Vector3 objPos = new Vector3(0f, 0f, 0f);
			Sync_Fri_listener = new GameObject[guildCount];
			
			List<stGuildMember>.Enumerator iter = onlineGuildMembers.GetEnumerator();
			int listIdx = 0;
			bool bPass = true;
			bool bFirst = true;
			// Walks members by enumerator. When the current member is the player or a teammate, it
			// advances one extra step. After a skip, the same slot is retried with the member the
			// enumerator moved to. bPass ends the loop when the enumerator runs out.
			for (; listIdx < guildCount; listIdx++)
			{
				if (bFirst && false == iter.MoveNext())
					break;
				bFirst = true;
				if (iter.Current.RoleID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
				{
					if (false == iter.MoveNext())
						bPass = false;
					bFirst = false;
				}
				
				for (int i = 0; i < Singleton<sdTeamMgr>.Instance.CurTeamNum; i++)
				{
					if (iter.Current.RoleID == Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_DBID)
					{
						if (false == iter.MoveNext())
							bPass = false;
						bFirst = false;
						break;
					}
				}
				
				if (bPass == false)
					break;
				
				if (bFirst == false)
				{
					listIdx--;
					continue;
				}
				
				if (listIdx == friList.Count)
				{
					var copy = Instantiate(friItem) as GameObject;
					copy.transform.parent = friItem.transform.parent;
					copy.transform.localScale = friItem.transform.localScale;
					
					Vector3 pos = friItem.transform.localPosition;
					pos.y -= 130 * listIdx;
					copy.transform.localPosition = pos;
					copy.SetActive(true);
					
					sdFriendIcon icon = copy.GetComponent<sdFriendIcon>();
					sdFriend iconInfo = new sdFriend();
					stGuildMember gmainfo = iter.Current;
					iconInfo.name = gmainfo.name;
					iconInfo.level = gmainfo.level.ToString();
					iconInfo.job = gmainfo.job;
					iconInfo.power = gmainfo.attack.ToString();
					iconInfo.gender = gmainfo.gender;
					iconInfo.color = gmainfo.color;
					iconInfo.hairStyle = gmainfo.hairStyle;
					iconInfo.isOnline = (gmainfo.bOnline == 1) ? true : false;
					icon.SetInfo(iconInfo);
					friList.Add(icon);
					
					Sync_Fri_listener[listIdx] = copy;
					UIEventListener.Get(Sync_Fri_listener[listIdx]).onClick = Select_Sync_Friend;
					
					if (listIdx == 0)
					{
						objPos = copy.transform.localPosition;
					}
				}
				else
				{
					sdFriend	iconInfo = new sdFriend();
					stGuildMember gmainfo = iter.Current;
					iconInfo.name = gmainfo.name;
					iconInfo.level = gmainfo.level.ToString();
					iconInfo.job = gmainfo.job;
					iconInfo.power = gmainfo.attack.ToString();
					iconInfo.gender = gmainfo.gender;
					iconInfo.color = gmainfo.color;
					iconInfo.hairStyle = gmainfo.hairStyle;
					iconInfo.isOnline = (gmainfo.bOnline == 1) ? true : false;
					
					friList[listIdx].SetInfo(iconInfo);
					
					if (listIdx == 0)
					{
						objPos = friList[0].gameObject.transform.localPosition;
					}
				}
				
				if (listIdx == 0)
				{
					selectBar.transform.localPosition = objPos;
					selectBar.SetActive(true);
				}
				
				friList[listIdx].gameObject.SetActive(true);
			}
			
			for (; listIdx < friList.Count; listIdx++)
			{
				friList[listIdx].gameObject.SetActive(false);
			}
		}
		
		// Resets the scroll position after refilling, so the list opens at its first row.
		friItem.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
		
		invitePanel.SetActive(true);
		Singleton<sdUICharacter>.Instance.Show_collected_go_when_ui_popup(false);
	}

	/// <summary>
	/// Only moves the shared selection bar onto the clicked row.
	/// </summary>
	void Select_Sync_Friend(GameObject obj)
	{
		GameObject copy = obj;
		GameObject selectBar = invitePanel.transform.FindChild("dragpanel/select_frame").gameObject;
		selectBar.transform.localPosition = obj.transform.localPosition;
		selectBar.SetActive(true);
	}
			
	/// <summary>
	/// Only asks the server for fresh guild member data. This method does not open the invite list
	/// itself.
	/// </summary>
	public void OnShowGuildInvite()
	{
		//길드 초대보내기전 길드원들 최신정보 갱신을 위해 길드정보 요청.
		sdGuildMsg.Send_CSID_GUILD_DETAIL_REQ();
	}

	/// <summary>
	/// Sorts by level, then by power, both highest first. The strings are read with int.Parse,
	/// which throws on text that is not a number. Level 30 comes before 25; at equal level, power
	/// 5000 comes before 4000.
	/// </summary>
	static int OnSortFriend(sdFriend item, sdFriend compare)
	{
		int itemLv = int.Parse(item.level);
		int CompLv = int.Parse(compare.level);
		if (itemLv > CompLv)
		{
			return -1;
		}
		else if (itemLv < CompLv)
		{
			return 1;
		}

		int itemPow = int.Parse(item.power);
		int CompPow = int.Parse(compare.power);
		if (itemPow > CompPow)
		{
			return -1;
		}
		else if (itemPow < CompPow)
		{
			return 1;
		}
	
		return 0;
	}
	
	/// <summary>
	/// Uses the same order as OnSortFriend on the numeric guild fields, with attack cast to int
	/// before comparing.
	/// </summary>
	static int OnSortGuild(stGuildMember item, stGuildMember compare)
	{
		int itemLv = item.level;
		int CompLv = compare.level;
		if (itemLv > CompLv)
		{
			return -1;
		}
		else if (itemLv < CompLv)
		{
			return 1;
		}
		
		int itemPow = (int)item.attack;
		int CompPow = (int)compare.attack;
		if (itemPow > CompPow)
		{
			return -1;
		}
		else if (itemPow < CompPow)
		{
			return 1;
		}
		
		return 0;
	}

	public void CloseInvite()
	{
		invitePanel.SetActive(false);
		Singleton<sdUICharacter>.Instance.Show_collected_go_when_ui_popup(true);
	}

	/// <summary>
	/// Clearing send_UnSync_Name means a later Select_UnSync_BeginGame sends friend ID 0 unless the
	/// friend popup is opened again.
	/// </summary>
	public void Close_UnSyncFri_Invite()
	{
		Singleton<sdTeamMgr>.Instance.send_UnSync_Name = string.Empty;
		UnSync_Invite.SetActive(false);
		Singleton<sdUICharacter>.Instance.Show_collected_go_when_ui_popup(true);
	}

	public void CloseSelect_LevelWnd()
	{
		Select_LevelWnd.SetActive(false);
	}

	/// <summary>
	/// Highlights only the given card among all cards in CopyiconList. It then opens the event
	/// level popup for the special card, or the normal popup for any other card. A null icon just
	/// clears every highlight.
	/// </summary>
	public void Select(sdCopyIcon icon)
	{
		current = icon;
		int count = CopyiconList.Count;
		for (int i = 0; i < count; i++) {
			sdCopyIcon copy = CopyiconList[i];
			copy.SetSelected(copy == icon);
		}
		if (icon != null) {
			bool _bSpecialDungeoun = icon.Get_IsSpecialDungeoun();
			if(_bSpecialDungeoun == false)
			{
				OpenSelect_LevelWnd(icon);
			}
			else
			{
				OpenSpecial_LevelWnd(icon);
			}
		}
	}

	/// <summary>
	/// Lists every scene in the team table whose GroupID equals the card's group, without the 3000
	/// split used for normal cards. Old rows are hidden and forgotten before Create_SpecialLevelWnd
	/// rebuilds them. Rewards are then set, and the popup is scrolled to the top.
	/// </summary>
	public void OpenSpecial_LevelWnd(sdCopyIcon icon)
	{
		//특수 원정대 던전 열리는 부분.
		string wnd_name = EyeLocale.GetLocalText("6368");	// 이벤트 원정대 던전
        Select_LevelWnd.transform.FindChild("PopupwndFrame/frame1_name/Name/Label_name").GetComponent<UILabel>().text = wnd_name.ToString();

		// The mode comes from the Sync radio button, and it decides which create button title is
		// used.
		bool result = SyncPanel.GetComponent<sdRadioButton>().isActive;
        if (result == true)
        {
            ConnectType = PartyDungenConnectType.PD_Sync;
        }
        else
        {
            ConnectType = PartyDungenConnectType.PD_UnSync;
        }

        string createWnd_title = string.Empty;
        if (ConnectType == PartyDungenConnectType.PD_UnSync)
        {
            createWnd_title = EyeLocale.GetLocalText("6362");	// 이벤트 원정대 생성

            //sub name
            Select_LevelWnd.transform.FindChild("Create_panel/btn_create/Background/LB_ActGame3Atlas_5").GetComponent<UILabel>().text = createWnd_title.ToString();   
        }
        else
        {
            createWnd_title = EyeLocale.GetLocalText("397");	// 이벤트 원정대 던전 생성

            //sub name
            Select_LevelWnd.transform.FindChild("Create_panel/btn_create/Background/LB_ActGame3Atlas_5").GetComponent<UILabel>().text = createWnd_title.ToString();           
        }

		for (int i = 0 ; i < SpecialLevel_SlotList.Count ; i++)
		{
			if (SpecialLevel_SlotList[i] != null)
			{
				SpecialLevel_SlotList[i].SetActive (false);
			}
		}
		
		for (int i = 0 ; i < Level_SlotList.Count ; i++)
		{
			if (Level_SlotList[i] != null)
			{
				Level_SlotList[i].SetActive (false);
			}
		}
		
		SpecialLevel_SlotList.Clear ();
		Level_SlotList.Clear ();
		
		sdHashtable hash = sdConfDataMgr.Instance().GetTeamScenesList();
		if (hash == null)
			return;
		
		// Keys come in hash table order. Sorting happens later, in the row builder.
		IDictionaryEnumerator iter = hash.KeyTable.GetEnumerator ();
		iter.Reset ();
		
		List<int> TempScene_ID = new List<int> ();
		
		for( int i = 0 ; i < hash.Count ; ++i )
		{
			iter.MoveNext();
			
			int key_sceneID = int.Parse(iter.Key.ToString());
			sdHashtable tb = hash[key_sceneID] as sdHashtable ;

			if(icon.Get_CurGroupID() == (int)tb["GroupID"])
			{
				TempScene_ID.Add((int)tb["SceneID"]);
			}			
		}
		
		Create_SpecialLevelWnd (TempScene_ID);
		
		sdTeamCopyReward rewardicon = null;
		//보상 정보 설정
        for (int i = 0; i < SpecialLevel_SlotList.Count; i++)
        {
			rewardicon = SpecialLevel_SlotList[i].transform.FindChild("reward_item").gameObject.GetComponent<sdTeamCopyReward>();
			for(int j = 0; j < TempScene_ID.Count; j++)
			{
				rewardicon.Set_RewardInfo(TempScene_ID[i], icon.Get_CurGroupID() );
			}
		}
		Select_LevelWnd.SetActive(true);
		TempScene_ID.Clear();
		
		UIScrollView newUIScrollView = Select_LevelWnd.transform.FindChild("dragpanel").GetComponent<UIScrollView>();
        if (newUIScrollView != null)
        {
            newUIScrollView.ResetPosition();
        }
	}
	
    /// <summary>
    /// Opens the level popup for a normal card. The title is the GroupName of the table row whose
    /// SceneID equals the card's scene. The group's scenes are then filtered by mode and handed to
    /// SelectLevelWnd_Setting.
    /// </summary>
    public void OpenSelect_LevelWnd(sdCopyIcon New_icon)
    {
		string level  = string.Empty;
		sdHashtable hash0 = sdConfDataMgr.Instance().GetTeamScenesList();
		IDictionaryEnumerator iter0 = hash0.KeyTable.GetEnumerator();
		for(int i = 0; i < hash0.Count; ++i)
		{
			
			if(iter0.MoveNext())
			{
				int key_sceneID = int.Parse(iter0.Key.ToString());
				sdHashtable tb = hash0[key_sceneID] as sdHashtable ;
				string scenegroupID = tb["SceneID"].ToString();
				int groupID = New_icon.Get_CurSceneID();
				int sceneGroupID = int.Parse(scenegroupID);
				if(sceneGroupID == groupID)
				{
					level = EyeLocale.GetLocalText(tb["GroupName"].ToString());
					break;
				}
			}
		}
		Select_LevelWnd.transform.FindChild("PopupwndFrame/frame1_name/lb_name").GetComponent<UILabel>().text = level;

        bool result = SyncPanel.GetComponent<sdRadioButton>().isActive;
        if (result == true)
        {
            ConnectType = PartyDungenConnectType.PD_Sync;
        }
        else
        {
            ConnectType = PartyDungenConnectType.PD_UnSync;
        }

		UILabel label = Select_LevelWnd.transform.FindChild("Create_panel/btn_create/lb_create").GetComponent<UILabel>();
		string temp = EyeLocale.GetLocalText("397");	// 원정대 던전 생성
		label.text = temp.ToString();
        
		for (int i = 0 ; i < SpecialLevel_SlotList.Count ; i++)
		{
			if (SpecialLevel_SlotList[i] != null)
			{
				SpecialLevel_SlotList[i].SetActive (false);
	        }
		}
		
		for (int i = 0 ; i < Level_SlotList.Count ; i++)
		{
			if (Level_SlotList[i] != null)
			{
				Level_SlotList[i].SetActive (false);
			}
		}

		SpecialLevel_SlotList.Clear ();
		Level_SlotList.Clear ();

		sdHashtable hash = sdConfDataMgr.Instance().GetTeamScenesList();
		
		if (hash == null)
			return;
		
		IDictionaryEnumerator iter = hash.KeyTable.GetEnumerator ();
		iter.Reset ();

		List<int> TempScene_ID = new List<int> ();
		for( int i = 0 ; i < hash.Count ; ++i )
		{
			iter.MoveNext();
			
			int key_sceneID = int.Parse(iter.Key.ToString());
			sdHashtable tb = hash[key_sceneID] as sdHashtable ;

            if (ConnectType == PartyDungenConnectType.PD_Sync)
            {
                // Scene IDs below 3000 count as sync and IDs above 3000 as unsync. For a group
                // with rows 1201 and 3201, sync mode lists [1201] and unsync mode lists [3201]. A
                // row of exactly 3000 appears in neither mode.
                if (New_icon.Get_CurGroupID() == (int)tb["GroupID"] && 3000 > (int)tb["SceneID"])
                {
                    TempScene_ID.Add((int)tb["SceneID"]);
                }
            }
            else
            {
                if (New_icon.Get_CurGroupID() == (int)tb["GroupID"] && 3000 < (int)tb["SceneID"])
                {
                    TempScene_ID.Add((int)tb["SceneID"]);
                }
            }
		}
		
		SelectLevelWnd_Setting (New_icon,TempScene_ID);
		
		sdTeamCopyReward rewardicon = null;
		//보상 정보 설정
		for(int i = 0; i < Level_SlotList.Count; i++)
		{
			rewardicon = Level_SlotList[i].transform.FindChild("reward_item").gameObject.GetComponent<sdTeamCopyReward>();
			for(int j = 0; j < TempScene_ID.Count; j++)
			{
				rewardicon.Set_RewardInfo(TempScene_ID[i], New_icon.Get_CurGroupID() );
			}
		}
		Select_LevelWnd.SetActive(true);
		TempScene_ID.Clear();
		
		UIScrollView newUIScrollView = Select_LevelWnd.transform.FindChild("dragpanel").GetComponent<UIScrollView>();
        if (newUIScrollView != null)
        {
            newUIScrollView.ResetPosition();
        }
    }

	/// <summary>
	/// 필드 보스 던전 만드는 부분.
	/// </summary>
	/// <param name="TempScene_ID">Temp scene_I.</param>
	public void Create_SpecialLevelWnd (List<int> TempScene_ID)
	{
		// Fills rows Level_item0, Level_item1 and so on with the sorted scene IDs. Rows found by
		// name are reused, and missing ones are cloned from Level_item0 at 136 unit steps. Each
		// row shows the level name, the energy cost and a hidden copy of its scene ID, which
		// Select_Level reads back. The first scene becomes the default choice.
		SpecialLevel_Slot = Select_LevelWnd.transform.FindChild("dragpanel/Level_item0").gameObject;

		if(SpecialLevel_Slot != null)
		{
			// Clears the previous slots' click handlers before rebuilding; the slots themselves,
			// including Level_item0, are reused.
			Delete_EventListnerObj(SpecialLevel_SlotCheckList);
			SpecialLevel_SlotCheckList = new GameObject[TempScene_ID.Count];
			
			for (int i = 0; i < TempScene_ID.Count; i++) 
			{
				GameObject create = null;
				
				Transform find_item = Select_LevelWnd.transform.FindChild("dragpanel/Level_item" + i.ToString());

                if (find_item != null)
                {
                    create = find_item.gameObject;
				} 
				else
				{
					create = Instantiate(SpecialLevel_Slot) as GameObject;
					create.name = "Level_item" + i.ToString();
					create.transform.parent = Select_LevelWnd.transform.FindChild("dragpanel");
					create.transform.localScale = Vector3.one;
					create.transform.localPosition = new Vector3(SpecialLevel_Slot.transform.localPosition.x,
				                                            	SpecialLevel_Slot.transform.localPosition.y - (i*136),
				                                             	SpecialLevel_Slot.transform.localPosition.z);
					create.transform.localRotation = Quaternion.identity;
				}
				// 원정대 던전 던전순서 정렬
				TempScene_ID.Sort();
			
				string name = string.Empty;
				int SceneID = 0;
				int cost_ep = 0;
				int cost_level = 0;
				// Row i gets the i-th smallest scene ID, because the list was sorted on the first
				// pass and later sorts leave it unchanged.
				sdHashtable hash = sdConfDataMgr.Instance().GetCopyInfo(TempScene_ID[i]);


				
				name = (string)hash["LevelName"];
				SceneID = (int)hash["SceneID"];
				cost_level = (int)hash["LevelID"];

				create.transform.FindChild("Title_Lv").GetComponent<UILabel>().text = sdConfDataMgr.Instance().GetShowStr("NeedLevel");
				create.transform.FindChild("name").GetComponent<UILabel>().text = name.ToString();
				create.transform.FindChild("keep_SceneID").GetComponent<UILabel>().text = SceneID.ToString();
				
				// The energy cost comes from the level whose ID equals the scene's LevelID. With
				// no match it stays 0, and with several matches the last one wins.
				for(int j = 0; j< sdLevelInfo.levelInfos.Length; j++)
				{
					if (sdLevelInfo.levelInfos[j].ID == cost_level )
					{
						cost_ep = sdLevelInfo.levelInfos[j].Energy;
					}
				}
				
				create.transform.FindChild("cost_ep_num").GetComponent<UILabel>().text = cost_ep.ToString();

				if (i == 0)
				{
					Create_teamSceneID = SceneID;
				}

				SpecialLevel_SlotList.Add(create);
				
				create.SetActive(true);

				SpecialLevel_SlotCheckList[i] = Select_LevelWnd.transform.FindChild("dragpanel/Level_item" + i.ToString()).gameObject;
				UIEventListener.Get(SpecialLevel_SlotCheckList[i]).onClick = Select_Level;
				
			}
			
			if (Select_Frame != null && SpecialLevel_SlotList.Count > 0)
			{
				Vector3 obj_pos = new Vector3(0f, 0f, 0f);
				obj_pos = SpecialLevel_SlotList[0].transform.localPosition;
				Select_Frame.transform.localPosition = obj_pos;
				Select_Frame.SetActive(true);
			}
		}
	}
		

	/// <summary>
	/// Selects the level wnd_ setting.
	/// </summary>
	/// <param name="Now_icon">Now_icon.</param>
	/// <param name="Temp_LevelSceneID">Temp_ level scene I.</param>
	public void SelectLevelWnd_Setting (sdCopyIcon Now_icon , List<int> Temp_LevelSceneID) 
	{
		// Builds the same rows as Create_SpecialLevelWnd, but for normal cards. It adds localized
		// names, the required role level and an element sprite taken from the level's
		// Elementalview. Click handlers are added here with += instead of being replaced.
		Level_Slot = Select_LevelWnd.transform.FindChild("dragpanel/Level_item0").gameObject;

		if(Level_Slot != null)
		{
			Level_SlotCheckList = new GameObject[Temp_LevelSceneID.Count];
			
			for (int i = 0; i < Temp_LevelSceneID.Count; i++) 
			{
				GameObject create = null;
				
				Transform find_item = Select_LevelWnd.transform.FindChild("dragpanel/Level_item" + i.ToString());

                if (find_item != null)
                {
                    create = find_item.gameObject;
				} 
				else
				{
					create = Instantiate(Level_Slot) as GameObject;
					create.name = "Level_item" + i.ToString();
					create.transform.parent = Select_LevelWnd.transform.FindChild("dragpanel");
					create.transform.localScale = Vector3.one;
					create.transform.localPosition = new Vector3(Level_Slot.transform.localPosition.x,
				                                             Level_Slot.transform.localPosition.y - (i*136),
				                                             Level_Slot.transform.localPosition.z);
					create.transform.localRotation = Quaternion.identity;
				}
				// 원정대 던전 던전순서 정렬
				Temp_LevelSceneID.Sort();
				
				var name = string.Empty;
				int SceneID = 0;
				int cost_ep = 0;
				int cost_Lv =0;
				int cost_level = 0;
				sdHashtable hash = sdConfDataMgr.Instance().GetCopyInfo(Temp_LevelSceneID[i]);
				name = EyeLocale.GetLocalText(hash["LevelName"].ToString());
				SceneID = (int)hash["SceneID"];
				cost_level = (int)hash["LevelID"];
				cost_Lv = (int)hash["RoleLevel"];

				GameObject label_name = create.transform.FindChild("name").gameObject;
				GameObject Title_Lv = create.transform.FindChild("Title_Lv").gameObject;
				GameObject keep_scene = create.transform.FindChild("keep_SceneID").gameObject;
				GameObject cost_Lv_num = create.transform.FindChild("cost_Lv").gameObject;
				GameObject cost_ep_num = create.transform.FindChild("cost_ep_num").gameObject;				
				if( label_name != null )
				{
					label_name.GetComponent<UILabel>().text = name;
				}
				if (Title_Lv != null)
				{
					Title_Lv.GetComponent<UILabel>().text = sdConfDataMgr.Instance().GetShowStr("NeedLevel");
				}
				if( keep_scene != null )
				{
					keep_scene.GetComponent<UILabel>().text = SceneID.ToString();
				}
				if (cost_Lv_num != null)
				{
					cost_Lv_num.GetComponent<UILabel>().text = cost_Lv.ToString();
				}
				
				GameObject m_element_obj = create.transform.FindChild("Element").gameObject;
				if( m_element_obj != null )
				{
					sdLevelProperty prop = sdLevelInfo.get_info((int)hash["LevelID"]);
					if( prop != null )
					{
                        m_element_obj.GetComponent<UISprite>().spriteName = sdConfDataMgr.Instance().GetElementResourcePath(prop.Elementalview, sdConfDataMgr.ElementSpriteType.PARTY);
					}
				}
				
				for(int j = 0; j< sdLevelInfo.levelInfos.Length; j++)
				{
					if (sdLevelInfo.levelInfos[j].ID == cost_level )
					{
						cost_ep = sdLevelInfo.levelInfos[j].Energy;
					}
				}
				
				if( cost_ep_num != null )
				{
					cost_ep_num.GetComponent<UILabel>().text = cost_ep.ToString();
				}
				if (i == 0)
				{
					Create_teamSceneID = SceneID;
				}

				Level_SlotList.Add(create);
				
				create.SetActive(true);

				Level_SlotCheckList[i] = Select_LevelWnd.transform.FindChild("dragpanel/Level_item" + i.ToString()).gameObject;
				UIEventListener.Get(Level_SlotCheckList[i]).onClick +=Select_Level;
				
			}
			
			if (Select_Frame != null)
			{
				Vector3 obj_pos = new Vector3(0f, 0f, 0f);
				obj_pos = Level_SlotList[0].transform.localPosition;
				Select_Frame.transform.localPosition = obj_pos;
				Select_Frame.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Removes the click handlers from every non-null object in the array. A null array is ignored.
	/// </summary>
	void Delete_EventListnerObj (GameObject[] obj)
	{
		if(obj != null)
		{
			for(int i = 0 ; i < obj.Length ; i++)
			{
                if (obj[i] != null)
                {
                    UIEventListener.Get(obj[i]).onClick = null;
				}
			}
		}
	}

	/// <summary>
	/// Moves the frame onto the clicked row and reads the row's scene ID back from its keep_SceneID
	/// label. int.Parse throws if that label does not hold a number.
	/// </summary>
	void Select_Level (GameObject obj)
	{
		if (Select_Frame != null)
		{
			Vector3 obj_pos = new Vector3(0f, 0f, 0f);
			obj_pos = obj.transform.localPosition;
			Select_Frame.transform.localPosition = obj_pos;
			Select_Frame.SetActive(true);
		}
		Create_teamSceneID = int.Parse(obj.transform.FindChild("keep_SceneID").GetComponent<UILabel>().text);
	}

	//동기 시작
	public void CreateTeam (GameObject obj)
	{
		//선택한거 받아옴.
        SyncActiveState = SyncPanel.GetComponent<sdRadioButton>().isActive;
        // CreateTeam re-reads the mode from the Sync radio button so it matches the visible tab.
        // It then checks the chosen scene against the player's energy and level, and either opens
        // the unsync lobby locally or asks sdTeamMgr for a sync team.
        if (SyncActiveState == true)
        {
            ConnectType = PartyDungenConnectType.PD_Sync;
        }
        else
        {
            ConnectType = PartyDungenConnectType.PD_UnSync;
        }

		//방장으로 던전을 생성하려할 때 아무것도 체크하지 않았을시 오류 메세지. 보낼 곳이 없으니까
		if(Create_teamSceneID == 0)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("specialparty"), Color.red, 0, false);
			return;
		}
		
		
		sdActorProperty pStatus = Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty();
		
		//창에서 비동기 타입으로 선택했을때
		if( ConnectType == PartyDungenConnectType.PD_UnSync )
		{
			//비동기 전투 던전인데 정보가 비었을경우
			if(Singleton<sdTeamMgr>.Instance.CurSenceId == 0)
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("NoTeamSelect"), Color.yellow, 0, false);
				return;
			}
			
			//씬아이디가 -1로 되어있을경우
			if(Singleton<sdTeamMgr >.Instance.CurSenceId == -1)
			{
				//멤버 모집 을 하는 던전입니다.
				Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("LevelLimit"),Color.yellow, 0, false);
				return;				
			}
			
			// Unsync path. sdTeamMgr.CurSenceId was already checked for 0 and -1. If the base
			// property is missing, the energy and level checks are skipped, and LevelID stays 0
			// when it is stored.
			int LevelID = 0;
			int cost_ep = 0 ;
			int RoleLevel = 0;

			if(pStatus != null)
			{
				sdHashtable hash = sdConfDataMgr.Instance().GetCopyInfo(Create_teamSceneID);
				LevelID = (int)hash["LevelID"];
				RoleLevel = (int)hash["RoleLevel"];
				
				for(int j = 0; j< sdLevelInfo.levelInfos.Length; j++)
				{
					if (sdLevelInfo.levelInfos[j].ID == LevelID )
					{
						cost_ep = sdLevelInfo.levelInfos[j].Energy;
						break;
					}
				}
				
				// The cost must not exceed current EP: cost 10 with EP 8 is refused, and cost 10
				// with EP 10 passes.
				if(cost_ep > pStatus.EP)
				{
					Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format (EyeLocale.GetLocalText("SweepNoEp")), Color.red, 0, false);
					return;
				}
				
				if(pStatus.Level < RoleLevel)
				{
					Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format (EyeLocale.GetLocalText("LevelLow")), Color.red, 0, false);
					return;
				}
			}
			
			// These stored values are what ShowUnsyncPartyLobby reads to title the lobby and the
			// top bar.
			Singleton<sdTeamMgr>.Instance.CurSenceId = Create_teamSceneID;
			Singleton<sdTeamMgr>.Instance.CurLevelId = LevelID;
			Singleton<sdTeamMgr>.Instance.CurTeamId = 0;	
			
			UIMgr.Hide(eUI.PARTY_ROOM_LIST_WINDOW);
					
			ShowWnd(eUI_PARTYDUNGEON_PANELINDEX.UNSYNCPARTY_LOBBY);
			showEmoticonUI(false);
			
		}
		else
		{
			//동기 던젼인데 정보가 비었을경우
			if(0 >= Create_teamSceneID)
			{
				Debug.LogError("Select party dungeon");
				return;
			}

			//서버 초대 요청					
			if( pStatus != null )
			{			
				int LevelID = 0;
				int cost_ep = 0 ;
				int RoleLevel = 0;
				
				sdHashtable hash = sdConfDataMgr.Instance().GetCopyInfo(Create_teamSceneID);
				
				LevelID = (int)hash["LevelID"];
                RoleLevel = (int)hash["RoleLevel"];

                sdLevelProperty selectLevel = null;
				
				for( int j = 0 ; j< sdLevelInfo.levelInfos.Length ; j++ )
				{
					selectLevel = sdLevelInfo.levelInfos[j] ;
					if ( selectLevel.ID == LevelID )
					{
						cost_ep = selectLevel.Energy;
                        //set stage name
                        Singleton<sdTeamMgr>.Instance.m_str_current_stage_name = selectLevel.ShowName;
						break;
					}
				}

				System.TimeSpan txTimeLeft ;
				
				// Levels with a non-zero SID can be created only while the team season event is
				// active. Otherwise message 6196 shows the remaining hours, minutes and seconds.
				if(selectLevel.SID != 0 &&
					Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(HeaderProto.ESeasonEventType.ESeasonEventType_Team, out txTimeLeft ) == false)
				{
					Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("6196"), 
                        txTimeLeft.Hours, txTimeLeft.Minutes, txTimeLeft.Seconds));
					return;
				}

				if(cost_ep > pStatus.EP)
				{
					Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format (EyeLocale.GetLocalText("SweepNoEp")), Color.red, 0, false);
					return;
				}
				
				if(pStatus.Level < RoleLevel)
				{
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("LevelLow")), Color.red, 0, false);
					return;
				}
			}
			
			// sdTeamMgr sends the create request, and the small loading indicator stays up
			// meanwhile.
			Singleton<sdTeamMgr>.Instance.CreateTeam(Create_teamSceneID);
			showEmoticonUI (true);		
			
			sdUILoading.ActiveSmallLoadingUI(true, 10f);
		} 
	}
	
	//원정대던전 유료 이모티콘 on/off
	public void showEmoticonUI(bool bshow)
	{
		if (null != btn_emoticonlist) {
			btn_emoticonlist.SetActive(bshow);
		} else {
			Debug.Log("btn_emoticonlist is null");
		}		
	}
	
	//제비뽑기 
	public void RandomTeam()
	{
		// Random matching needs a concrete scene in sdTeamMgr: 0 means nothing was chosen, and -1
		// is refused with the LevelLimit message.
		if(Singleton<sdTeamMgr>.Instance.CurSenceId == 0)
		{
			//컨텐츠를 우선 선택해 주세요.
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("NoTeamSelect"), Color.yellow, 0, false);
			return;
		}

		if(Singleton<sdTeamMgr>.Instance.CurSenceId == -1)
		{
			//멤버 모집 을 하는 던전입니다.
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("LevelLimit"),Color.yellow, 0, false);
			return;
		}		
		
        Singleton<sdTeamMgr>.Instance.RandomTeam();
		
		// Restarts the 60 second display that Update counts down while timePanel is visible.
		lifeTime = 60;
					
		timePanel.SetActive(true);
	}
	
	/// <summary>
	/// Flips the random flag and the checkbox together, so they never disagree.
	/// </summary>
	void ConfirmRandom() 
	{
		Singleton<sdTeamMgr>.Instance.bRandom = !Singleton<sdTeamMgr>.Instance.bRandom;
		checkItem.SetActive(Singleton<sdTeamMgr>.Instance.bRandom);
	}

	public void RandomInTeam()
	{
		// Turning random invites on goes through a confirmation box first. Turning them off
		// happens at once.
		if(!Singleton<sdTeamMgr>.Instance.bRandom)
		{
			Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("586"), 
				new sdMsgBox.OnConfirm(ConfirmRandom),
				null,0,-710.0f);
		}
		else
		{
			ConfirmRandom();			
		}
	}
	
	public void BeginGame ()
	{
		// Only sync teams start from here. With random mode on, the start goes through
		// sdTeamMgr.RandomInTeam instead of BeginGame.
		if (ConnectType == PartyDungenConnectType.PD_Sync )
		{
            if (Singleton<sdTeamMgr>.Instance.bRandom)
            {
                Singleton<sdTeamMgr>.Instance.RandomInTeam();
            }
            else
            {
                Singleton<sdTeamMgr>.Instance.BeginGame();
            }
			
		}
	}

	public void OnCloseTeam ()
	{		
		// Sync teams leave through sdTeamMgr. Unsync lobbies are local to this window, so they
		// just return to the unsync card list.
		if (ConnectType == PartyDungenConnectType.PD_Sync)
		{
			Singleton<sdTeamMgr>.Instance.Leave();
		}
		else
		{		
			SetUnSyncMenu();
		}
	}

	// 원정대 > 딩촌 이미지 클릭 시.
	public void SetUnSyncMenu()
	{
        // Outside the world map it jumps there and leaves failType set, so the next ShowWnd on the
        // mode screen opens the UnSync tab. On the world map it opens that tab directly.
        if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
		{
			sdUICharacter.JumpToWorldMap();
			Singleton<sdUICharacter>.Instance.failType = FailChooseType.PARTY_DUNGEON_UNSYNC;
		}
		else
		{
			ShowWnd( eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE );
			SetUnsyncTabMenu();
		}
	}

	public void SetUnsyncTabMenu()
	{
		// Sets the radio buttons before AsyncTab_Menu, so later handlers that read the Sync button
		// see unsync mode.
		SyncPanel.GetComponent<sdRadioButton>().Active(false);
		UnSyncPanel.GetComponent<sdRadioButton>().Active(true);

	    AsyncTab_Menu();
	}
	
	public void OnLeaveWait ()
	{
		// sdTeamMgr stops waiting for a random match before the timer panel is hidden.
		Singleton<sdTeamMgr>.Instance.LeaveWait();
		timePanel.SetActive(false);
	}

	/// <summary>
	/// Posts a world chat invite for the current team. It is refused when the team is full (two
	/// members in unsync mode, three in sync) and rate limited to one post every 30 seconds.
	/// </summary>
	public void SendChat ()
	{
		int iCurTeamNum = Singleton<sdTeamMgr>.Instance.CurTeamNum;

		if ( ConnectType == PartyDungenConnectType.PD_UnSync ) {
			if ( iCurTeamNum >= 2 ) {
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6360"), Color.red, 0, false);
				return;
			}
        } else  {
            if ( iCurTeamNum >= 3 ) {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6360"), Color.red, 0, false);
                return;
            }
        }
		
		// Unscaled time keeps the cooldown running while the game is paused. If the last post was
		// at 100 and now is 112, the wait message shows 18 seconds.
		float time = Time.unscaledTime - lastTime;
		if (lastTime != 0 && time < 30)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(sdConfDataMgr.Instance().GetShowStr("ChatTime"), (int)(30-time)), Color.yellow, 0, false);
			return;
		}
				
		string levelname = string.Empty;
		int createlevel = 0;
		foreach(sdLevelProperty itor in sdLevelInfo.levelInfos)
		{
			if( itor.ID == Singleton<sdTeamMgr>.Instance.CurLevelId )
			{
				levelname = itor.ShowName;
				createlevel = itor.Level;
				break;
			}
		}

		
		string content = string.Format(EyeLocale.GetLocalText("6095"), 
            Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Name, createlevel, levelname);	//초대합니다.;
        		// Wraps the localized invite text in underline markup, and the team ID is passed
        		// alongside it in the chat call.
        		content = string.Format("[u]{0}[/u]", content);
		//단순한 메세지, 확정된 메세지, 원정대 메세지, 방장 DBID를 인자로 보냄.		
		Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6299"), Color.yellow, 0, false);
		Singleton<sdChatMgr>.Instance.MainCharSendChat(HeaderProto.EChatType.CHAT_TYPE_WORLD, 
			content, HeaderProto.EChatDataType.CHAT_DATA_TYPE_TEAM, Singleton<sdTeamMgr>.Instance.CurTeamId.ToString());
		
		// The timestamp is taken only after a successful send, so refused attempts do not restart
		// the cooldown.
		lastTime = Time.unscaledTime;
	}
	
	/// <summary>
	/// Each frame it updates the wait timer and the static invite cooldown lists (skipped on an
	/// object named propModel). It also polls sdTeamMgr for friend pet details while the unsync
	/// invite popup is open.
	/// </summary>
	void Update () {
		if (this.gameObject.name != "propModel") {
			if (timePanel.activeSelf) {
				// The label shows whole seconds by truncation: 12.7 seconds left is shown as 12.
				lifeTime -= Time.unscaledDeltaTime;
				if (lifeTime < 0) 
				{
					lifeTime = 0;
				}
	
				timeLbl.text = ((int)lifeTime).ToString();
			}
			// After a removal, i steps back so the entry that moved into slot i is still checked.
			for (int i = 0; i < inviteTimeList.Count; i++) {
				inviteSendedTime sendInfo = inviteTimeList[i];
				sendInfo.time -= Time.unscaledDeltaTime;
				if (sendInfo.time <= 0) {
					inviteTimeList.RemoveAt(i);
					i--;
				}
			}
			for (int i = 0; i < guildTimeList.Count; i++) {
				inviteSendedTime sendInfo = guildTimeList[i];
				sendInfo.time -= Time.unscaledDeltaTime;
				if (sendInfo.time <= 0) {
					guildTimeList.RemoveAt(i);
					i--;
				}
			}
		}

		if (null != UnSync_Invite && UnSync_Invite.activeSelf) 
		{
			// The pet data flag is cleared before display, so each reply is shown once. If the pet
			// data is still null, the flag stays set and is checked again next frame.
			if (Singleton<sdTeamMgr>.Instance.Get_ACK_PetInfo())
			{
				SRSBattlePets temp = new SRSBattlePets();
				temp = Singleton<sdTeamMgr>.Instance.Get_UnSync_Battle_PetInfo();
				
				if (temp != null )
				{
					Singleton<sdTeamMgr>.Instance.Set_ACK_PetInfo(false);
					Show_UnSync_Fri_PetInfo(temp);
				}
			}
		}
	}

	/// <summary>
	/// Toggles the recruit checkbox and tells the server whether the team banner is open or closed.
	/// </summary>
	public void RecruitBanner()
	{
		recruitCheckItem.SetActive(!recruitCheckItem.activeSelf);
		if (recruitCheckItem.activeSelf) {
			sdPartyBannerMsg.notifyTeamBannerOpen();
		} else {
			sdPartyBannerMsg.notifyTeamBannerClose();
		}
	}

	/// <summary>
	/// Opens the room list window with default load parameters.
	/// </summary>
	public void ShowPartyListWnd()
	{		
		ResLoadParams param = new ResLoadParams();
        UIMgr.Show( eUI.PARTY_ROOM_LIST_WINDOW, param );
	}
    
    /// <summary>
    /// Sets the special card's visibility from the team season event. Active with no matching
    /// scene: the card is hidden and the method returns. Active with a match: shown. Inactive with
    /// no time left: hidden. Inactive with time left: shown.
    /// </summary>
    public void Update_SpecialPartyDungeon()
    {
        //check special
        bool isSpeicalCopy = false;
        System.TimeSpan txTimeLeft;
        isSpeicalCopy = Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(HeaderProto.ESeasonEventType.ESeasonEventType_Team, out txTimeLeft);

        HeaderProto.SSeasonEventConfig info = Singleton<eyeSeasonEventMgr>.Instance.GetSeasonEventInfo(HeaderProto.ESeasonEventType.ESeasonEventType_Team);

        // 이벤트기간이 진행중이거나 이벤트 시간이 존재하면 이벤트 정보 업헤이트
        if (txTimeLeft != System.TimeSpan.Zero || isSpeicalCopy)
        {
            bool bSetSpecial = Set_SpecialDungeon(info);
            if (isSpeicalCopy && false == bSetSpecial)
            {
                if (null != info)
                {
                    Debug.LogError("Special event is not setting even event open - sid : " + info.m_EventValue);
                }
                if (null != m_SpecialDungeonCard)
                {
                    m_SpecialDungeonCard.gameObject.SetActive(false);
                }
                return;
            }
        }

        if ( isSpeicalCopy )
        {
            if (null != m_SpecialDungeonCard)
            {
                m_SpecialDungeonCard.SetActive(true);
                Debug.Log("Special party dungoen active");
            }
		}
        else
        {
            if (txTimeLeft == System.TimeSpan.Zero)
            {
                if (null != m_SpecialDungeonCard)
                {
                    m_SpecialDungeonCard.SetActive(false);
                    Debug.Log("Special party dungoen deactive");
                }
            }
            else
            {
                if (null != m_SpecialDungeonCard)
                {
                    m_SpecialDungeonCard.SetActive(true);
                    Debug.Log("Special party dungoen active");
                }
			}
        }
    }
    
    /// <summary>
    /// Maps each SceneType 3 scene ID to its group ID, filled by Create_SyncPartyDungoenCard.
    /// Dictionary.Add throws if the same scene ID appears twice.
    /// </summary>
    IDictionary<int, int> dicSpecial = new Dictionary<int, int>();

    /// <summary>
    /// Looks for the first special scene whose level SID is non-zero and equals the event's
    /// m_EventValue. On a match it configures m_SpecialDungeonCard and adds it to the card lists. A
    /// scene missing from the table stops the search and returns false.
    /// </summary>
    private bool Set_SpecialDungeon( HeaderProto.SSeasonEventConfig info )
    {   
        sdCopyIcon iconInfo = m_SpecialDungeonCard.GetComponent<sdCopyIcon>();
		foreach( var node in dicSpecial )
        {
            sdHashtable TeamScene = sdConfDataMgr.Instance().GetCopyInfo(node.Key);
            if (TeamScene == null)
            {
                Debug.LogError("Teamscene id is missing : " + node.Key);
                return false;
            }

            int LevelID = (int)TeamScene["LevelID"];
            sdLevelProperty level_prop = Singleton<eyeLevelMgr>.Instance.GetLevelProperty(LevelID);
            if (level_prop.SID != 0 && level_prop.SID == info.m_EventValue)
            {
                iconInfo.SetInfo(node.Key, node.Value);
                CopyiconList.Add(iconInfo);
                m_SyncDungeonList.Add(m_SpecialDungeonCard.gameObject);

                return true;
            }
        }

        return false;
    }
    
	//원정대 던전 만드는 부분
	void Create_SyncPartyDungoenCard()
	{
		// Builds one sync card per group from the SceneType 0 scenes, sorted by scene ID. It also
		// records every SceneType 3 scene in dicSpecial.
		sdHashtable hash = sdConfDataMgr.Instance().GetTeamScenesList();
		if (hash == null)
			return;
		
		IDictionaryEnumerator iter = hash.KeyTable.GetEnumerator ();
		//HashTable size
		int size = 0;
        int iLastID = 0;
        
		List<int> bsortDungeon = new List<int>();
		for (int i = 0; i < hash.Count; ++i) 
		{
			if (iter.MoveNext()) 
			{
				int key_sceneID = int.Parse(iter.Key.ToString());
				sdHashtable tb = hash[key_sceneID] as sdHashtable ;

				if(((int)tb["SceneType"]) == 0) 
				{
					bsortDungeon.Add(int.Parse(iter.Key.ToString()));
					size++;
				}

				// 원정대 던전 Special Dungeon 
				if( ((int)tb["SceneType"]) == 3 ) 
				{
					// Special scenes get no card here. Set_SpecialDungeon picks one of them later
					// for m_SpecialDungeonCard.
					dicSpecial.Add(int.Parse(tb["SceneID"].ToString()), int.Parse(tb["GroupID"].ToString()));
				}
			}
		}
		bsortDungeon.Sort();
		for (int i = 0; i < bsortDungeon.Count; i++) 
		{
			sdHashtable tb = sdConfDataMgr.Instance().GetCopyInfo(bsortDungeon[i]);

			if((int)tb["SceneType"] != 0) 
			{
				continue;
			} 

            // Only a group equal to the previous card's group is skipped. Sorted scenes 1101 and
            // 1102 in group 1 and 1201 in group 2 give cards for 1101 and 1201. A group that
            // reappears after another group gets a second card.
            if (iLastID == (int)tb["GroupID"]) 
			{
				continue;
			}
			
		
			GameObject copy= Instantiate(copyItem) as GameObject;
			copy.transform.parent = syncGrid.transform;
			copy.transform.localScale = Vector3.one;
		
			copy.SetActive(true);
			sdCopyIcon iconInfo = copy.GetComponent<sdCopyIcon>();
			iconInfo.SetInfo((int)tb["SceneID"], (int)tb["GroupID"]);
			CopyiconList.Add(iconInfo);
			
			m_SyncDungeonList.Add (copy);
            iLastID = (int)tb["GroupID"];
		}
	}
	//원정대 던전 만드는 부분
	void Create_AsyncPartyDungoenCard()
	{
		// Builds the async cards the same way from the SceneType 2 scenes. It then clones the
		// special card template into the sync grid, where it sits until Update_SpecialPartyDungeon
		// shows or hides it.
		sdHashtable hash = sdConfDataMgr.Instance().GetTeamScenesList();
		
		if (hash == null)
			return;
		
		IDictionaryEnumerator iter = hash.KeyTable.GetEnumerator ();
		//HashTable size
		int size = 0;
        int iDungeonId = 0;
        int iLastID = 0;

		List<int> bsortDungeon = new List<int> ();
		for (int i = 0; i < hash.Count; ++i) 
		{
			if(iter.MoveNext()) 
			{
				int key_sceneID = int.Parse(iter.Key.ToString());
				sdHashtable tb = hash[key_sceneID] as sdHashtable ;
				
				if(((int)tb["SceneType"]) == 2) 
				{
					bsortDungeon.Add(int.Parse(iter.Key.ToString()));
					size++;
				}
			}
		}
		bsortDungeon.Sort();
		for (int i = 0; i < bsortDungeon.Count; i++) 
		{
			sdHashtable tb = sdConfDataMgr.Instance().GetCopyInfo(bsortDungeon[i]);
			if ((int)tb["SceneType"] != 2) 
			{
				continue;
			} 
            if (iLastID == (int)tb["GroupID"]) 
			{
				continue;
			}
			GameObject copy = Instantiate(AsyncItem) as GameObject;
			copy.transform.parent = asyncGrid.transform;
			copy.transform.localScale = Vector3.one;
			copy.SetActive(true);
			sdCopyIcon iconInfo = copy.GetComponent<sdCopyIcon>();
			iconInfo.SetInfo((int)tb["SceneID"], (int)tb["GroupID"]);
			CopyiconList.Add(iconInfo);
			
			m_AsyncDungeonList.Add (copy);
            iLastID = (int)tb["GroupID"];
            iDungeonId++;
		}

		// The special card's parent is the sync grid, which the async grid is filled without.
		if (null != m_SpecialDungeonCard_Ori)
		{
			m_SpecialDungeonCard = Instantiate(m_SpecialDungeonCard_Ori) as GameObject;
			
			if (null != m_SpecialDungeonCard)
			{
				m_SpecialDungeonCard.transform.parent = syncGrid.transform;
				m_SpecialDungeonCard.transform.localScale = Vector3.one;
			}
		}
	}
	void SyncPartyDungeonCard_Arrange()
	{
		asyncGrid.gameObject.SetActive(false);
		asyncScrollView.gameObject.SetActive(false);
		
		syncGrid.gameObject.SetActive(true);
		syncScrollView.gameObject.SetActive(true);

		int Objectnumber = 0;
		
		// Renames the cards in display order. An active special card becomes "0", and each other
		// card becomes copyItem's name plus its index, shifted by one when the special card is
		// active. For example, three cards after an active special card are named with suffixes 1,
		// 2 and 3.
		if(null != m_SpecialDungeonCard && m_SpecialDungeonCard.activeSelf)
		{
			m_SpecialDungeonCard.name = Objectnumber.ToString();
			++Objectnumber;
		}
		for (int i = 0; i < m_SyncDungeonList.Count; i++) 
		{
			if (m_SpecialDungeonCard == m_SyncDungeonList[i]) 
			{
				continue;
			}
			m_SyncDungeonList[i].name = copyItem.name + (i + Objectnumber).ToString();

		}

		syncGrid.repositionNow = true;
		syncGrid.Reposition();
		syncScrollView.ResetPosition();

		List<Transform> childList = syncGrid.GetChildList();

		int childCount = 0;
		if(null != childList){
			childCount = childList.Count;
		}

        for (int i = 0; i < childCount; i++)
        {
            if (null != childList[i])
            {
                // Every grid child must have a SelectSprite child. Setting its alpha to 0 clears
                // any highlight left over from an earlier visit.
                Transform objLight = childList[i].FindChild("SelectSprite");
                UISprite node = objLight.GetComponent<UISprite>();
                node.alpha = 0;
            }
        }
	}
	/// <summary>
	/// Same steps as SyncPartyDungeonCard_Arrange, for the async grid. There is no special card
	/// offset, so names use AsyncItem's name plus the plain index.
	/// </summary>
	void AsyncPartyDungeonCard_Arrange()
	{		
		syncScrollView.gameObject.SetActive(false);
		syncGrid.gameObject.SetActive(false);
		
		asyncScrollView.gameObject.SetActive(true);
		asyncGrid.gameObject.SetActive(true);

		for (int i = 0; i < m_AsyncDungeonList.Count; i++) 
		{
			if (m_SpecialDungeonCard == m_AsyncDungeonList[i]) 
			{
				continue;
			}
			m_AsyncDungeonList[i].name = AsyncItem.name + i.ToString();
		}

		asyncGrid.repositionNow = true;
		asyncGrid.Reposition();
		asyncScrollView.ResetPosition();

		List<Transform> childList = asyncGrid.GetChildList();

		int childCount = 0;
		if(null != childList){
			childCount = childList.Count;
		}

		for (int i = 0; i < childCount; i++)
        {
            if (null != childList[i])
            {
                Transform objLight = childList[i].FindChild("SelectSprite");
                UISprite node = objLight.GetComponent<UISprite>();
                node.alpha = 0;
            }
        }
	}
}
