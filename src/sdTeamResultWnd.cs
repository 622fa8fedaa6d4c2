/*
 * Drives the party-dungeon result window for synchronous (PVE) and asynchronous (Async_PVE) runs.
 * ShowWnd chooses the dead, win or team-dead panels, and Init then fills rewards, teammates, pets
 * or the assist player from result data already stored on the team and async managers. The like
 * and friend buttons wired in Initialize send requests to the server, and per-slot flags keep a
 * like from being sent twice. While the win panel is shown, Update counts down ten unscaled
 * seconds and then calls OnBack, SendDefaultGood and InitializeActor in that order. OnBack closes
 * the window, freezes the main character and routes the player to the lobby, the world map or out
 * of the team.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/*
    파티던젼 결과창
*/
public class sdTeamResultWnd : MonoBehaviour
{
    #region Member

    // 최대 백타운 대기 시간 정의
    private const float m_MAX_last_time_to_back_town = 10.0f;

    #endregion // Member

    #region ContextMenuItems

	#endregion //ContextMenuItems

    #region UnityObject

    /// <summary>
    /// Shown only for TeamResultType.SelfDead; ShowWnd hides it for the other two result types.
    /// </summary>
    public GameObject                    m_Dead_panel;                                 //        죽었을 경우
    /// <summary>
    /// Root of the result layout for Win and TeamDead; Initialize finds every like and friend
    /// button under it, and Update only counts down while it is active.
    /// </summary>
    public GameObject                    winPanel;                                     // 이겼을 경우
	/// <summary>
	/// Team-dead banner, enabled only in the TeamDead case and hidden on Win.
	/// </summary>
	public GameObject					 m_Team_dead_ui;
    public GameObject                    win;
    // 자동으로 마을로 돌아갈 때 까지 남은 시간 텍스트 
    private float                        m_last_time_to_back_town = 0.0f;   // 마을로 돌아갈 때 까지 남은 시간
    /// <summary>
    /// Text comes from the "LeaveTeamResult1" locale format filled with the whole seconds left,
    /// refreshed every frame in Update.
    /// </summary>
    public UILabel                       m_lb_lastTime;                     // 돌아가기 전까지 남은 시간 표시를 위한 라벨
    /// <summary>
    /// Like stamps for the first and second teammate; OnBack hides both again so a reused window
    /// starts clean. The Async_PVE like also turns on GoodJob_Stamp1.
    /// </summary>
    public GameObject                    GoodJob_Stamp0;
    public GameObject                    GoodJob_Stamp1;
    /// <summary>
    /// Friend-request stamps, turned on by Add_Friend only when the request call reports success.
    /// </summary>
    public GameObject                    Fri_Req_Stamp0;
    public GameObject                    Fri_Req_Stamp1;
	/// <summary>
	/// InitPveResult and InitAsyncPveResult give this backdrop a different height and offset to fit
	/// their layouts.
	/// </summary>
	public UISprite						 bgBlack;
	public GameObject					 score;
    
    /// <summary>
    /// Compared against Time.realtimeSinceStartup in Add_Friend to ignore clicks closer than half a
    /// second apart.
    /// </summary>
    private int LastClickTime = 0;

    // Async PVE
    public GameObject                   m_AssistUI;

    /// <summary>
    /// Slots 0 and 1 hold the like buttons for the two teammates and slot 2 the assist like;
    /// Req_friendicon has only the two teammate slots.
    /// </summary>
    private GameObject[]                Goodjobicon   = new GameObject[3];
    private GameObject[]                Req_friendicon = new GameObject[2];

    /// <summary>
    /// Starts as Win and is replaced by every ShowWnd call; GetNowType returns it.
    /// </summary>
    private TeamResultType nowType = TeamResultType.Win;

    /// <summary>
    /// Filled by InitPveResult with the names of the other party members, and read by Add_Friend
    /// and Give_Item to decide who a click targets.
    /// </summary>
    private string player1Name = string.Empty;
    private string player2Name = string.Empty;
    
    /// <summary>
    /// Index 0 and 1 mark a like already sent to teammate 1 or 2, and index 2 the assist like.
    /// Awake and OnBack clear all three.
    /// </summary>
    bool[]                                   hasSendGoolJob    = new bool[3];
    /// <summary>
    /// Set true just before a teammate lookup and cleared when the name is found, so a true value
    /// after the lookup means the teammate is no longer in the team list.
    /// </summary>
    bool[]                                   AlreadyLeaveTeam  = new bool[2];

    // PVE 결과창
    public GameObject self;
    /// <summary>
    /// Portraits for the first and second teammate, enabled by InitPveResult when a matching member
    /// is found and hidden in the TeamDead case.
    /// </summary>
    public GameObject player1;
    public GameObject player2;
    /// <summary>
    /// PVE-only panel; InitPveResult looks up its children "Items", "Pets", "player" and
    /// "FirstMeetItems" by name.
    /// </summary>
    public GameObject self_pve;         // 플레이어 액터 정보 + 소유 펫 정보
    /// <summary>
    /// Optional; ShowDmCount turns it on only if its sdDmgCountPanel reports there is something to
    /// show.
    /// </summary>
    public GameObject dmCount;

    #endregion // UnityObject

    #region Public.. Function

    /// <summary>
    /// Lets other code ask which result the window last showed without changing it.
    /// </summary>
    public TeamResultType GetNowType() { return nowType; }
	
	#endregion

	#region LiftCycle

    #region Start

    // Use this for initialization    
    void Start()
    { 
	}

    #endregion

    #region Awake

    /// <summary>
    /// Clears the like and leave flags each time the object wakes. The button arrays are new for
    /// each instance, so the first Awake always runs Initialize, and a later Awake skips it because
    /// slot 0 is already filled.
    /// </summary>
    void Awake()
    {
        hasSendGoolJob[0] = false;
        hasSendGoolJob[1] = false;
        hasSendGoolJob[2] = false;

        AlreadyLeaveTeam[0] = false;
        AlreadyLeaveTeam[1] = false;

        if (null == Goodjobicon[0])
        {
            this.Initialize();
        }
    }
    #endregion

    /// <summary>
    /// Finds the five buttons by fixed child paths under winPanel and routes clicks: all three like
    /// buttons go to Give_Item and both friend buttons to Add_Friend. Those handlers tell the
    /// buttons apart by GameObject name, so the children must keep the names "Goodjob",
    /// "Goodjob_2", "Goodjob_3", "Req_friend" and "Req_friend_2". If a path is missing, FindChild
    /// yields null and reading gameObject from it throws.
    /// </summary>
    private void Initialize()
    {
        Goodjobicon[0]   = winPanel.transform.FindChild("Sprite (bg-js2)/Goodjob").gameObject;          
        Goodjobicon[1]   = winPanel.transform.FindChild("Sprite (bg-js2)/Goodjob_2").gameObject;
        Goodjobicon[2]   = winPanel.transform.FindChild("Sprite (bg-js2)/AssistPanel/Goodjob_3").gameObject;

        //친구요청
        Req_friendicon[0] = winPanel.transform.FindChild("Sprite (bg-js2)/Req_friend").gameObject;       
        Req_friendicon[1] = winPanel.transform.FindChild("Sprite (bg-js2)/Req_friend_2").gameObject;

        UIEventListener.Get(Goodjobicon[0]).onClick       = this.Give_Item;  
        UIEventListener.Get(Req_friendicon[0]).onClick     = this.Add_Friend;   
        UIEventListener.Get(Goodjobicon[1]).onClick       = this.Give_Item;  
        UIEventListener.Get(Req_friendicon[1]).onClick     = this.Add_Friend;
        UIEventListener.Get(Goodjobicon[2]).onClick       = this.Give_Item;
        Debug.Log("Initialize Team Result Buttons");
        
    }

    //친구 요청
    private void Add_Friend( GameObject obj )
    {
        // Realtime is used so the half-second click guard still measures time while Time.timeScale
        // is 0.
        float time = Time.realtimeSinceStartup;
        if (time - LastClickTime < 0.5f)
        {
            return;
        }

        var selectObj = obj;
        // Only the exact name "Req_friend" targets the first teammate; any other sender, in
        // practice "Req_friend_2", targets player2Name.
        if (selectObj.name == "Req_friend")
        {
            // The stamp is shown only when notifyAddFri returns true, so a refused request leaves
            // the button without a stamp.
            if (sdFriendMsg.notifyAddFri(player1Name))
            {
                Fri_Req_Stamp0.SetActive(true);
            }
        }
        else
        {
            if (sdFriendMsg.notifyAddFri(player2Name))
            {
                Fri_Req_Stamp1.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sends a like for the clicked slot. In PVE the slot's stored teammate name is matched against
    /// the team manager's member list to get the target's DBID for CS_TEAM_LIKE_REQ. In Async_PVE
    /// only Goodjob_3 acts, and it likes the assist player through CS_ASSIST_LIKE_REQ with result
    /// 1. A repeat click on a slot already liked shows the "PartyLike" message and returns without
    /// sending.
    /// </summary>
    private void Give_Item(GameObject obj)
    {
        var selectObj = obj;

        if ( sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE )
        {
            HeaderProto.SRoleRsServerInfo refInfo = null;
            if (selectObj.name == "Goodjob")
            {
                if ( !hasSendGoolJob[0] )         // 좋은 점수
                {
                    // Assumes the teammate has left; the loop below clears this only if a member
                    // with player1Name is still in teamerInfo.
                    AlreadyLeaveTeam[0] = true;
                    if (Singleton<sdTeamMgr>.Instance.teamerInfo != null)
                    {
                        for (int i = 0; i < Singleton<sdTeamMgr>.Instance.teamerInfo.Length; i++)
                        {
                            if (Singleton<sdTeamMgr>.Instance.teamerInfo[i] != null)
                            {
                                // Member names arrive as UTF-8 byte arrays padded with NUL
                                // characters, so trimming '\0' is needed before comparing with the
                                // stored name.
                                string playerName = System.Text.Encoding.UTF8.GetString(Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_Name).Trim('\0');
                                if (playerName == player1Name)
                                {
                                    // Both the like flag and the stamp are set here, before the
                                    // request is sent, so a second click is rejected even if the
                                    // server never answers.
                                    refInfo = Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role;
                                    hasSendGoolJob[0] = true;
                                    GoodJob_Stamp0.SetActive(true);
                                    AlreadyLeaveTeam[0] = false;
                                }
                            }
                        }
                    }
                }
                else  //좋은 점수를 이미 보냈을 경우 !
                {
                    // 이미 보냈음
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PartyLike"), Color.red);
                    return;
                }
            }
            // Checked only for Goodjob clicks, so a flag left true by an earlier Goodjob click does
            // not block Goodjob_2 clicks.
            if (selectObj.name == "Goodjob" && AlreadyLeaveTeam[0] == true)
            {
                // 이미 팀을 탈퇴
                Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PartyLeave"), Color.red);
                return;
            }
            if (selectObj.name == "Goodjob_2")
            {
                if (!hasSendGoolJob[1])
                {
                    // Same lookup as for the first slot, matched against player2Name and recorded
                    // in slot 1 of each flag array.
                    AlreadyLeaveTeam[1] = true;
                    if (Singleton<sdTeamMgr>.Instance.teamerInfo != null)
                    {
                        for (int i = 0; i < Singleton<sdTeamMgr>.Instance.teamerInfo.Length; i++)
                        {
                            if (Singleton<sdTeamMgr>.Instance.teamerInfo[i] != null)
                            {
                                string playerName = System.Text.Encoding.UTF8.GetString(Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_Name).Trim('\0');
                                if (playerName == player2Name)
                                {
                                    refInfo = Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role;
                                    hasSendGoolJob[1] = true;
                                    GoodJob_Stamp1.SetActive(true);
                                    AlreadyLeaveTeam[1] = false;
                                }
                            }
                        }
                    }
                }
                else  //좋은 점수를 이미 보냈을 경우 !
                {
                    // 이미 보냈음
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PartyLike"), Color.red);
                    return;
                }
            }
            // Unlike the Goodjob check above, this one is not limited to a clicked name, so a true
            // flag left by an earlier Goodjob_2 click also stops later Goodjob clicks here.
            if (AlreadyLeaveTeam[1] == true)
            {
                // 이미 팀을 탈퇴
                Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PartyLeave"), Color.red);
                return;
            }

            // refInfo is the role found by the name match above; its DBID is the only field the
            // like request carries.
            ulong targetID = refInfo.m_BaseInfo.m_DBID;

            CliProto.CS_TEAM_LIKE_REQ refReq = new CliProto.CS_TEAM_LIKE_REQ();
            refReq.m_TargetID = targetID;
            SDNetGlobal.SendMessage(refReq);
        }// Async_PVE 
        else if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.Async_PVE)
        {
            // Goodjob_3 is the assist like button, and nothing happens unless an assistant actor
            // exists.
            if (selectObj.name == "Goodjob_3")
            {
                if (!hasSendGoolJob[2])
                {
                    if (eyeAsyncPveMgr.Instance.m_Assistant != null)
                    {
                        sdPlayerProperty Assist_Info = eyeAsyncPveMgr.Instance.BaseProperty_Accesor;
                        
                        //이미 보냈으므로,,
                        hasSendGoolJob[2] = true;
                        // Turning on Show_stamp_GJ marks the assist as liked, and SendDefaultGood
                        // checks that stamp to avoid sending a second, default result when the
                        // timer runs out.
                        GoodJob_Stamp1.SetActive(true);
                        if (null != m_AssistUI)
                        {
                            Transform showStump = m_AssistUI.transform.FindChild("Show_stamp_GJ");
                            if (null != showStump)
                                showStump.gameObject.SetActive(true);
                        }

                        ulong targetId = Assist_Info.DBID;

                        CliProto.CS_ASSIST_LIKE_REQ refReq = new CliProto.CS_ASSIST_LIKE_REQ();
                        refReq.m_FriendID = targetId;
                        refReq.m_SceneID = sdTeamMgr.Instance.CurSenceId;
                        // m_Result 1 sends a positive rating, and SendDefaultGood sends 0 for a
                        // player who did not click.
                        refReq.m_Result = 1; // 좋은 점수 
                        SDNetGlobal.SendMessage(refReq);
                    }                
                }
                else  //좋은 점수를 이미 보냈을 경우 !
                {
                    // 이미 보냈음
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PartyLike"), Color.red);
                    return;
                }
            }
        }
    }


    #region ShowWnd
    /// <summary>
    /// Records the result type, hides the fight UI and picks panels. In PVE it first reports the
    /// result to the server and stuns every non-null retainer of the main character. All four
    /// teammate buttons are hidden before the switch, so only the Win case turns any back on. It
    /// also runs a pending level-up display once and clears its flag.
    /// </summary>
    public void ShowWnd(TeamResultType type)
    {
        nowType = type;
        sdUICharacter.Instance.HideFightUi();
        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE)
        {
            sdTeamMsg.Send_TeamResult();
            //retainer 무솥리기
            List<sdGameActor> listRetainer = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer;
            for (int i = 0; i < listRetainer.Count; i++)
            {
                sdGameActor actor = listRetainer[i];
                if (actor == null)
                    continue;

                actor.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STUN);
            }
        }
        Goodjobicon[0].SetActive(false);
        Req_friendicon[0].SetActive(false);
        Goodjobicon[1].SetActive(false);
        Req_friendicon[1].SetActive(false);

        switch (type)
        {
		// Self death shows only the dead panel; the win panel's children are left untouched.
		case TeamResultType.SelfDead:
			winPanel.SetActive(false);
			m_Dead_panel.SetActive(true);
                break;
		case TeamResultType.Win:
			m_Dead_panel.SetActive(false);
			winPanel.SetActive(true);
            win.SetActive(true);
			m_Team_dead_ui.SetActive(false);

            // PVE uses the self_pve layout with pets, rewards and first-clear items, and any other
            // level type uses the plain self layout that InitAsyncPveResult fills.
            if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE)
            {
                self.SetActive(false);
                self_pve.SetActive(true);
            }
            else
            {
                self.SetActive(true);
                self_pve.SetActive(false);
            }

            // 인원수별 UI 출력 처리
            for (int i = 0; i < Singleton<sdTeamMgr>.Instance.CurTeamNum - 1; ++i)
            {
                Goodjobicon[i].SetActive(true);
                Req_friendicon[i].SetActive(true);
            }
                break;
			// Team wipe reuses winPanel but hides the victory art and every player and assist
			// portrait, leaving only the team-dead banner.
			case TeamResultType.TeamDead:
				m_Dead_panel.SetActive(false);
				winPanel.SetActive(true);
                win.SetActive(false);
				m_Team_dead_ui.SetActive(true);

                self.gameObject.SetActive(false);
                self_pve.gameObject.SetActive(false);
                player1.gameObject.SetActive(false);
                player2.gameObject.SetActive(false);
                m_AssistUI.SetActive(false);
                break;
        }
        // Passes this window's GameObject to sdUICharacter's ClearNumWnd after the panels are set.
        sdUICharacter.Instance.ClearNumWnd(this.gameObject);
        // A level-up that happened during the fight is shown once here, and the flag is cleared
        // first so a later ShowWnd does not repeat it.
        if ( sdUICharacter.Instance.hasLvUp )
        {
            Debug.Log("Level up in pve");
            sdUICharacter.Instance.hasLvUp = false;
            sdUICharacter.Instance.LevelUp(0, true);
        }
    }
    #endregion

    /// <summary>
    /// The null check comes first, so a window without a damage panel skips the GetComponent call.
    /// </summary>
    public void ShowDmCount()
    {
        if ( dmCount != null && dmCount.GetComponent<sdDmgCountPanel>().setDamageCountPanel() )
        {
            dmCount.SetActive(true);
        }
    }

    /// <summary>
    /// Meant to run once the server result is stored: in PVE it needs sdTeamMgr.itemInfo, and in
    /// Async_PVE it needs eyeAsyncPveMgr.Result. If that message is still null, nothing is drawn.
    /// Any other level type does nothing.
    /// </summary>
    public void Init()
    {
        if ( sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE )
        {
            // 아이템 정보 보여주기
            CliProto.SC_TEAM_ENDGAME_DROP_NTF noMsg = Singleton<sdTeamMgr>.Instance.itemInfo;
            if (noMsg == null)
            {
                return;
            }
            InitPveResult(noMsg);
        }
        else if ( sdGameLevel.instance.levelType == sdGameLevel.LevelType.Async_PVE )
        {
            // 아이템 정보 보여주기
            CliProto.SC_ASSIST_RESULT_ACK noMsg = Singleton<eyeAsyncPveMgr>.Instance.Result;
            if (noMsg == null)
            {
                return;
            }
            InitAsyncPveResult();
        }
    }
    
    /// <summary>
    /// Fills the PVE win layout: teammate portraits and friend-button tint, dropped items centred
    /// under the panel, first-clear rewards, then the main character's battle pets with experience
    /// gained, and finally shifts the player and pet rows so they sit centred together.
    /// </summary>
    private void InitPveResult(CliProto.SC_TEAM_ENDGAME_DROP_NTF refMsg)
    {
        int exp = 0;
        sdjiesuanIcon jiesuanIcon = self_pve.transform.GetChild(0).GetComponent<sdjiesuanIcon>();
		if(score != null)
		{
			score.transform.localPosition = new Vector3(0,50,0);
		}
		if(bgBlack != null)
		{
			bgBlack.height = 700;
			bgBlack.transform.localPosition = new Vector3(0,350,0);
		}

        // Names are reset before the loop so a smaller team than last time cannot leave a stale
        // second name for the buttons to target.
        player1Name = string.Empty;
        player2Name = string.Empty;
        bool isPlayer1 = true;

        //TeamUi 출력
        for (int k = 0; k < Singleton<sdTeamMgr>.Instance.CurTeamNum; k++)
        {
            HeaderProto.SRoleRsServerInfo teameInfo = Singleton<sdTeamMgr>.Instance.teamerInfo[k].m_Role;
            string teamName = System.Text.Encoding.UTF8.GetString(Singleton<sdTeamMgr>.Instance.teamerInfo[k].m_Role.m_BaseInfo.m_Name).Trim('\0');
            //자기가 아니면
            if (teamName != Singleton<sdGlobalDatabase>.Instance.mainChar.Name)
            {
                if (isPlayer1)
                {
                    player1Name = teamName;
                    player1.gameObject.SetActive(true);
					player1.transform.GetChild(0).GetComponent<sdRoleIcon>().SetInfo((int)teameInfo.m_BaseInfo.m_BaseJob, teameInfo.m_BaseInfo.m_MilitaryLevel, teamName);
                    isPlayer1 = false;
                    if (IsFriend(player1Name))
                    {
                        Req_friendicon[0].GetComponent<UISprite>().color = Color.gray;
                    }
                    else
                    {
                        Req_friendicon[0].GetComponent<UISprite>().color = Color.white;
                    }
                }
                else
                {
                    player2Name = teamName;
                    player2.gameObject.SetActive(true);
					player2.transform.GetChild(0).GetComponent<sdRoleIcon>().SetInfo((int)teameInfo.m_BaseInfo.m_BaseJob, teameInfo.m_BaseInfo.m_MilitaryLevel, teamName);
                    if (IsFriend(player2Name))
                    {
                        Req_friendicon[1].GetComponent<UISprite>().color = Color.gray;
                    }
                    else
                    {
                        Req_friendicon[1].GetComponent<UISprite>().color = Color.white;
                    }
                }
            }
        }

        float iconwidth = 0f;
        Transform parentItem = null;
        parentItem = self_pve.transform.FindChild("Items");
        // 아이템 테이블 초기화
        for (int i = 0; i < parentItem.childCount; i++)
        {
            sdItemIcon item = parentItem.GetChild(i).GetComponent<sdItemIcon>();
            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }

        // 경험치 정보 표시
        if (jiesuanIcon != null)
        {
            jiesuanIcon.SetRole(refMsg.m_Exp, 0);
		}

        // 아이템 정보 표시
        int count = 0;
        // Drop i goes into child i of "Items", so the panel needs at least m_Count children.
        // iconwidth keeps the width of the last icon that has a UISprite.
        for (int i = 0; i < refMsg.m_Count; ++i)
        {
            if (refMsg.m_DropInfo != null)
            {
                sdItemIcon item = parentItem.GetChild(i).GetComponent<sdItemIcon>();
                if (item == null)
                {
                    continue;
                }
                item.gameObject.SetActive(false);
                item.SetInfo(refMsg.m_DropInfo[i].m_TemplateID, refMsg.m_DropInfo[i].m_Count);

                item.gameObject.SetActive(true);
                UISprite tmp_sprite = item.gameObject.GetComponent<UISprite>();
                if (tmp_sprite != null)
                {
                    iconwidth = tmp_sprite.width;
                }
                count += 1;
                Debug.Log("id : " + refMsg.m_DropInfo[i].m_TemplateID + "     /  count : " + refMsg.m_DropInfo[i].m_Count);

            }
        }
        exp = refMsg.m_Exp;
        Vector3 pos2 = parentItem.localPosition;
        // Shifts the row left by half the span between the first and last icon centres. For
        // example, 3 items of width 80 give 80 * 2 = 160, so the row's x becomes -80. With no
        // drops the row goes back to x 0.
        float tmp2 = count >= 1 ? iconwidth * (count - 1) : 0;
        parentItem.localPosition = new Vector3(-tmp2 * 0.5f, pos2.y, 0f);

        // 첫 레이드 아이템 표시
        if (sdTeamMgr.Instance.firstMeetRewardInfo.Count > 0)
		{
            Transform firstMeetItems = self_pve.transform.FindChild("FirstMeetItems");
            firstMeetItems.gameObject.SetActive( true );

            foreach (Transform child in firstMeetItems)
            {
                child.gameObject.SetActive(false);
            }
			for(int i = 0; i < sdTeamMgr.Instance.firstMeetRewardInfo.Count; ++i)
			{
                ShowFirstMeetReward(i, (UInt64)sdTeamMgr.Instance.firstMeetRewardInfo[i].m_ItemID,
                                            sdTeamMgr.Instance.firstMeetRewardInfo[i].m_ItemCount,
                                            sdTeamMgr.Instance.firstMeetRewardInfo[i].m_CurCount,
                                            sdTeamMgr.Instance.firstMeetRewardInfo[i].m_MaxCount);
            }
        }
        else
        {
            Transform firstMeetItems = self_pve.transform.FindChild("FirstMeetItems");
            firstMeetItems.gameObject.SetActive( false );
        }
        sdTeamMgr.Instance.firstMeetRewardInfo.Clear();

        // 펫 정보 보여주기
        float iconWidth = 0f;
        float iconWidth2 = 0f;
        HeaderProto.SRoleRsServerInfo myInfo = null;
        // Finds this player's own role in the team list by DBID; its battle pets provide the pet
        // icons below.
        for (int k = 0; k < Singleton<sdTeamMgr>.Instance.CurTeamNum; k++)
        {
            HeaderProto.SRoleRsServerInfo teameInfo = Singleton<sdTeamMgr>.Instance.teamerInfo[k].m_Role;
            if (Singleton<sdTeamMgr>.Instance.teamerInfo[k].m_Role.m_BaseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
            {
                myInfo = Singleton<sdTeamMgr>.Instance.teamerInfo[k].m_Role;
                break;
            }
        }
        if (myInfo != null)
        {
            Transform parentPet = null;
            parentPet = self_pve.transform.FindChild("Pets");
            int petCount = 0;
            if (parentPet != null)
            {
                HeaderProto.SDBPET[] saPetInfo = myInfo.m_BattlePets.m_Pets;
                // Walks the six battle-pet slots. petCount grows only for pets that are shown, so
                // visible icons fill child slots 0, 1, 2 and so on in order without gaps. The loop
                // after this one hides the children that are left over.
                for (int i = 0; i < 6; ++i)
                {
                    HeaderProto.SDBPET refPetInfo = saPetInfo[i];
                    if (refPetInfo == null)
                    {
                        continue;
                    }
                    UInt64 uPetID = refPetInfo.m_UID;
                    sdPetProperty refProp = Singleton<sdNewPetMgr>.Instance.GetPetInfo(uPetID);

                    GameObject petIcon = parentPet.GetChild(petCount).gameObject;
                    if (uPetID != 0)
                    {
                        sdjiesuanIcon petJiesuan = petIcon.GetComponent<sdjiesuanIcon>();
                        if (petJiesuan == null)
                        {
                            continue;
                        }
                        petCount++;
                        if (petCount == 1)
                        {
                            iconWidth = petJiesuan.background.width;
                        }
                        petIcon.SetActive(true);
                        petJiesuan.SetPet(uPetID, exp, 0);
                        petJiesuan.SetLevel(refPetInfo.m_LV, (int)refPetInfo.m_EXP);
                        
                        // Breakthrough count is capped at 5 before looking up the level cap. A pet
                        // already at that cap shows a full experience bar, and otherwise
                        // ChangeLevel applies the run's exp and reports whether a level-up badge
                        // is needed.
                        int cur_tupo_count = refProp.Tupo;
                        if (cur_tupo_count > 5)
                            cur_tupo_count = 5;
                        int nMaxLv = sdNewPetMgr.Instance.Get_max_level(refProp.TemplateID, cur_tupo_count);
                        int nCurLv = refProp.Level;
                        if (nCurLv >= nMaxLv)
                        {
                            petJiesuan.SetMaxExp();
                        }
                        else
                        {
                            bool hasLvUp = false;
                            petJiesuan.ChangeLevel(exp, ref hasLvUp);
                            petJiesuan.lvUp.SetActive( hasLvUp );
                        }
                    }
                }
                for (int i = petCount; i < 6; ++i)
                {
                    GameObject petIcon = parentPet.GetChild(i).gameObject;
                    petIcon.SetActive(false);
                }
            }

            Transform myInfoTransform = self_pve.transform.FindChild("player");
            float myInfoPosY = myInfoTransform.localPosition.y;
            float petInfoPosY = parentPet.transform.localPosition.y;
            if ( myInfoTransform != null )
            {
                sdjiesuanIcon myInfoJiesuan = myInfoTransform.gameObject.GetComponent<sdjiesuanIcon>();
                if ( myInfoJiesuan != null )
                {
                    iconWidth2 = myInfoJiesuan.background.width;
                }
            }
            // Centres the combined row of player icon and pets. For example, petCount 2, pet width
            // 60 and player width 100 give (120 + 100) - 50 - 30 = 140, halved to 70, so both rows
            // move to x = -70. With no pets the width stays 0 and the offset is (100 - 50) / 2 =
            // 25.
            float temp = ((petCount * iconWidth) + iconWidth2) - iconWidth2*0.5f - iconWidth*0.5f;
            temp *= 0.5f;
            myInfoTransform.localPosition = new Vector3(-temp, myInfoPosY, 0f);
            parentPet.localPosition       = new Vector3(-temp, petInfoPosY, 0f);

            Transform firstMeetItems = self_pve.transform.FindChild("FirstMeetItems");
            // First-clear items are placed 90 units left of the player icon's new position.
            firstMeetItems.localPosition = new Vector3( (myInfoTransform.localPosition.x - 90f ), firstMeetItems.localPosition.y, firstMeetItems.localPosition.z );
        }
    }

    /// <summary>
    /// Shows one first-clear reward in the child named "item" plus its index, so index 0 uses
    /// "item0". The shared label and guide reflect the progress counts of the last reward
    /// processed. The guide is shown while the current count is below the maximum, for example 2 of
    /// 3.
    /// </summary>
    void ShowFirstMeetReward(int _index, UInt64 _itemID, int _itemCount, int _curCount, int _maxCount)
    {
        Transform item = self_pve.transform.FindChild("FirstMeetItems/item" + _index.ToString());
        if (item == null)
            return;
        sdItemIcon icon = item.GetComponent<sdItemIcon>();
        icon.SetInfo(_itemID, _itemCount);
        icon.gameObject.SetActive(true);

        UILabel text = self_pve.transform.FindChild("FirstMeetItems").GetComponent<UILabel>();
        text.text = string.Format(EyeLocale.GetLocalText("6556"), _curCount, _maxCount);

        Transform firstMeetGuide = this.transform.FindChild("last/Sprite (bg-js2)/FirstMeetGuide");
        if (firstMeetGuide != null)
        {
            if (_curCount < _maxCount)
            {
                firstMeetGuide.gameObject.SetActive(true);
            }
            else
            {
                firstMeetGuide.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills the async (assist) result: the main character's portrait, the reward icons in the self
    /// panel, and then the assist player's card with level, job name, job icon, score and up to two
    /// pet portraits. With no assist property the assist card stays hidden.
    /// </summary>
    private void InitAsyncPveResult()
    {
        GameObject usePanel = null;
        
		// 임시로.........
		if(score != null)
		{
			score.transform.localPosition = new Vector3(0,50,0);
		}
		if(bgBlack != null)
		{
			bgBlack.height = 580;
			bgBlack.transform.localPosition = new Vector3(0,290,0);
		}
		// The main character's own portrait is filled from the local database rather than from the
		// result message.
		self.transform.GetChild(0).GetComponent<sdRoleIcon>().SetInfo((int)sdGlobalDatabase.Instance.mainChar.BaseJob, sdGlobalDatabase.Instance.mainChar.MilitaryLevel, sdGlobalDatabase.Instance.mainChar.GetProperty().Name);

        //DropInfo 출력
        CliProto.SC_ASSIST_RESULT_ACK noMsg = Singleton<eyeAsyncPveMgr>.Instance.Result;
        usePanel = self;

        // Every item icon under self is hidden first; the loop below then reuses them in child
        // order.
        sdItemIcon[] tmp = usePanel.transform.GetComponentsInChildren<sdItemIcon>();
        for (int j = 0; j < tmp.Length; j++)
            tmp[j].gameObject.SetActive(false);


        int exp = noMsg.m_Exp;
        int dropCount = 0;
        for (int i = 0; i < tmp.Length; i++)
        {
            if (tmp[i] != null)
            {
                // The first non-null icon shows the experience reward, and exp is then zeroed so
                // that every later icon takes the next drop entry. A null drop entry still uses up
                // an index and leaves its icon hidden.
                if (exp > 0)
                {
                    tmp[i].SetInfo(300, noMsg.m_Exp);
                    tmp[i].gameObject.SetActive(true);
                    tmp[i].transform.localPosition = new Vector3(0f, 5000f, 0f);
                    exp = 0;
                }
                else
                {
                    CliProto.SDropInfo info = null;
                    info = noMsg.m_DropInfo[dropCount++];
                    if (info == null)
                        continue;
                    tmp[i].SetInfo(info.m_TemplateID, info.m_Count);
                    tmp[i].gameObject.SetActive(true);
                    tmp[i].transform.localPosition = new Vector3(0f, 5000f, 0f);
                    Debug.Log("id : " + info.m_TemplateID + "     /  count : " + info.m_Count);
                }
            }
        }

        // Assistent Info
        sdPlayerProperty Assist_Info = eyeAsyncPveMgr.Instance.BaseProperty_Accesor;
        // No assist data means there is no card to fill, so the method stops here after hiding it.
        if ( Assist_Info == null )
        {
            m_AssistUI.SetActive(false);
            return;
        }

        m_AssistUI.SetActive(true);
        // The like stamp starts hidden. Give_Item turns it on, and SendDefaultGood checks it when
        // the timer ends.
        Transform showStump = m_AssistUI.transform.FindChild("Show_stamp_GJ");
        if (null != showStump)
            showStump.gameObject.SetActive(false);

        sdRoleIcon roleIcon = m_AssistUI.GetComponent<sdRoleIcon>();

        roleIcon.SetInfo((int)Assist_Info.BaseJob, Assist_Info.MilitaryLevel, Assist_Info.Name);

        UILabel lvText = m_AssistUI.transform.FindChild("level").GetComponent<UILabel>();
        lvText.text = "Lv." + Assist_Info.Level.ToString();
        UILabel jobText = m_AssistUI.transform.FindChild("jobtext").GetComponent<UILabel>();
        // Only the four listed jobs get a caption, so any other job value leaves the label's
        // previous text.
        switch ((EJob)Assist_Info.Job)
        {
            case EJob.WARRIOR:
                jobText.text = sdConfDataMgr.Instance().GetShowStr("Warrior");
                break;
            case EJob.ENCHANTER:
                jobText.text = sdConfDataMgr.Instance().GetShowStr("Wizard");
                break;
            case EJob.ROGUE:
                jobText.text = sdConfDataMgr.Instance().GetShowStr("Rogue");
                break;
            case EJob.CLERIC:
                jobText.text = sdConfDataMgr.Instance().GetShowStr("Magic");
                break;
        }

        UISprite jobImg = m_AssistUI.transform.FindChild("job").GetComponent<UISprite>();
        sdConfDataMgr.Instance().LoadJobAtlas(Assist_Info.Job, jobImg);

        UILabel attack = m_AssistUI.transform.FindChild("attack").GetComponent<UILabel>();
        attack.text = sdConfDataMgr.Instance().GetShowStr("Score") + Assist_Info.TotalAttack.ToString();
        
        sdUIPetHead petHead1 = m_AssistUI.transform.FindChild("pet_info/PetPortrait1").GetComponent<sdUIPetHead>();
        sdUIPetHead petHead2 = m_AssistUI.transform.FindChild("pet_info/PetPortrait2").GetComponent<sdUIPetHead>();
        HeaderProto.SSimplePetInfo[] PetInfo                    = eyeAsyncPveMgr.Instance.PetSimpleInfo;
        System.Collections.IEnumerator PetInfo_enumerator       = PetInfo.GetEnumerator();
        List<sdGameActor> PetActor                              = eyeAsyncPveMgr.Instance.m_Assistant.Retainer;
        List<sdGameActor>.Enumerator Pet_enumerator             = PetActor.GetEnumerator();
        // Two portraits are filled by walking the simple pet info and the assistant's retainers in
        // step. A slot is filled only when both have a next entry, and otherwise it is cleared.
        // For example, one pet info and two retainers fill slot 0 and clear slot 1.
        for (int i = 0; i < 2; i++)
        {
            if ((PetInfo_enumerator.MoveNext() && Pet_enumerator.MoveNext()) )
            {
                if (i == 0)
                {
                    petHead1.UnSync_TeamFight_PetSetting((HeaderProto.SSimplePetInfo)PetInfo_enumerator.Current);
                    petHead1.PetInfo        = Pet_enumerator.Current as sdGameMonster; 
                }
                else if (i == 1)
                {
                    petHead2.UnSync_TeamFight_PetSetting((HeaderProto.SSimplePetInfo)PetInfo_enumerator.Current);
                    petHead2.PetInfo        = Pet_enumerator.Current as sdGameMonster;
                }
            }
            else
            {
                if (i == 0)
                {
                    petHead1.UnSync_TeamFight_PetSetting(null);
                    petHead1.PetInfo        = null;
                }
                else if (i == 1)
                {
                    petHead2.UnSync_TeamFight_PetSetting(null);
                    petHead2.PetInfo        = null;
                }
            }
        }
    }

    #region GetDrop : 몬스터를 잡았을 때 얻는 아이템(전리품) 뽑기
    /// <summary>
    /// Merges every monster's drops into itemList, keyed by template ID and summing counts. For
    /// example, drops (5, 2) and (5, 3) become {5: 5}. The list is cleared first, so results never
    /// mix with earlier calls.
    /// </summary>
    private void GetDrop( CliProto.TEAM_ROLE_MONSTER info, ref Dictionary<int, int> itemList )
    {
        itemList.Clear();

        for (int i = 0; i < info.m_Monsters.m_Count; ++i)
        {
            CliProto.SMonsterInfo monInfo = info.m_Monsters.m_List[i];

            int count = monInfo.m_Drop.m_Count;
            for (int j = 0; j < count; ++j)
            {
                CliProto.SDropInfo dropInfo = monInfo.m_Drop.m_List[j];

                // 아이템을 인벤토리에 추가
                if (itemList.ContainsKey((int)dropInfo.m_TemplateID))
                {
                    itemList[(int)dropInfo.m_TemplateID] += (int)dropInfo.m_Count;
                }
                else
                {
                    itemList[(int)dropInfo.m_TemplateID] = (int)dropInfo.m_Count;
                }
            }
        }
    }

    /// <summary>
    /// Same merge for a plain monster array, except null monster entries are skipped.
    /// </summary>
    private void GetDrop(CliProto.SMonsterInfo[] info, ref Dictionary<int, int> itemList)
    {
        itemList.Clear();

        for (int i = 0; i < info.Length; ++i)
        {
            CliProto.SMonsterInfo monInfo = info[i];
            if (monInfo == null)
                continue;
            int count = monInfo.m_Drop.m_Count;
            for (int j = 0; j < count; ++j)
            {
                CliProto.SDropInfo dropInfo = monInfo.m_Drop.m_List[j];

                // 아이템을 인벤토리에 추가
                if (itemList.ContainsKey((int)dropInfo.m_TemplateID))
                {
                    itemList[(int)dropInfo.m_TemplateID] += (int)dropInfo.m_Count;
                }
                else
                {
                    itemList[(int)dropInfo.m_TemplateID] = (int)dropInfo.m_Count;
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// Leaves the current team through sdTeamMgr and hides the fight UI.
    /// </summary>
    public void OnLevel()
    {
		Singleton<sdTeamMgr>.Instance.Leave();
		Singleton<sdUICharacter>.Instance.HideFightUi();
    }

    /// <summary>
    /// If the game was paused with a time scale of 0, closing the window resumes it. Any other
    /// scale is left as it is.
    /// </summary>
    private void OnDisable()
    {
        if (Time.timeScale == 0.0f)
        {
            Time.timeScale = 1.0f;
        }
    }

    #region Update
    // Update is called once per frame
    void Update()
    {
        // The countdown runs only while the win panel is up, so the dead panel waits for the
        // player.
        if (winPanel.activeSelf == false)
        {
            return;
        }

        // Unscaled delta keeps the countdown running while Time.timeScale is 0.
        m_last_time_to_back_town += Time.unscaledDeltaTime;

        // Whole seconds left, cut off toward zero. After 3.4 seconds, 10 - 3.4 = 6.6 is shown as
        // 6.
        int nShowTime = (int)(m_MAX_last_time_to_back_town - m_last_time_to_back_town);
        m_lb_lastTime.text = string.Format(EyeLocale.GetLocalText("LeaveTeamResult1"), nShowTime);

        if (m_last_time_to_back_town >= m_MAX_last_time_to_back_town)
        {
            // OnBack deactivates this object and resets the timer, so this block runs once.
            // SendDefaultGood runs after it and still works, because OnBack does not hide the
            // assist stamp it reads.
            this.OnBack();
            
            this.SendDefaultGood();
            this.InitializeActor();
        }
    }
    #endregion

    /// <summary>
    /// Closes the result window and sends the player onward. It hides resurrection UI, clears like
    /// flags and stamps, deactivates the window, then locks the main character with limit-skill,
    /// stay and stun states. In PVE it ends the dungeon flag and either leaves the team or opens
    /// the party lobby. In Async_PVE it jumps to the world map and records the unsynced
    /// party-dungeon fail type.
    /// </summary>
    public void OnBack()
    {
        sdMainChar refChar = sdGlobalDatabase.Instance.mainChar;
        refChar.Show_resurrection_collider( false );
        refChar.Show_resurrection_gauge( false );

        sdUICharacter.Instance.MsgClickCancel();
        hasSendGoolJob[0] = false;
        hasSendGoolJob[1] = false;
        hasSendGoolJob[2] = false;

        GoodJob_Stamp0.SetActive( false );
        GoodJob_Stamp1.SetActive( false );
        Fri_Req_Stamp0.SetActive( false );
        Fri_Req_Stamp1.SetActive( false );
        
        sdUICharacter.Instance.HideTip(true);
        // Deactivating the window stops Update, so the countdown cannot call this method again
        // until the window is shown anew.
        gameObject.SetActive(false);

        refChar.AddDebuffState( HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL );
        refChar.AddDebuffState( HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STAY );
        refChar.AddDebuffState( HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STUN );

        // 타임 오바 출력을 위한 시간 초기화
        m_last_time_to_back_town = 0.0f;

        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE)
        {
            Singleton<sdTeamMgr>.Instance.m_Is_playing_dungeon = false;

            // A run entered through the warp portal leaves the team right away. Otherwise a
            // special level leaves only when its special party dungeon is closed, and in every
            // other case the lobby window opens.
            if (WarpPortalPanel.Instance.bThrough)
            {
                // 워프포탈에 의해 진입되었을 경우, 바로 돌아감.
                sdTeamMsg.notifyLeaveTeam(Singleton<sdTeamMgr>.Instance.CurTeamId);
            }
            else
            {
                bool isSpecialLevel = Singleton<eyeLevelMgr>.Instance.IsSpecialLevel(Singleton<sdTeamMgr>.Instance.CurLevelId);
                if (isSpecialLevel)
                {
                    bool isSpecialPartyDungeonOpen = Singleton<eyeLevelMgr>.Instance.IsSpecialPartyDungeonOpen(Singleton<sdTeamMgr>.Instance.CurLevelId);
                    if (isSpecialPartyDungeonOpen)
                    {
                        // 이벤트 기간 한정 특별한 광장으로 안내.
                        sdUICharacter.Instance.Show_SyncPartyLobby_Wnd();
                    }
                    else
                    {
                        sdTeamMsg.notifyLeaveTeam(Singleton<sdTeamMgr>.Instance.CurTeamId);
                    }
                }
                else
                {
                    // 일단 방 확인 창을 띄워준다. 그 창에서 파티 탈퇴 처리를 하도록 함.
                    // 물론, 돌아가기나 룸 이동 버튼을 선택하면 파티 탈퇴가 됨.
                    // 방에서 아예 나가는 경우는 파티 나가기를 수행.
                    sdUICharacter.Instance.Show_SyncPartyLobby_Wnd();
                }
            }      
        }
        else if ( sdGameLevel.instance.levelType == sdGameLevel.LevelType.Async_PVE )
        {
            sdUICharacter.JumpToWorldMap();
            sdUICharacter.Instance.failType = FailChooseType.PARTY_DUNGEON_UNSYNC;
        }
    }

    public void SetResult()
    {
    }

    /// <summary>
    /// When the timer runs out in Async_PVE and the player has not liked the assist (stamp still
    /// hidden) while an assistant exists, it sends the assist rating with result 0 so the server
    /// still gets a rating.
    /// </summary>
    private void SendDefaultGood()
    {
        if (null == this.m_AssistUI) { return; }
        Transform showStump = this.m_AssistUI.transform.FindChild("Show_stamp_GJ");
        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.Async_PVE
            && null != showStump
            && !showStump.gameObject.activeSelf
            && null != Singleton<eyeAsyncPveMgr>.Instance.m_Assistant
            )
        {
            sdPlayerProperty Assist_Info = eyeAsyncPveMgr.Instance.BaseProperty_Accesor;

            ulong targetId = Assist_Info.DBID;

            CliProto.CS_ASSIST_LIKE_REQ refReq = new CliProto.CS_ASSIST_LIKE_REQ();
            refReq.m_FriendID = targetId;
            refReq.m_SceneID = sdTeamMgr.Instance.CurSenceId;
            refReq.m_Result = 0; // 기본 점수, 좋폼 표시 제거.
            SDNetGlobal.SendMessage(refReq);
        }
    }

    /// <summary>
    /// Linear scan of the friend table comparing each friend's name with strName; it returns false
    /// for an empty table or no match.
    /// </summary>
    private bool IsFriend(string strName)
    {
        Hashtable tableFriends = Singleton<sdFriendMgr>.Instance.GetFriends();

        System.Collections.IDictionaryEnumerator enumerator = tableFriends.GetEnumerator();
        for (int i = 0; i < tableFriends.Count; ++i)
        {
            if (enumerator.MoveNext())
            {
                sdFriend refFriend = (sdFriend)enumerator.Value;
                if ( refFriend.name == strName)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Freezes the scene after the timer ends. Monsters stop attacking, the other PVP character
    /// gets stay and limit-skill states, and both characters' pets stop. If the spawn point, main
    /// character and other character all exist, everyone and their retainers are moved to the spawn
    /// position.
    /// </summary>
    private void InitializeActor()
    {
        // 몬스터 죽은동안 공격하지 못하도록 막아 놓는다.
        sdActGameMsg.MonsterStopAttack();

        sdOtherPVPChar characterOther = sdGameLevel.instance.GetOtherCharRoot().GetComponentInChildren<sdOtherPVPChar>();
        if (characterOther != null)
        {
            characterOther.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STAY);
            characterOther.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL);
            characterOther.Stop_action_all_pet();
        }

        Singleton<sdGlobalDatabase>.Instance.mainChar.Stop_action_all_pet();

        // Repositioning is skipped entirely when any of the three is missing, so a scene without
        // another PVP character keeps everyone where they stood.
        if (null != sdGameLevel.instance.birthObject && null != sdGlobalDatabase.Instance.mainChar && null != characterOther)
        {
            Vector3 startPos = sdGameLevel.instance.birthObject.transform.position;

            sdGlobalDatabase.Instance.mainChar.transform.position = startPos;
            if (sdGlobalDatabase.Instance.mainChar.Retainer != null)
            {
                for (int i = 0; i < sdGlobalDatabase.Instance.mainChar.Retainer.Count; i++)
                {
                    sdGlobalDatabase.Instance.mainChar.Retainer[i].transform.position = startPos;
                }
            }

            characterOther.transform.position = startPos;
            if (characterOther.Retainer != null)
            {
                for (int i = 0; i < characterOther.Retainer.Count; i++)
                {
                    characterOther.Retainer[i].transform.position = startPos;
                }
            }
        }
        
    }

	#endregion
}
