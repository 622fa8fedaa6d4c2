/*
 * Runs the party lobby screen for up to three members. Refresh rebuilds the title and picks the
 * portal or normal-lobby button layout from the team manager's data, then fills the member icons
 * and avatar slots. Button handlers send ready, start, invite and leave actions through the team,
 * chat and message singletons. Update counts down the shared static invite cooldown lists. While a
 * portal is being entered with a full party, Update also shows the seconds left until the portal
 * start time. Show moves avatars to z -200 and Click_Pet_Edit moves them to 200, so showing the
 * lobby again undoes the pet-edit shift.
 */
using UnityEngine;

public class eyeSyncPartyLobbyWnd : MonoBehaviour
{
	private const int m_iMaxTeamer = 3;
	public GameObject m_btnEmoticon = null;
	public GameObject m_btnStart = null;
	public GameObject m_btnReady = null;
	public GameObject m_btnCancel = null;
	public GameObject m_btnInvite = null;
	public GameObject m_btnBanner = null;
	public GameObject m_bannerRecruit = null;
	public GameObject m_btnOnline = null;
	public GameObject m_onlineRecruit = null;
	public UISprite m_CurSceneName = null;
	public GameObject [] m_AvatarArray = null;
	public sdTeamerIcon [] m_TeamerList = new sdTeamerIcon[3];
	/// <summary>
	/// Cached from CurTeamNum in Refresh and used to size the visible member and avatar slots.
	/// </summary>
	int m_iTeamerCount = 0;

	public eyeFriInviteWnd m_FriInviteWnd = null;

	public eyeSnsInviteWnd m_sns_invite_wnd = null;

	/// <summary>
	/// Unscaled time of the last world-chat invite; 0 means none has been sent yet, which bypasses
	/// the 30-second cooldown.
	/// </summary>
	float m_fLastTime = 0f;

	/// <summary>
	/// Static, so these cooldown entries outlive a single lobby instance and are shared between
	/// instances; Update here removes expired entries.
	/// </summary>
	public static System.Collections.Generic.List <inviteSendedTime> m_inviteTimeList=new System.Collections.Generic.List <inviteSendedTime>();
	public static System.Collections.Generic.List <inviteSendedTime> m_guildTimeList=new System.Collections.Generic.List <inviteSendedTime>();

	public UILabel tipLbl;
	public GameObject tipWnd;

	void Update()
	{
		if (sdGameLevel.instance.isChangeUIShaderDir==false)
		{
			sdGameLevel.instance.isChangeUIShaderDir=true;
		}
		// Each entry's time is reduced by the unscaled frame delta; an entry at or below zero is
		// removed and the index is stepped back so the element that moved into its slot is still
		// visited.
		for(int nIdx = 0 ; nIdx <m_inviteTimeList.Count ; nIdx++ )
		{
			inviteSendedTime info =m_inviteTimeList[nIdx];
			
			info.time -= Time.unscaledDeltaTime;
			
			if (info.time <= 0f)
			{
				m_inviteTimeList.RemoveAt(nIdx);
				nIdx--;
			}
		}

		for(int nIdx = 0 ; nIdx <m_guildTimeList.Count ; nIdx++ )
		{
			inviteSendedTime info =m_guildTimeList[nIdx];
			
			info.time -= Time.unscaledDeltaTime;
			
			if (info.time <= 0f)
			{
				m_guildTimeList.RemoveAt(nIdx);
				nIdx--;
			}
		}

		if (Singleton<WarpPortalPanel>.Instance.bThrough)
		{
			if (WarpPortalPanel.bFullOfParty == true)
			{
				// Compares the current server time, converted to client time, against the portal
				// start. For example, 7.4 seconds left shows 7; once 1 second or less remains, the
				// second text is shown and bFullOfParty is cleared, so this branch stops until the
				// flag is set again.
				System.DateTime dt = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime);
				System.TimeSpan ts = WarpPortalPanel.startingTime.Subtract(dt);
				if (ts.TotalSeconds > 1 )
				{
					tipLbl.text = string.Format( EyeLocale.GetLocalText ("6581"), ((int)ts.TotalSeconds));
				}
				else
				{
					tipLbl.text = string.Format( EyeLocale.GetLocalText ("6582"));
					WarpPortalPanel.bFullOfParty = false; 
				}
			}
		}
	}
	
	void OnEnable () {
		// Each time the lobby becomes active, the recruit banner starts hidden and the online
		// recruit marker starts shown.
		if( null != m_bannerRecruit )
		{
			m_bannerRecruit.SetActive(false);
		}
		if( null != m_onlineRecruit )
		{
			m_onlineRecruit.SetActive(true);
		}
	}

	void OnDisable () {
	}
	
	public void Show()
	{
		Debug.Log("Sync Party 1");
		gameObject.SetActive(true);
		Singleton<sdNewPetMgr>.Instance.Set_current_book( HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_TEAM );
		
		sdGameLevel.instance.isChangeUIShaderDir=true;
		
		sdTownTopUI comp = sdTownTopUI.ThisComponent();
		// If the town top UI does not exist yet, one retry is made three seconds later.
		if(comp)
		{
			comp.Hide();
		}else{
			Invoke("HideTownTopUI_after_some_sec", 3f);
		}
		
		for (int i=0 ; i < m_AvatarArray.Length; i++)
		{
			var newPos = m_AvatarArray[i].transform.localPosition;
			newPos.z = -200f;
			m_AvatarArray[i].transform.localPosition = newPos;
		}
	}

	void HideTownTopUI_after_some_sec()
	{
		sdTownTopUI comp = sdTownTopUI.ThisComponent();
		if(comp)
		{
			comp.Hide();
		}
	}
	
	/// <summary>
	/// SetTitle needs the team manager's current scene id; the branch sets the buttons before
	/// member info and avatar slots are filled from m_iTeamerCount.
	/// </summary>
	public void Refresh()
	{
		SetTitle();
		m_iTeamerCount = Singleton<sdTeamMgr>.Instance.CurTeamNum;
		
		// 입장 포탈이냐(거의 모든 UI를 차단하고 준비하는 화면을 보여준다.), 일반 로비냐에 따라 다르고,
		if (Singleton<WarpPortalPanel>.Instance.bThrough)
		{			
			SetLobbyPotal();
		}
		else
		{
			SetLobby();
		}
		
		SetTeamMemberInfo(m_iTeamerCount);
		ShowAvatar(m_iTeamerCount);
	}
	
	void SetTitle()
	{
		string strName = string.Empty;
		sdHashtable copyInfo = sdConfDataMgr.Instance().GetCopyInfo(Singleton<sdTeamMgr>.Instance.CurSenceId);
		// The copy-info table must hold LevelID for the current scene. Its value is matched
		// against levelInfos, and the display name is cut at the first '(', so "Cave (Hard)"
		// becomes "Cave " with its trailing space.
		int nLevelID = (int)copyInfo["LevelID"];
		for (int i = 0; i <  sdLevelInfo.levelInfos.Length; ++i)
		{
			if (nLevelID == sdLevelInfo.levelInfos[i].ID)
			{
				strName = sdLevelInfo.levelInfos[i].ShowName;
				string [] strRemove = strName.Split('(');
				if(strRemove != null)
					strName = strRemove[0];
				break;
			}
		}
		// If no level matches, the title is set to an empty string.
		m_CurSceneName.gameObject.transform.FindChild("TitleLabel").GetComponent<UILabel>().text=strName;
	}


	void SetLobbyPotal()
	{
		// The portal entry is looked up by the index stored on WarpPortalPanel, and its m_MaxCount
		// sets how many avatar slots appear.
		CliProto.SPortalAppearInfo gatePotalInfo = Singleton<WarpPortalPanel>.Instance.GetPortal(Singleton<WarpPortalPanel>.Instance.portalServerIndex);	
		
		ShowAvatar(gatePotalInfo.m_MaxCount);

		// At a portal every action button except cancel is hidden, so the party can only wait or
		// cancel.
		m_btnStart.SetActive(false);
		m_btnReady.SetActive(false);
		m_btnInvite.SetActive(false);
		m_btnBanner.SetActive(false);
		m_btnOnline.SetActive(false);
		
		m_btnCancel.transform.GetComponentInChildren<UILabel>().text = EyeLocale.GetLocalText("6600");
	}
	
	void SetLobby()
	{
		ShowAvatar(m_iTeamerCount);
		
		// Only the main character's entry, matched by DBID, decides the layout. The host gets
		// start and invite, with banner and online buttons only on the world map; other members
		// get a ready button reset to its not-ready look.
		for(int i=0; i < Singleton<sdTeamMgr>.Instance.teamerInfo.Length; ++i)
		{
			if (Singleton<sdTeamMgr>.Instance.teamerInfo[i] == null)
			{
				continue;
			}
			
			if( Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID )
			{
				// 방장.
				if( Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_IsHost == (int)CliProto.TeamHost.TH_HOST )
				{
					m_btnStart.SetActive(true);
					m_btnReady.SetActive(false);
					if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
					{
						m_btnBanner.SetActive(true);
						m_btnOnline.SetActive(true);
						
						m_btnCancel.transform.GetComponentInChildren<UILabel>().text = EyeLocale.GetLocalText("6598");
						m_btnInvite.SetActive(true);
					}
					else
					{
						m_btnBanner.SetActive(false);
						m_btnOnline.SetActive(false);
						
						m_btnCancel.transform.GetComponentInChildren<UILabel>().text = EyeLocale.GetLocalText("6600");
						m_btnInvite.SetActive(true);
					}
				}
				else
				{
					m_btnStart.SetActive(false);
					m_btnReady.SetActive(true);
					m_btnReady.transform.GetComponentInChildren<UILabel>().text = EyeLocale.GetLocalText("6601");
					m_btnReady.transform.GetComponentInChildren<UISprite>().spriteName = "btn_1";
					m_btnCancel.transform.GetComponentInChildren<UILabel>().text = EyeLocale.GetLocalText("6600");
					m_btnInvite.SetActive(false);
					if( null != m_btnBanner )
					{
						m_btnBanner.SetActive(false);
					}
					if( null != m_btnOnline )
					{
						m_btnOnline.SetActive(false);
					}
				}
			}
		}

		// 방장 퇴장 체크
		if( m_iTeamerCount > 0 )
		{
			// A non-empty team in which no entry carries the host flag is treated as disbanded,
			// and TeamDestory is called.
			bool bFindHost = false;
			foreach(HeaderProto.STeamRoleInfo info in Singleton<sdTeamMgr>.Instance.teamerInfo )
			{
				if( null != info )
				{
					if ( info.m_IsHost == ( int )CliProto.TeamHost.TH_HOST )
					{
						bFindHost = true;
					}
				}
			}
			
			if ( false == bFindHost )
			{
				TeamDestory();
			}
		}
	}
	
	public void ShowAvatar(int iNum)
	{
		// Always walks three slots, so m_AvatarArray needs at least three entries, and null slots
		// are logged and skipped. For example, iNum 2 shows slots 0 and 1 and hides slot 2.
		for(int i=0; i < 3; ++i)
		{
			if( null == m_AvatarArray[i] )
			{
				Debug.LogError("Avatar \t" + i + "\tis null");
				continue;
			}
			
			if(i < iNum)
			{
				m_AvatarArray[i].SetActive(true);
			}
			else
			{
				m_AvatarArray[i].SetActive(false);
			}
		}
	}
	
	void SetTeamMemberInfo(int curCount)
	{
		// Icon i shows teamerInfo[i] for i below curCount, so members are expected in the first
		// curCount entries; later icons get null.
		for(int i=0; i < 3; i++)
		{
			if( null == m_TeamerList[i] )
			{
				Debug.LogError("Avatar \t" + i + "\tis null");
				continue;
			}
			
			if(i < curCount)
			{
				m_TeamerList[i].SetInfo(Singleton<sdTeamMgr>.Instance.teamerInfo[i]);
			}
			else
			{
				m_TeamerList[i].SetInfo(null);
			}
		}
	}
	
	public void ShowPartyPlace(int iNum)
	{
		// Shows the first iNum member icons and hides the rest of the three.
		for(int i=0; i < 3; ++i )
		{
			if(i < iNum)
			{
				m_TeamerList[i].gameObject.SetActive(true);
			}
			else
			{
				m_TeamerList[i].gameObject.SetActive(false);
			}
		}
	}
	
	#region Button Event
	public void Click_Fri_Invite()
	{
		// Three members is the full-team limit, checked by both invite paths.
		if(Singleton<sdTeamMgr>.Instance.CurTeamNum >= 3)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6360"), Color.red);
			return;
		}
		ShowFriInviteWnd();
	}

	public void Click_World_Invite()
	{
		int teamcount = Singleton<sdTeamMgr>.Instance.CurTeamNum;
		if( teamcount >= 3 )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6360"), Color.red);
			return;
		}

		// A 30-second cooldown on unscaled time: a click 12 seconds after the last send shows a
		// wait of 18.
		float fTerm = Time.unscaledTime - m_fLastTime;
		if ( ( 0 != m_fLastTime ) && ( 30f > fTerm ) )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(sdConfDataMgr.Instance().GetShowStr("ChatTime"), (int)(30f - fTerm)), Color.yellow);
			return;
		}
		
		string strName = string.Empty;
		int levelTemp = 0;
		// The level name and number for the message come from the entry whose ID equals
		// CurLevelId; with no match they stay empty and 0.
		for(int i = 0; i < sdLevelInfo.levelInfos.Length; ++i)
		{
			sdLevelProperty levelInfo =  sdLevelInfo.levelInfos[i];
			if (levelInfo.ID == Singleton<sdTeamMgr>.Instance.CurLevelId)
			{
				strName = levelInfo.ShowName;
				levelTemp = levelInfo.Level;
				break;
			}
		}
		
		string name = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Name;
		string tempStr3 = string.Format(EyeLocale.GetLocalText("6095"), name, levelTemp, strName );
        // [u]...[/u] is NGUI underline markup around the formatted invite text.
        tempStr3 = string.Format("[u]{0}[/u]", tempStr3);
		Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6299"), Color.yellow);
		// Sent to world chat with the team data type and the current team id as its extra data.
		Singleton<sdChatMgr>.Instance.MainCharSendChat(HeaderProto.EChatType.CHAT_TYPE_WORLD, tempStr3, HeaderProto.EChatDataType.CHAT_DATA_TYPE_TEAM, Singleton<sdTeamMgr>.Instance.CurTeamId.ToString(), string.Empty);
		// The cooldown clock restarts only after a message has actually been sent.
		m_fLastTime = Time.unscaledTime;
	}
	
	public void Click_Recruit_Banner()
	{
		// Toggles the banner and reports the new state: open when it is now active, close
		// otherwise.
		m_bannerRecruit.SetActive( !m_bannerRecruit.activeSelf );
		if( m_bannerRecruit.activeSelf )
		{
			sdPartyBannerMsg.notifyTeamBannerOpen();
		}
		else
		{
			sdPartyBannerMsg.notifyTeamBannerClose();
		}
	}
	
	public void Click_Recruit_Online()
	{
		m_onlineRecruit.SetActive( !m_onlineRecruit.activeSelf );
		// The notification carries the online marker's new active state.
		sdActorMsg.sendTEAM_HIDE_NTF( m_onlineRecruit.activeSelf );
	}
	
	// 게임 시작 버튼
	public void ClickStart()
	{
		// In random mode the button calls RandomInTeam rather than checking members.
		if(Singleton<sdTeamMgr>.Instance.bRandom)
		{
			Singleton<sdTeamMgr>.Instance.RandomInTeam();
			EyeSDK.SendEventOfAdjust (eAdjustName.Multi_First_Play, 0);
		}
		else
		{
			int nTeamCount = 0;
			// Counts non-null entries. The first other member who is not ready opens an OK/Cancel
			// prompt whose OK runs StartGameNow, and the loop ends there.
			for(int i=0; i < Singleton<sdTeamMgr>.Instance.teamerInfo.Length; ++i)
			{
				if(Singleton<sdTeamMgr>.Instance.teamerInfo[i] == null)
				{
					continue;
				}
				
				nTeamCount++;
				
				if( Singleton<sdGlobalDatabase>.Instance.mainChar.DBID != Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_DBID &&
				   Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_ReadyStatus != (int)CliProto.TeamMsg.TMS_READY)
				{
					Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("6713"), StartGameNow);
					return;
				}
			}
			
			// With everyone ready, starting needs more than one member; a lone host only gets a
			// message.
			if(nTeamCount > 1)
			{
				StartGameNow();
			}
			else
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6760"), Color.yellow);
			}
		}
	}

	void StartGameNow()
	{
		Singleton<sdTeamMgr>.Instance.BeginGame();
		EyeSDK.SendEventOfAdjust (eAdjustName.Multi_First_Play, 0);
	}
	
	// 준비
	public void ClickReady()
	{
		// Toggles the main character's ready state: the button label and sprite change at once,
		// while teamerInfo itself is left for ChangeCharacterStatus to update.
		for (int i=0 ; i < Singleton<sdTeamMgr>.Instance.teamerInfo.Length; ++i)
		{
			if (Singleton<sdTeamMgr>.Instance.teamerInfo[i] == null)
			{
				continue;
			}
			
			if (Singleton<sdGlobalDatabase>.Instance.mainChar.DBID == Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_DBID)
			{
				int clickStatus = Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_ReadyStatus;
				
				if (clickStatus == (int)CliProto.TeamMsg.TMS_READY)
				{
					m_btnReady.transform.GetComponentInChildren<UILabel>().text = EyeLocale.GetLocalText("6601");
					m_btnReady.transform.GetComponentInChildren<UISprite>().spriteName = "btn_1";
					SendChangeCharacterStatusMsg((int)CliProto.TeamMsg.TMS_NOMAL);
				}
				else 
				{
					m_btnReady.transform.GetComponentInChildren<UILabel>().text = EyeLocale.GetLocalText("6602");
					m_btnReady.transform.GetComponentInChildren<UISprite>().spriteName = "btn";
					SendChangeCharacterStatusMsg((int)CliProto.TeamMsg.TMS_READY);
				}
			}
		}
	}
	
	bool IsActiveSelf(GameObject obj)
	{
		if(obj != null && obj.activeSelf)
		{
			return true;
		}
		return false;
	}
	
	// 솔로잉.
	public void ClickQuit()
	{
		// Host and member see different confirmation texts, but both confirm into DismissionParty.
		for (int i=0 ; i < Singleton<sdTeamMgr>.Instance.teamerInfo.Length; ++i)
		{
			if (Singleton<sdTeamMgr>.Instance.teamerInfo[i] == null)
			{
				continue;
			}
			
			if ( Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID )
			{
				if (Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_IsHost == (int)CliProto.TeamHost.TH_HOST)
				{
					Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("6712"), DismissionParty);
				}
				else
				{
					Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("6714"), DismissionParty);
				}
			}
		}
	}
	
	public void DismissionParty()
	{
		// While a friend or SNS invite window is open, this only closes that window and returns,
		// so the party is left only when neither window is showing.
		if(IsActiveSelf(m_FriInviteWnd.gameObject))
		{
			m_FriInviteWnd.Hide_FriInviteWnd();
			return;
		}
		
		if(IsActiveSelf(m_sns_invite_wnd.gameObject))
		{
			m_sns_invite_wnd.gameObject.SetActive(false);
			return;
		}
		
		// Destroys every child under each avatar slot before leaving the team.
		for(int i=0; i < m_AvatarArray.Length; ++i)
		{
			foreach(Transform tr in m_AvatarArray[i].transform)
			{
				Destroy(tr.gameObject);
			}
		}
		Singleton<sdTeamMgr>.Instance.Leave();

		// Outside the world map, leaving also jumps there and sets the fail type to the
		// party-dungeon case.
		if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
		{
			sdUICharacter.JumpToWorldMap();
			Singleton<sdUICharacter>.Instance.failType = FailChooseType.PARTY_DUNGEON;	
		}
	}
	
	public void Show_sns_invite_wnd()
	{
		m_sns_invite_wnd.gameObject.SetActive(true);
	}
	
	
	public void ShowFriInviteWnd()
	{
		m_FriInviteWnd.Show_FriInviteWnd();
	}
	
	private enum ENUM_FRI_TYPE
	{
		FRI_COMMON	= 0,
		FRI_GUILD	= 1
	}
	
	#endregion
	
	public void ChangeCharacterStatus(ulong _id, int _status)
	{
		Debug.Log("ChangeCharacterStatus()");
		// Matches the member by DBID and updates both the stored status and the icon at the same
		// index, which relies on icons following teamerInfo order as set up in SetTeamMemberInfo.
		for (int i=0 ; i < Singleton<sdTeamMgr>.Instance.teamerInfo.Length; ++i)
		{
			if (Singleton<sdTeamMgr>.Instance.teamerInfo[i] == null)
			{
				continue;
			}
			
			if (_id == Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_DBID)
			{
				Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_ReadyStatus = _status;
				m_TeamerList[i].SetStatus(_status);
			}
		}
	}
	
	public void SendChangeCharacterStatusMsg(int _status)
	{
		sdTeamMsg.send_CS_TEAM_READYSTATUS_NTF(Singleton<sdGlobalDatabase>.Instance.mainChar.DBID, _status);
	}
	
	public void TeamDestory()
	{
		// For a special level that is not open, the party is dismissed at once with no message;
		// otherwise a message is shown and its OK runs OnOkTeamDestroy.
		bool bSPecialLevel = Singleton<eyeLevelMgr>.Instance.IsSpecialLevel( Singleton<sdTeamMgr>.Instance.CurLevelId );
		
		if ( bSPecialLevel == true )
		{
			bool bSPecialLevelOpen = Singleton<eyeLevelMgr>.Instance.IsSpecialPartyDungeonOpen (Singleton<sdTeamMgr>.Instance.CurLevelId);
			if (bSPecialLevelOpen == true)
			{
				Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("6608"), OnOkTeamDestroy, false);					
			}
			else
			{
				OnOkTeamDestroy();
			}			
		}
		else
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg( EyeLocale.GetLocalText("6608"), OnOkTeamDestroy, false );
		}		
	}

	public void OnOkTeamDestroy()
	{		
		// Goes through DismissionParty, so an open invite window is closed instead of the party
		// being left.
		DismissionParty();	
	}

	public void Click_Pet_Edit()
	{
		Debug.Log("Click_Pet_Edit() is here");
		for (int i=0 ; i < m_AvatarArray.Length; i++)
		{
			var newPos = m_AvatarArray[i].transform.localPosition;
			// Pushes avatars to z 200 while the pet arrangement UI is open; Show puts them back at
			// -200.
			newPos.z = 200f;
			m_AvatarArray[i].transform.localPosition = newPos;
		}
		UIMgr.Show(eUI.PET_ARRANGE, null);
		// Also tells the team that the main character's status is TMS_BEGIN.
		SendChangeCharacterStatusMsg((int)CliProto.TeamMsg.TMS_BEGIN);
	}

	public bool isPlayerHost()
	{
		// True only if the main character's own entry carries the host flag; false when that entry
		// is absent.
		for (int i=0 ; i < Singleton<sdTeamMgr>.Instance.teamerInfo.Length; ++i)
		{
			if (Singleton<sdTeamMgr>.Instance.teamerInfo[i] == null)
			{
				continue;
			}
			
			if (Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_Role.m_BaseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID		// 나
				&& Singleton<sdTeamMgr>.Instance.teamerInfo[i].m_IsHost == (int)CliProto.TeamHost.TH_HOST)
			{

				return true;
			}
		}
		return false;
	}
}
