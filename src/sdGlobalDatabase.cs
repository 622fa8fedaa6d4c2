/*
 * Holds client-wide session state in one singleton: main character data, scene and mode flags, UI
 * roots, a pool of PVPAutoFight objects and several clocks. Update measures the stopwatch delta
 * between calls, adds whole milliseconds of wall time to a counter, and counts down a pending solo
 * invite, declining it when time runs out. Setting ServerBeginTime resets that counter, so
 * ServerTime is the server base plus locally counted milliseconds. ServerTimeNow instead uses tick
 * values, mLocalNow minus mLocalBeginTime. Start seeds s_LastTime, which Update's millisecond
 * counting measures from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using static HeaderProto;
using UnityEngine;

public class sdGlobalDatabase : Singleton<sdGlobalDatabase>
{
    public int MaxPetCount = 2;

    public uint Pay_AreaID = 0;

    public uint Pay_GroupID = 0;

    public sdMainChar mainChar = null;

    public GameObject mFingerObject = null;

    /// <summary>
    /// TimeSinceStart and TimeDelta are Stopwatch ticks, not DateTime ticks; TimeDelta is the
    /// difference between the last two Update calls.
    /// </summary>
    public long TimeSinceStart = 0;
    public long TimeDelta = 0;

    /// <summary>
    /// Milliseconds added by Update since ServerBeginTime was last set.
    /// </summary>
    protected ulong mTimeFromServerBeginTime = 0;
    /// <summary>
    /// mLocalNow and mLocalBeginTime are DateTime ticks of 100 ns each, so dividing their
    /// difference by 10000 gives milliseconds.
    /// </summary>
    public ulong mLocalNow = 0;
    public ulong mLocalBeginTime = 0;
    protected ulong mServerBeginTime = 0;

    /// <summary>
    /// Server base converted to DateTime ticks, minus mLocalBeginTime; it is recomputed each time
    /// ServerBeginTime is set.
    /// </summary>
    public ulong CS_OffsetTime = 0;

    public short mServermTimeZone = 0;
    public ulong lastRecoveredTime = 0;

    bool bPosInit = false;

    public sdPlayerProperty MainCharBaseProp;
    public sdHashtable MainCharSkillInfo;

    public Vector2 worldmapcamerapos = Vector2.zero;

    private Stopwatch watch = new Stopwatch();

    Vector3 LastPosition = Vector3.zero;
    public Quaternion LastMainCityQuat = Quaternion.identity;


    static public long s_LastTime = 0;

    public GameObject NGUIRoot;
    public Camera UICamera;

    public sdGlobalDatabase()
    {
        watch.Start();
    }

    /// <summary>
    /// Returns null when no finger object is assigned or when that object has no
    /// FingerGesturesInitializer.
    /// </summary>
    public FingerControl GetFingerControl()
    {
        if (mFingerObject == null)
            return null;

        FingerGesturesInitializer fgi = mFingerObject.GetComponent<FingerGesturesInitializer>();
        if (fgi == null)
            return null;

        return fgi.CharFingerControl;
    }

    public ulong TimeFromServerBeginTime
    {
        get
        {
            return mTimeFromServerBeginTime;
        }
    }

    public ulong ServerBeginTime
    {
        get { return mServerBeginTime; }
        // The value is milliseconds since the Unix epoch; CS_OffsetTime is taken against
        // mLocalBeginTime, so that field should be set first.
        set
        {
            mServerBeginTime = value;
            // Restarts the millisecond counter so that ServerTime starts again from the new base.
            mTimeFromServerBeginTime = 0;

            System.DateTime d = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            d = d.AddMilliseconds(mServerBeginTime);

            CS_OffsetTime = (ulong)d.Ticks - mLocalBeginTime;
        }
    }

    public ulong ServerTime
    {
        get
        {
            // Example: a base of 5,000,000 ms plus 1,200 ms counted by Update gives 5,001,200.
            return ServerBeginTime + TimeFromServerBeginTime;
        }
    }
    public System.DateTime ServerDateTime
    {
        get
        {
            return ConvertServerTimeToClientTime(ServerTime);
        }
    }
    public System.DateTime LocalLastRecoveredTime
    {
        get
        {
            return ConvertServerTimeToClientTime(lastRecoveredTime);
        }
    }

    public void ClearLastPosQuat()
    {
        bPosInit = false;
    }

    public Vector3 LastMainCityPos
    {
        get
        {
            // Picks a point on a ring 6 to 8.5 units from a fixed center, at a random angle, plus
            // a random facing. The pick stays until ClearLastPosQuat clears bPosInit. The setter
            // does not set bPosInit, so a read made while it is false replaces any assigned value.
            if (!bPosInit)
            {
                bPosInit = true;
                Vector3 center = new Vector3(166.74f, -2.16f, 134.79f);

                float dis = UnityEngine.Random.Range(6.0f, 8.5f);
                Quaternion q = Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 360f), Vector3.up);
                Vector3 dir = q * (new Vector3(1,0,0));
                LastPosition = center + (dir * dis);
                // The int overload of Random.Range gives whole degrees from -100 to 99.
                LastMainCityQuat = Quaternion.AngleAxis(UnityEngine.Random.Range(-100, 100), Vector3.up);
            }

            return LastPosition;
        }
        set
        {
            LastPosition = value;
        }
    }

    void Update()
    {
        long curTime = watch.ElapsedTicks;

        TimeDelta = curTime - TimeSinceStart;

        TimeSinceStart = curTime;

        long nowTicks = DateTime.Now.Ticks;
        // Only whole milliseconds are added, and s_LastTime moves forward by exactly that amount,
        // so leftover ticks carry into the next call. For example, 25,000 ticks adds 2 ms and
        // leaves 5,000 ticks pending.
        long elapsedMs = (nowTicks - s_LastTime) / 10000;
        mTimeFromServerBeginTime += (ulong)elapsedMs;
        s_LastTime += elapsedMs * 10000;
        mLocalNow = (ulong)DateTime.UtcNow.Ticks;

        if (this.SOLO_TIME > 0f)
        {
            // Uses unscaled time, so changing Time.timeScale does not affect the countdown.
            this.SOLO_TIME -= Time.unscaledDeltaTime;
        }

        // Declines the invite when the timer expires; clearing HasSoloInvite keeps the reply from
        // being sent again on later calls.
        if (HasSoloInvite && SOLO_TIME <= 0f)
        {
            sdActorMsg.send_SOLO_REPLY_REQ(false, Singleton<sdGlobalDatabase>.Instance.SOLO_DBID);
            HasSoloInvite = false;
        }
    }

    public ulong ServerTimeNow()
    {
        // Uses the tick value captured in Update, so the result changes only once per Update call.
        ulong clientElapsed = mLocalNow - mLocalBeginTime;

        return mServerBeginTime + (clientElapsed / 10000);
    }

    public ulong ServerTime_To_ClientTime(ulong serverTime)
    {
        // Inverse of ServerTimeNow: milliseconds past the server base become ticks past
        // mLocalBeginTime. For example, 3 ms becomes 30,000 ticks.
        ulong serverElapsed = serverTime - ServerBeginTime;

        return mLocalBeginTime + (serverElapsed * 10000);
    }

    void Awake()
    {
    }

    public void InitNGUIRoot()
    {
        // NGUIRoot is kept across scene loads, and UICamera stays unchanged when no object named
        // UICamera is found.
        NGUIRoot = GameObject.Find("NGUIRoot");
        GameObject.DontDestroyOnLoad(NGUIRoot);

        GameObject uicamera_obj = GameObject.Find("UICamera");
        if (uicamera_obj != null)
        {
            UICamera = uicamera_obj.camera;
        }
    }

    public void Start()
    {
        s_LastTime = DateTime.Now.Ticks;
    }

    public bool init(bool testMode)
    {
        // In test mode, MainCharItemInfo is replaced with six fixed items keyed by instanceID;
        // otherwise it is left as is. The method returns true in both cases.
        if (testMode == true)
        {
            Hashtable _tbItems = new Hashtable();
            MainCharItemInfo = _tbItems;
            sdGameItem _item = null;
            _item = Singleton<sdGameItemMgr>.Instance.getItem((ulong)1000999);
            _tbItems[_item.instanceID] = _item;

            _item = Singleton<sdGameItemMgr>.Instance.getItem((ulong)1001000);
            _tbItems[_item.instanceID] = _item;

            _item = Singleton<sdGameItemMgr>.Instance.getItem((ulong)1001001);
            _tbItems[_item.instanceID] = _item;

            _item = Singleton<sdGameItemMgr>.Instance.getItem((ulong)1001002);
            _tbItems[_item.instanceID] = _item;

            _item = Singleton<sdGameItemMgr>.Instance.getItem((ulong)1001004);
            _tbItems[_item.instanceID] = _item;

            _item = Singleton<sdGameItemMgr>.Instance.getItem((ulong)1001005);
            _tbItems[_item.instanceID] = _item;
        }

        return true;
    }

    private static DateTime GetOpenTime()
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }

    /// <summary>
    /// 서버 시간 -> 클라이언트 시간
    /// </summary>
    private static DateTime ConvertServerTimeToClientTime(double dbMilliseconds)
    {
        // Example: 0 ms gives the epoch itself, shifted into the local time zone.
        DateTime localTime = GetOpenTime();
        localTime = localTime.AddMilliseconds(dbMilliseconds);
        localTime = localTime.ToLocalTime();
        return localTime;
    }    

    public uint SceneId;
    public uint SceneType;

    public int TestMode = -1;


    public int ShowDPS = 0;
    public int AllowDeleteRole = 0;

    public bool AutoMode = true;

    public bool AutoDir = false;
    public bool FullAutoMode = false;

    public Hashtable MainCharItemInfo;

    public Hashtable MainCharSpellItemInfo;

    public Hashtable MainCharFashionInfo;

    public int LevelDifficulty = -1;
    public int TuituAck = 0;

    public int DragTimeLimit = 1;
    public int DragDistanceLimit = 30;

    //tutorial
    public int OpenLevel_Index = 0;
    public int OpenLevel_FirstTime = 0;

	public bool moviedialogue = false;

	public List<int> suitBuff;
	
	public List<int> spellBuff;
	
	public List<int> FashionBuff;
	
	// Map System
	public bool ShowMap = false;

    // Chaos Related
    public int TeamID = 0;
    public CliProto.SChaosRobotData[] RobotInfo;
    public int RobotCount = 0;

    public ulong StopTime;

    public bool hideeffect = false;

    public int[] InitBuff;

    public Vector3[] BirthPos;

    public Dictionary<uint, CliProto.SGuerillaInfo> MonsterInfoList = new Dictionary<uint, CliProto.SGuerillaInfo>();
    private List<PVPAutoFight> pvpAutoFightList = new List<PVPAutoFight>();

    public bool PetInDeadOrAlive;

    #region Solo Params
    public bool HasSoloInvite = false;
    public ulong SOLO_DBID = 0;
    public string SOLO_NAME = string.Empty;
    public int SOLO_LEVEL = 0;
    public float SOLO_TIME = 0f;
    public int SOLO_TEAM = 0;
    public int SOLO_SHARE = 0;
    public List<CliProto.CSSC_CHAOS_BASE_PRO_NTF> SOLO_PET_PROPERTY = new List<CliProto.CSSC_CHAOS_BASE_PRO_NTF>();
    #endregion 

    public float ForecastTime = 1.0f;
    public float MinRollTime = 0.3f;
    public float MaxRollTime = 0.8f;

    public bool bRelogin = false;

    /// <summary>
    /// Hands out the oldest pooled instance if there is one, or else a new one; a reused object is
    /// returned without any reset here.
    /// </summary>
    public PVPAutoFight NewPvpAuto()
    {
        if (pvpAutoFightList.Count == 0)
        {
            return new PVPAutoFight();
        }

        PVPAutoFight f = pvpAutoFightList[0];
        pvpAutoFightList.RemoveAt(0);

        return f;
    }

    /// <summary>
    /// Returns an object to the pool. Null and objects already pooled are ignored, so the pool
    /// holds each instance at most once.
    /// </summary>
    public void DeletePvpAuto(PVPAutoFight fight)
    {
        if (fight == null) return;
        if (pvpAutoFightList.Contains(fight)) return;
        pvpAutoFightList.Add(fight);
    }
}

public class HideShowInfo
{
    public sdActorInterface actor;
    public float fHideTime;
    public float fDistance;
}
