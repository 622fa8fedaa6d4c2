/*
 * Holds game-wide static state: feature and debug flags, selected area and server, guide, fever
 * and gacha values, sound and coin tuning, plus small helpers. Initialize_Area_List rebuilds
 * areaInfoList and clears the selection, and the URL builders then read selectedArea.
 * DoDarknessMap saves the camera background and culling mask when called with true and restores
 * them when called with false, so the calls must come in that order. Other helpers format numbers,
 * elapsed time, localized server strings and dates, and convert between UTF-8 bytes and strings.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs an area with a ping value and an error flag. Initialize_Area_List starts every entry at
/// ping 10000 with isError true.
/// </summary>
public class AreaInfo_ping
{
	public AreaInfo Info = new AreaInfo();
	public float ping;
	public bool isError;
}
public class EyeGlobal
{
	public enum Lang
	{
		ko ,
		jp ,
		en ,
	}

	public static Color DRAK_GRAY_COLOR = new Color( 0.3f , 0.3f, 0.3f );

	public const string m_str_tutorial_name = "$Tutorial_1";

	// if then true. We ignore maximum arranging pets count. (popus 4 like summon too maximum arranging pets count) 
	public const bool m_isUnlimitArrangePets = true;

	public static bool m_isChangeLanguageOn = false;


	public static bool m_isHideVipSystem = true;
	public static List<int> m_Collecting_avatar = new List<int>();
	public static bool m_is_popup_guest_warning = false;
	//특정 오브젝트 숨김처리// quit 등 구매 시스템이 없는 상태에서 과금 유발을 방지하기 위해 임시 적용 -> 구굴 플러스톰세틀 등 구매 필요
	static bool m_isHideBuySystem = false;
	/// <summary>
	/// Does nothing while m_isHideBuySystem is false. That private field starts false and nothing
	/// here changes it.
	/// </summary>
	public static void HideBuySystem(string _GO_name)
	{
		// 구매시스템이 있으면.
		if(m_isHideBuySystem == false)
			return;

		GameObject go = GameObject.Find(_GO_name);
		if( go )
		{
			go.SetActive(false);
		}
	}
	/// <summary>
	/// Returns true only after showing the localized OK message, so the message and the true result
	/// always come together.
	/// </summary>
	public static bool IsHideBuySystem_Then_popup()
	{
		if( m_isHideBuySystem == true )
		{
			Singleton< sdUICharacter >.Instance.ShowOkMsg( EyeLocale.GetLocalText( "5498" ) );
			return true;
		}
		return false;
	}


	public static string PetDebug = string.Empty;

	public static List< AreaInfo_ping > areaInfoList = new List<AreaInfo_ping>();
	public static AreaInfo selectedArea = new AreaInfo();
	public static ServerInfo selectedServerInfo = new ServerInfo();		// 게임 접속 가능한 서버 정보

	// 마켓 url
	public static string market_url_current = string.Empty;
	public static string market_url_ios = string.Empty;
	public static string market_url_android = string.Empty;
	public static string app_version = string.Empty;			// 마켓에서 받아온  빌드 버전
	public static string patch_version = string.Empty;			// 마켓에서 받아온  ?
	public static string patch_Url = string.Empty;				// 마켓에서 받아온  ?

	public static string Area_name = string.Empty;				// 공지 타이틀
	public static string notice_string = string.Empty;			// 공지 컨텐츠
	public static string version_Info = string.Empty;	//새로운게 있을때 나오는 점검패치 정보


	public enum eServiceState
	{
		Insde = 0 ,		// 테스트 서버
			Live = 1 ,		// 실서버
			Global = 2 ,	// qa 서버
	}
	/// <summary>
	/// Holds an eServiceState value as an int, where 1 is Live. In this code it is only written to
	/// the log.
	/// </summary>
	public static int m_ServiceState = 1;
	public static bool m_is_connect_service_server = false;

	// 리릴리즈 전 디버깅 키는 관리해주세요
	public static bool m_isDebugMode 				= false;
	public static bool m_isRecordMode 				= false;		// record 하자.

	public static bool m_isDebugChangeLocale 		= true;
	public static bool m_isUseEyeLocale 			= true;
	public static bool m_isDebugChat 				= false;
	public static bool m_isDebugTutorial 			= false;
	public static bool m_isDebugGuide 				= false;		// 가이드 테스트 끝나면 꼭 false. m_isDebugGuide = true 이면 REAI 에러 검출됨
	public static GuideOperationType m_current_guide_opType;
	public static GuideConditionType m_current_guide_conType;
	public static GuidePlayerEvetnType m_current_guide_eventType;
	public static int m_current_guide_id 			= -1;
	public static int m_current_guide_classid 		= -1;
	public static object m_current_guide_opParam;
	public static object m_current_guide_conParam;
	public static object m_current_guide_eventParam;
	
	public static bool m_current_guide_isSave;
	public static bool m_current_guide_isSkip;
	public static bool m_current_guide_isLock;

	public static bool m_isShowPetUtilUI			= true;

	public static int m_SubTaskStartLevel 			= 10;	// 서브 퀘스트 의뢰
	public static int m_RandomTaskStartLevel 		= 5;	// 과제 의뢰
	public static int m_RandomTaskMaxCount			= 5;	// 과제 최대 갯수
	public static int m_CompleteRandomTaskCount		= 0;	// 완료 한 과제 갯수

	// 해당메뉴판으로 이동할수 있도록.
	public static QUEST_TYPE m_LastOpenQuestType	= QUEST_TYPE.QUEST_MAIN;	// 마지막으로 참조한 퀘스트UI

	public static bool m_isFootSountAllLevelMultiply= true;			// 새로운 발소리 공식을 게임의 모든 레벨에 적용한다.
	public static float m_defaltFootSoundVolume 	= 6;			// 기본 발소리값
	public static bool m_isDoubleFootSound			= true;			// 왉성화시 기본 발소리값의 2배로 조정

	public static float m_defaultSoundVolume 		= 1.0f;			// 게임 효과음 기본값.
	public static float m_BgmSoundVolume 			= 1.0f;			// 게임 음악(BGM) 기본값.

	public static string chaosStartTime 			= string.Empty;
	public static string chaosCloseTime 			= string.Empty;

	public static int m_bonus_item_count			= 0;			// 스테이지 보상 아이템의 갯수
	
	public static int m_HPPotionCost;
	public static int m_SPPotionCost;

	public static int m_HPPotionCount;
	public static int m_SPPotionCount;

	public static string m_strHeadCam 				= "@HeadCamera";
	public static string m_strAvatarCam 			= "@AvatarCamera";
	public static string m_strMainChar				= "@MainCharacter";
	public static string m_strOtherChar				= "@OtherCharacters";

	public static Texture2D m_portraitTexture = null;

	public static bool m_bActivateMoving 			= false;
	public static bool lockEventForMovingReward 	= false;
	public static float PetScale 					= 1.0f;
	
	public static LanguageChangeActionType eLanguageChangeType = LanguageChangeActionType.RealTime;

	// 공통 스타일지정.
	public static Color Radio_Active_EffectColor 	= new Color( 0.2588235f , 0.1529412f , 0.03921569f );
	public static Color Radio_Active_Color 		= new Color( 0.8862745f , 0.7333333f , 0.3686275f );
	public static Color Radio_inActive_EffectColor  = new Color( 0.4039216f , 0.4000000f , 0.3647059f );
	public static Color Radio_inActive_Color 		= new Color( 0.3686275f , 0.3647059f , 0.3254902f );


	public static System.DateTime _dailyPlayedDateTime;
	/// <summary>
	/// -1 means not set. While it is -1, DailyPlayedTime returns -1 instead of adding elapsed time.
	/// </summary>
	private static int _dailyPlayedTime = -1;

	public static int m_nHackCheck 					= 0;
	public static int m_nHackDamagedCount 			= 0;
	public static int m_nHackComboCount 			= 0;
	public static int m_nHackMoveSpeed 				= 0;

	// 첫 입장계약서 / 첫 구매창 판정 : on/off 시 FirstChragePopup 부분 원복
	public static bool m_firstChargeBtn 			= false;

	public static int UseFilteringActionSound 		= 1;

	// 처음부터 숨길 패널을 위하여 추가
	public static MallPanel.TabName m_tabState = MallPanel.TabName.TAB_NAME_NONE;

	public static bool m_isDebugPetSkill 			= false;		// 펫스킬관련 유니티에디터에서 테스트 할 경우 사용됨
	public static bool m_isWithoutResultWindow		= false;		// 결과창 없이 바로 다음씬으로 이동 - 테스트목적

	public static bool IsTownActivated				= false;

	public static bool isHideOnGUI					= false;

	public static bool m_isDebugFever				= false;
	public static bool IsFeverMode					= false;
	public static int feverStep						= -1;

	public static int sumFeverPoint					= 0;
	public static int sumFeverTimePoint				= 0;
	public static int sumFeverComboPoint			= 0;
	public static int sumFeverSkillPoint			= 0;
	public static int sumFeverDodgePoint			= 0;
	public static int sumFeverSuperPoint			= 0;

	// golddrop_count - 제련 sd5743잭팟 DOTWEEN을 사용하면서 -1 인포가 고정값으로 
	// 들어가므로(반복해서 들어감) 어쩔 수 없이 막는다.
	public static int golddrop_count				= -1;


	public static bool m_isDebugGachaAction			= false;
	public static int gachaResultCount				= 0;
	public static bool isGetReadyStartGacha			= false;
	public static bool isDuringStartGacha			= false;
	public static bool isTestGodMode				= false;
	public static bool isTestGodModePC				= false;
	public static bool isTestGodModePet				= false;
	public static bool isShowBuffDebugWindow		= false;
	public static bool isUseNotStepLight			= false;
	
	public static bool isTestAvatarGacha			= false;
	
	public static bool isLoadingNow					= false;
	
	//TempleteGacha
	public static int m_avatarServerIdex			= 0;
	public static int m_avatarCostType				= 0; //가차종류입니다.

	public static float m_HurtShakeMinPower			= 0.3f;
	public static float m_HurtShakeMaxPower			= 1;
	public static float m_HurtShakeWeight			= 60;
	public static float m_HurtShakeAttenuation		= 3;
	public static bool m_isTestCoin					= false;
	public static float m_coinHeight				= 4.0f;
	public static int m_appearBoundCount			= 2;
	public static float m_bounceSpeed				= 1.8f;
	public static float m_coinRadius				= 0.5f;
	public static float m_moveSpeed					= 5.0f;
	public static float m_rotateSpeed				= 10.0f;
	public static float m_tracking					= 0.02f;
	public static bool m_hideCoinTrail				= false;
	
	public static bool m_isLoggingResourceCheck		= false;

	public static bool m_HideMonsterLine			= false;

	public static bool m_Show4LoginCharacter		= false;

	public static EyePets Pets 						= new EyePets();

	public static bool m_isLogined 					= false;

	/// <summary>
	/// Initialize_s the area_ list_ by. 
	/// </summary>
	public static void Initialize_Area_List( ref List< AreaInfo > _list )
	{
		// Old entries are dropped before rebuilding, so the list mirrors _list exactly and in the
		// same order.
		for( int i = 0; i < areaInfoList.Count; i++ )
			areaInfoList[ i ] = null;

		areaInfoList.Clear();

		for( int i = 0; i < _list.Count; i++ )
		{
			AreaInfo_ping _item = new AreaInfo_ping();

			_item.Info = _list[ i ];
			_item.ping = 10000;
			_item.isError = true;

			areaInfoList.Add( _item );
		}

		// Clears the selection so an area or server chosen from the previous list is not reused.
		selectedArea.AreaID = string.Empty;
		selectedServerInfo.ServerID = string.Empty;
	}


	/// <summary>
	/// get selected server info.. 
	/// </summary>
	public static string Get_SelectedServerUrl()
	{
		string _npsn = "0";

		// Logged in through the SDK, the account id is TOY_Npsn. Otherwise it is the stored
		// "dsb_login_id" setting without its first character, so "x123" becomes "123".
		if( EyeSDK.IsLogined() )
		{	//PC MODE...
			_npsn = EyeSDK.TOY_Npsn;
		}
		else
		{	// MOBIL MODE...
			string	_account = sdConfDataMgr.Instance().GetSetting( "dsb_login_id" );
			
			_account = _account.Substring( 1 , _account.Length - 1 );
			_npsn = _account;
		}
		
		// ServerURL is joined directly with no separator added. For area A1 and account 123 the
		// query part is "serverlist?areaid=A1&accountid=123".
		string _param = 
			selectedArea.ServerURL + 
				"serverlist?areaid=" + selectedArea.AreaID +
				"&accountid=" + _npsn;

		EyeUtil.Log( "Get_SelectedServerUrl()  isLive [" + m_ServiceState + "] \n URL = " + _param );
		return _param;
	}

	/// <summary>
	/// get selected server url... for area list check. 
	/// </summary>
	public static string GetServiceCheckUrl()
	{
		// Same address as Get_SelectedServerUrl but without the account id.
		return selectedArea.ServerURL + "serverlist?areaid=" + selectedArea.AreaID;

	}


	/// <summary>
	/// Gets the lang path. 
	/// </summary>
	public static string GetLangPath( Lang lang )
	{
		string path = string.Empty;

		// For Lang.jp this gives "_Lang/$lang_jp/" under the new config loader and "$Conf_jp/"
		// otherwise.
		if( EyeSDK.bNewConfLoad )
			path = "_Lang/$lang_" + lang.ToString() + "/";
		else
			path = "$Conf_" + lang.ToString() + "/";

		return path;
	}

	//---------------
	// Guide Methode
	//---------------
	public static bool IsPlayGuide()
	{
		// Returns false when the guide manager has no instance.
		if (Singleton<sdGuideMgr>.Instance != null)
		{
			return Singleton<sdGuideMgr>.Instance.isOperation; 
		}

		return false;
	}

	public static bool IsPlayRandomQuest()
	{
		if( Singleton<BreakoutMissionPanel>.Instance.GetMissionCount() > 0 )
			return true;
		else
			return false;
	}

	//---------------
	// Daily Methode
	//---------------

	public static int DailyPlayedTime
	{
		get
		{
			// Adds the seconds since _dailyPlayedDateTime to the stored value. If 100 was stored
			// and 30 seconds have passed, the result is 130. The setter does not touch
			// _dailyPlayedDateTime, so callers set the two together.
			if( -1 == _dailyPlayedTime )
				return -1;
			System.TimeSpan diff = DateTime.Now.Subtract( _dailyPlayedDateTime );
			return (int)diff.TotalSeconds + _dailyPlayedTime;
		}
		set
		{
			_dailyPlayedTime = value;
		}
	}

	// 천단위 콤마 생성
	public static string GetPriceInStore( string price )
	{
		string result = null;
		int temp = 0;
		// int.Parse throws on text that is not an integer. "1234567" formats as 1,234,567 when the
		// culture groups with commas.
		temp = int.Parse( price );
		result = temp.ToString( "#,##0" );
		return result;
	}

	public static bool isDonePetGuide()
	{
		// Once the star check succeeds, "Clear" is saved as a role setting, so later calls return
		// before reading the star count.
		string str = sdConfDataMgr.Instance().GetRoleSetting( "DonePetGuide" );
		if( str == "Clear" )
		{
			return true;
		}
		int _classID = 12011;
		int _starCount = sdWorldMapPath.GetLevelStar( _classID );
		
		if( _starCount > 0 )
		{
			sdConfDataMgr.Instance().SetRoleSetting( "DonePetGuide" , "Clear" );
			return true;
		}
		return false;
	}
	public static string GetToTenThousand( int number )
	{
		string _result = string.Empty;
		
		// Gives an empty string for 1 and plain digits for 2 to 9999. Other values give plain
		// digits unless they are an exact multiple of 10000, which shows the quotient plus local
		// text "6040". So 30000 gives "3" plus that text, 12345 gives "12345", and 0 gives "0"
		// plus the text.
		if( number == 1 )
			_result = string.Empty;
		
		else if( 1 < number && number < 10000 )
			_result = number.ToString();
		
		else				// 만단위 이상.
		{
			int modNumber = number % 10000;
			if( modNumber > 0 )
				_result = number.ToString();
			else
				_result = ( number / 10000 ).ToString() + EyeLocale.GetLocalText( "6040" );
			
		}
		return _result;
		
	}
	public static string GetTime( ulong time )
	{
		// The server clock is in milliseconds and time is in seconds, hence the factor of 1000.
		// With 7200 seconds elapsed the hours branch gives "2" plus "5245". Exactly 86400 seconds
		// still takes the hours branch and gives 24, and 60 seconds or fewer gives "5247".
		ulong svrNow = ( Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime );
		ulong diff = ( svrNow - time * 1000 );
		ulong diffSec = diff / 1000;
		if( diffSec > 86400 )
		{
			return ( diffSec / 3600 / 24) + EyeLocale.GetLocalText( "5244" );
		}
		else if( diffSec > 3600 )
		{
			return ( diffSec / 3600 ) + EyeLocale.GetLocalText( "5245" );
			
		}
		else if( diffSec > 60 )
		{
			return ( diffSec / 60 ) + EyeLocale.GetLocalText( "5246" );
		}
		else
		{
			return EyeLocale.GetLocalText( "5247" );
		}
	}

	public static bool IsWorldMap( string _str = "now" )
	{
		bool _result = false;
		// The default "now" is replaced by the currently loaded scene name. Any other argument is
		// checked as given.
		if( _str.Equals( "now" ) )
		{
			_str = Application.loadedLevelName;
		}
		
		if( _str == "$worldmap_1" || 
		    _str == "$worldmap_2" || 
		    _str == "$worldmap_3" || 
		    _str == "$mainCity_1")
		{
			_result = true;
		}
		
		return _result;
	}

	/// <summary>
	/// Gets the sring from byte. 
	/// </summary>
	public static string Get_string_from_byte( byte[] _byte )
	{
		if( _byte == null )
			return "null";

		// Removes NUL padding from both ends after decoding. A null array yields the literal text
		// "null", not null.
		string returnValue = System.Text.Encoding.UTF8.GetString( _byte ).Trim( '\0' );

		return returnValue;
	}

	/// <summary>
	/// Gets the byte from string. 
	/// </summary>
	public static byte[] Get_byte_from_string( string str )
	{
		if( str == null )
			return null;

		return System.Text.Encoding.UTF8.GetBytes( str );
	}

	public static DateTime GetClientTime( ulong seconds )
	{
		// Seconds are turned into milliseconds before conversion, matching the millisecond server
		// clock used in GetCurrentClientTime.
		return sdConfDataMgr.Instance().ConvertServerTimeToClientTime( (double)(seconds * 1000) );
	}

	public static string GetDateTime( DateTime time )
	{
		return time.ToString( "yyyy/MM/dd HH:mm:ss" );
	}
	public static DateTime GetCurrentClientTime()
	{
		return sdConfDataMgr.Instance().ConvertServerTimeToClientTime( (double)(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime) );
	}

	public static int GetCrystalLevel( sdItemProperty item )
	{
		int crystalLevel = 0;
		
		// Quality 2 to 5 maps to crystal level 1 to 4, and every other quality gives 0.
		switch(item.Quility)
		{
		case 5:	crystalLevel = 4;	break;
		case 4:	crystalLevel = 3;	break;
		case 3:	crystalLevel = 2;	break;
		case 2:	crystalLevel = 1;	break;
		case 1:
		default:crystalLevel = 0;	break;
		}
		
		return crystalLevel;
	}

	/// <summary>
	/// Hold the state saved by DoDarknessMap(true) and restored by DoDarknessMap(false). Until the
	/// first save they are default values, a zero color and a zero mask.
	/// </summary>
	static Color CurrentCameraBackgroundColor;
	static int cullingmask; // 스크린샷 메뉴판 ON/OFF 시 MainCamera의 CullingMask 값 백업 및 원복
	
	public static void DoDarknessMap( Camera cam, bool isShow )
	{
		bool _bool = true;
		
		if( m_isDebugFever )
		{	UnityEngine.Debug.Log("[DoDarknessMap] : " + isShow );
		}
		
		// Saves the background of cam, while the culling mask saved below comes from the main
		// camera, which may be a different camera.
		if( isShow == true )
		{
			CurrentCameraBackgroundColor = cam.backgroundColor;
			
		}
		// show only player
		string[] _show = { "Player" };
		
		string[] _hide = 
		{ "TransparentFX" , "Ignore Raycast" , "Water" , "UI" , "ServerData" ,
			"Monster" , "Trigger" , "ViewCollider" , "Player" , "Pet" , "DropItem" ,
			"NoMonster" , "Door" , "PetStrongNode" , "Worldmap" , "Maincity" , "Npc" ,
			"LevelLoading" , "HPBAR" , "SummonObject" , "HeadNode" , "USequencer" , "Hide" , "Default"
		};
		
		if( isShow == false )
		{
			// Restores the saved background and mask, then turns the main camera off and on and
			// re-enables highlighting.
			cam.backgroundColor = CurrentCameraBackgroundColor;
			
			sdGameLevel.instance.mainCamera.camera.cullingMask = cullingmask;
			sdGameLevel.instance.mainCamera.camera.enabled = false;
			sdGameLevel.instance.mainCamera.camera.enabled = true;
			sdGameLevel.instance.mainCamera.GetComponent< HighlightingSystem.HighlightingMobile >().enabled = true;
		}
		else if( isShow == _bool )
		{
			// The mask is saved before being replaced, so the false call can put it back.
			cullingmask = sdGameLevel.instance.mainCamera.camera.cullingMask;
			
			// Only the "Player" layer is drawn, on black, with highlighting turned off.
			sdGameLevel.instance.mainCamera.camera.cullingMask = LayerMask.GetMask( _show );
			cam.backgroundColor = Color.black;
			sdGameLevel.instance.mainCamera.GetComponent< HighlightingSystem.HighlightingMobile >().enabled = false;
		}
	}

	public static bool isActiveFeverCondition()
	{
		bool _bool = false;

		sdMainChar m_pMainChar = Singleton< sdGlobalDatabase >.Instance.mainChar;

		if( m_pMainChar != null )
		{
			// The fever table must contain the main character's job, because the dictionary
			// indexer throws when the key is missing.
			stFeverInfo info = sdConfDataMgr.Instance().m_DicFeverInfo[ Singleton< sdGlobalDatabase >.Instance.mainChar.Job ];
			
			int feverPoint = 0;

			// sumFeverPoint is not part of this total. A negative sum is clamped to 0 before
			// comparing against Fever1_StartPoint.
			feverPoint = sumFeverComboPoint + sumFeverDodgePoint + sumFeverSkillPoint + sumFeverTimePoint + sumFeverSuperPoint;

			if (feverPoint < 0)
				feverPoint = 0;

			if (feverPoint >= info.Fever1_StartPoint)
			{
				_bool = true;
			}

		}
		return _bool;
	}

	/// <summary>
	/// str or str@str@value. 
	/// </summary>
	public static string get_server_string_by_parameter( string _param )
	{
		// Tag 0 is ignored. "a@KEY@7" formats the local text for KEY with "7", and up to three
		// values are supported. Exactly two tags, or more than five, return the local text for tag
		// 1 unformatted, and text without '@' is returned unchanged.
		string[] _tags = _param.Split( '@' );
		string _result = _param;

		int _cnt = _tags.Length;

		if( _cnt > 1 )
		{
			switch( _cnt )
			{
			case 3 :
				_result = string.Format( EyeLocale.GetLocalText( _tags[ 1 ] ) , _tags[ 2 ] );
			break;
			case 4 :
				_result = string.Format( EyeLocale.GetLocalText( _tags[ 1 ] ) , _tags[ 2 ] , _tags[ 3 ] );
			break;
			case 5 :
				_result = string.Format( EyeLocale.GetLocalText( _tags[ 1 ] ) , _tags[ 2 ] , _tags[ 3 ] , _tags[ 4 ] );
			break;
			default :
				_result = EyeLocale.GetLocalText( _tags[ 1 ] );
				break;
			}
		}
		return _result;
	}
	public static void ResetAccessory( GameObject target )
	{
		GameObject dummy_headacce_wld = EyeUtil.FindChild( target, "dummy_headacce_wld" );
		GameObject attach_dummy_foreheadaccessory = EyeUtil.FindChild( target, "attach_dummy_foreheadaccessory" );
		// If the forehead attach point exists, the head accessory dummy is moved under it. Either
		// way the dummy and its direct children get zero local position and rotation.
		if( dummy_headacce_wld != null )
		{
			if( attach_dummy_foreheadaccessory != null )
			{
				dummy_headacce_wld.transform.parent = attach_dummy_foreheadaccessory.transform;
			}
			dummy_headacce_wld.transform.localEulerAngles = Vector3.zero;
			dummy_headacce_wld.transform.localPosition = Vector3.zero;	
			foreach( Transform tr in dummy_headacce_wld.transform )
			{
				tr.localEulerAngles = Vector3.zero;
				tr.localPosition = Vector3.zero;
			}
		}
	}

	public const string BACK_FROM_SUMMON_FRIEND = "BACK_FROM_SUMMON_FRIEND";

}
