/*
 * Keeps party-dungeon team state in a singleton: the team and scene ids, the per-member role data
 * from the server, load status of the other members and their lead pets, pending invites, party
 * listings, assist friends and first-meet events. SetTeamerInfo fills the roster and a
 * load-tracking dictionary, SetOtherTeamerLoaded marks entries and adds loaded player actors to
 * m_List_teamers_actor, and IsOtherTeamLoadeComplete reports when every entry is loaded.
 * Initialize_when_party_dungeon_start reads revive limits for CurSenceId;
 * Update_helping_resurrection then uses the actor list to send enter and leave notices as the
 * local character nears or leaves dead teammates. sdTeamInvitePanel registers itself on Awake so
 * RemoveInvite can redraw it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using static CliProto;
using static HeaderProto;

/// <summary>
/// Shows the invites held by sdTeamMgr, one row each, cloning rows from a template and reusing them
/// across calls.
/// </summary>
public class sdTeamInvitePanel : MonoBehaviour
{
	/// <summary>
	/// Template row; each clone copies its parent, scale and local position, offset downward by row
	/// index.
	/// </summary>
	public GameObject copyItem;
	/// <summary>
	/// Rows created so far. It only grows; rows beyond the current invite count are hidden rather
	/// than destroyed.
	/// </summary>
	private List<sdInviteIcon> copyList = new List<sdInviteIcon>();

	void	Awake( )
	{
		// Registration lets sdTeamMgr.RemoveInvite refresh this panel after an invite is dropped.
		sdTeamMgr.Instance.invitePanel = this;
	}
	
	public void ShowWnd()
	{
		List<TeamInvite> list = sdTeamMgr.Instance.GetAllInvite();
		int count = list.Count;
		
		int i;
		// When i reaches copyList.Count no row exists yet, so one is cloned; otherwise the
		// existing row is rebound to the invite at the same index.
		for(i=0; i<count; i++)
		{
			if(i == copyList.Count)
			{
				GameObject go = Instantiate(copyItem) as GameObject;

				go.transform.parent = copyItem.transform.parent;
				go.transform.localScale = copyItem.transform.localScale;
				
				Vector3 v = copyItem.transform.localPosition;
				// Rows stack 90 units apart below the template: row 0 sits at the template's y,
				// row 2 at y minus 180.
				v.y -= 90*i;
				go.transform.localPosition = v;
				
				go.SetActive(true);
				
				sdInviteIcon ii = go.GetComponent<sdInviteIcon>();
				ii.SetInfo(list[i]);
				copyList.Add(ii);
			}
			else
			{
				copyList[i].SetInfo(list[i]);
			}
			copyList[i].gameObject.SetActive(true);
		}
		
		// i continues from the invite count, hiding leftover rows; with 5 rows and 3 invites, rows
		// 3 and 4 are hidden.
		for(; i<copyList.Count; i++)
		{
			copyList[i].gameObject.SetActive(false);
		}
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Only hides the panel; the rows stay in copyList for the next ShowWnd.
	/// </summary>
	public void	OnHide( )
	{
		gameObject.SetActive(false);
	}
}

public class sdTeamMgr  : Singleton<sdTeamMgr>
{
    /// <summary>
    /// Distance from a dead teammate within which the local character counts as helping revive
    /// them; compared in Update_helping_resurrection.
    /// </summary>
    public const float LIMIT_DISTANCE_FROM_DEAD_USER = 5.0f;
    public const int COST_RELIVE = 50;

    public const int MAX_TEAM = 3;

    /// <summary>
    /// Actors in the running dungeon: the main character first, then other players as
    /// SetOtherTeamerLoaded sees them load.
    /// </summary>
    public List<sdGameActor> m_List_teamers_actor = new List<sdGameActor>();
    /// <summary>
    /// DBIDs of dead teammates that have been sent an enter notice and not yet a leave notice, so
    /// each notice goes out once per change.
    /// </summary>
    private List<ulong> m_List_helping_teamer_dbid = new List<ulong>();
    /// <summary>
    /// Free and paid revive limits come from the scene config in
    /// Initialize_when_party_dungeon_start.
    /// </summary>
    public int m_Max_relive_for_free = 0;
    public int m_Max_relive_for_cash = 0;
    public int m_relived_count_for_cash = 0;
    public bool m_Is_observer_mode = false;

    public string m_str_current_stage_name = "party_D";
    public SC_TEAM_ENDGAME_DROP_NTF itemInfo = null;
    public bool m_Is_playing_dungeon = false;
    public bool Way_to_PartyList = false;
    public sdTeamInvitePanel invitePanel;
    public List<SFirstMeetReward> firstMeetRewardInfo = new List<SFirstMeetReward>();

    public Dictionary<sdFirstMeetEvent.EventType, FirstMeetEventInfo> FirstMeetEventInfoList = new Dictionary<sdFirstMeetEvent.EventType, FirstMeetEventInfo>();
    public int Friend_Total_Cnt = 0;
    public bool has_send_friList = false;

    private ulong teamId;
    private int levelId;
    private int senceId;
    private int teamCount;
    private int limitLv;
    private ulong m_uFriendDB;	//	100%를 위한 친구
    public  Dictionary<int, int> sceneList = new Dictionary<int, int>();
    /// <summary>
    /// Roster from the server; GetTeamCount treats the first null slot as its end.
    /// </summary>
    public  STeamRoleInfo[] teamerInfo;
    List<TeamInvite>        inviteList = new List<TeamInvite>();
    public  bool			bRandom;
    public  bool			bRecruitBanner = false;

    List<PartyListInfo> PartyInfoList = new List<PartyListInfo>();
    List<FriendList_Info>   FriendInfo_List  = new List<FriendList_Info>(); 

    private bool  has_Send_BattlePetInfo = false;

    public string send_UnSync_Name = string.Empty;
    public SRSBattlePets UnSync_BattlePet_Info = new SRSBattlePets();
    /// <summary>
    /// Keys are other members' DBIDs and their lead pet UIDs; a value turns true once that member
    /// or pet has loaded.
    /// </summary>
    Dictionary<ulong, bool>	m_TeamLoaded_Dic		= new Dictionary<ulong, bool>( );

    /// <summary>
    /// Ids the server reported as loaded, kept apart from m_TeamLoaded_Dic; SetTeamerInfo empties
    /// it with each new roster.
    /// </summary>
    List<ulong>             TeamLoadCompleteFromServer_List 
                                                    = new List<ulong>();
    /// <summary>
    /// CurSenceId must be set before this runs, since revive limits are read from the config of
    /// that scene.
    /// </summary>
    public void Initialize_when_party_dungeon_start( )
    {
        m_List_teamers_actor.Clear();
        sdMainChar mainChar = sdGlobalDatabase.Instance.mainChar;
        if(mainChar != null)
        {
            mainChar.Initialize_resurrection( );
            // When the main character exists it is always the first actor in the list.
            m_List_teamers_actor.Add(mainChar);
        }
        m_List_helping_teamer_dbid.Clear();
        sdHashtable hConf   = sdConfDataMgr.Instance().GetCopyInfo(CurSenceId);
        m_Max_relive_for_cash = (int)hConf["Payresurrection"];
        m_Max_relive_for_free = (int)hConf["Freeresurrection"];
        m_relived_count_for_cash = 0;
        m_Is_observer_mode = false;
    }


    public ulong CurTeamId
	{
		get
		{
			return teamId;
		}
		
		set
		{
			teamId = value;
		}
	}
	
	public int CurLevelId
	{
		get
		{
			return levelId;
		}
		
		set
		{
			levelId = value;
		}		
	}
		
	/// <summary>
	/// Scene id sent by RandomTeam, RandomInTeam, BeginGame and LeaveWait, and used to look up
	/// dungeon config.
	/// </summary>
	public int CurSenceId
	{
		get
		{
			return senceId;
		}
		
		set
		{
			senceId = value;
		}		
	}

	public int CurTeamNum
	{
		get
		{
			return teamCount;
		}
		
		set
		{
			teamCount = value;
		}		
	}
	
	public int CurLimitLv
	{
		get
		{
			return limitLv;
		}
		
		set
		{
			limitLv = value;
		}		
	}
	
	public ulong CurFriend  //	모험본에서 파티장의 친구 DB_ID
	{
		get
		{
			return m_uFriendDB;
		}
		
		set
		{
			m_uFriendDB = value;
		}		
	}
	
	public void	SetTeamerLoadCompleteFromServer( ulong id )
	{
	    TeamLoadCompleteFromServer_List.Add ( id );
	}
	
	public bool IsTeamerLoadFromServer( ulong id )
	{
	    return TeamLoadCompleteFromServer_List.Contains( id );
	}

    /// <summary>
    /// Resets both load trackers, then for each other member adds their DBID and, from the first
    /// pet book's six slots, the first nonzero pet UID, all as not loaded. A team of three where
    /// both others have a pet gives four entries.
    /// </summary>
    public void SetTeamerInfo(STeamRoleInfo[] _teams) {
        teamerInfo      = _teams;
	    m_TeamLoaded_Dic.Clear();
	    TeamLoadCompleteFromServer_List.Clear ( );
        foreach(STeamRoleInfo ti in _teams)
        {
            if (ti == null || ti.m_Role == null)
                continue;
            // The local player is skipped so the team never waits on itself.
            if (sdGlobalDatabase.Instance.mainChar.DBID == ti.m_Role.m_BaseInfo.m_DBID)
                continue;
            // Dictionary.Add throws on a repeated key, so member DBIDs and pet UIDs must all
            // differ.
            m_TeamLoaded_Dic.Add(ti.m_Role.m_BaseInfo.m_DBID,   false);
            SRSBPetBook book = ti.m_Role.m_BattlePets.m_BPetBooks[0];
            if (book == null)
                continue;
            for (int i=0; i<6; ++i)
            {
                ulong petUID = book.m_PetUID[i];
                if (petUID == 0)
                    continue;
                m_TeamLoaded_Dic.Add(petUID,    false);
                break;	//	1마리 최강펫만
            }
        }
        __log_teamer_state("team load list all ");
    }

	
	public ulong Get_teamer_pet_dbid_by_slot(int _member_idx, int _slot, out uint _template_id)
        //  _member_idx은 원하는 멤버의 리스트에서의 인덱스
        //  _slot은 그 멤버가 갖고 있는 펫중 몇슬롯의 펫 dbid를 얻고 싶은지
    {
        // Builds a six-slot table matching each pet book UID to its SDBPET in m_Pets, then returns
        // the UID and template id at _slot. Returns 0 with template 0 when the index is past the
        // roster, the role is missing, the slot is empty or no pet matches; _slot must lie in 0 to
        // 5.
        ulong pet_dbid = 0;
        _template_id = 0;
        if (_member_idx >= teamerInfo.Length)
            return 0;

        STeamRoleInfo teamInfo = teamerInfo[_member_idx];
        if (teamInfo.m_Role == null)
            return 0;

        ulong chardbid = teamInfo.m_Role.m_BaseInfo.m_DBID;

        SDBPET[]  temppetInfo = new SDBPET[6];
        for (int i = 0; i < 6; i++)
        {
            temppetInfo[i] = null;
            SRSBPetBook book = teamInfo.m_Role.m_BattlePets.m_BPetBooks[0];
            // Without a pet book every slot stays null, so the result is 0.
            if (book == null)
                break;
            ulong petUID = book.m_PetUID[i];
            if (petUID == 0)
                continue;
            for (int j = 0; j < teamInfo.m_Role.m_BattlePets.m_Pets.Length; ++j)
            {
                SDBPET DBPetInfo = teamInfo.m_Role.m_BattlePets.m_Pets[j];
                if (petUID == DBPetInfo.m_UID)
                {
                    temppetInfo[i] = DBPetInfo;
                    break;
                }
            }
        }

        if (temppetInfo[_slot] != null)
        {
            pet_dbid = temppetInfo[_slot].m_UID;
            _template_id = temppetInfo[_slot].m_TID;
        }


        return pet_dbid;
    }


	/// <summary>
	/// Linear search over loaded actors; null when no actor has that DBID.
	/// </summary>
	public sdGameActor Get_teamer_by_dbid(ulong _dbid)
    {
        sdGameActor actor = null;
        for (int i = 0; i < m_List_teamers_actor.Count; ++i)
        {
            sdGameActor chk = m_List_teamers_actor[i];
            if (chk.DBID == _dbid)
            {
                actor = chk;
                break;
            }
        }

        return actor;
    }

    public void SetOtherTeamerLoaded(ulong _dbid)
    {
        // Ids not in the dictionary change nothing and are only logged. Pets count toward
        // completion, but only player actors join the actor list.
        if(m_TeamLoaded_Dic.ContainsKey(_dbid))
        {
            m_TeamLoaded_Dic[(ulong)_dbid]  = true;
            sdGameActor actor = sdGameLevel.instance.FindNetCharByDBID(_dbid);
            if (actor != null && actor.GetActorType() == ActorType.AT_Player)
            {
                actor.Initialize_resurrection();
                m_List_teamers_actor.Add(actor);
            }
        }
        __log_teamer_state(_dbid + "]-> SetOtherTeamerLoaded() ");
    }

    /// <summary>
    /// Also true when the dictionary is empty, as with no other members.
    /// </summary>
    public bool IsOtherTeamLoadeComplete()
    {
        foreach (bool state in m_TeamLoaded_Dic.Values)
            if (state == false)
                return false;
        return true;
    }

    void        __log_teamer_state(string _str)
    {
        // Logs one "id] -> state" line per entry after a summary; with 2 of 4 loaded the summary
        // reads "cnt = 2/4".
        string str = string.Empty;
        int total_cnt = 0;
        int cnt = 0;
        foreach(KeyValuePair<ulong, bool> kv in m_TeamLoaded_Dic)
        {
            str += kv.Key + "] -> " + kv.Value + "\n";
            ++total_cnt;
            if (kv.Value) ++cnt;
        }
        string logString = _str + "cnt = " + cnt + "/" + total_cnt + "\n" + str;
        EyeUtil.LogError(logString);
        return;
    }


	public Vector3 GetBirthPoint(ulong id, string name = "")
	{
        // Without a roster every id spawns at the level's birth object, or at the origin when
        // there is none.
        if (teamerInfo == null)
        {
            if (null != sdGameLevel.instance && null != sdGameLevel.instance.birthObject)
                Debug.LogWarning("1 birth [" + id + "] = " + sdGameLevel.instance.birthObject.transform.position);
            else
                Debug.LogWarning("1 birth [" + id + "] = " + Vector3.zero);
            if (null != sdGameLevel.instance && null != sdGameLevel.instance.birthObject)
                return sdGameLevel.instance.birthObject.transform.position;
            return Vector3.zero;
        }

		int idx = -1;
		int i = 0;
        // idx becomes the position of the member whose DBID or any pet UID matches id, so a pet
        // spawns around its owner's spot; later matches override earlier ones, and i counts only
        // members with role data.
        foreach (STeamRoleInfo ti in teamerInfo)
        {
            if (ti == null)
                continue;
			
			SRoleRsServerInfo teamer = ti.m_Role;
            if (teamer == null)
                continue;
			if(teamer.m_BaseInfo.m_DBID == id)
			{
				idx = i;
			}

			//petの関連もあるしid＝＝petのuidの可能性を探る
			for(int j = 0; j < 100; ++j)
			{
				if(teamer.m_BattlePets.m_Pets[j] == null)
				{
					continue;
				}
				ulong puid = teamer.m_BattlePets.m_Pets[j].m_UID;
				
				// Pet UIDs of 0 and UInt64.MaxValue mean an empty entry and never match.
				if(puid != 0 && puid != System.UInt64.MaxValue)
				{
					if(puid == id)
					{
						idx = i;
					}
				}
			}
			++i;
		}
		Quaternion nQuat = Quaternion.identity;

		if(idx == -1)
		{
            Debug.LogWarning("2 birth [" + id + "] = " + Vector3.zero);
			// An id not found in the roster spawns at the origin.
			return Vector3.zero;
		}
    	
		Vector3 birthPos    = sdGameLevel.instance.birthObject.transform.position;
		Quaternion birthRot = sdGameLevel.instance.birthObject.transform.rotation;
		
		Vector3 retPos = birthPos;
		
		// 4 is always replaced: two members stand 2 units from the birth point, any other count 3.
		float pos = 4;
		
		int teamCount = GetTeamCount();
		
		if(teamCount == 2)
		{
			pos = 2;
		}
		else
		{
			pos = 3;
		}

		// The leader stands on the birth point when alone, 2 units along birth forward turned -90
		// degrees with two members, and 3 units behind it (180 degrees) otherwise.
		if(idx == 0)
		{
			if(teamCount == 1)
			{
				//一人しかいなかったらそこに
				return birthPos;
			}
			
			//羅針盤の針方向にする
			if(teamCount == 2)
			{
				//1人なら左すこしずれに
				nQuat = Quaternion.AngleAxis(- 90, Vector3.up);
			}
			else
			{
				//2人以上なら正面よりに
				nQuat = Quaternion.AngleAxis(180, Vector3.up);
			}
        	
			Quaternion answer = (birthRot * nQuat);
        
			Vector3 pos2 = answer * (Vector3.forward);
			pos2.Normalize();

			retPos += pos2 * pos;
		}
		else
		{
			// Second member turns +90 with two members and -60 with three; third member turns +60.
			// Any other case keeps identity, straight ahead. Example: team of three, idx 2 lands 3
			// units along forward yawed 60 degrees.
			if(idx == 1)
			{
				if(teamCount == 2)
				{
					nQuat = Quaternion.AngleAxis(90, Vector3.up);
				}
				else if(teamCount == 3)
				{
					nQuat = Quaternion.AngleAxis(-60	, Vector3.up);
				}
			}
			else if(idx == 2)
			{
				nQuat = Quaternion.AngleAxis(60	, Vector3.up);
			}
			
			Quaternion answer = (birthRot * nQuat);
			
			Vector3 pos2 = answer * (Vector3.forward);
			pos2.Normalize();
			
			retPos += pos2 * pos;
		}
		
		return retPos;
	}
	
	/// <summary>
	/// Returns the index in m_Pets of pet uid owned by masterUid, or -1 when that owner or pet is
	/// absent or the roster has no match.
	/// </summary>
	public int	GetTeamPetOrder(ulong masterUid, ulong uid)
	{
		foreach( STeamRoleInfo ti in teamerInfo )
		{
            if (ti == null)
                continue;
            SRoleRsServerInfo teamer = ti.m_Role;
            if (teamer == null)
                continue;
            if (teamer.m_BaseInfo.m_DBID != masterUid)
                continue;

			for(int i = 0; i < 100; ++i)
			{
				if(teamer.m_BattlePets.m_Pets[i] == null)
				{
					continue;
				}
				
				ulong puid = teamer.m_BattlePets.m_Pets[i].m_UID;
				
				if(puid == uid)
				{
					return i;
				}
			}
		}
		return -1;
	}
	
	public void SendPetAppear(ulong[] _petIDs)
	{
		List<Vector3> posList = new List<Vector3>();
		// Empty ids (0 or MaxValue) still get a zero position, so positions keep the same indices
		// as _petIDs.
		for(int i = 0; i < _petIDs.Length; i++)
		{
			if( _petIDs[i] == 0 || _petIDs[i] == System.UInt64.MaxValue)
			{
				posList.Add(new Vector3(0.0f, 0.0f, 0.0f));
				continue;
			}
			
			int petOrder = Singleton<sdTeamMgr>.Instance.GetTeamPetOrder(sdGlobalDatabase.Instance.mainChar.DBID, _petIDs[i]);
			// Even pet indices use arranged slot 0, odd ones slot -1; in C# -1 % 2 is -1, so a pet
			// not found also gets -1. Order 4 gives 0, order 3 gives -1.
			int petPosIndex = petOrder%2 == 0 ? 0 : -1;
			Vector3 nextPetPos = sdGameLevel.instance.GetArrangedPetPos(petPosIndex);
			posList.Add(nextPetPos);
		}
		
		// True whenever _petIDs is not empty, since every id adds one position.
		if(posList.Count > 0)
		{
			CS_PET_APPEAR  szPacket = new CS_PET_APPEAR();
			szPacket.m_Count			= (ushort)posList.Count;
			
			string str = "send CS_PET_APPEAR  ------ \n";
			for(int i =0; i < posList.Count; i++)
			{
				Vector3 vec = posList[i];
				
				szPacket.m_Pets[i] = new SPetAppear();
				szPacket.m_Pets[i].m_ObjID = _petIDs[i];
				str += _petIDs[i];

				// Positions go out as integer thousandths, truncated toward zero: x of 1.2345 is
				// sent as 1234. Orientation is 0 and the master is the local character.
				szPacket.m_Pets[i].m_Pos.m_X		= (int)(vec.x * 1000.0f);
				szPacket.m_Pets[i].m_Pos.m_Y		= (int)(vec.y * 1000.0f);
				szPacket.m_Pets[i].m_Pos.m_Z		= (int)(vec.z * 1000.0f);
				szPacket.m_Pets[i].m_Pos.m_Orientation 	= 0;
				szPacket.m_Pets[i].m_MasterID = sdGlobalDatabase.Instance.mainChar.DBID;
			}
			EyeUtil.Log(str);

			SDNetGlobal.SendMessage(szPacket);
		}
	}
	
	/// <summary>
	/// Counts leading non-null slots: [a, b, null] gives 2 and [a, null, c] gives 1; no roster
	/// gives 0.
	/// </summary>
	public int	GetTeamCount()
	{
		if(teamerInfo == null)
		{
			return 0;	
		}
		
		int i = 0;
		for(; i < teamerInfo.Length; ++i)
		{
			if(teamerInfo[i] == null)
			{
				return i;
			}
		}
		return i;
	}
	
	/// <summary>
	/// Unlike GetTeamCount, skips null slots and missing roles anywhere in the roster.
	/// </summary>
	public ulong[] GetTeamerIds()
	{
		List<ulong> teamers = new List<ulong>();
			
		for(int i = 0; i < teamerInfo.Length; ++i)
		{
			if(teamerInfo[i] != null && teamerInfo[i].m_Role != null)
			{
				teamers.Add(teamerInfo[i].m_Role.m_BaseInfo.m_DBID);
			}
		}
		
		return teamers.ToArray();
	}

    public SRSBattlePets Get_UnSync_Battle_PetInfo()
    {
        return UnSync_BattlePet_Info;
    }
    public void Set_UnSync_Battle_PetInfo(SRSBattlePets info)
    {
        UnSync_BattlePet_Info = info;
    }
    public bool Get_ACK_PetInfo()
    {
        return has_Send_BattlePetInfo;
    }

    public void Set_ACK_PetInfo( bool has_send )
    {
        has_Send_BattlePetInfo = has_send;
    }

    /// <summary>
    /// Reads and writes the same flag as Get_ACK_PetInfo and Set_ACK_PetInfo.
    /// </summary>
    public bool ACK_PetInfo
    {
        get { return has_Send_BattlePetInfo; }
        set
        {
            has_Send_BattlePetInfo = value;
        }
    }

    /********** Start :  Invite ***********/
	public void AddInvite(CliProto.SC_TEAM_INVITE_NTF msg)
	{
		// Decodes the inviter's name as UTF-8 and trims NUL padding from both ends before showing
		// a yellow notice. Each message appends, so repeated invites from one team are stored
		// again.
		TeamInvite teamInvite;
		teamInvite = new TeamInvite();
		teamInvite.name		= System.Text.Encoding.UTF8.GetString(msg.m_RoleName).Trim(new char[] { '\0' });
		teamInvite.senceId	= msg.m_SceneID;
		teamInvite.teamId	= msg.m_TeamID;
		sdUICharacter.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("6219"), teamInvite.name), Color.yellow, 0, false);
		inviteList.Add(teamInvite);
	}
	
	/// <summary>
	/// Removes only the first invite with teamId, optionally telling the server first. The panel is
	/// redrawn even when nothing matched.
	/// </summary>
	public void	RemoveInvite(ulong teamId, bool isSendPacket)
	{
		for(int i=0, count=inviteList.Count; i<count; i++)
		{
			if(inviteList[i].teamId == teamId)
			{
				if(isSendPacket)
				{
					sdTeamMsg.notifyRemoveInvite(inviteList[i].senceId, inviteList[i].teamId, inviteList[i].name);
				}
				inviteList.RemoveAt(i);
				break;
			}
		}
		
		if(invitePanel != null)
		{
			invitePanel.ShowWnd();
		}
	}
    /********** End :  Invite ***********/


    /********** Start :  Way to party_List ***********/
    public void Show_PartyList_Info(HeaderProto.SSimpleTeamInfo msg)
    {
        // Appends one listing per call, so the list grows until Clear_PartyList runs.
        PartyListInfo partyListInfo;
        partyListInfo = new PartyListInfo();

        partyListInfo.CaptainName		= System.Text.Encoding.UTF8.GetString(msg.m_RoleName);
        partyListInfo.Current_Count = msg.m_CurCount;
        partyListInfo.MaxCount = msg.m_MaxCount;
        partyListInfo.Current_SceneID = msg.m_SceneID;
        partyListInfo.Current_TeamID = msg.m_TeamID;

        PartyInfoList.Add(partyListInfo);
    }
    /********** Ned :  Way to party_List ***********/

    /********** Start :  Friend Battle ***********/
    public void FriendList_Info(HeaderProto.SAssistFriendInfo [] msg, int count)
    {
        // Set first, so a reply with no friends still counts as received.
        has_send_friList = true;

        // An empty reply clears the list and leaves Friend_Total_Cnt as it was.
        if (count <= 0)
        {
            if (FriendInfo_List.Count > 0)
            {
                FriendInfo_List.Clear();
            }
            return;
        }
        Clear_FriendInfo_List( ); //초기화

        // Reads the first count entries, so count must not exceed msg.Length.
        for (int i = 0; i < count; i++)
        {
            FriendList_Info FL_Info;
            FL_Info = new FriendList_Info();

            FL_Info.Role_DBID       = msg[i].m_RoleDBID;
            FL_Info.Name            = System.Text.Encoding.UTF8.GetString(msg[i].m_Name);
            FL_Info.SkinColor_ID    = msg[i].m_SkinColor;
            FL_Info.HairStyle_ID    = msg[i].m_HairStyle;
            FL_Info.Sex_ID          = msg[i].m_Sex;
            FL_Info.Job_ID          = msg[i].m_Job;
            FL_Info.Level           = msg[i].m_Level;
            FL_Info.Military_Level  = msg[i].m_MiLevel;
            FL_Info.Attack          = msg[i].m_Attack;
            FL_Info.PetInfo         = msg[i].m_PetInfo;
            FriendInfo_List.Add(FL_Info);
        }
        Friend_Total_Cnt = count;
    }

    /// <summary>
    /// Returns null for an empty list, otherwise the live list itself, which later updates change.
    /// </summary>
    public List<FriendList_Info> Get_Unsync_Fri_Info()
    {
        if (FriendInfo_List != null)
        {
            if (FriendInfo_List.Count <= 0)
                return null;

            return FriendInfo_List;
        }
        return null;
    }

    public void Clear_FriendInfo_List()
    {
        if (FriendInfo_List != null)
        {
            FriendInfo_List.Clear();
        }
    }
    /********** End :  Friend Battle ***********/

    /********** Start :  Way to PartyList ***********/
    public void Clear_PartyList()
    {
        if(PartyInfoList != null)
            PartyInfoList.Clear();
    }

    public List<PartyListInfo> Get_AllPartyList()
    {
        if(PartyInfoList == null)
            return null;
        return PartyInfoList;
    }
    /********** End :  Way to PartyList ***********/

    public List<TeamInvite> GetAllInvite()
	{
		return inviteList;
	}
	
	public void CreateTeam(int SceneID)
	{
		sdTeamMsg.notifyCreateTeam(SceneID);
	}
	
	/// <summary>
	/// These wrappers send the stored ids: random matching and LeaveWait send only the scene id,
	/// BeginGame sends scene and team, Leave sends the team id.
	/// </summary>
	public void RandomTeam()
	{
		sdTeamMsg.notifyRandomTeam(senceId);
	}
	
	public void RandomInTeam()
	{
		sdTeamMsg.notifyRandomInTeam(senceId);
	}
	
	public void BeginGame()
	{
		sdTeamMsg.notifyBeginGame(senceId, teamId);
	}
	
	public void Leave()
	{
		sdTeamMsg.notifyLeaveTeam(teamId);
	}

	public void LeaveWait()
	{
		sdTeamMsg.notifyLeaveWait(senceId);
	}
	
	/// <summary>
	/// Each call adds another OnKillMe subscription to the main character's NotifyKilled.
	/// </summary>
	public void GameStart()
	{
		sdGlobalDatabase.Instance.mainChar.NotifyKilled += OnKillMe;
		m_Is_playing_dungeon = true;
	}

    public void Remove_helping_teamer_list(ulong _dbid)
    {
        for(int i=0; i<m_List_helping_teamer_dbid.Count; ++i)
        {
            if (m_List_helping_teamer_dbid[i] == _dbid)
            {
                m_List_helping_teamer_dbid.RemoveAt(i);
                // Stepping back after RemoveAt keeps the next element from being skipped, so
                // adjacent duplicates are all removed.
                --i;
            }
        }
    }
    private bool Is_in_helping_teamer_list(ulong _dbid)
    {
        for (int i = 0; i < m_List_helping_teamer_dbid.Count; ++i)
        {
            if (m_List_helping_teamer_dbid[i] == _dbid)
            {
                return true;
            }
        }
        return false;
    }

    public void Update_helping_resurrection( sdGameActor _mainChar)
    {
        // Each call checks every dead teammate other than _mainChar with free revives left,
        // measured between localPositions. A teammate dead 4 units away gets one enter notice;
        // moving to 6 units sends one leave notice; staying put sends nothing more.
        Vector3 heldCharPosition = _mainChar.transform.localPosition;
        
        for (int i = 0; i < m_List_teamers_actor.Count; ++i)
        {
            sdGameActor actor = m_List_teamers_actor[i];
            if (actor == null)
                continue;
            ulong _dbid = actor.DBID;
            if (_dbid == _mainChar.DBID)
                continue;
            int curHp = actor.GetCurrentHP();
            if (curHp > 0)
                continue;
            // Once free revives are used up, this teammate is no longer checked.
            if (actor.m_resurrection_cnt >= m_Max_relive_for_free)
                continue;
            Vector3 helpingCharPosition = actor.transform.localPosition;
            float dist = EyeUtil.Get_Distance_v3(heldCharPosition, helpingCharPosition);
            if (dist <= LIMIT_DISTANCE_FROM_DEAD_USER)
            {   //5미터 이내이다. 도와준다고 전해라
                if (Is_in_helping_teamer_list(_dbid) == false)
                {   //어서와 CS_TEAM_RESURRECT_ENTER_NTF 를 보내라
                    sdTeamMsg.send_CS_TEAM_RESURRECT_ENTER_NTF(_dbid);
                    m_List_helping_teamer_dbid.Add(_dbid);
                }
            }
            else
            {   //5미터 이상으로 멀어졌다. 알려줘라
                if (Is_in_helping_teamer_list(_dbid))
                {   //돈돈돈 CS_TEAM_RESURRECT_LEAVE_NTF 를 보내라
                    sdTeamMsg.send_CS_TEAM_RESURRECT_LEAVE_NTF(_dbid);
                    Remove_helping_teamer_list(_dbid);
                }
            }
        }

    }

    public void Send_cancel_from_helping_resurrection( )
    {
        // Sends a leave notice for every teammate still being helped, then forgets them all.
        for (int i = 0; i < m_List_helping_teamer_dbid.Count; ++i)
        {
            ulong _dbid = m_List_helping_teamer_dbid[i];
            sdTeamMsg.send_CS_TEAM_RESURRECT_LEAVE_NTF(_dbid);
        }
        m_List_helping_teamer_dbid.Clear( );
    }

    //	內部的にはactorの死亡
    private void OnKillMe(sdActorInterface _actor)
	{
    }

    public void addFirstMeetEventInfo(SFirstMeetInfo _info)
    {
        FirstMeetEventInfo tempInfo = new FirstMeetEventInfo();
        // Only scene 0 maps to EVENT_PARTY_ALL; any other scene keeps the eventType
        // FirstMeetEventInfo starts with.
        switch (_info.m_SceneID)
        {
            case 0: tempInfo.eventType = sdFirstMeetEvent.EventType.EVENT_PARTY_ALL; break;
        }

        tempInfo.eventEndTime = _info.m_CloseTime;
        for (int i = 0; i < _info.m_RewardList.Length; ++i)
        {
            if (_info.m_RewardList[i] != null)
            {
                tempInfo.rewardList.Add(_info.m_RewardList[i]);
            }
        }

        tempInfo.curCount = _info.m_CurCount;
        tempInfo.maxCount = _info.m_MaxCount;

        // Dictionary.Add throws if an event type is added twice.
        FirstMeetEventInfoList.Add(tempInfo.eventType, tempInfo);
    }



}
