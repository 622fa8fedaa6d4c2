/*
 * Keeps the latest party banner data for each player role id. It uses that data to draw a text
 * banner over the player's actor and to fill a shared party info popup. Add_PartyBanner stores or
 * updates entries. Show_PartyBanner and Hide_PartyBanner toggle the actor's sdPartyBanner and PvP
 * health bar and record bannerState, so All_Show_PartyBanner redraws only visible banners after
 * characters load. The popup loads from a prefab on first use and is then reused, and
 * Show_PartyInfomation records the role id that Send_Invite reads.
 */
using UnityEngine;
using System.Collections;

public class PartyBannerData
{
	public enum eSTATE
	{
		STATE_HIDE = 0,
		STATE_VIEW,
		STATE_MAX
	};
	
	public ulong m_RoleId;
	public ulong m_TeamId;
	public int m_SceneId;
	public byte m_MemberCnt;
	
	/// <summary>
	/// New entries start visible, so All_Show_PartyBanner draws them until Hide_PartyBanner marks
	/// them hidden.
	/// </summary>
	public eSTATE bannerState = eSTATE.STATE_VIEW;
	
	public bool m_isFullParty;
}

public class PartyBannerMgr : Singleton<PartyBannerMgr> 
{
	public enum eErrorType
	{
		/// <summary>
		/// Later members count up from 50010, so ERR_TEAM_BANNER_NOT_EXIST is 50013.
		/// </summary>
		ERR_TEAM_BANNER				= 50010,
		ERR_TEAM_BANNER_TEAM_NOT_EXIST,
		ERR_TEAM_BANNER_EXIST,
		ERR_TEAM_BANNER_NOT_EXIST
	};
	
	public		const int MAX_PARTY_MEMBER_COUNT	= 3;
	
	Hashtable 		m_List					= new Hashtable();
	GameObject		PartyInfoWnd;
	private ulong	m_curUserDBID;
	
	public void Initialize(){
		Release();
	}
	
	/// <summary>
	/// On first use the window does not exist yet, so the prefab loads with the data in userdata0.
	/// OnPanelLoaded builds the window and calls back here, and that second pass takes the first
	/// branch.
	/// </summary>
	private void ShowPartyBannerPanel(PartyBannerData _data){
		if( PartyInfoWnd != null ) {
			Singleton<sdGlobalDatabase>.Instance.GetFingerControl().StopMove_ClearPath();

			PartyBannerPanel script = PartyInfoWnd.GetComponent<PartyBannerPanel>();

			if(script) {
				script.SetInfo(_data);
				script.OpenPartyInfoWnd();
			}
		}
		else {
			ResLoadParams parameter = new ResLoadParams();
			parameter.info = "WarpPortalPanel";
			parameter.userdata0 = _data;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately( "UI/UIPrefab/$Town_Event/WarpPortalPopUI.prefab", new ResLoadDelegate(OnPanelLoaded), parameter, typeof(GameObject) );
		}
	}
	
	void OnPanelLoaded(ResLoadParams param, Object obj )
	{
		if( obj == null )
			return;
		
		// Ignores loads not tagged with this request's info string.
		if( param.info != "WarpPortalPanel"  )
			return;
		
		
		PartyInfoWnd = Instantiate(obj) as GameObject;
		PartyInfoWnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		PartyInfoWnd.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		PartyInfoWnd.transform.localPosition = new Vector3(0, 0, 0);
		PartyInfoWnd.name = "WarpPortalPanel";
		
		PartyBannerPanel scr = PartyInfoWnd.AddComponent<PartyBannerPanel>();
		if( scr != null ) {
			scr.initPartyBannerPanel();
			ShowPartyBannerPanel((PartyBannerData)param.userdata0);
		}
	}
	//---
	//-- Method
	//---
	public void Release(){
		m_List.Clear();
	}
	public int  Add_PartyBanner( PartyBannerData _data ){
		
		// Entries are keyed by role id. An existing entry is updated field by field, so its
		// bannerState stays, and the passed object is stored only when the id is new. A party
		// counts as full only when the count equals exactly MAX_PARTY_MEMBER_COUNT.
		PartyBannerData data = m_List[_data.m_RoleId] as PartyBannerData;
		if( data == null )
		{
			_data.m_isFullParty = ((_data.m_MemberCnt == MAX_PARTY_MEMBER_COUNT) ? true : false);
			m_List.Add(_data.m_RoleId, _data);
		}
		else
		{
			data.m_isFullParty	= ((_data.m_MemberCnt == MAX_PARTY_MEMBER_COUNT) ? true : false);
			data.m_MemberCnt	= _data.m_MemberCnt;
			data.m_RoleId		= _data.m_RoleId;
			data.m_SceneId		= _data.m_SceneId;
			data.m_TeamId		= _data.m_TeamId;
		}
		
		
		return 0;
	}
	public bool Is_FullParty( ulong _roleID ){
		PartyBannerData data = m_List[_roleID] as PartyBannerData;
		if( data == null )
			return false;
		
		return data.m_isFullParty;
	}
	
	/// <summary>
	/// Returns -1 when the role has no entry or its dungeon is not found, and 0 otherwise, even
	/// when the actor is not in the scene.
	/// </summary>
	public int  Show_PartyBanner( ulong _roleID ){
		PartyBannerData data = m_List[_roleID] as PartyBannerData;
		
		if( data == null )
			return -1;
		
		if( sdGameLevel.instance != null && sdGameLevel.instance.actorMgr != null) {
			sdGameActor actor = sdGameLevel.instance.actorMgr.FindActorbyDBID(_roleID);
			
			if(actor != null) {
				sdPartyBanner script = actor.gameObject.GetComponent<sdPartyBanner>();
				if(script == null) {
	                script = actor.gameObject.AddComponent<sdPartyBanner>();
	            }
				
					if(script != null) {
						sdLevelProperty levelinfo = GetDungeonInfo(data.m_SceneId);
						if(levelinfo == null) {
							Debug.Log("Can't find DungeonInfo");
							return -1;
						}
						
						// For a dungeon named X with 2 members this gives "X(2/3)".
						string text = levelinfo.ShowName + "(" + data.m_MemberCnt + "/" + MAX_PARTY_MEMBER_COUNT + ")";
						
						script.SetInfo(actor.DBID, text);
						
						// set Active false : member player's HpBar_PVP_1 
						Transform child = actor.transform.FindChild("HpBar_PVP_1(Clone)");
						
						if(child != null) {
							child.gameObject.SetActive(false);
						}
						
						data.bannerState = PartyBannerData.eSTATE.STATE_VIEW;
					}
			}
		}
		return 0;
	}
	
	public int All_Show_PartyBanner() 
	{
		foreach(DictionaryEntry entry in m_List) {
        	PartyBannerData data = entry.Value as PartyBannerData;
			
			if( data == null )	continue;
			// Entries with team id 0 are skipped.
			if( data.m_TeamId == 0) {
				continue;
			}
			
			if( data.bannerState != PartyBannerData.eSTATE.STATE_VIEW )	continue;
			
			Show_PartyBanner( data.m_RoleId );
		}

		return 0;
	}

	public int  Hide_PartyBanner( ulong _roleID ){
		PartyBannerData data = m_List[_roleID] as PartyBannerData;
		
		if( data == null )	return -1;
		
		// Info
		if( PartyInfoWnd && PartyInfoWnd.activeSelf == true ) {
			PartyBannerPanel script = PartyInfoWnd.GetComponent<PartyBannerPanel>();
			// Closes the popup only when it is open and showing this entry's team.
			if(script && script.teamID == data.m_TeamId) {
				script.ClosePartyInfoWnd();
				
				// Team Disband..
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6402"), Color.yellow, 0, false );	// 6402:  dismissed the team.
			}
		}
		
		if( sdGameLevel.instance != null && sdGameLevel.instance.actorMgr != null)
		{
			sdGameActor actor = sdGameLevel.instance.actorMgr.FindActorbyDBID(_roleID);
			if(actor != null)
			{
				sdPartyBanner script = actor.gameObject.GetComponent<sdPartyBanner>();
				if(script != null) {
					script.OffPartyBanner();
					
					// set active true : member player's HpBar_PVP_1
					Transform child = actor.transform.FindChild("HpBar_PVP_1(Clone)");
					
					if(child != null) {
						child.gameObject.SetActive(true);
					}
					
					data.bannerState = PartyBannerData.eSTATE.STATE_HIDE;
				}
			}
		}
		
		return 0;
	}
	
	public int Show_ErrorMsg(int _errCode)
	{
		string 				msg;
		
		msg = EyeLocale.GetLocalText("6367");
		EyeSDK.Log("["+_errCode+"]" +msg);
		
		Singleton<sdUICharacter>.Instance.ShowMsgLine(msg, MSGCOLOR.Red );		// 6367:Failed to request the team creation PACKET. Please contact the Admin.
		
		return 0;
	}
	
	//-----------------
	// Show Information..
	public void Show_PartyInfomation( ulong _roleID ){

		PartyBannerData data = m_List[_roleID] as PartyBannerData;
		if( data == null )	return;

	
		// Recorded so Send_Invite can find the same entry once the popup is open.
		m_curUserDBID = _roleID;
		ShowPartyBannerPanel(data);
	}
	
	public void Hide_PartyInfomation(){
	
		if( PartyInfoWnd == null )
			return;
		
		PartyInfoWnd.SetActive(false);
	}
	
	public void Send_Invite(){
		PartyBannerData data = m_List[m_curUserDBID] as PartyBannerData;
		if( data == null )
			return;
	
		sdTeamMsg.notifyAddTeam( data.m_TeamId, 0 );

		Hide_PartyInfomation();
	}
	
	/// <summary>
	/// Reads LevelID from the copy info and returns the last level entry with that id, or null if
	/// none matches.
	/// </summary>
	sdLevelProperty GetDungeonInfo(int _ID) {
		sdHashtable infotable = sdConfDataMgr.Instance().GetCopyInfo(_ID);
		
		int levelID = (int) infotable["LevelID"];
		
		sdLevelProperty levelinfo = null;
		foreach (sdLevelProperty levelInfo in sdLevelInfo.levelInfos)
		{
			if (levelInfo.ID == levelID)
			{
				levelinfo = levelInfo;
			}
		}
	
		return levelinfo;
	}
	
	public bool m_CharacterLoaded;
	
	void Update() {
		// Clears the flag right after scheduling, so each set gives one delayed redraw 2 seconds
		// later.
		if(m_CharacterLoaded) {
			Invoke("Delay_AllShowPartyBanner", 2);
			
			m_CharacterLoaded = false;
		}
	}
	
	void Delay_AllShowPartyBanner() {
		All_Show_PartyBanner();
		
		// Cancels any invokes still pending on this component once the redraw has run.
		CancelInvoke();
	}
}
