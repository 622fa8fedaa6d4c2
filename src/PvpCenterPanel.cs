/*
 * Keeps four activity cards in the PvP center in step with the activity center table.
 * ReflashPvpCard maps each card to a fixed activity id, and SetCardInfo enables or disables it
 * based on today's open flag and the player's level. Update repeats that refresh at most once a
 * second, after PvpCenterUI has assigned the card fields and done the first refresh. StringToLong
 * and CheckInTime pack an hour:minute pair into one long and test the current client time against
 * such a window.
 */
using UnityEngine;

public class PvpCenterPanel : Singleton<PvpCenterPanel>
{
	private UIButton _closeBtn;

    public sdUIActCard m_actcard_pvp;
    public sdUIActCard m_actcard_world_hero;
    public sdUIActCard m_actcard_dead_or_alive;
    public sdUIActCard m_actcard_fm_tower;

    /// <summary>
    /// Time of the last refresh, used by Update to throttle.
    /// </summary>
    float m_lastTime = 0.0f;

	void Start () 
	{
	
	}

	/// <summary>
	/// Hours go into the upper 32 bits and minutes into the lower bits, so "20:30" becomes (20
	/// &lt;&lt; 32) | 30.
	/// </summary>
	private long StringToLong (string t)
	{
		string[] temp = t.Split (':');
		long value1 = long.Parse (temp [0]);
		long value2 = long.Parse (temp [1]);
		return (((long)value1) << 32 | ((long)value2));
	}
	/// <summary>
	/// Unpacks both values into minutes since midnight and compares them with the current converted
	/// time, inclusive at both ends. For 20:00 to 21:30 the range is 1200 to 1290, so 20:45 (1245)
	/// falls inside.
	/// </summary>
	private bool CheckInTime (long startTime, long stopTime)
	{
		bool result = false;

		//先转换成客户端的当前时间
		System.DateTime serverTimeNow = sdConfDataMgr.Instance ().ConvertServerTimeToClientTime ((double)(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime));

		long value1 = startTime >>32;
		long value2 = startTime & 0x00000000ffffffffL;
		long value3 = stopTime>>32;
		long value4 = stopTime & 0x00000000ffffffffL;

		long nowMinutes = serverTimeNow.Hour * 60L + serverTimeNow.Minute;
		long startMinutes = value1 * 60L + value2;
		long stopMinutes = value3 * 60L + value4;

		//活动开启时间判断
		if (nowMinutes >= startMinutes && nowMinutes <= stopMinutes) 
		{
			result = true;
		}

		return result;
	}
	
	void Update () 
	{
        // Skips frames until more than one second has passed since the last refresh.
        if (Time.time <= (m_lastTime + 1.0f)) { return; }
        m_lastTime = Time.time;
        ReflashPvpCard();
	}

	void OnDestory()
	{}
	
	public void Init()
	{
	}

    /// <summary>
    /// Ignores null cards and ids of 0 or less. Every table row with this id refreshes the card, so
    /// with duplicate rows the last one decides. The card is enabled only if the row's flag for the
    /// current weekday equals 1 and the player's level reaches iOpenLevel; otherwise it is
    /// refreshed as blocked.
    /// </summary>
    public void SetCardInfo(sdUIActCard card, int iActID)
    {
        if (card == null) { return; }
        if (iActID <= 0) { return; }

        for (int i = 0; i < sdConfDataMgr.Instance().m_actCenterDB.Count; i++)
        {
            ActCenterItem actItem = sdConfDataMgr.Instance().m_actCenterDB[i];
            if (actItem.iActID == iActID)
            {
                //检查后台开关是否打开
                ulong serverTime = Singleton<sdGlobalDatabase>.Instance.ServerBeginTime +Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime;
                //先转换成客户端的当前时间
                System.DateTime serverTimeNow = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((double)serverTime);
                //获取当前星期七
                System.DayOfWeek serverDay = serverTimeNow.DayOfWeek;

                int iOpenState = 0; //关闭
                int iLevel = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level;
                // Sunday maps to iOpenTime7, and Monday to Saturday map to iOpenTime1 through
                // iOpenTime6.
                if (serverDay == System.DayOfWeek.Sunday)       //星期七
                {
                    iOpenState = actItem.iOpenTime7;
                }
                else if (serverDay == System.DayOfWeek.Monday)  //星期一
                {
                    iOpenState = actItem.iOpenTime1;
                }
                else if (serverDay == System.DayOfWeek.Tuesday)     //星期二
                {
                    iOpenState = actItem.iOpenTime2;
                }
                else if (serverDay == System.DayOfWeek.Wednesday)   //星期三
                {
                    iOpenState = actItem.iOpenTime3;
                }
                else if (serverDay == System.DayOfWeek.Thursday)    //星期四
                {
                    iOpenState = actItem.iOpenTime4;
                }
                else if (serverDay == System.DayOfWeek.Friday)      //星期五
                {
                    iOpenState = actItem.iOpenTime5;
                }
                else if (serverDay == System.DayOfWeek.Saturday)    //星期六
                {
                    iOpenState = actItem.iOpenTime6;
                }

                if (iOpenState == 1 && iLevel >= actItem.iOpenLevel)
                {
                    card.ReflashCardUI(actItem.iUID, false);
                }
                else
                {
                    //屏蔽按钮
                    card.ReflashCardUI(actItem.iUID, true);
                }
            }
        }
    }

    public void ReflashPvpCard()
    {
        //跨服pvp
        SetCardInfo(m_actcard_pvp, 1010);
        //天下第一
        SetCardInfo(m_actcard_world_hero, 1009);
        //天下无双
        SetCardInfo(m_actcard_dead_or_alive, 1006);
        //试练塔
        SetCardInfo(m_actcard_fm_tower, 1007);
    }
}
