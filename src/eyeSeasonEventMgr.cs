/*
 * Keeps the server's season event configs in an array indexed by event type, plus an open flag for
 * each type. Assigning SeasonEvents resets six flags to false, RefreshSeasonEventOpen sets the
 * flags of events whose window contains the current server time, and the OpenEvent and CloseNtf
 * setters apply server notices. IsActiveSeasonEvent reports the flag and the time left, measured
 * from nowServerDate, which UpdateServerTime refreshes.
 */
using UnityEngine;

public class eyeSeasonEventMgr : Singleton<eyeSeasonEventMgr>
{
    /// <summary>
    /// One flag per event type, indexed by m_EventType; null until SeasonEvents is first assigned.
    /// </summary>
    public bool[] isEventOpen;

    private HeaderProto.SSeasonEventConfig[] seasonEvents;
    public HeaderProto.SSeasonEventConfig[] SeasonEvents
    {
        get { return seasonEvents; }
        // Replacing the configs always recreates six false flags, so no event reads as open until
        // RefreshSeasonEventOpen or OpenEvent runs afterwards.
        set
        {
            seasonEvents = value;
            int length = value.Length;
            isEventOpen = new bool[6];

            DisplayList();
        }
    }
    System.DateTime nowServerDate;


    /// <summary>
    /// Only sets flags to true. An event whose window has passed keeps its flag until SeasonEvents
    /// is reassigned or a close notice arrives.
    /// </summary>
    public void RefreshSeasonEventOpen()
    {
        if (seasonEvents == null) return;

        UpdateServerTime();

        foreach (var item in seasonEvents)
        {
            // Config times are multiplied by 1000 before conversion, while UpdateServerTime passes
            // its sum unscaled.
            System.DateTime openDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(item.m_OpenTime * 1000);
            System.DateTime closeDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(item.m_CloseTime * 1000);

            // The window includes the open time and excludes the close time.
            if (nowServerDate >= openDate && nowServerDate < closeDate)
            {
                isEventOpen[item.m_EventType] = true;
            }
        }
    }

    /// <summary>
    /// Marks the event's type as open without changing the stored config. The flag write is skipped
    /// when no configs have been assigned.
    /// </summary>
    public HeaderProto.SSeasonEventConfig OpenEvent
    {
        set
        {
			int type = value.m_EventType;
            if (isEventOpen != null)
                isEventOpen[type] = true;

            Display(value, "오픈");
        }
    }

    /// <summary>
    /// Stores the next config in the slot of its event type and clears that type's open flag.
    /// Nothing is stored before SeasonEvents has been assigned.
    /// </summary>
    public CliProto.SC_SEASONEVENT_CLOSE_NTF CloseNtf
    {
        set
        {
			int type = value.m_SeasonEventConfigNext.m_EventType;
            if (SeasonEvents != null)
            {
                SeasonEvents[type] = value.m_SeasonEventConfigNext;
                isEventOpen[type] = false;
            }

            Display(value.m_SeasonEventConfigClose, "닫기");
            Display(value.m_SeasonEventConfigNext, "다음");
        }
    }

    // 로컬에서 사용해야한다.
    public bool IsActiveSeasonEvent(HeaderProto.ESeasonEventType _eventType, out System.TimeSpan leftTime)
    {
        // Returns false when no configs exist or the slot for this type holds a config of another
        // type. Otherwise leftTime is the time to close inside the window, the time to open before
        // it, and zero after close. The result is the stored flag, not this window test.
        leftTime = System.TimeSpan.Zero;
        if (seasonEvents == null || seasonEvents[(int)_eventType].m_EventType != (int)_eventType) return false;

        System.DateTime openServerDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(seasonEvents[(int)_eventType].m_OpenTime * 1000);
        System.DateTime closeServerDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(seasonEvents[(int)_eventType].m_CloseTime * 1000);

        if (nowServerDate >= openServerDate && nowServerDate < closeServerDate)
        {
            leftTime = closeServerDate - nowServerDate;
        }
        else if (nowServerDate < openServerDate)
        {
            leftTime = openServerDate - nowServerDate;
        }

        return isEventOpen[(int)_eventType];
    }

    // 로컬에서 사용해야한다.
    public bool IsActiveSeasonEvent(HeaderProto.ESeasonEventType _eventType, out System.TimeSpan leftTime, out System.DateTime openDate, out System.DateTime closeDate)
    {
        // Same as the two-out overload, but also returns the converted open and close times, which
        // stay at DateTime.MinValue when it returns early.
        leftTime = System.TimeSpan.Zero;
        openDate = System.DateTime.MinValue;
        closeDate = System.DateTime.MinValue;

        if (seasonEvents == null || seasonEvents[(int)_eventType].m_EventType != (int)_eventType) return false;

        openDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(seasonEvents[(int)_eventType].m_OpenTime * 1000);
        closeDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(seasonEvents[(int)_eventType].m_CloseTime * 1000);

        if (nowServerDate >= openDate && nowServerDate < closeDate)
        {
            leftTime = closeDate - nowServerDate;
        }
        else if (nowServerDate < openDate)
        {
            leftTime = openDate - nowServerDate;
        }

        return isEventOpen[(int)_eventType];
    }

    public HeaderProto.SSeasonEventConfig GetSeasonEventInfo(HeaderProto.ESeasonEventType _eventType)
    {
        if (SeasonEvents == null) return null;
        return SeasonEvents[(int)_eventType];
    }

    /// <summary>
    /// Refreshes the current server time only while the loaded level is the world map; elsewhere
    /// nowServerDate keeps its last value.
    /// </summary>
    void Update()
    {
        if (sdGameLevel.instance == null || sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap) return;

        UpdateServerTime();
    }

    /// <summary>
    /// The current server time is ServerBeginTime plus TimeFromServerBeginTime, converted to client
    /// time.
    /// </summary>
    void UpdateServerTime()
    {
        nowServerDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(
                Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime);
    }

    public void DisplayList()
    {

    }

    /// <summary>
    /// Logs only configs of event type 1.
    /// </summary>
    private void Display(HeaderProto.SSeasonEventConfig _config, string sz)
    {
        System.DateTime openServerDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(_config.m_OpenTime * 1000);
        System.DateTime closeServerDate = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(_config.m_CloseTime * 1000);

        if (_config.m_EventType == 1)
            Debug.Log(sz + "[" + _config.m_EventType + "]  = [" + openServerDate + "] [" + closeServerDate + "]");
    }
}
