/*
 * Tracks the three daily dungeons (FD, PT, MD) with their open state and remaining time, and
 * drives one DailyDungeonDetailUI card per slot. Awake builds the data and the cards, and ShowInfo
 * resets change tracking so a refresh happens on the next frame. Every five seconds Update
 * re-reads the season event manager, reorders the slots and compares each slot with m_prevData.
 * Any change of type or open state rebuilds all cards; otherwise only the time labels change.
 * Cards pair with m_Data by index, so a reorder can hand a card a new type.
 */
using System.Collections;
using static HeaderProto;
using UnityEngine;

public class DailyDungeonUI : CBaseUI
{
	const int MAX_DUNGEON_CNT = 3;

	public UIGrid m_grid_dungeon;
	public UIScrollView m_scrollView;
	public GameObject m_t_detail_ui;

	/// <summary>
	/// Update refreshes once m_refresh_sec reaches this many seconds.
	/// </summary>
	const float m_refresh_sec_max = 5.0f;
	float m_refresh_sec = 0;


    /// <summary>
    /// One type per slot. Awake and ShowInfo copy it into m_Data by index, restoring this order.
    /// </summary>
    HeaderProto.ESeasonEventType[] checking_data = new ESeasonEventType[]{  
		HeaderProto.ESeasonEventType.ESeasonEventType_FD_Abyss,
		HeaderProto.ESeasonEventType.ESeasonEventType_PT_Abyss, 
		HeaderProto.ESeasonEventType.ESeasonEventType_MD_Abyss };

	public class DungeonInfo
	{
        public HeaderProto.ESeasonEventType m_type;
		public bool m_isOpen;
		
		public ulong m_OpenTime;
		public string m_left_time;

		public DungeonInfo(ESeasonEventType _type)
		{
			m_type = _type;
			m_OpenTime = 0;
            m_isOpen = true;
			// Defaults until refresh_data fills them: open, open time 0, and a dash as the time
			// text.
			m_left_time = "-";
        }
    }

    DungeonInfo[] m_Data = new DungeonInfo[MAX_DUNGEON_CNT];
	/// <summary>
	/// Last type and open state shown per slot, compared with m_Data to choose between a full
	/// rebuild and a time-only update.
	/// </summary>
	DungeonInfo[] m_prevData = new DungeonInfo[MAX_DUNGEON_CNT];

	DailyDungeonDetailUI[] m_detail_ui = new DailyDungeonDetailUI[MAX_DUNGEON_CNT];

	public override eUI Get_ui_type()
	{
		return eUI.DAILY_DUNGEON;
	}

	public override void Show()
	{
		base.Show();
		ShowInfo();

		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("6439"));

		Singleton<sdNewPetMgr>.Instance.Set_current_book(EBATTLE_PET_BOOK_TYPE.PET_BOOK_NORMAL);
	}

	public override void Hide()
	{
		base.Hide();

		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}

	public override bool Back()
	{
		return true;
    }

    void Awake()
    {
		for (int i = 0; i < MAX_DUNGEON_CNT; ++i)
		{
			m_Data[i] = new DungeonInfo(checking_data[i]);
			// Starts at ESeasonEventType_MAX, a type no slot uses, so the first comparison always
			// counts as a change.
			m_prevData[i] = new DungeonInfo((ESeasonEventType)HeaderProto.ESeasonEventType.ESeasonEventType_MAX); //이전값 전과 증가에대한 처리

			GameObject go = null;
			// Slot 0 reuses the template card itself. The other slots are copies placed under the
			// grid with zero position and unit scale.
			if (i == 0)
			{
				go = m_t_detail_ui;
			}
			else
			{
				go = UnityEngine.Object.Instantiate(m_t_detail_ui) as GameObject;
				go.transform.parent = m_grid_dungeon.transform;
				go.transform.localPosition = UnityEngine.Vector3.zero;
				go.transform.localScale = UnityEngine.Vector3.one;
			}

			m_detail_ui[i] = go.GetComponent<DailyDungeonDetailUI>();
			// load_ui must run here, before any set_type call from update_ui.
			m_detail_ui[i].load_ui();
		}

		m_grid_dungeon.Reposition();
		m_scrollView.ResetPosition();
    }
  

    public void ShowInfo()
    {
		for (int i = 0; i < MAX_DUNGEON_CNT; ++i)
		{
			m_Data[i].m_type = checking_data[i];
			m_prevData[i].m_type = ESeasonEventType.ESeasonEventType_MAX; //이전값 초기화
			m_prevData[i].m_isOpen = false;
		}

		// Equal to m_refresh_sec_max, so the next Update passes the >= check at once. With
		// m_prevData reset to MAX and closed, that tick does a full rebuild.
		m_refresh_sec = 5.0f;
		Hashtable data = new Hashtable();
		// The same Hashtable is reused: its value entry is overwritten with MaxEP before the
		// second SetProperty call.
		data.Add("value", Singleton<sdGlobalDatabase>.Instance.mainChar.Property.EP);
		Singleton<sdUICharacter>.Instance.SetProperty("EP", data);

		data["value"] = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.MaxEP;
		Singleton<sdUICharacter>.Instance.SetProperty("MaxEP", data);
    }

	void Update()
	{
		m_refresh_sec += UnityEngine.Time.deltaTime;
		if (m_refresh_sec >= m_refresh_sec_max)
		{
			m_refresh_sec = 0f;
			refresh_data();
			sorting_data();

			bool _is_refre_full = false;
			for (int i = 0; i < m_Data.Length; ++i)
			{
				// Any slot differing in type or open state sets the full-rebuild flag. m_prevData
				// is updated as it goes, so the next tick compares against the new values.
				if (m_prevData[i].m_type != m_Data[i].m_type || m_prevData[i].m_isOpen != m_Data[i].m_isOpen)
				{
					_is_refre_full = true;
					m_prevData[i].m_type = m_Data[i].m_type;
					m_prevData[i].m_isOpen = m_Data[i].m_isOpen;
                }
            }

			update_ui(_is_refre_full);
        }
		// Runs every frame, not only on refresh ticks.
		Singleton<eyeLevelMgr>.Instance.SwitchScene(sdGameLevel.LevelType.None);

		//==========Debug 기능들.
		if (EyeUtil.m_isLog && EyeUtil.__DebugKeyUp(UnityEngine.KeyCode.L))
		{
			__log_cur_event_state();
		}

    }

    //디버그용.
    void __log_cur_event_state()
    {
        string log_str = string.Empty;

        for (int i = 0; i < m_Data.Length; ++i)
        {
            DungeonInfo info = m_Data[i];
            if (false == info.m_isOpen)
            {
                log_str += "type=" + info.m_type + "[ CLOSE ]";
            }
            else
            {
                log_str += "type=" + info.m_type + ",[ OPEN ] = " + info.m_OpenTime + "->" 
					+ EyeGlobal.GetClientTime(info.m_OpenTime) + " left Time = " 
					+ info.m_left_time + "\n";
            }
        }
        UnityEngine.Debug.Log(log_str);
    }

    /// <summary>
    /// A slot with no season event config is marked closed and keeps its old open time and time
    /// text.
    /// </summary>
    void refresh_data()
    {
        for (int i = 0; i < m_Data.Length; ++i)
        {
            DungeonInfo _data = m_Data[i];
            SSeasonEventConfig _info = Singleton<eyeSeasonEventMgr>.Instance.GetSeasonEventInfo(_data.m_type);
            if (_info == null)
            {
                _data.m_isOpen = false;
                continue;
            }

			System.TimeSpan left_time;
			bool _is_open = false;
			if (Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(_data.m_type, out left_time))
			{
				_is_open = true;
			}

			_data.m_isOpen = _is_open;
			_data.m_OpenTime = _info.m_OpenTime;

			// More than one whole day left shows a fixed text. Otherwise the hours come from
			// TotalHours, so 1 day 5 hours 10 minutes shows 29 hours and 10 minutes.
			if (left_time.Days > 1)
			{
				_data.m_left_time = EyeLocale.GetLocalText("6770");
			}
			else
			{
    			string __left_time_str = EyeLocale.GetLocalText("3030")
    				+ string.Format(EyeLocale.GetLocalText("5234"), (int)left_time.TotalHours)
    				+ string.Format(EyeLocale.GetLocalText("5235"), left_time.Minutes);

    			_data.m_left_time = __left_time_str;
			}
        }
    }

    void sorting_data()
    {
        //OPEN Bubble Sorting
        for (int k = 0; k < m_Data.Length; ++k)
        {
            for (int j = 0; j < m_Data.Length; ++j)
            {
                bool _v0 = m_Data[k].m_isOpen;
                bool _v1 = m_Data[j].m_isOpen;

                if (_v0 == true)
                {
					DungeonInfo _temp = m_Data[k];
                    m_Data[k] = m_Data[j];
                    m_Data[j] = _temp;
                }
            }
        }

        //OPEN값 시간에 대해 Bubble Sorting
        int _open_cnt = m_Data.Length;
        for (int k = 0; k < m_Data.Length; ++k)
        {
			DungeonInfo _data = m_Data[k];
            if (_data.m_isOpen == false)
            {
                _open_cnt = k;
                break;
            }
        }

        for (int k = 0; k < _open_cnt; ++k)
        {
            for (int j = 0; j < _open_cnt; ++j)
            {
                ulong _v0 = m_Data[k].m_OpenTime;
                ulong _v1 = m_Data[j].m_OpenTime;

                if (_v0 >= _v1)
                {
					DungeonInfo _temp = m_Data[k];
                    m_Data[k] = m_Data[j];
                    m_Data[j] = _temp;
                }
            }
        }
    }

    /// <summary>
    /// A full refresh moves open cards under the grid and re-applies their type, and moves closed
    /// cards under the scroll view and hides them. The grid's Reposition then lays out only open
    /// cards.
    /// </summary>
    void update_ui(bool _is_refresh_info_All)
    {
		if (_is_refresh_info_All)
		{
			for (int i = 0; i < m_Data.Length; ++i)
			{
				DungeonInfo _data = m_Data[i];
				DailyDungeonDetailUI _ui = m_detail_ui[i];
				if (_data.m_isOpen)
				{
					_ui.gameObject.SetActive(true);
					_ui.transform.parent = m_grid_dungeon.transform;
					_ui.transform.localPosition = UnityEngine.Vector3.zero;
					_ui.set_type(_data.m_type);
                    _ui.Set_left_time(_data.m_left_time);
                }
                else
                {
					m_detail_ui[i].transform.parent = m_scrollView.transform;
					m_detail_ui[i].gameObject.SetActive(false);
				}
            }

			m_grid_dungeon.Reposition();
			m_scrollView.ResetPosition();
        }
        else
        {
			// Without a full refresh only open cards get their time text, and types and visibility
			// stay as last set.
			for (int i = 0; i < m_Data.Length; ++i)
			{
				DungeonInfo _data = m_Data[i];
				DailyDungeonDetailUI _ui = m_detail_ui[i];
				if (_data.m_isOpen)
				{
					_ui.Set_left_time(_data.m_left_time);
				}
            }
        }
    }

	/// <summary>
	/// Opens a web view at the address held in the DailyDungeonNotice locale text.
	/// </summary>
	public void OnClick_Notice()
	{
		string strUrl = EyeLocale.GetLocalText("DailyDungeonNotice");
		EyeSDK.ShowWebView(" ", strUrl, null);
	}
}
