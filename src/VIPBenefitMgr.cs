/*
 * Keeps the VIP benefit counters in one shared static instance and offers helpers for the current
 * VIP level's config row, a VIP level's localized name, and cooldown cuts from that level's
 * configured hours.
 */
using UnityEngine;

//用于保存来自server的VIP权益数据
//免费复活次数/已使用免费复活次数/VIP体力卡剩余次数/是否正在使用体力卡/VIP免费刷新次数
public class Vip_benefit
{
    public int Remain_FreeReliveCount;				//剩余免费复活次数
    public int Used_FreeReliveCount;				//已使用免费复活次数
    public int Remain_VIPSelectCardCount;			//VIP体力卡剩余次数(0代表没有体力卡)
    public bool IsUsing_VIPSelectCard;				//是否正在使用体力卡
    public int Remain_VIPFreeRefreshCount;			//VIP剩余免费刷新次数
}
public static class VipBMgr
{
    /// <summary>
    /// One shared instance for the whole game, so any code that writes these counters changes what
    /// every other reader sees.
    /// </summary>
    public static Vip_benefit m_data = new Vip_benefit();

    public static string GetVipName( int _vipLevel )
    {
        // The locale key is a fixed base plus the level, so level 3 looks up key "6252".
        return EyeLocale.GetLocalText( (6249 + _vipLevel).ToString() );
    }

    public static VipConfigTable GetCurrentTable()
    {
        uint curVipLevel = Singleton<sdMallManager>.Instance.m_iCurrentVIPLevel;

        // The level from the mall manager is the key into the VIP config table, and the entry is
        // cast with "as", so a non-VipConfigTable entry comes back as null.
        VipConfigTable VCT = sdConfDataMgr.Instance().m_vipConfigDB[curVipLevel] as VipConfigTable;

        return VCT;
    }

    private static string ConvertTime(long nLastTime)
    {
        // Turns milliseconds into an HH:MM:SS string with no wrap at 24 hours, e.g. 3725000 ms
        // gives 3725 s, then "01:02:05".
        int temp = (int)(nLastTime / 1000);

        int h = temp / 3600; 
        temp -= h * 3600;

        int m = temp / 60; 
        int s = temp % 60;

        string timeShow = h.ToString("D2") + ":" + m.ToString("D2") + ":" + s.ToString("D2");

        return timeShow;
    }

    //计算在更改vip等级时对冷却时间的影响
    public static long Reduce_CoolTime(long _remainTime)
    {
        int tempTime = (int)_remainTime;
        VipConfigTable VCT = VipBMgr.GetCurrentTable();
        if (VCT != null && VCT.cooltime > 0)
        {
            // cooltime is in hours and is turned into milliseconds, so cooltime 2 takes off
            // 7200000 ms and the result is clamped at zero.
            tempTime -= (VCT.cooltime * 3600 * 1000);
            if (tempTime < 0)
            {
                tempTime = 0;
            }
        }
        return tempTime;
    }
}
