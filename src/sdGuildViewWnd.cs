/*
 * Shows a paged list of guilds held by sdGuildManager, with one pooled row object per guild, page
 * buttons grouped five at a time, sort toggles, a name search and join requests. Show runs
 * Initialize to reset the input, the toggles and the page buttons. It then runs Refresh, which
 * grows the row pool to the guild count, binds rows by index, lays out the grid and selects the
 * first row. Paging and searching only send a request and, for paging, raise the loading
 * indicator; Refresh hides it again. CurPage and MaxPage are static, so every instance shares the
 * same page state, and RefreshPage derives the visible group from CurPage.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdGuildViewWnd : CBaseUI
{
    /// <summary>
    /// Number of page buttons per group. RefreshPage indexes PageBtn from 0 up to this value, so
    /// PageBtn needs at least this many entries.
    /// </summary>
    public const int PAGE_PER_GROUP= 5;

    public UIButton SearchGuildBtn;
    public UIButton CreateGuildBtn;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public GameObject Item;
    /// <summary>
    /// Row pool. Its first entry is the Item template itself and later entries are copies of it.
    /// The pool only grows, so rows beyond the guild count stay hidden with a null GuildInfo.
    /// </summary>
    List<GameObject> ItemList;

    int MaxSize;

    public UIButton PreGroupBtn;
    public UIButton NextGroupBtn;
    public UILabel SearchLabel;
    public UIInput Input;
    public UILabel DescriptionLabel;
    public GameObject[] SortBtn;
    /// <summary>
    /// Zero-based current page, static and shared. SearchGuild sets it to -1 so that the next page
    /// request is not dropped as a repeat and RefreshPage selects no page button.
    /// </summary>
    public static int CurPage=0;
    /// <summary>
    /// Total page count. Pages at or above this value get a deactivated button and cannot be
    /// reached through ShowNextPage.
    /// </summary>
    public static int MaxPage;

    public GameObject[] PageBtn;

    //선택된 한개의 Guild
    public stGuild SelectGuild
    {
        get;
        set;
    }

    //선택된 그룹
    public int CurGroup
    {
        get
        {
            // Integer division: CurPage 7 gives group 1, which covers pages 5 to 9. CurPage -1
            // gives 0, because C# division truncates toward zero.
            return CurPage / PAGE_PER_GROUP;
        }
    }

    //-------------------------------------------------------------------------
    private void Awake()
    {
        // Runs Initialize here so the pool and page buttons are wired before the first Show; Show
        // runs it again.
        Initialize();
    }

    //-------------------------------------------------------------------------
    private void Start()
    {
    }

    //-------------------------------------------------------------------------
    public override eUI Get_ui_type()
    {
        return eUI.GUILD;
    }

    //-------------------------------------------------------------------------
    public override void Show()
    {
        gameObject.SetActive(true);
        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("49"));
        // Initialize resets CurPage to 0 and clears the search input before Refresh binds the
        // current guild list.
        Initialize();
        Refresh();
    }

    //-------------------------------------------------------------------------
    public override void Hide()
    {
        gameObject.SetActive(false);
        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
    }

    //-------------------------------------------------------------------------


    public override bool Back()
    {
        return true;
    }

    //-------------------------------------------------------------------------
    #region method

    private void Initialize()
    {
        Input.value = string.Empty;
        if(null != SearchLabel)
            SearchLabel.text = EyeLocale.GetLocalText("3409");
        if (null == ItemList)
        {
            ItemList = new List<GameObject>();
            // The template row is used as the first pooled row rather than being kept aside.
            ItemList.Add(Item);
        }
        for (int i = 0; i < SortBtn.Length; i++)
        {
            
            UIToggle IsDirection = SortBtn[i].GetComponent<UIToggle>();
            if (null == IsDirection)
                continue;
            IsDirection.value = false;
            // Clears each sort toggle's value and hides its highlight sprite by setting alpha to
            // 0.
            IsDirection.activeSprite.GetComponent<UISprite>().alpha = 0;
        }

        CurPage = 0;
        eyeGuildPage EachPageUI;
        for (int i = 0; i < PageBtn.Length; i++)
        {
            EachPageUI = PageBtn[i].GetComponent<eyeGuildPage>();
            EachPageUI.Wnd = this;
            EachPageUI.Index = i;
            EachPageUI.Refresh();
            // The delegate is cleared before adding, so repeated Initialize calls from Awake and
            // Show leave one subscription per button.
            EachPageUI.SendPageReq = null;
            EachPageUI.SendPageReq += SendPageReq;
        }
        RefreshPage();
    }

    //-------------------------------------------------------------------------
    public void Refresh()
    {
        sdUILoading.ActiveSmallLoadingUI(false);
        List<stGuild> GuildList = sdGuildManager.Instance.m_guildlist;

        if (null == ItemList || null == GuildList)
            return;
        
        // Grows the pool by instantiating the template under the grid; with 3 rows and 7 guilds, 4
        // copies are added. Surplus rows are never destroyed.
        if (ItemList.Count < GuildList.Count)
        {
            int Count = ItemList.Count;
            int CreateItemNum = GuildList.Count - Count;
            for (int i = 0; i < CreateItemNum; i++)
            {
                GameObject AddItem = Instantiate(Item) as GameObject;
                AddItem.transform.parent = Grid.transform;
                // Scale is reset after reparenting so each copy sits at unit local scale under the
                // grid.
                AddItem.transform.localScale = Vector3.one;
                ItemList.Add(AddItem);
            }
        }
        RefreshGuildList();
        Reposition();
        // Selection needs rows that are already bound and positioned, so it runs after
        // RefreshGuildList and Reposition.
        SelectFirstItem();
        RefreshPage();
    }

    //-------------------------------------------------------------------------
    void RefreshGuildList()
    {
        List<stGuild> GuildList = sdGuildManager.Instance.m_guildlist;
        if (null == ItemList || null == GuildList)
            return;

        stGuild GuildInfo =null;
        eyeGuildInfoItem EachItem = null;
        // This first pass hides every row, so rows left over from a longer earlier list show no
        // stale data.
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (null == ItemList[i])
                continue;
            ItemList[i].gameObject.SetActive(false);
            EachItem = ItemList[i].GetComponent<eyeGuildInfoItem>();
            //Add 다음을 호출하기전에 이전것을 초기화 시켜줘야한다.
            EachItem.GuildInfo = null;
        }

        // Binds guild i to row i. Refresh grows the pool beforehand, so when called from there
        // ItemList holds at least as many rows as there are guilds.
        for (int i = 0; i < GuildList.Count; i++)
        {
            GuildInfo = GuildList[i];
            EachItem = ItemList[i].GetComponent<eyeGuildInfoItem>();
            if (null == EachItem || null == GuildInfo)
                continue;
            EachItem.gameObject.name = i.ToString();
            EachItem.GuildViewWnd = this;
            EachItem.GuildInfo = GuildInfo;
            // Cleared before adding, so a row that is rebound raises OnSendGuildJoinReq only once.
            EachItem.JoinGuildEvent = null;
            EachItem.JoinGuildEvent += OnSendGuildJoinReq;
            EachItem.Refresh();
            EachItem.gameObject.SetActive(true);
        }
    }

    //-------------------------------------------------------------------------
    void RefreshPage()
    {
        int Group = CurGroup;
        for (int i = 0; i < PAGE_PER_GROUP; i++)
        {
            // Page number for button i in this group. With CurPage 7 and MaxPage 8, buttons 0 to 4
            // stand for pages 5 to 9, and the buttons for 8 and 9 are deactivated.
            int CurSelectPage = (Group * PAGE_PER_GROUP) + i;
            eyeGuildPage EachPageUI = PageBtn[i].GetComponent<eyeGuildPage>();     
            EachPageUI.Refresh();
            if (null == EachPageUI)
                continue;
            if (CurSelectPage > MaxPage - 1)
                EachPageUI.Deactive();
            else
                EachPageUI.Active();

        }
        // Group arrows appear only when the pages exceed one group, that is, when MaxPage is 6 or
        // more.
        if (MaxPage > PAGE_PER_GROUP)
        {
            PreGroupBtn.gameObject.SetActive(true);
            NextGroupBtn.gameObject.SetActive(true);
        }
        else
        {
            PreGroupBtn.gameObject.SetActive(false);
            NextGroupBtn.gameObject.SetActive(false);
        }

        // Position of the current page within its group. CurPage -1 gives -1 in C#, so after a
        // search no page toggle is forced on.
        int Low = CurPage % PAGE_PER_GROUP;
        if (Low < 0)
            return;

        UIToggle IsSelected = PageBtn[Low].GetComponent<UIToggle>();
        IsSelected.value = true;
    }

    public void RefreshDescription(string str)
    {
        // The bracketed hex values are NGUI color tags: the localized heading appears in one color
        // and str in another.
        DescriptionLabel.text = "[ffb30f]" + EyeLocale.GetLocalText("585") + "：[d6d6d6]"+ str;
    }

    //-------------------------------------------------------------------------
    public void CreateGuild()
    {
        sdUICharacter.Instance.ShowGuildCreateWnd();
    }

    //-------------------------------------------------------------------------
    void Reposition()
    {
        // The scroll position is reset before the grid repositions, so the list is shown from its
        // start in the new order.
        ScrollView.ResetPosition();
        Grid.repositionNow = true;
        Grid.Reposition();
    }

    //-------------------------------------------------------------------------
    void SelectFirstItem()
    {
        // Does nothing when the first row is hidden. That happens when the guild list is empty, or
        // when hidden spare rows were sorted to the front.
        if (ItemList.Count < 1 || false == ItemList[0].gameObject.activeSelf)
            return;

        ItemList[0].GetComponent<eyeGuildInfoItem>().SelectGuild();
        ItemList[0].GetComponent<UIToggle>().value = true;
    }

    //-------------------------------------------------------------------------
    #region arrange

    //-------------------------------------------------------------------------
    public void OnArrange_By_GuildeName()
    {
        // Refresh first rebinds the rows in the manager's list order. The sort then reorders the
        // row objects themselves, not the guild list.
        Refresh();
        ItemList.Sort(CompareGuildName);
        // Names each row by its new index before the grid lays the rows out again.
        RenameItem();
        Reposition();
        SelectFirstItem();
    }

    //-------------------------------------------------------------------------
    public void OnArrange_By_GuildLevel()
    {
        Refresh();
        ItemList.Sort(CompareGuildLevel);
        RenameItem();
        Reposition();
        SelectFirstItem();
    }

    //-------------------------------------------------------------------------
    public void OnArrange_By_MasterName()
    {
        Refresh();
        ItemList.Sort(CompareGuildMaster);
        RenameItem();
        Reposition();
        SelectFirstItem();
    }

    //-------------------------------------------------------------------------
    public void OnArrange_By_GuildCount()
    {
        Refresh();
        ItemList.Sort(CompareGuildCount);
        RenameItem();
        Reposition();
        SelectFirstItem();
    }

    //-------------------------------------------------------------------------
    public void OnArrange_By_GuildJoin()
    {
        Refresh();
        ItemList.Sort(CompareGuildID);
        RenameItem();
        Reposition();
        SelectFirstItem();

    }
    /// <summary>
    /// Ascending comparer on guild name. Rows without a GuildInfo compare lower than bound rows, so
    /// hidden spares sort to the front. A null GameObject compares equal to anything.
    /// </summary>
    int CompareGuildName(GameObject source ,GameObject dest)
    {
        if (null == source || null == dest)
            return 0;

        eyeGuildInfoItem SourceItem = source.GetComponent<eyeGuildInfoItem>();
        eyeGuildInfoItem DestItem = dest.GetComponent<eyeGuildInfoItem>();
        if (null == SourceItem.GuildInfo)
        {
            if (null == DestItem.GuildInfo)
                return 0;
            else
                return -1;
        }
        if (null == DestItem.GuildInfo)
            return 1;
        
        return SourceItem.GuildInfo.name.CompareTo(DestItem.GuildInfo.name);
    }
    /// <summary>
    /// Uses the same null ordering as CompareGuildName, comparing level. CompareTo already returns
    /// an int, which Convert.ToInt32 passes through unchanged.
    /// </summary>
    int CompareGuildLevel(GameObject source, GameObject dest)
    {
        if (null == source || null == dest)
            return 0;

        eyeGuildInfoItem SourceItem = source.GetComponent<eyeGuildInfoItem>();
        eyeGuildInfoItem DestItem = dest.GetComponent<eyeGuildInfoItem>();
        if (null == SourceItem.GuildInfo)
        {
            if (null == DestItem.GuildInfo)
                return 0;
            else
                return -1;
        }
        if (null == DestItem.GuildInfo)
            return 1;

        return System.Convert.ToInt32(SourceItem.GuildInfo.level.CompareTo(DestItem.GuildInfo.level));
    }
    /// <summary>
    /// Uses the same null ordering, comparing chairman.
    /// </summary>
    int CompareGuildMaster(GameObject source, GameObject dest)
    {
        if (null == source || null == dest)
            return 0;

        eyeGuildInfoItem SourceItem = source.GetComponent<eyeGuildInfoItem>();
        eyeGuildInfoItem DestItem = dest.GetComponent<eyeGuildInfoItem>();

        if (null == SourceItem.GuildInfo)
        {
            if (null == DestItem.GuildInfo)
                return 0;
            else
                return -1;
        }
        if (null == DestItem.GuildInfo)
            return 1;
        return SourceItem.GuildInfo.chairman.CompareTo(DestItem.GuildInfo.chairman);
    }
    /// <summary>
    /// Uses the same null ordering, comparing member count.
    /// </summary>
    int CompareGuildCount(GameObject source, GameObject dest)
    {
        if (null == source || null == dest)
            return 0;

        eyeGuildInfoItem SourceItem = source.GetComponent<eyeGuildInfoItem>();
        eyeGuildInfoItem DestItem = dest.GetComponent<eyeGuildInfoItem>();

        if (null == SourceItem.GuildInfo)
        {
            if (null == DestItem.GuildInfo)
                return 0;
            else
                return -1;
        }
        if (null == DestItem.GuildInfo)
            return 1;

        return System.Convert.ToInt32(SourceItem.GuildInfo.members.CompareTo(DestItem.GuildInfo.members));
    }
    /// <summary>
    /// Uses the same null ordering, comparing guild ID.
    /// </summary>
    int CompareGuildID(GameObject source, GameObject dest)
    {
        if (null == source || null == dest)
            return 0;

        eyeGuildInfoItem SourceItem = source.GetComponent<eyeGuildInfoItem>();
        eyeGuildInfoItem DestItem = dest.GetComponent<eyeGuildInfoItem>();

        if (null == SourceItem.GuildInfo)
        {
            if (null == DestItem.GuildInfo)
                return 0;
            else
                return -1;
        }
        if (null == DestItem.GuildInfo)
            return 1;

        return System.Convert.ToInt32(SourceItem.GuildInfo.ID.CompareTo(DestItem.GuildInfo.ID));

    }
    #endregion arrange

    //-------------------------------------------------------------------------
    public void SendPageReq(int Page)
    {
        // A request for the page already shown is dropped. Setting CurPage to -1 beforehand lets a
        // request for page 0 through.
        if (CurPage == Page)
        {
            EyeUtil.LogError("SAME PAGE ,so don't send packet ");
            return;
        }
        // The loading indicator stays up until Refresh turns it off. CurPage itself is not changed
        // here.
        sdUILoading.ActiveSmallLoadingUI(true);

        // When the shown list came from a search, paging repeats the search with the current input
        // text. Otherwise it asks for a page of the plain list.
        if (sdGuildManager.Instance.m_IsResultByRetrieve)
        {
            string SearchText = Input.value;
            sdGuildMsg.Send_CS_GUILD_SEARCH_REQ(Page, SearchText);
        }
        else
            sdGuildMsg.Send_CSID_GUILD_LIST_REQ((uint)Page);
    }
    //-------------------------------------------------------------------------
    public void ShowPrePage()
    {
        // Jumps to the first page of the previous group: CurPage 7 gives group 1 and requests page
        // 0. In group 0 the target is -5, so a message is shown instead.
        int CurSelectPage = (CurGroup - 1) * PAGE_PER_GROUP;
        if (CurSelectPage < 0)
        {
            sdUICharacter.Instance.ShowMsgLine(EyeLocale.GetLocalText("6328"), Color.yellow);
            return;
        }
        SendPageReq(CurSelectPage);
    }
    //-------------------------------------------------------------------------
    public void ShowNextPage()
    {
        // Jumps to the first page of the next group: with CurPage 2 and MaxPage 8 this requests
        // page 5. With MaxPage 5 the target 5 exceeds the last page 4, so a message is shown.
        int CurSelectPage = (CurGroup + 1) * PAGE_PER_GROUP;
        if (CurSelectPage > MaxPage -1)
        {
            sdUICharacter.Instance.ShowMsgLine(EyeLocale.GetLocalText("6328"), Color.yellow);
            return;
        }
        SendPageReq(CurSelectPage);
    }

    void DeactiveAll_Item()
    {
        if (null == ItemList)
            return;

        for (int i = 0; i < ItemList.Count; i++)
        {
            // Hides every row but leaves its bound GuildInfo in place.
            ItemList[i].gameObject.SetActive(false);
        }
    }
    void RenameItem()
    {
        if (null == ItemList)
            return;

        for (int i = 0; i < ItemList.Count; i++)
        {
            // Names rows by their current index, matching the naming RefreshGuildList uses.
            ItemList[i].gameObject.name = i.ToString();
        }
    }

    public void SearchGuild()
    {
        if (null == ItemList)
            return;

        string SearchText = Input.value;

        // Empty input returns to the plain list: the search flag is cleared and page 0 is
        // requested. CurPage -1 lets that request pass the same-page check in SendPageReq.
        if (string.Empty == SearchText || string.Empty == SearchText)
        {
            sdUICharacter.Instance.ShowMsgLine("6330");
            SearchLabel.text = EyeLocale.GetLocalText("3409");
            sdGuildManager.Instance.m_IsResultByRetrieve = false;
            CurPage = -1;
            SendPageReq(0);
            return;
        }
        //페이지수를 갱신 시키기 위해서 직접 검색한 결과는 페이지가 -1인 상태를 유지 -1이면 MAX가
        //내가 원하는 값을 출력한다 MaxPage 
        CurPage = -1;

        // Text is rejected if sdMaskWordMgr disallows it, or if Mask returns true. Only text that
        // passes both checks is sent.
        bool IsAllowed =  sdMaskWordMgr.IsAllowedWordString(SearchText,false,false);
        if (false == IsAllowed)
        {
            sdUICharacter.Instance.ShowOkMsg(EyeLocale.GetLocalText("5776"));
            return;
        }

        bool IsMask =  sdMaskWordMgr.Mask(ref SearchText);
        if (true == IsMask)
        {
            sdUICharacter.Instance.ShowOkMsg(EyeLocale.GetLocalText("5776"));
            return;
        }

        // A search always starts at page 0 and, unlike SendPageReq, does not raise the loading
        // indicator.
        sdGuildMsg.Send_CS_GUILD_SEARCH_REQ(0,SearchText);
    }

    /// <summary>
    /// Hooked to each row's JoinGuildEvent. Returns true only when status 0 sends the enter request
    /// with the guild's DBID. Statuses 1 and 2 show a message, and any other status does nothing;
    /// all of these return false.
    /// </summary>
    public bool OnSendGuildJoinReq(stGuild Info)
    {
        switch (Info.status)
        {
            // 가입신청 중
            case 1:
                sdUICharacter.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("guildapplying"));
                break;

            // 가입불가능 
            case 2:
                sdUICharacter.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("guildapplied"));
                break;

            // 가입가능
            case 0:
                sdGuildMsg.Send_CSID_GUILD_ENTER_REQ( Info.DBID);
                return true;
        }

        return false;
    }

    #endregion
}
