/*
 * Singleton holding ranking list state: avatar entries, counts, own rank and rank type. Refresh
 * raises RefreshEvent for subscribers and does nothing when none are subscribed.
 */
using System.Collections.Generic;
/// <summary>
/// 排行
/// </summary>


public class sdRankListMgr : Singleton<sdRankListMgr>
{
    public delegate void RefreshData();
    public event RefreshData RefreshEvent;

    public int m_Max = 50; //最大50条数据
    public List<sdFriend> m_Avatar = new List<sdFriend>(20); //头像
    public int m_Count = 0;//当前的个数

    public int m_TotalCount = 0; //总数
    public int m_SelfRank = 0;
    public HeaderProto.ERankType rankType;


    public void Refresh()
    {
        if (null != RefreshEvent) RefreshEvent();
    }
}
