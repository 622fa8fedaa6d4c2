/*
 * Holds per-system unlock rules sent by the server and applies them to registered menu buttons.
 * The handler that init registers clears the rule table on each notification and refills it keyed
 * by system name. Update, when called, counts down open-time seconds and reruns CheckSystemLock. A
 * system stays locked while its open-time countdown runs, and after that while its type condition
 * (level, stage, quest or VIP) is unmet. Results go to the SystemUnlockBtn whose GameObject name
 * equals the system key, to every combine button, and, as the lowest pending quest id, to
 * MissionPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdSystemMgr : Singleton<sdSystemMgr>
{
	/// <summary>
	/// Buttons that CheckSystemLock_Single redraws; a button is matched only when its GameObject
	/// name equals the system key.
	/// </summary>
	List<SystemUnlockBtn> sysList = new List<SystemUnlockBtn>();
	/// <summary>
	/// Every combine button receives the lock state of every system, not just its own.
	/// </summary>
	List<SystemCombineUnlockBtn> sysCombineUnlockList = new List<SystemCombineUnlockBtn>();

	int nCheckTermSecond = 1;	// 검사 간격.(초단위)(1초 이하로 세팅 할 수 없음.)
	/// <summary>
	/// Accumulates frame time until a whole check interval has passed; the leftover is carried into
	/// the next interval.
	/// </summary>
	float m_fSecond;

	// 잠김해제 기능 데이터들
	Dictionary<string, SystemLockData> m_Dic_LockDatas = new Dictionary<string, SystemLockData>();

	bool isTestLog = false;

	public sdSystemMgr()
	{
	}

	// Use this for initialization
	public void Initialize()
	{
		// Resets the countdown accumulator and empties the rules, so a fresh notification never
		// collides with keys from an earlier one.
		m_fSecond = 0;
		m_Dic_LockDatas.Clear();
		GameObject pHUD = GameObject.Find("EyeHUD");
		if(pHUD)
		{
			m_HUD = pHUD.GetComponent<EyeHUD>();
		}
	}
	
	public void Add_LockData ( string str, SystemLockData _data )
	{
		// Dictionary.Add throws if the key is already present, so each system name may appear only
		// once between Initialize calls.
		m_Dic_LockDatas.Add( str, _data );
	}

	public static void init()
	{
		// Must run before the server sends the lock notification, or the rule table is never
		// filled.
		SDNetGlobal.setCallBackFunc(CliProto.SC_SYSLOCKINFO_NTF.static_id, OnMessage_SC_SYSLOCKINFO_NTF);
	}

	/// <summary>
	/// The server's lock rows take the place of those held, one a system.
	/// </summary>
	static void OnMessage_SC_SYSLOCKINFO_NTF(int iMsgID, ref CMessage msg)
	{
		CliProto.SC_SYSLOCKINFO_NTF ntf = (CliProto.SC_SYSLOCKINFO_NTF)msg;
		sdSystemMgr mgr = Singleton<sdSystemMgr>.Instance;
		mgr.Initialize();
		for (int i = 0; i < ntf.m_Count; i++)
		{
			HeaderProto.SSyslockConfig config = ntf.m_List[i];
			SystemLockData data = new SystemLockData();
			data.system = EyeGlobal.Get_string_from_byte(config.m_System);
			data.type = config.m_Type;
			data.condition = EyeGlobal.Get_string_from_byte(config.m_Condition);
			data.OpenTime = config.m_OpenTime;
			data.OpenInfo = EyeGlobal.Get_string_from_byte(config.m_OpenInfo);
			data.OpenMsg = EyeGlobal.Get_string_from_byte(config.m_OpenMsg);
			data.lockinfo = EyeGlobal.Get_string_from_byte(config.m_LockInfo);
			// The system name is the key that buttons and IsLockContentsAndMsg look up.
			mgr.Add_LockData(data.system, data);
		}
	}

	public void _____setOpenTime_All(int _sec)
	{}
	public void _____setOpenTime(int idx, int _sec)
	{}

	/// <summary>
	/// Optional; when "EyeHUD" is absent the force-open override is simply skipped.
	/// </summary>
	EyeHUD m_HUD;

	void Update()
	{
		// 체크가 필요 없는 경우 취소.
		if( m_Dic_LockDatas.Count == 0 )
			return;

		// 체크!!.
		m_fSecond += Time.deltaTime;
		// Only one interval is processed per call; with nCheckTermSecond 1 and m_fSecond 1.3, one
		// second is taken off and 0.3 is kept.
		if( m_fSecond >= nCheckTermSecond )
		{
			// 오픈되기 까지 시간 감소.
			foreach( KeyValuePair<string, SystemLockData> kv in m_Dic_LockDatas )
			{
				SystemLockData data = null;
				bool isOK = m_Dic_LockDatas.TryGetValue( kv.Key, out data );
				if( isOK )
				{
					int n = data.OpenTime;
					// Values of zero or less, including the -1 "not set" marker, are left
					// unchanged.
					if( n > 0 )
					{
						// Counts down and clamps at zero, so a value of 3 reaches 0 after three
						// intervals and then stays there.
						n -= nCheckTermSecond;
						if( n < 0 )
						{
							n = 0;
						}
					}
					data.OpenTime = n;
				}
			}
			// Runs only after every countdown is updated, so buttons see the new values.
			CheckSystemLock();
			m_fSecond -= nCheckTermSecond;

			// For Log.
			if( isTestLog )
			{
				string str = string.Empty;
				int i = 1;
				foreach( KeyValuePair<string, SystemLockData> kv in m_Dic_LockDatas )
				{
					str += ( i + "] " + kv.Value.system + " / sec = " + kv.Key + "\n" );
					i++;
				}
				Debug.Log( str );
			}
		}
	}

	public void Register(SystemUnlockBtn btn)
	{
		if (!sysList.Contains(btn))
		{
			sysList.Add(btn);
		}
	}	
	public void Romve(SystemUnlockBtn btn)
	{
		sysList.Remove(btn);
	}

	/// <summary>
	/// Returns true while the system is still held back by its open time; the HUD force-open flag
	/// overrides this to false.
	/// </summary>
	bool Check_by_OpenTime( SystemLockData _table )
	{
		bool isOpenLock = true;
		// 오픈 대기 시간 체크.
		if( m_HUD )
		{
			if( m_HUD.m_isForceOpen_TownUI_Lock )
			{
				return false;
			}
		}
		int openTime = _table.OpenTime;
		switch( openTime )
		{
		// -1 keeps the lock for as long as the value stays -1.
		case -1:	// 오픈 시간 설정 안됨.(변경 할 수 없다)
			break;
		case 0:		// 오픈 시간 설정 없음.(잠김없음)
			isOpenLock = false;
			break;
		default:	// 오픈 시간_설정_값_있음!!
			// Reached only by values other than 0 and -1: a positive value such as 5 stays locked,
			// while -3 unlocks.
			if( openTime <= 0 )	// 오픈 시간!! 여기에 들어오면 오픈!!
				isOpenLock = false;
			break;
		}
		return isOpenLock;
	}

	/// <summary>
	/// Returns true while the type condition is unmet, and lowers minTask to the smallest quest id
	/// still blocking a system. Unknown types stay locked.
	/// </summary>
	bool Check_by_type( SystemLockData _table, ref int minTask )
	{
		bool islock = true;
		switch ((SystemLockData.eType)_table.type)
		{
		case SystemLockData.eType.Level:
			// condition must be a decimal integer string here, since int.Parse throws otherwise.
			int iRoleLv = int.Parse(_table.condition);
			sdPlayerProperty charProp = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
			if (charProp.Level >= iRoleLv)
            {
                islock = false;
            }
			break;

		case SystemLockData.eType.Clear_stage:
			int iStageId = int.Parse(_table.condition);
			// A stage unlocks only if it is found and has at least one crystal; a stage id missing
			// from levelInfos keeps the lock.
			for( int i=0; i<sdLevelInfo.levelInfos.Length; i++ )
			{
				sdLevelProperty temp = sdLevelInfo.levelInfos[i];
				if( temp.ID == iStageId )
				{
					if( temp.crystal >= 1 )
					{
						islock = false;
					}
					break;
				}
			}
			break;

		case SystemLockData.eType.Clear_quest:
			string tempStr2 = _table.condition.ToString();
			string[] tempArr2 = tempStr2.Split('|');
			int iQuestId = 0;
			// A single quest id applies to every job; a four-part condition holds one quest id per
			// job.
			if( tempArr2.Length == 1 )
			{
				iQuestId = int.Parse(tempStr2);
			}
			// 전직별 다른 condition
			else if( tempArr2.Length == 4 )
			{
				if( Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp != null )
				{
					int nType = (int)Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Job;
					// Job values 1, 4, 7 and 10 pick parts 0 to 3; any other job leaves iQuestId
					// at 0.
					if( nType == 1 )
					{
						iQuestId = int.Parse( tempArr2[0] );
					}
					else if( nType == 4 )
					{
						iQuestId = int.Parse( tempArr2[1] );
					}
					else if( nType == 7 )
					{
						iQuestId = int.Parse( tempArr2[2] );
					}
					else if( nType == 10 )
					{
						iQuestId = int.Parse( tempArr2[3] );
					}
				}
			}
			else
			{
				// A condition with any other number of parts leaves the system locked.
				break;
			}

				Singleton<MissionPanel>.Instance.Refresh();
				// Only the first key of _missionGotos, read after Refresh, is compared as the
				// current mission.
				Dictionary<int, MissionPanel.MissionGotoInfo>.Enumerator iter = Singleton<MissionPanel>.Instance._missionGotos.GetEnumerator();
				iter.MoveNext();
				int curMission = iter.Current.Key;
				if( curMission >= iQuestId )
				{
					islock = false;
				}
				else
				{
					// minTask 0 means none yet; with quest ids 120 then 80 still locked, it ends
					// at 80.
					if (minTask > iQuestId || minTask == 0)
						minTask = iQuestId;
				}
			break;

		case SystemLockData.eType.Vip_level:
			int iVipLv = int.Parse(_table.condition);
			uint nCurrVipLv = Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel;
			if( nCurrVipLv >= iVipLv )
            {
                islock = false;
            }
			break;
		}
		// The force-open override is applied after the condition is checked, so minTask has
		// already been updated.
		if( m_HUD )
		{
			if( m_HUD.m_isForceOpen_TownUI_Lock )
			{
				return false;
			}
		}
		return islock;
	}

	/// <summary>
	/// When the open time is over, only the time label and click area are hidden; the lock icon is
	/// left for SetEffect_byLock.
	/// </summary>
	void SetEffect_byOpenLock(SystemUnlockBtn btn, bool isLock_byOpenTime, SystemLockData _table )
	{
		Transform trLock = btn.transform.FindChild("systemLock/sp_lock");
		Transform trLockTime = btn.transform.FindChild("systemLock/lb_lock");
		Transform trLockClickBg = btn.transform.FindChild("systemLock/sp_lock_bg");
		if( !isLock_byOpenTime )
		{
			if( trLockTime != null )
			{
				trLockTime.gameObject.SetActive( false );
			}
			if( trLockClickBg != null )
			{
				trLockClickBg.gameObject.SetActive( false );
			}
		}
		else
		{
			if( trLock != null )
			{
				trLock.gameObject.SetActive( false );
			}

			if( trLockTime != null )
			{
				string strOpenInfo = _table.OpenInfo;
				// 대기 시간 표기.
				trLockTime.GetComponent<UILabel>().text = strOpenInfo;
				trLockTime.gameObject.SetActive( true );
			}
			if( trLockClickBg != null )
			{
				// 클릭 정보 보이기.
				trLockClickBg.gameObject.SetActive(true);
				SystemLockClick lockClickInfo = trLockClickBg.GetComponent<SystemLockClick>();
				// The message and click handler are set only the first time, so a later OpenMsg
				// does not replace the stored one.
				if( !lockClickInfo.m_isSet )
				{
					string strMsg = _table.OpenMsg;
					lockClickInfo.m_Msg = strMsg;
					lockClickInfo.m_isSet = true;
					UIEventListener.Get(trLockClickBg.gameObject).onClick = lockClickInfo.OnClick_byOpenTime;
				}
			}
		}
	}


	/// <summary>
	/// Shows a locked button as a grey background with its "Sprite" children hidden, and an
	/// unlocked one as white with them shown. It also sets the lock flag and text on
	/// sdRoleWndButton.
	/// </summary>
	void SetEffect_byLock(SystemUnlockBtn btn, bool isLock, string _strLockInfo )
	{
		// 메뉴버튼의 경우 예외처리
		UISprite back = null;
		// Buttons whose names begin with "btn_guild" keep their background under Group_MenuIcon.
		if(btn.name.Length >=9 && btn.name.Substring(0,9) == "btn_guild") {
			back = btn.transform.FindChild("Group_MenuIcon/Background").GetComponent<UISprite>();
		} else {
			back = btn.transform.FindChild("Background").GetComponent<UISprite>();
		}
		
		Transform lockSign = btn.transform.FindChild("systemLock/sp_lock");
		sdRoleWndButton roleWndBtn = btn.GetComponent<sdRoleWndButton>();
		if( isLock == false )
		{
			if( lockSign != null )
			{
				lockSign.gameObject.SetActive( false );
			}

			roleWndBtn.mSystemLock = false;

			back.color = Color.white;
			int cnt = btn.transform.childCount;
			// Only direct children named "Sprite" are faded; deeper descendants are not checked.
			for( int i=0; i<cnt; i++ )
			{
				Transform child = btn.transform.GetChild( i );
				if( child.name == "Sprite" )
				{
					if( child.GetComponent<UISprite>() != null )
						child.GetComponent<UISprite>().alpha = 1.0f;
					else if( child.GetComponent<UITexture>() != null )
						child.GetComponent<UITexture>().alpha = 1.0f;
				}
			}
		}
		else
		{
			if( lockSign != null )
			{
				lockSign.gameObject.SetActive( true );
			}

			int cnt = btn.transform.childCount;
			for( int i=0; i<cnt; i++ )
			{
				Transform child = btn.transform.GetChild( i );
				if( child.name == "Sprite" )
				{
					if( child.GetComponent<UISprite>() != null )
						child.GetComponent<UISprite>().alpha = 0.0f;
					else if( child.GetComponent<UITexture>() != null )
						child.GetComponent<UITexture>().alpha = 0.0f;
				}	
			}

			roleWndBtn.mSystemLock = true;
			roleWndBtn.mSystemLockInfo = _strLockInfo;
			back.color = new Color(0.7f, 0.7f, 0.7f);
		}
	}

	/// <summary>
	/// Same decision as CheckSystemLock_Single but without touching any UI; an unknown system
	/// counts as unlocked.
	/// </summary>
	public bool IsCheckSystemLock_Single( string _go_name, SystemLockData _table, ref int minTask )
	{
		string strSystem = _go_name;
		if( _table == null )
		{
			if( m_Dic_LockDatas.ContainsKey( _go_name ) )
			{
				_table = m_Dic_LockDatas[ _go_name ];
			}
		}
		// 테이블 데이터 에러시 잠김해제 기본값으로 간주하여 잠김해제 처리 함.!!
		if( _table == null )
		{
			Debug.LogError("CheckSystemLock_Single couldn't find it = " + _go_name);
			return false;
		}

		bool isOpenLock = true;
		bool isLock = true;

		isOpenLock = Check_by_OpenTime( _table );
		// While the open time still locks, the type check is skipped and the result stays true.
		if( isOpenLock )
		{
		}
		else
		{
			isLock = Check_by_type(_table, ref minTask);
		}

		return isLock;
	}

	public void CheckSystemLock_Single( string _go_name, SystemLockData _table, ref int minTask )
	{
		string strSystem = _go_name;
		if( _table == null )
		{
			if( m_Dic_LockDatas.ContainsKey( _go_name ) )
			{
				_table = m_Dic_LockDatas[ _go_name ];
			}
		}
		// 테이블 데이터 에러시 잠김해제 기본값으로 간주하여 잠김해제 처리 함.!!
		if( _table == null )
		{
			Debug.LogWarning("CheckSystemLock_Single couldn't find it = " + _go_name);
			return;
		}

		bool isOpenLock = true;
		bool isLock = true;

		isOpenLock = Check_by_OpenTime( _table );
		if( isOpenLock )
		{
		}
		else
		{
			isLock = Check_by_type(_table, ref minTask);
		}

		// Combine buttons are told the state even when no matching button is registered.
		SetCombineUnlock( strSystem, isLock, _table.lockinfo );
		
		SystemUnlockBtn btn = sysList.Find((SystemUnlockBtn p) => p.gameObject.name == strSystem);
		if( btn == null )
			return;

		SetEffect_byOpenLock( btn, isOpenLock, _table );
		// The condition lock is drawn only after the open-time lock has ended, so the open-time
		// display is not overwritten.
		if( !isOpenLock )
		{
			SetEffect_byLock( btn, isLock, _table.lockinfo );
		}
	}

	public void CheckSystemLock()
	{
		// 체크가 필요 없는 경우 취소.
		if( m_Dic_LockDatas.Count == 0 )
			return;

		// Shared across every system so that MissionPanel gets the lowest blocking quest id, or 0
		// when none is quest-locked.
		int minTask = 0;
		foreach( KeyValuePair<string, SystemLockData> kv in m_Dic_LockDatas )
		{
			CheckSystemLock_Single( kv.Key, kv.Value, ref minTask );
		}
		
		Singleton<MissionPanel>.Instance.unLockId = minTask;
		
		// Runs after every system has been passed to SetCombineUnlock, so each combine button
		// decides from the complete set.
		CheckCombineLock();
	}

	// 연합 잠금 해제 등록
	public void RegisterCombine(SystemCombineUnlockBtn btn)
	{
		if (!sysCombineUnlockList.Contains(btn))
		{
			sysCombineUnlockList.Add(btn);
		}
	}
	// 연합 잠금 해제 삭제.
	public void RomveCombine(SystemCombineUnlockBtn btn)
	{
		sysCombineUnlockList.Remove(btn);
	}
	// 연합 잠금 해지 정보 설정.
	public void SetCombineUnlock(string objName, bool bLock, string lockInfo = "")
	{
		foreach (SystemCombineUnlockBtn btn in sysCombineUnlockList)
		{
			btn.SetCombineUnlockInfo(objName, bLock, lockInfo);
		}
	}
	// 연합 잠긴 해제 검사.
	public void CheckCombineLock()
	{
		foreach (SystemCombineUnlockBtn btn in sysCombineUnlockList)
		{
			btn.CheckUnlock();
		}
	}

	/// <summary>
	/// Returns whether the named system is locked and shows the matching open-time or condition
	/// message; names with no rule count as unlocked.
	/// </summary>
	public bool IsLockContentsAndMsg( string _go_name )
	{
		bool isLock_byLockSystemCond = false;
		bool isLock_byOpenTime = false;
		if( m_Dic_LockDatas.ContainsKey( _go_name ) )
		{
			SystemLockData data = m_Dic_LockDatas[ _go_name ];
			int minTask = 0;
			isLock_byOpenTime = Check_by_OpenTime( data );
			if( isLock_byOpenTime )
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine( data.OpenMsg, MSGCOLOR.Yellow );
			}
			else
			{
				isLock_byLockSystemCond = Check_by_type(data, ref minTask);
				if( isLock_byLockSystemCond )
				{
					Singleton<sdUICharacter>.Instance.ShowMsgLine( data.lockinfo, MSGCOLOR.Yellow );
				}
			}
		}
		
		return (isLock_byLockSystemCond || isLock_byOpenTime);
	}
}
