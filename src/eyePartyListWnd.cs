/*
 * Shows a scrollable list of up to 50 party rooms, filtered by dungeon and by a level range chosen
 * from three popup lists. Show resets the filters, rebuilds the dungeon popup from the team scene
 * config, selects the first minimum level and calls OnSearch, which clears sdTeamMgr's party list
 * and sends a team list request. ShowPartyList, when called, reads the list sdTeamMgr holds.
 * Update_PartyList filters it locally against the chosen strings, and SetPartyList writes each
 * kept party into a pooled row. Clicking a row reads the level and team ID stored on its
 * eyePartyRoom and asks to join that team.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CliProto;

public class eyePartyListWnd : CBaseUI {

	/// <summary>
	/// Number of pooled row objects Start creates; SetPartyList shows at most this many parties.
	/// </summary>
	private const int m_iPartyListCount = 50;

	public eyePopupList m_dungeonPopup;
	public UIButton		m_btn_ShowDungeon;
	public UIButton		m_btn_hideDungeon;
	public UILabel		m_lbName;

	public eyePopupList m_minLevelPopup;
	public UIButton		m_btn_showMinLevel;
	public UIButton		m_btn_hideMinLevel;
	public UILabel		m_lbMinLevel;

	public eyePopupList m_maxLevelPopup;
	public UIButton		m_btn_showMaxLevel;
	public UIButton		m_btn_hideMaxLevel;
	public UILabel		m_lbMaxLevel;

	public UIScrollView	m_scrollPatyList;
	public UIGrid		m_gridPartyList;

	public GameObject	m_itemParty;

	/// <summary>
	/// The three filter strings hold the text of the chosen popup entries; an empty string means
	/// that filter is not set.
	/// </summary>
	private string m_strDungeonName = string.Empty;
	private string m_strMinLevel = string.Empty;
	private string m_strMaxLevel = string.Empty;

	private List<GameObject> m_PartyList = new List<GameObject>();

	public override eUI Get_ui_type ()
	{
		return eUI.PARTY_ROOM_LIST_WINDOW;
	}

	/// <summary>
	/// 파티룸 리스트 윈도우 보이기
	/// </summary>
	public override void Show()
	{
		// Filters and rows are reset before the base window is shown.
		InitPartyListWnd();
		base.Show();

		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("528"));
	}

	public override void Refresh (ResLoadParams _param)
	{
		gameObject.name = "PartyListWnd";

		// Registers this window with the team copy window, if one exists, so that window can reach
		// it.
		sdTeamCopyWnd TeamCopyWnd = Singleton<sdUICharacter>.Instance.GetTeamCopyWnd ();

		if( null != TeamCopyWnd )
			TeamCopyWnd.m_partyListWnd = this;

	}

	public override void Hide ()
	{
		base.Hide ();

		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}

	public override bool Back()
	{
		return true;
	}

	void Awake () {

	}

	// Use this for initialization
	void Start () {
		// The template row is hidden and cloned into the scroll view; each clone is placed later
		// by SetPartyList.
		m_itemParty.SetActive(false);

		for ( int i=0; i<m_iPartyListCount; ++i )
		{
			GameObject partyObj = Instantiate(m_itemParty) as GameObject;
			
			partyObj.transform.parent = m_scrollPatyList.transform;
			partyObj.transform.localScale = Vector3.one;
			partyObj.transform.localPosition = Vector3.zero;
			
			m_PartyList.Add(partyObj);
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClose()
	{
		Hide_All_PopupList();
		gameObject.SetActive(false);
	}


	/// <summary>
	/// 파티 리스트 윈도우 초기화
	/// </summary>
	public void InitPartyListWnd()
	{
		m_lbName.text = EyeLocale.GetLocalText("9");
		m_lbMinLevel.text = EyeLocale.GetLocalText("6372");
		m_lbMaxLevel.text = EyeLocale.GetLocalText("6373");
		// The chained assignment leaves all three filter strings and all three labels empty,
		// overwriting the localized texts set just above.
		m_strDungeonName = m_strMinLevel = m_strMaxLevel = m_lbName.text = m_lbMinLevel.text = m_lbMaxLevel.text = string.Empty;

		SetDunGeonListForSearch();

		//파티를 리스트를 비워놓고
		Hide_All_PartyList();
		
		//초기화한다.
		gameObject.SetActive(true);
		Show_All_PopupList();

		// Picks the first minimum level entry through its "text" child; no maximum is set yet, so
		// the range check is skipped and the minimum is always taken.
		OnSelectMinLevel(m_minLevelPopup.m_popupList[0].transform.FindChild("text").gameObject);

		// Because a minimum level was just set, the empty-filter check in OnSearch passes and a
		// request goes out.
		OnSearch();
	}

	/// <summary>
	/// 서버에 파티 리스트 요청
	/// </summary>
	public void OnSearch()
	{
		// Sending is refused only when all three filters are empty.
		if ( m_strDungeonName == string.Empty && m_strMinLevel == string.Empty && m_strMaxLevel == string.Empty )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("InputOption"),Color.red);
			return;
		}
		
		// The loading indicator stays on until ShowPartyList turns it off.
		sdUILoading.ActiveSmallLoadingUI(true, 10f);
		Singleton<sdTeamMgr>.Instance.Clear_PartyList();			
		// The request is sent without any filter fields set here; filtering happens later on the
		// client in Update_PartyList.
		CS_TEAM_LIST_REQ msg = new CS_TEAM_LIST_REQ();
		SDNetGlobal.SendMessage(msg);
	}

	/// <summary>
	/// 선택한 던전 이름.
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	public void OnSelectDungeon(GameObject obj)
	{
		UILabel label = obj.GetComponent<UILabel>();
		m_strDungeonName = label.text;
		m_lbName.text = m_strDungeonName;
		Debug.Log("Select name : " + m_strDungeonName);
		
		Hide_All_PopupList();
	}
	
	/// <summary>
	/// Raises the select min level event.
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	public void OnSelectMinLevel(GameObject obj)
	{
		UILabel label = obj.GetComponent<UILabel>();
		// A minimum above the current maximum is rejected and the old value kept; for example,
		// with a maximum of 30, picking 40 only shows the message. Label text must parse as an
		// integer.
		if( m_strMaxLevel != string.Empty && int.Parse(label.text) > int.Parse(m_strMaxLevel) )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PartySearchFailed1"),Color.red);
			return;
		}
		
		m_strMinLevel = label.text;
		m_lbMinLevel.text = m_strMinLevel;
		Debug.Log("Select min level : " + m_strMinLevel);
		
		Hide_All_PopupList();
	}
	
	/// <summary>
	/// Raises the select max level event.
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	public void OnSelectMaxLevel(GameObject obj)
	{
		UILabel label = obj.GetComponent<UILabel>();
		
		// Mirror of the minimum check: a maximum below the current minimum is rejected.
		if( m_strMinLevel != string.Empty && int.Parse(label.text) < int.Parse(m_strMinLevel) )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PartySearchFailed2"),Color.red);
			return;
		}
		
		m_strMaxLevel = label.text;
		m_lbMaxLevel.text = m_strMaxLevel;
		Debug.Log("Select max level : " + m_strMaxLevel);

		Hide_All_PopupList();
	}

	/// <summary>
	/// 모든 팝업 버튼 숨김
	/// </summary>
	private void Hide_All_PopupList()
	{
		// Invokes the hide buttons' onClick delegates directly, so the popups close exactly as if
		// the buttons had been clicked.
		EventDelegate.Execute(m_btn_hideDungeon.onClick);
		EventDelegate.Execute(m_btn_hideMinLevel.onClick);
		EventDelegate.Execute(m_btn_hideMaxLevel.onClick);
	}

	/// <summary>
	/// 모든 팝업 버튼 보여줌
	/// </summary>
	private void Show_All_PopupList()
	{
		EventDelegate.Execute(m_btn_ShowDungeon.onClick);
		EventDelegate.Execute(m_btn_showMinLevel.onClick);
		EventDelegate.Execute(m_btn_showMaxLevel.onClick);
	}
	
	/// <summary>
	/// 받아온 파티 리스트 보여줌
	/// </summary>
	public void ShowPartyList()
	{
		// A null list returns without turning off the loading indicator.
		if( Singleton<sdTeamMgr>.Instance.Get_AllPartyList() == null )
			return;
		
		List<PartyListInfo> partyInfoList = Singleton<sdTeamMgr>.Instance.Get_AllPartyList();
		
		// An empty list hides all rows, turns off the indicator and shows the empty-list message.
		if( partyInfoList == null || partyInfoList.Count <= 0 )
		{
			Hide_All_PartyList();
			sdUILoading.ActiveSmallLoadingUI(false, 10f);
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("EmptyPartyList"),Color.red);
			return;
		}
		
		Update_PartyList(partyInfoList);
		
		sdUILoading.ActiveSmallLoadingUI(false, 10f);
	}

	/// <summary>
	/// 모든 파티 리스트 숨김
	/// </summary>
	private void Hide_All_PartyList()
	{
		for ( int i=0; i<m_PartyList.Count; ++i )
		{
			m_PartyList[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// 서버에서 받아온 파티 리스트 담기
	/// </summary>
	/// <param name='partyInfoList'>
	/// Party info list.
	/// </param>
	private void Update_PartyList(List<PartyListInfo> partyInfoList)
	{
		// Builds a filtered copy, so the list held by sdTeamMgr is never changed.
		List<PartyListInfo> _partyInfoList = new List<PartyListInfo>();
		bool bSearch = false;

		// Unset bounds fall back to 0 and int.MaxValue. For example, a minimum of "10" with no
		// maximum keeps every party whose RoleLevel is 10 or more.
		int levelOfMin = 0;
		int levelOfMax = int.MaxValue;
		if( m_strDungeonName != string.Empty || m_strMaxLevel != string.Empty || m_strMinLevel != string.Empty )
		{
			if( m_strMinLevel != string.Empty )
				levelOfMin = int.Parse(m_strMinLevel);
			if( m_strMaxLevel != string.Empty )
				levelOfMax = int.Parse(m_strMaxLevel);

			bSearch = true;
		}

		if( bSearch )
		{
			for( int ii = 0; ii < partyInfoList.Count; ++ii )
			{
				// The party's RoleLevel, LevelID and SceneType are all read from the config entry
				// for its current scene ID.
				sdHashtable ht_CopyInfo = sdConfDataMgr.Instance().GetCopyInfo( partyInfoList[ii].Current_SceneID );
				int dgLevelID = (int)ht_CopyInfo["LevelID"];
				
				string levelName = GetDungeonName(dgLevelID);
				int levelOfUser = (int)ht_CopyInfo["RoleLevel"];
				
				// The range is inclusive at both ends.
				if( levelOfMin <= levelOfUser && levelOfMax >= levelOfUser )
				{
					// With no dungeon chosen, the level range alone decides.
					if( m_strDungeonName == string.Empty )
					{
						_partyInfoList.Add( partyInfoList[ii] );
					}
					else
					{

						// With a dungeon chosen, a SyncParty scene must have a level name
						// containing the chosen text. A SepcialDungeon scene matches when the
						// chosen text contains the localized string that labels the extra popup
						// entry. Scenes of any other type are dropped.
						int sceneType = (int)ht_CopyInfo["SceneType"];
						if ( sceneType == (int)SceneType.SyncParty )
						{
							if ( levelName.Contains(m_strDungeonName) ) _partyInfoList.Add( partyInfoList[ii] );
						}
						else if ( sceneType == (int)SceneType.SepcialDungeon )
						{
							string temp = EyeLocale.GetLocalText("6368");
							if ( m_strDungeonName.Contains(temp) ) _partyInfoList.Add( partyInfoList[ii] );
						}
					}
				}
			}
		}
		else
		{
			// With no filter set at all, only parties whose RoleLevel is strictly below the main
			// character's level are kept.
			int levelOfUser = Singleton< sdGlobalDatabase >.Instance.mainChar.Level;
			
			for( int ii = 0; ii < partyInfoList.Count; ++ii )
			{	
				sdHashtable ht_CopyInfo = sdConfDataMgr.Instance().GetCopyInfo( partyInfoList[ii].Current_SceneID );
				int levelOfParty	= (int)ht_CopyInfo["RoleLevel"];
				
				if( levelOfParty < levelOfUser ) //플레이어 보다 낮은 파티 보여줌
					_partyInfoList.Add( partyInfoList[ii] );
			}
		}
		
		SetPartyList(_partyInfoList);

		// Clearing is safe here because SetPartyList has already copied every value into the rows.
		_partyInfoList.Clear();
	}
	
	/// <summary>
	/// 던전 이름 반환.
	/// </summary>
	/// <returns>
	/// The dungeon name.
	/// </returns>
	/// <param name='levelID'>
	/// Level I.
	/// </param>
	private string GetDungeonName(int levelID)
	{
		// Linear search that returns the first matching ShowName, skipping null slots, or an empty
		// string when the level ID is unknown.
		for( int ii = 0; ii < sdLevelInfo.levelInfos.Length; ++ii )
		{
			if( sdLevelInfo.levelInfos[ii] != null )
			{
				if( sdLevelInfo.levelInfos[ii].ID == levelID )
					return sdLevelInfo.levelInfos[ii].ShowName;
			}
		}
		
		return string.Empty;
	}
	
	private void SetPartyList( List<PartyListInfo> partyInfoList )
	{
		// Every row is hidden first, so rows from an earlier, longer list never remain.
		Hide_All_PartyList();	

		if ( partyInfoList == null || partyInfoList.Count == 0 )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("EmptyPartyList"),Color.red);
			return;
		}

		int level;
		int dungeonID;
		string dungeonName = string.Empty;

		string curCount, captainName;
		int currentPeople, maxPeople;
		int cost = 0;
		eyePartyRoom script;
		ulong TeamID;
		
		// Rows are stacked 135 units apart starting at -80: the first sits at y -80, the second at
		// -215, the third at -350.
		float LocalPosY = 0;

		// The enumerator only counts entries; the data is read by index ii, which keeps the same
		// position in the list.
		IEnumerator iter = partyInfoList.GetEnumerator();

		for( int ii = 0; ii < m_iPartyListCount; ++ii )
		{
			if( iter.MoveNext() )
			{
				sdHashtable ht_CopyInfo = sdConfDataMgr.Instance().GetCopyInfo( partyInfoList[ii].Current_SceneID );

				Vector3 pos = m_PartyList[ii].transform.localPosition;
				m_PartyList[ii].transform.localPosition = new Vector3( pos.x, LocalPosY-80.0f, 0.0f ); 
				LocalPosY -= 135.0f;

				level			= (int)ht_CopyInfo["RoleLevel"];
				dungeonID		= (int)ht_CopyInfo["LevelID"];
				currentPeople	= partyInfoList[ii].Current_Count;
				maxPeople		= partyInfoList[ii].MaxCount;
				TeamID			= partyInfoList[ii].Current_TeamID;

				curCount		= currentPeople.ToString()+" / "+maxPeople.ToString();
				captainName		= partyInfoList[ii].CaptainName;
				dungeonName		= GetDungeonName(dungeonID);
				
				script = m_PartyList[ii].GetComponent<eyePartyRoom>();
				script.m_lbLevel.text = "LV. " + string.Format( EyeLocale.GetLocalText("6384"), level );
				script.Level	= level;

				// Cost stays 0 throughout this method, so every row shows and stores 0.
				script.m_lbCost.text = cost.ToString();
				script.Cost		= cost;

				script.m_lbTeamID.text	= TeamID.ToString();
				script.TeamID	= TeamID;

				script.m_lbCount.text = curCount.ToString();
				script.m_lbCaption.text = captainName.ToString();
				script.m_lbDungeonName.text = dungeonName;
				
				// The icon sprite name is the scene's "Back" value with "_s" appended.
				script.m_sprDungeonIcon.spriteName = GetDungeonIconName( dungeonID ) + "_s";
				
				m_PartyList[ii].SetActive(true);
			}
			else
				m_PartyList[ii].SetActive(false);
		}
	}

	/// <summary>
	/// 선택한 파티방 입장
	/// </summary>
	/// <param name="obj">Object.</param>
	public void OnEnterPartyRoom(GameObject obj)
	{
		// Needs the main character's base property for the level check; without it, joining is
		// abandoned with an error log.
		sdActorProperty property = Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty();
		if( property == null )
		{
			Debug.LogError("main charactor property is null");
			return;
		}

		eyePartyRoom script = obj.GetComponent<eyePartyRoom>();
		int level		= script.Level;
		ulong TeamID	= script.TeamID;

		// Joining is refused when the character's level is below the party's RoleLevel stored on
		// the row.
		if( property.Level < level )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("LevelLow")),Color.red);
			return;
		}

		// Asks to join the team, drops any pending invite for that team and sets Way_to_PartyList
		// on sdTeamMgr.
		sdTeamMsg.notifyAddTeam(TeamID, 0);
		Singleton<sdTeamMgr>.Instance.RemoveInvite(TeamID, false);
		Singleton<sdTeamMgr>.Instance.Way_to_PartyList = true;
	}

	/// <summary>
	/// 던전 아이콘 이름 가져옴
	/// </summary>
	/// <returns>The dungeon icon name.</returns>
	/// <param name="_levelid">Levelid.</param>
	public string GetDungeonIconName( int _levelid )
	{
		// Returns the "Back" value of the first team scene whose LevelID matches, or null if there
		// is no scene list or no match.
		sdHashtable sceneList		= sdConfDataMgr.Instance().GetTeamScenesList();
		if ( null == sceneList ) return null;

		IDictionaryEnumerator iter	= sceneList.KeyTable.GetEnumerator();
		// Reset puts the enumerator before the first key, so each MoveNext in the loop steps to
		// the next key.
		iter.Reset();
		
		for (int i=0; i<sceneList.Count; ++i)
		{
			iter.MoveNext();
			int key = int.Parse(iter.Key.ToString());
			sdHashtable SceneInfo	= sceneList[key] as sdHashtable;
			if ( _levelid == (int)SceneInfo["LevelID"] )
			{
				return (string)SceneInfo["Back"];
			}
		}

		return null;
	}

	/// <summary>
	/// 검색 창 던전 더하기.
	/// </summary>
	private void SetDunGeonListForSearch()
	{
		// The popup is left untouched when there are no SyncParty dungeons.
		List<int> listDungeons;
		GetSyncPartyDungeonList( out listDungeons );

		if( listDungeons.Count <= 0 ) 	return;

		//기존 팝업 리스트 제거
		for( int ii = 0; ii < m_dungeonPopup.m_popupList.Count; ++ii)
		{
			// Old entries are destroyed immediately so they are gone before the new clones are
			// created under the same parent.
			if( m_dungeonPopup.m_popupList[ii] != null )
				GameObject.DestroyImmediate(m_dungeonPopup.m_popupList[ii]);
		}
		m_dungeonPopup.m_popupList.Clear();
		
		//다시 만들기
		GameObject sampleObj = m_dungeonPopup.GetSampleItemObject();
		// Without a sample item the popup stays empty after the clear.
		if(  sampleObj == null  ) return;
		
		for(int ii = 0; ii < listDungeons.Count; ++ii )
		{
			GameObject dungeonListObj = GameObject.Instantiate(sampleObj) as GameObject;
			dungeonListObj.name = sampleObj.name + "_" + ii.ToString();
			dungeonListObj.transform.parent = sampleObj.transform.parent;
			dungeonListObj.transform.localPosition = Vector3.zero;
			dungeonListObj.transform.localScale = Vector3.one;
			
			TweenPosition pos = dungeonListObj.GetComponent<TweenPosition>();
			// Each entry tweens 61 units below the previous one. With the sample at y 0, entries
			// go to -61, -122 and so on.
			pos.to.y = sampleObj.transform.localPosition.y + ((ii+1)*-61);
			
			UIButton btn = dungeonListObj.GetComponent<UIButton>();
			btn.tweenTarget = dungeonListObj;
			
			sdHashtable _dungeonInfo = sdConfDataMgr.Instance().GetCopyInfo( listDungeons[ii] );
			sdHashtable _sceneInfo = sdConfDataMgr.Instance().GetCopyInfo( (int)_dungeonInfo["SceneID"] );
			string dgName = EyeLocale.GetLocalText( _sceneInfo["GroupName"].ToString() );
			UILabel lb = dungeonListObj.transform.FindChild("text").GetComponent<UILabel>();
			if( lb != null ) 
				lb.text = dgName;
			
			m_dungeonPopup.m_popupList.Add( dungeonListObj );
		}
		
		// + 히어로 월드 타임용.
		bool isActiveTeamEvent = false;
		System.TimeSpan remainTime;
		// While the team season event is active, an extra entry is added at the next slot, below
		// all dungeons, labelled with the same localized text that Update_PartyList matches for
		// SepcialDungeon scenes.
		isActiveTeamEvent = Singleton< eyeSeasonEventMgr >.Instance.IsActiveSeasonEvent( HeaderProto.ESeasonEventType.ESeasonEventType_Team, out remainTime );

		if ( isActiveTeamEvent )
		{
			//던전 목록 생성
			GameObject dungeonListObj = GameObject.Instantiate(sampleObj) as GameObject;
			dungeonListObj.name = sampleObj.name + "_" + listDungeons.Count.ToString();
			dungeonListObj.transform.parent = sampleObj.transform.parent;
			dungeonListObj.transform.localPosition = Vector3.zero;
			dungeonListObj.transform.localScale = Vector3.one;

			TweenPosition pos = dungeonListObj.GetComponent<TweenPosition>();
			pos.to.y = sampleObj.transform.localPosition.y + ((listDungeons.Count+1)*-61);
			
			UIButton btn = dungeonListObj.GetComponent<UIButton>();
			btn.tweenTarget = dungeonListObj;

			UILabel lb = dungeonListObj.transform.FindChild("text").GetComponent<UILabel>();
			if( lb != null )
			{
				lb.text = EyeLocale.GetLocalText( "6368" );
			}

			m_dungeonPopup.m_popupList.Add( dungeonListObj );
		}
	}
	
	private void GetSyncPartyDungeonList( out List<int> _list )
	{
		// Produces one scene ID per group of SyncParty dungeons, in ascending ID order.
		sdHashtable sceneList		= sdConfDataMgr.Instance().GetTeamScenesList();
		
		List<int> ListKeys			= new List<int>();
		_list = new List<int>();

		//던전 ID리스트로 만들어 준다. ID리스트는 지역 순으로 정렬한다.
		if ( null != sceneList )
		{
			IDictionaryEnumerator iter			= sceneList.KeyTable.GetEnumerator();
			for (int i=0; i<sceneList.Count; ++i)
			{
				if ( iter.MoveNext() )
				{
					int key = int.Parse(iter.Key.ToString());
					sdHashtable SceneInfo = sceneList[key] as sdHashtable;
					if ( (int)SceneInfo["SceneType"] == (int)SceneType.SyncParty )
					{
						ListKeys.Add( int.Parse(iter.Key.ToString()) );
					}
				}
			}

			// Sorting by ID puts the scenes of one group next to each other, which the group check
			// below needs.
			ListKeys.Sort();
			
			// Only consecutive duplicates are removed. For example, keys 101 and 102 in group 1
			// and 201 in group 2 give 101 and 201.
			int lastGroupID	= 0;
			for (int i=0; i<ListKeys.Count; ++i)
			{
				sdHashtable	ht_CopyInfo	= sdConfDataMgr.Instance().GetCopyInfo( ListKeys[i] );

				if ( (int)ht_CopyInfo["SceneType"] != (int)SceneType.SyncParty ) continue;
				if ( lastGroupID == (int)ht_CopyInfo["GroupID"] ) continue;
				
				_list.Add( ListKeys[i] );
				lastGroupID = (int)ht_CopyInfo["GroupID"];
			}
		}
	}

	/// <summary>
	/// Values match the integer "SceneType" field in the scene config; the filters compare against
	/// them by integer cast.
	/// </summary>
	private enum SceneType
	{
		SyncParty		= 0,
		AsyncParty		= 2,
		SepcialDungeon	= 3,
	}
}
