/*
 * Drives the guild activity window. On wake it hooks the close button and the grey backdrop so
 * either one hides the window. On activation it requests guild detail, rebuilds the activity card
 * list and plays the opening animation. RefreshActListPage clones a template card until there is
 * one card per configured activity. It then fills the cards from the config list in two passes,
 * with activities open today first and closed ones after, using one enumerator over the card table
 * that both passes share. Cards left over after both passes are refreshed with an id of 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class sdGuildActWnd : MonoBehaviour
{
    public  GameObject m_actItem = null;
    /// <summary>
    /// Card table keyed by insertion count (0, 1, 2 and so on), with each cloned card's
    /// sdGuildActCard as the value. It only grows: cards are reused across refreshes and never
    /// removed.
    /// </summary>
    private Hashtable actItemList = new Hashtable();
    
    void Awake()
    {
        // The window root is looked up by its instantiated name, so it must already be in the
        // scene under exactly that name when Awake runs.
        GameObject go = GameObject.Find("GuildAct(Clone)");
        GameObject btnClose = ((Transform)go.transform.FindChild("ActFrame").FindChild("btn_ActClose")).gameObject;
        UIEventListener.Get(btnClose).onClick = Close_wnd;

        // Clicking the grey backdrop closes the window the same way as the close button.
        GameObject bgGrey = ((Transform)go.transform.FindChild("bg_grey")).gameObject;
        
        UIEventListener.Get(bgGrey).onClick = Close_wnd;
    }
    
    private void Close_wnd(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowGuildActWnd(false);
    }
    
    // Use this for initialization
    void Start ()
    {

    }
    
    // Update is called once per frame
    void Update ()
    {
        
    }
    
    void OnClick()
    {
        
    }
    
    public void ActiveActBaseWnd()
    {
        sdGuildMsg.Send_CSID_GUILD_DETAIL_REQ();                //请求公会信息
        RefreshActListPage();
        string[] strNodePath = {"Actpanel/item0","Actpanel/item1","Actpanel/item2","Actpanel/item3"};
        string[] strPanelPath = {"Actpanel"};
        // Animates the four item nodes inside the Actpanel panel. Only these four paths are
        // passed, whatever the card count is.
        WndAni.ShowWndAni2(gameObject,strNodePath,strPanelPath);
    }
    //刷新页卡
    public void RefreshActListPage()
    {
        // Without a template card nothing can be cloned or filled, so the whole refresh is
        // skipped.
        if (m_actItem == null) 
            return;
        List<ActCenterItem> actDB = sdConfDataMgr.Instance().m_guildActDB;
        int DBSize = actDB.Count;
        int itemSize = actItemList.Count;
        if(DBSize > itemSize)
        {
            // DBSize becomes the number of missing cards. Example: 5 configured activities and 2
            // existing cards give 3 clones, with indices 2, 3 and 4 and x offsets of 552, 828 and
            // 1104 from the template.
            DBSize -= itemSize;
            for(int i = 0; i < DBSize; ++i)
            {
                GameObject go = UnityEngine.Object.Instantiate(m_actItem) as GameObject;
                go.SetActive(true);
                go.name = "item" + i;
                
                go.GetComponent<sdGuildActCard>().index = itemSize;
                
                go.transform.parent = m_actItem.transform.parent;
                go.transform.localPosition = m_actItem.transform.localPosition;
                go.transform.localScale = m_actItem.transform.localScale;
                Vector3 pos = go.transform.localPosition;
                // Cards sit in a row 276 units apart along x, counting from the template's own
                // position.
                int deltaX = itemSize*276;
                pos.x += deltaX;
                go.transform.localPosition = pos;
                actItemList.Add(actItemList.Count,go.GetComponent<sdGuildActCard>());
                ++itemSize;

            }
            


        }
        
        // Current time is the server start time plus the time elapsed since then, converted to
        // client time before the weekday is taken.
        ulong simNowTime = Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime;
        DateTime nowdt = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(simNowTime);
        DayOfWeek dowNow = nowdt.DayOfWeek;
        int opentime = 0;
        // One enumerator is shared by both passes and by the final cleanup, so each card is filled
        // at most once and cards used for open activities are not revisited for closed ones.
        System.Collections.IDictionaryEnumerator iter = actItemList.GetEnumerator();
        //开启的活动
        for(int i = 0; i < actDB.Count; ++i)
        {
            ActCenterItem item = actDB[i];
            // The weekday picks the config column: Monday uses iOpenTime1 through Saturday
            // iOpenTime6, and Sunday uses iOpenTime7.
            if(dowNow == System.DayOfWeek.Sunday)
            {
                opentime = item.iOpenTime7;
            }
            else if(dowNow == System.DayOfWeek.Monday)
            {
                opentime = item.iOpenTime1;
            }
            else if(dowNow == System.DayOfWeek.Tuesday)
            {
                opentime = item.iOpenTime2;
            }
            else if(dowNow == System.DayOfWeek.Wednesday)
            {
                opentime = item.iOpenTime3;
            }
            else if(dowNow == System.DayOfWeek.Thursday)
            {
                opentime = item.iOpenTime4;
            }
            else if(dowNow == System.DayOfWeek.Friday)
            {
                opentime = item.iOpenTime5;
            }
            else if(dowNow == System.DayOfWeek.Saturday)
            {
                opentime = item.iOpenTime6;
            }
            // Only entries whose flag for today is 1 take a card in this pass, and they are
            // refreshed with false.
            if(opentime == 1 && iter.MoveNext())
            {
                sdGuildActCard val = iter.Value as sdGuildActCard;
                val.ReflashCardUI(item.iUID, false);
            }
        }
        //未开启的活动
        for(int i = 0; i < actDB.Count; ++i)
        {
            ActCenterItem item = actDB[i];
            if(dowNow == System.DayOfWeek.Sunday)
            {
                opentime = item.iOpenTime7;
            }
            else if(dowNow == System.DayOfWeek.Monday)
            {
                opentime = item.iOpenTime1;
            }
            else if(dowNow == System.DayOfWeek.Tuesday)
            {
                opentime = item.iOpenTime2;
            }
            else if(dowNow == System.DayOfWeek.Wednesday)
            {
                opentime = item.iOpenTime3;
            }
            else if(dowNow == System.DayOfWeek.Thursday)
            {
                opentime = item.iOpenTime4;
            }
            else if(dowNow == System.DayOfWeek.Friday)
            {
                opentime = item.iOpenTime5;
            }
            else if(dowNow == System.DayOfWeek.Saturday)
            {
                opentime = item.iOpenTime6;
            }
            // Entries flagged 0 take the next free cards and are refreshed with true. Entries with
            // any other flag value get no card in either pass.
            if(opentime == 0 && iter.MoveNext())
            {
                sdGuildActCard val = iter.Value as sdGuildActCard;
                val.ReflashCardUI(item.iUID, true);
            }
        }
        //隐藏多于的card
        while(iter.MoveNext())
        {
            sdGuildActCard val = iter.Value as sdGuildActCard;
            val.ReflashCardUI(0, false);
        }

        //设置滑动初始位置
        m_actItem.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
    
    public void OnShowWndAniFinish()
    {
        sdUILoading.ActiveSmallLoadingUI(false, 10.0F);
    }
}
