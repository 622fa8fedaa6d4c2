/*
 * Keeps one loaded instance per window type in fixed 48-slot arrays indexed by the eUI value, plus
 * a stack of shown windows whose front, index 0, is the topmost. Show on an unloaded type starts a
 * prefab load through sdResourceMgr. The LoadWnd callback instantiates the window, parents it to
 * the UI camera and stores it in its slot. A one-frame coroutine then calls Show again, which now
 * finds the instance and pushes it onto the stack. OnClick_Back asks the top window whether to
 * close, reshows the one beneath, and falls back to GlobalHome when the stack empties.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class UIMgr  : Singleton<UIMgr>
{
	/// <summary>
	/// Invoked by OnClick_Back when the stack is already empty.
	/// </summary>
	public static Action OnBackNoParent;

	/// <summary>
	/// Gates the Debug.Log in __print_ui_Stack and is read from EyeHUD in Initialize.
	/// </summary>
	private static bool m_isLog = false;

	/// <summary>
	/// Show inserts at index 0 and Hide removes, so index 0 is always the window Back acts on.
	/// </summary>
	private static List<CBaseUI> m_List_UI = new List<CBaseUI>();
	/// <summary>
	/// Indexed by (int)eUI, so every eUI value used here must be below 48.
	/// </summary>
	private static CBaseUI[] m_Array_UI = new CBaseUI[48];
	/// <summary>
	/// Set by LoadWnd once an instance is stored and cleared only by Initialize.
	/// </summary>
	private static bool[] m_LoadingFlag = new bool[48];

	/// Public Methods
	public static void Initialize()
	{
		EyeUtil.Log ("==== UIMgr Initialize , registerd ui cnt = " + 48);
		
		m_isLog = EyeHUD.ThisComponent().m_isLogging_UIMgr;

		// Destroys any existing windows and resets every slot and the stack, so calling Initialize
		// again rebuilds all UI from scratch.
		for (int n = 0; n < 48; n++) 
		{
			if (m_Array_UI[n] != null)
				GameObject.Destroy (m_Array_UI[n].gameObject);

			m_Array_UI[n] = null;
			m_LoadingFlag[n] = false;
		}
		m_List_UI.Clear();


		// Preloads PET_SORTING. These params reach the window's Refresh once it loads and Show
		// runs.
		ResLoadParams param = new ResLoadParams();
		param.userdata0 = "preload";
		param.userdata1 = new Vector3( -2000f, 0f, 0f );
		Show(eUI.PET_SORTING, param);
		
		FingerGesturesInitializer fgi = FingerGesturesInitializer.Instance;
		if (fgi != null) {
			fgi.Clear();
		}
	}

	public static void Create_ui(eUI _eUI, ResLoadParams _param, bool _show = true)
	{
		// Skips only when the flag is set and an instance is stored; a slot that reads as null
		// loads again even with the flag set.
		if (m_LoadingFlag[(int)_eUI] == true && Get(_eUI) != null) 
		{
			return;
		}

		// Turned off again in ShowNextFrame after the loaded window is shown.
		sdUILoading.ActiveSmallLoadingUI (true, 0);

		if(_param == null)
			_param = new ResLoadParams();

		// Used by LoadWnd to name the failed load in its error log.
		_param.info = "ui_" + _eUI.ToString();

		string _path = string.Empty;

		#region ui path 
		// Maps each window type to its prefab path. Unlisted types log an error and return without
		// loading, so a new window type needs a case here.
		switch (_eUI)
		{
		case eUI.FRIEND:
			_path = "UI/UIPrefab/$Home/FriendWnd.prefab";
			break;
		case eUI.PET_GROW:
			_path = "UI/UIPrefab/PetSys/$PetPrefab/PetGrowPnl.prefab";
			break;
		case eUI.PET_ARRANGE:
			_path = "UI/UIPrefab/PetSys/$PetPrefab/PetWarPnl.prefab";
			break;
		case eUI.PET_SORTING :
			_path = "UI/UIPrefab/PetSys/$PetPrefab/PetSortPnl.prefab";
			break;
		case eUI.PET_RECOMMEND :
			_path = "UI/UIPrefab/PetSys/$PetPrefab/PetRecommendPnl.prefab";
			break;
		case eUI.AWARD_PET :
			_path = "UI/UIPrefab/AwardCenter/$AwardPrefab/PetAwardWnd.prefab";
			break;
		case eUI.CS_MENU :
			_path = "UI/UIPrefab/$CSMenuWnd/CSMenuWnd.prefab"; 
			break;
		case eUI.OPTION_HELP :
			_path = "UI/UIPrefab/$HelpWnd/HelpWndPanel.prefab"; break;
		case eUI.TOWN_ADVENTURE :
			_path = "UI/UIPrefab/$TownAdventureUI.prefab"; 
			break;
		case eUI.WORLDMAP :
			_path = "UI/UIPrefab/$WorldMapUI.prefab"; 
			break;
		case eUI.STORE :
			_path = "UI/UIPrefab/$Home2/StoreWnd.prefab"; 
			break;
		case eUI.SELECT_GACHA :
			_path = "UI/UIPrefab/$LotteryPanel/LotteryPanel.prefab";
			break;
		case eUI.GACHA_AVATAR :
			_path = "UI/UIPrefab/Shop/$ShopPrefab/AvatarGachaPanel2RE.prefab";
			break;
		case eUI.GACHA_PET :
			_path = "UI/UIPrefab/Shop/$ShopPrefab/MagicTowerPanel2RE.prefab";
			break;
		case eUI.QUEST_MENU :
			_path = "UI/UIPrefab/AwardCenter/$AwardPrefab/MissionPanelNew.prefab"; break;
		case eUI.MAIL :
			_path = "UI/UIPrefab/$Home/MailWnd.prefab"; break;
		case eUI.MISSION_REWARD :
			_path = "UI/UIPrefab/AwardCenter/$AwardPrefab/MissionPanel2.prefab"; break;
		case eUI.CHARGE :
			_path = "UI/UIPrefab/Shop/$ShopPrefab/MallPanel.prefab"; break;
		case eUI.COLLECTING_BOOK :
			_path = "UI/UIPrefab/$CollectingBookUI.prefab"; break;
		case eUI.RANKING :
			_path = "UI/UIPrefab/$Home3/rankListWnd.prefab"; break;
		case eUI.AWARD_CENTER :
			_path = "UI/UIPrefab/AwardCenter/$AwardPrefab/AwardCenterWnd.prefab"; break;
		case eUI.AWARD_EVERYDAY :
			_path = "UI/UIPrefab/AwardCenter/$AwardPrefab/EverydayAwardWnd.prefab"; break;
		case eUI.AWARD_LEVEL :
			_path = "UI/UIPrefab/AwardCenter/$AwardPrefab/LevelAwardWnd.prefab"; break;
		case eUI.AWARD_FOODS :
			_path = "UI/UIPrefab/AwardCenter/$AwardPrefab/EverydayFoodsWnd.prefab"; break;
		case eUI.EVENT :
			_path = "UI/UIPrefab/$Home2/ActivityOnline.prefab"; break;
		case eUI.STAGE :
			_path = "UI/UIPrefab/$Home/NewLevelWnd.prefab"; break;
		case eUI.DAILY_DUNGEON :
			_path = "UI/UIPrefab/ActGame/$ActPrefab/DailyDungeonWnd.prefab"; break;
		case eUI.PVP_CENTER :
			_path = "UI/UIPrefab/AwardCenter/$AwardPrefab/PvpCenterPanel.prefab"; break;
		case eUI.PVP_MAIN :
			_path = "UI/UIPrefab/$PVPPrefab/pvpmain.prefab"; break;
		case eUI.PVP_HERO :
			_path = "UI/UIPrefab/$Home2/WorldHeroesWnd.prefab"; break;
		case eUI.PVP_DEATH :
			_path = "UI/UIPrefab/AwardCenter/$AwardPrefab/ChaosEnterPanel.prefab"; break;
		case eUI.PVP_DEMON :
			_path = "UI/UIPrefab/$FMT/FmTowerWnd.prefab"; break;
		case eUI.CHARACTER :
			_path = "UI/UIPrefab/$RoleWnd/RoleWnd.prefab";break;
		case eUI.JEWEL_EQUIP_POPUP :
			_path = "UI/UIPrefab/$Home/itemSelectWnd.prefab"; break;
		case eUI.RUNE :
			_path = "UI/UIPrefab/$Home2/SpellWnd.prefab";break;
		case eUI.SKILL :
			_path = "UI/UIPrefab/$Home3/SkillWnd.prefab";break;
		case eUI.PARTY_DUNGEON :
			_path = "UI/UIPrefab/$Home2/TeamFight.prefab";break;
		case eUI.PARTY_DUNGEON_RESULT_WAIT :
			_path = "UI/UIPrefab/$Home2/TeamResult_wait.prefab";break;
		case eUI.RAID :
			_path = "UI/UIPrefab/ActGame/$ActPrefab/WorldBossWnd.prefab";break;
		case eUI.PARTY_ROOM_LIST_WINDOW :
			_path = "UI/UIPrefab/$Home2/PartyListWnd.prefab"; break;
		case eUI.HOUSING :
			_path = "UI/UIPrefab/$Housing/HousingMainUI.prefab"; break;
		case eUI.HOUSING_BUILD :
			_path = "UI/UIPrefab/$Housing/HousingBuildUI.prefab"; break;
		case eUI.GUILD :
			_path = "UI/UIPrefab/$Guild/GuildViewWnd.prefab"; break;
		case eUI.GUILD_ROOM :
			_path = "UI/UIPrefab/$Guild/GuildRoomWnd.prefab"; break;
		case eUI.GUILD_PRAY :
			_path = "UI/UIPrefab/$Guild/GuildPrayWnd.prefab"; break;
		case eUI.GUILD_SHOP :
			_path = "UI/UIPrefab/$Guild/GuildShopWnd.prefab"; break;
			
		default :
			Debug.LogError("!!   Not defined ui = " + _eUI );
			return;
		}
		#endregion


		if (_path != string.Empty) 
		{
			// LoadWnd receives the same _param, which carries through DelayedShow into Show and
			// then the window's Refresh.
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(_path, new ResLoadDelegate(LoadWnd), _param);
		}


		_param = null;
	}

	public static CBaseUI Get(eUI _eUI)
	{
		// No range check; returns null until LoadWnd has stored an instance for this type.
		return m_Array_UI[(int)_eUI];
	}
	public static T Get<T>(eUI _eUI) where T : CBaseUI
	{
		CBaseUI _ui = Get(_eUI);
		if (_ui != null) 
		{
			// The cast throws if the stored window is not a T. A window reporting a type other
			// than the requested one yields null.
			T cmpUI = (T)_ui;
			eUI _type = cmpUI.Get_ui_type();
			if (_eUI != _type) 
			{
				Debug.LogError("Type Error!!  getting type = " + _eUI + " / but type in the class ->" + _type );
				cmpUI = null;
			}

			return cmpUI;
		} 
		
		return null;
	}

	public static T Get<T>() where T : CBaseUI
	{
		eUI gettingType = eUI.BASE;
		// Finds the first slot whose runtime type is exactly T, so a subclass of T does not match.
		// Returns null when there is no match or the match reports BASE.
		for (int i = 0 ; i < m_Array_UI.Length ; ++i)
		{
			CBaseUI ui = m_Array_UI [i];
			if (ui == null) {
				continue;
			}
			Type typeGetting = typeof(T);
			Type typeCompare = ui.GetType();
			if (typeGetting == typeCompare) {
				gettingType = ui.Get_ui_type ();
				break;
			}
		}

		if (gettingType == eUI.BASE) {
			return null;
		}
		return (T)m_Array_UI [(int)gettingType];
	}


	public static void Show(eUI _eUI, ResLoadParams _param = null)
	{
		CBaseUI obj_ui = Get(_eUI);
		// Not loaded yet: starts the load and returns. LoadWnd later calls Show again one frame
		// after instancing.
		if (obj_ui == null) {
			Create_ui(_eUI, _param);
			return;
		}

		if (m_List_UI.Count > 0) {
			CBaseUI ui = m_List_UI [0];
			
			// Requesting the window already on top does nothing, not even the Refresh with _param.
			if (ui.Get_ui_type () == _eUI) {
				return;
			}

			// A popup on top is hidden and popped before anything new is pushed.
			if (ui.m_is_popup) {
				Hide (ui.Get_ui_type ());
			}
		}

		// A window already deeper in the stack is removed first, so reinserting it at the front
		// leaves no duplicate.
		if ( m_List_UI.Contains(obj_ui))
			Hide(obj_ui.Get_ui_type());


		
		bool is_pop = obj_ui.m_is_popup;
		// A non-popup hides every visible window beneath it but keeps them on the stack so Back
		// can reshow them. A popup leaves them visible.
		if (!is_pop) {
			for( int i = 0; i < m_List_UI.Count; ++i ) {
				CBaseUI _ui = m_List_UI[i];
				if( _ui.Visible () )
					_ui.Hide();
			}
		}


		m_List_UI.Insert(0, obj_ui);
		obj_ui.Show();
		// Refresh runs only when params were given.
		if( _param != null )
			obj_ui.Refresh( _param );

		__print_ui_Stack( "Show : " + obj_ui.Get_ui_type() );
	}

	public static void Hide(eUI _eUI)
	{	
		// Windows beneath are not reshown here; OnClick_Back does that through Show_last_ui.
		CBaseUI obj_ui = Get(_eUI);
		if (obj_ui != null) 
		{
			obj_ui.Hide();
			if( m_List_UI.Contains(obj_ui) )
				m_List_UI.Remove(obj_ui);
		}

		__print_ui_Stack( "Hide : " + _eUI );
	}
	public static void Hide_all()
	{

		for( int i = 0; i < m_List_UI.Count; ++i) 
		{
			CBaseUI ui = m_List_UI[i];
			ui.Hide();
		}
		// The i--, i++ step leaves i at 0, so each pass removes the front. With three windows it
		// runs three times and empties the stack.
		for( int i = 0; i < m_List_UI.Count; i--, i++ ) 
		{
			m_List_UI.RemoveAt(i);
		}
	}
	
	public static void OnClick_Back()
	{
		if( m_List_UI.Count <= 0) {
			if (OnBackNoParent != null) {
				OnBackNoParent();
			}
			return;
		}

		// An open treasure result window is closed first, then back handling continues on the
		// stack.
		if (Singleton<sdUICharacter>.Instance.TreasureResultWnd != null && Singleton<sdUICharacter>.Instance.TreasureResultWnd.activeSelf)
			Singleton<sdUICharacter>.Instance.ShowTreasureResultWnd(false);

		CBaseUI ui = m_List_UI[0];
		// A false result means the window handled back internally and stays on the stack.
		bool isClosingAll = ui.Back();
		eUI uitype = ui.Get_ui_type();
		
		__print_ui_Stack("OnClick_BACK : " + uitype + "/ is_closing_all = " + isClosingAll);
		if (isClosingAll) 
		{
			Hide( uitype );
			Show_last_ui();
		}

		// Also reached when the window kept itself open but the stack is empty, which cannot occur
		// here since the top exists.
		if (m_List_UI.Count == 0)
			GlobalHome();
	}

	/// <summary>
	/// Reshows the new top without changing the stack, because a non-popup Show had hidden it.
	/// </summary>
	private static void Show_last_ui()
	{
		if( m_List_UI.Count <= 0)
			return;

		CBaseUI ui = m_List_UI[0];
		eUI _uitype = ui.Get_ui_type();
		ui.Show();

		__print_ui_Stack("Show_last_ui: " + _uitype);
	}

	public static eUI Get_LastUI_type()
	{
		// Returns BASE when nothing is shown.
		if( m_List_UI.Count <= 0)
			return eUI.BASE;

		CBaseUI ui = m_List_UI[0];
		eUI _uitype = ui.Get_ui_type();

		return _uitype;
	}

	public static int Get_ListUI_Count()
	{
		return m_List_UI.Count;
	}

	/// <summary>
	/// Lists the stack from the top down. Passing "OnGUI" suppresses the log, but the string is
	/// still returned.
	/// </summary>
	public static string __print_ui_Stack(string _str)
	{
		string _return_str = string.Empty;

		_return_str = _str + " / cnt = " + m_List_UI.Count + "\n";

		for( int i = 0; i < m_List_UI.Count; ++i)
		{ 
			_return_str += i + "] " + m_List_UI[i].Get_ui_type() + "\n";
		}
		if (_str != "OnGUI" && m_isLog) {
			Debug.Log ( _return_str );
		}

		return _return_str;
	}


	private static void LoadWnd(ResLoadParams _param, UnityEngine.Object obj)
	{
		// A failed load logs and returns, so nothing is stored or shown.
		if (obj == null) 
		{
			Debug.LogError("@@ UIMgr Load [ X ] = " + _param.info );
			return;
		}


		GameObject wnd = UnityEngine.Object.Instantiate(obj) as GameObject;
		
		CBaseUI ui = wnd.GetComponent<CBaseUI>();
		// Without a CBaseUI the window is neither registered nor shown.
		if (null == ui) {
			Debug.LogWarning("CBaseUI Component is missing - " +  _param._name + " - "+ obj.name);
			return;
		}

		eUI uiType = ui.Get_ui_type ();
		// EVENT keeps the prefab's own local position, reapplied relative to the camera after
		// reparenting. Others are centred on the camera.
		if (uiType == eUI.EVENT) {
			Vector3 originalPos = wnd.transform.localPosition;
			wnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			wnd.transform.localPosition = originalPos;
		}
		else {
			wnd.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			wnd.transform.localPosition = Vector3.zero;
		}
		wnd.transform.localScale = Vector3.one;
		
		// The slot comes from the window's own reported type, not from the type that was
		// requested.
		if (m_Array_UI[(int)uiType] != null) {
			m_Array_UI[(int)uiType] = null;
		}
		m_Array_UI[(int)uiType] = ui;
		m_LoadingFlag[(int)uiType] = true;

		EyeUtil.Log("@@ UIMgr Load [ O ] = " + uiType );
		
		// LoadWnd is static, so it runs the coroutine through the singleton instance.
		Singleton<UIMgr>.Instance.DelayedShow (uiType, _param);
	}

	public void DelayedShow(eUI uiType, ResLoadParams param)
	{
		
		StartCoroutine (ShowNextFrame (uiType, param));
	}

	IEnumerator ShowNextFrame(eUI uiType, ResLoadParams param)
	{	
		// Waits one frame after instancing before Show pushes and refreshes the window.
		yield return null;
		
		Show (uiType, param);

		sdUILoading.ActiveSmallLoadingUI (false, 10f);
	}

	public static bool Is_empty_ui_list()
	{
		bool _is_empty = true;
		if(m_List_UI.Count > 0)
			_is_empty = false;

		return _is_empty;
	}

	public static bool Is_in_ui_list(CBaseUI ui)
	{
		return m_List_UI.Contains(ui);
	}

	public static void GlobalHome()
	{

		// Hides every window and restores the home view for the current level type. Other level
		// types log an error and leave the stack untouched.
		switch(sdGameLevel.instance.levelType)
		{
		case sdGameLevel.LevelType.WorldMap:
			Hide_all();
			sdGameLevel.instance.ShowCityOBJ( true );
			if(Singleton<sdGlobalDatabase>.Instance.mFingerObject != null)
				Singleton<sdGlobalDatabase>.Instance.mFingerObject.SetActive(true);

			sdGameLevel.instance.isChangeUIShaderDir = false;
			// In world map mode the main city is shown. Otherwise the top bar info is reset with
			// an empty text.
			if(sdTown.ThisComponent().bWorldmapMode)
				sdTown.ThisComponent().ShowMaincity();
			else
				sdTownTopUI.ThisComponent().SetInfo( false, string.Empty );
			break;
		case sdGameLevel.LevelType.Guild:
			Hide_all();
			if(Singleton<sdGlobalDatabase>.Instance.mFingerObject != null)
				Singleton<sdGlobalDatabase>.Instance.mFingerObject.SetActive(true);
			
			sdTownTopUI.ThisComponent().ModeAccessor = sdTownTopUI.ENUM_MODE.Guild;
			// Switches the top bar to guild mode and sets its text from locale key "554".
			sdTownTopUI.ThisComponent().SetInfo( true, EyeLocale.GetLocalText("554") );
			break;
		default:
			Debug.LogError("BTN_globalHome: no way to come back");
			break;
		}
	}
}
