/*
 * Runs the entry screen for a timed PVP mode shown as the PVP_DEATH window. ChaosEnterUI.Show
 * hands the reward overlay to the ChaosEnterPanel singleton, wires its buttons to the panel,
 * resets to the apply frame (frame1) and sends an info request and a rank-list request. The
 * panel's ack handlers fill the player stats, rebuild the rank list from a slot template, and
 * switch between the apply frame and the waiting frame (frame3). State shared between calls
 * (countdown flag, open and close times, challenge counts) is written by those handlers and read
 * by Update, the button handlers and Back. Update finds the window on each call and returns at
 * once if it is not open; otherwise it draws the waiting countdown and the opening-time label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChaosEnterPanel : Singleton<ChaosEnterPanel>
{
    /// <summary>
    /// Assigned by ChaosEnterUI.Show from its DeathmatchRewards child. ShowReward and
    /// ChaosEnterUI.Back use it, so Show must run before either.
    /// </summary>
    public GameObject m_goReward;

    UIButton _closeBtn;
    UIButton _ArenaBtn;
    UIButton _heroRankBtn;
    UIButton _deadOrAliveBtn;

    bool _bWndOpen = false;

    /// <summary>
    /// Set by OnChaosApplyAck and cleared by the cancel ack and by ChaosEnterUI.Show. While set,
    /// Update draws the waiting countdown and Back asks to cancel the application instead of
    /// closing.
    /// </summary>
    public bool _countdownStart = false;
    /// <summary>
    /// Uses Time.unscaledTime, so the countdown is not slowed or stopped by Time.timeScale.
    /// </summary>
    float _countdownBeginTime;
    /// <summary>
    /// Maps each rank row's head-icon GameObject to its row index. OnRoleRankAck fills it and
    /// OnRoleBtn reads it.
    /// </summary>
    Dictionary<GameObject, int> _roleBtns = new Dictionary<GameObject, int>();
    /// <summary>
    /// Client-local open and close times set by OnChaosInfoAck. Until the first ack they hold the
    /// time the panel was constructed.
    /// </summary>
    public DateTime dtOpenTime = DateTime.Now;
    public DateTime dtCloseTime = DateTime.Now;

    /// <summary>
    /// Seconds added to the server time only inside CheckInTime.
    /// </summary>
    public int myTest = 0;
    /// <summary>
    /// Remaining challenges from the last info ack. OnApplyBtn sends an apply request only while
    /// this is above zero.
    /// </summary>
    private int _AvaTimes = 0;
    public int m_AvaBuyTimes = 0;
    public int m_AvaBuyResult = 0;

    #region Rule function

    /// <summary>
    /// Returns null when the UI manager has no ChaosEnterUI. Update checks for that, but the ack
    /// handlers and CreateItem use the result as if the window is open.
    /// </summary>
    GameObject GetChaosEnterRootUI()
    {
        ChaosEnterUI ui = UIMgr.Get<ChaosEnterUI>(eUI.PVP_DEATH);
        if (ui)
        {
            return ui.gameObject;
        }
        return null;
    }

    void Update()
    {
        GameObject go = GetChaosEnterRootUI();
        if (go == null)
        {
            return;
        }
        if(_countdownStart)
        {
            //do countdown
            int diff = 20 - (int)(Time.unscaledTime - _countdownBeginTime);
            if(diff <= 0)
            {
                diff = 0;
            }

            go.transform.FindChild("PanelFrame/frame3/Waiting/Second").GetComponent<UILabel>().text = diff.ToString("D2") + EyeLocale.GetLocalText("5323");
        }

        string _limitText = string.Empty;
        // Server time is the server begin time plus the elapsed time, converted to client time.
        // CheckInTime builds the same sum and also adds myTest.
        DateTime serverTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((double)(Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime + Singleton<sdGlobalDatabase>.Instance.ServerBeginTime));

        //限制倒计时
        TimeSpan timeSpan = this.dtOpenTime - serverTime;
        UILabel _limitLabel = go.transform.FindChild("PanelFrame/frame1/limitTime").GetComponent<UILabel>();

        // Picks one of three cases. If the open time is a whole day or more away (Days nonzero,
        // including negative spans), the label is cleared. If it is under a day away but on a
        // later date, the remaining time is shown. Otherwise the daily window check runs. Example:
        // opening at 09:00 tomorrow and now 20:30 gives a span of 12:30:00 with Days 0, so 12, 30
        // and 0 are formatted.
        if (timeSpan.Days != 0)
        {
            if (_limitLabel != null)
            {
                _limitLabel.text = string.Empty;
            }
        }
        else if (serverTime.Date < this.dtOpenTime.Date)
        {
            //明日开启:23:38:00
            if (_limitLabel != null)
            {
                _limitLabel.text = string.Format(EyeLocale.GetLocalText("6196"), timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }
        }
        else if (EyeGlobal.chaosStartTime != string.Empty && EyeGlobal.chaosCloseTime != string.Empty)
        {
            long start = StringToLong(EyeGlobal.chaosStartTime);
            long stop = StringToLong(EyeGlobal.chaosCloseTime);
            if (CheckInTime(start, stop, ref _limitText))
            {
                if (_limitLabel != null)
                {
                    _limitLabel.text = _limitText;
                }
            }
        }
    }

    void OnDestory()
    {

    }

    #endregion default function

    #region Function

    public void Init()
    {

    }

    //network function
    //SC_CHAOS_INFO_ACK
    public void OnChaosInfoAck(CliProto.SC_CHAOS_INFO_ACK netMsg)
    {
        // The message times are multiplied by 1000 before the conversion that Update and
        // CheckInTime also use.
        UInt64 st = netMsg.m_Info.m_OpenTime * 1000;
        UInt64 sc = netMsg.m_Info.m_CloseTime * 1000;
        dtOpenTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((double)st);
        dtCloseTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((double)sc);
        // Stored as HH:mm:ss strings. Update parses them back with StringToLong, which drops the
        // seconds.
        EyeGlobal.chaosStartTime = string.Format("{0:00}:{1:00}:{2:00}", dtOpenTime.Hour, dtOpenTime.Minute, dtOpenTime.Second);
        EyeGlobal.chaosCloseTime = string.Format("{0:00}:{1:00}:{2:00}", dtCloseTime.Hour, dtCloseTime.Minute, dtCloseTime.Second);

        //fill player info
        GameObject go = GetChaosEnterRootUI();
        UISprite _jobSprite = go.transform.FindChild("PanelFrame/frame1/title/HeadFrame/Head").GetComponent<UISprite>();
        if(_jobSprite!=null)
        {
            sdConfDataMgr.Instance().LoadJobAtlas(Singleton<sdGlobalDatabase>.Instance.mainChar.BaseJob, _jobSprite);
        }
        // Builds an NGUI colour tag such as "[hex]" from the colour of the player's military
        // level, so the name is drawn in that colour.
        string colorhead = "[" + sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetMilitaryColor(Singleton<sdGlobalDatabase>.Instance.mainChar.MilitaryLevel)) + "]";
        string namestr = colorhead;
        namestr = namestr + Singleton<sdGlobalDatabase>.Instance.mainChar.Name;
        go.transform.FindChild("PanelFrame/frame1/PlayerName/Text").GetComponent<UILabel>().text = namestr;
        // The server rank is zero-based and is shown one-based, so 0 is displayed as 1.
        int _rank = netMsg.m_Info.m_Rank + 1;
        go.transform.FindChild("PanelFrame/frame1/Text1/Value").GetComponent<UILabel>().text = _rank.ToString();
        go.transform.FindChild("PanelFrame/frame1/Text2/Value").GetComponent<UILabel>().text = netMsg.m_Info.m_TotalKill.ToString();
        go.transform.FindChild("PanelFrame/frame1/Text3/Value").GetComponent<UILabel>().text = netMsg.m_Info.m_MaxCombolKill.ToString();
        go.transform.FindChild("PanelFrame/frame1/Text4/Value").GetComponent<UILabel>().text = netMsg.m_Info.m_MaxPoint.ToString();
        go.transform.FindChild("PanelFrame/frame1/Challange/Times").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6136"), netMsg.m_Info.m_AvaTimes);
        // Stores the counts that OnApplyBtn and OnBuyBtn use to choose what to show.
        m_AvaBuyTimes = netMsg.m_Info.m_AvaBuyTimes;
        _AvaTimes = netMsg.m_Info.m_AvaTimes;
    }

    //SC_CHAOS_APPLY_ACK
    public void OnChaosApplyAck(CliProto.SC_CHAOS_APPLY_ACK netMsg)
    {
        GameObject go = GetChaosEnterRootUI();
        // Hides the apply frame, shows the waiting frame and starts the countdown that Update
        // draws from now on.
        go.transform.FindChild("PanelFrame/frame1").gameObject.SetActive(false);
        go.transform.FindChild("PanelFrame/frame3").gameObject.SetActive(true);
        _countdownStart = true;//start display waiting time countdown
        _countdownBeginTime = Time.unscaledTime;
    }

    //SC_CHAOS_CANCLE_APPLY_ACK
    public void OnChaosCancleApplyAck(CliProto.SC_CHAOS_CANCLE_APPLY_ACK netMsg)
    {
        GameObject go = GetChaosEnterRootUI();
        // Returns to the apply frame and stops the countdown, undoing OnChaosApplyAck.
        go.transform.FindChild("PanelFrame/frame1").gameObject.SetActive(true);
        go.transform.FindChild("PanelFrame/frame3").gameObject.SetActive(false);
        _countdownStart = false;//stop display
    }

    //SC_CHAOS_START_NTF
    public void OnChaosStartNtf(CliProto.SC_CHAOS_START_NTF netMsg)
    {
        // Copies the match data into the global database before switching scene. ClosePanel does
        // nothing here.
        Singleton<sdGlobalDatabase>.Instance.TeamID = netMsg.m_TeamID;
        Singleton<sdGlobalDatabase>.Instance.RobotInfo = netMsg.m_RobotInfo;
        Singleton<sdGlobalDatabase>.Instance.RobotCount = netMsg.m_RobotCount;
        Singleton<sdGlobalDatabase>.Instance.StopTime = netMsg.m_StopTime;
        EyeUtil.Log("OnChaosStartNtf  SceneId=" + netMsg.m_SceneID + " / SceneType=" + netMsg.m_SceneTemplateID);
        //go to ava match
        ClosePanel();
        sdUICharacter.SwitchScene((int)netMsg.m_SceneTemplateID, (int)netMsg.m_SceneID);
    }

    //SC_ROLE_RANK_ACK
    public void OnRoleRankAck(CliProto.SC_ROLE_RANK_ACK netMsg)
    {
        GameObject go = GetChaosEnterRootUI();
        //clear all exist item
        if (go.transform.FindChild("PanelFrame/frame2/RankListView/PanelGrid").childCount > 0)
        {
            Transform grid = go.transform.FindChild("PanelFrame/frame2/RankListView/PanelGrid");
            foreach (Transform tr in grid)
            {
                UnityEngine.Object.Destroy(tr.gameObject);
            }
        }
        string nameStr = string.Empty;
        GameObject tmp = null;
        // Cleared so buttons from the rows being destroyed do not remain as keys.
        _roleBtns.Clear();
        for (int i = 0; i < netMsg.m_Ack.m_RankCount; i++)
        {
            GameObject itemGo = this.CreateItem(i);
            // Rows are stacked downwards 135 units apart; for example, i = 2 is placed at y =
            // -270.
            itemGo.transform.localPosition = new Vector3(0, i * -135, 0);

            //display rank number and icon
            itemGo.transform.FindChild("Sprite_rankicon").gameObject.SetActive(false);//hide normal icon
            itemGo.transform.FindChild("NormalRankBg").gameObject.SetActive(false);//hide normal rank number
            int _rank = i + 1;//start with 1

            if (_rank == 1)
            {
                itemGo.transform.FindChild("Sprite_rankicon").gameObject.SetActive(true);//display rank 1
                itemGo.transform.FindChild("Sprite_rankicon").GetComponent<UISprite>().spriteName = "if-n1";
                itemGo.transform.FindChild("Sprite_rankicon/BG").GetComponent<UISprite>().spriteName = "if-n1a";
            }
            else if (_rank == 2)
            {
                itemGo.transform.FindChild("Sprite_rankicon").gameObject.SetActive(true);//display rank 2
                itemGo.transform.FindChild("Sprite_rankicon").GetComponent<UISprite>().spriteName = "if-n2";
                itemGo.transform.FindChild("Sprite_rankicon/BG").GetComponent<UISprite>().spriteName = "if-n2a";
            }
            else if (_rank == 3)
            {
                itemGo.transform.FindChild("Sprite_rankicon").gameObject.SetActive(true);//display rank 3
                itemGo.transform.FindChild("Sprite_rankicon").GetComponent<UISprite>().spriteName = "if-n3";
                itemGo.transform.FindChild("Sprite_rankicon/BG").GetComponent<UISprite>().spriteName = "if-n3a";
            }
            else
            {
                itemGo.transform.FindChild("NormalRankBg").gameObject.SetActive(true);//display rank value
                // For example, i = 4 gives rank 5, formatted into localised text 5325.
                itemGo.transform.FindChild("NormalRankBg/Rank").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5325"), _rank.ToString());
            }

            sdConfDataMgr.Instance().SetHeadPic(netMsg.m_Ack.m_Rank[i].m_RoleInfo.m_BaseInfo.m_Sex,
                netMsg.m_Ack.m_Rank[i].m_RoleInfo.m_BaseInfo.m_HairStyle, netMsg.m_Ack.m_Rank[i].m_RoleInfo.m_BaseInfo.m_SkinColor,
                itemGo.transform.FindChild("rankheadicon/HeadIconHYJ").GetComponent<UISprite>());

            nameStr = "[" + sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetMilitaryColor(netMsg.m_Ack.m_Rank[i].m_RoleInfo.m_BaseInfo.m_MilitaryLevel)) + "]";
            // Names arrive as fixed-size UTF-8 byte arrays. Trim('\0') strips the NUL padding from
            // both ends.
            nameStr = nameStr + System.Text.Encoding.UTF8.GetString(netMsg.m_Ack.m_Rank[i].m_RoleInfo.m_BaseInfo.m_Name).Trim('\0');
            itemGo.transform.FindChild("frameLeft/Label_ranklistname").GetComponent<UILabel>().text = nameStr;
            itemGo.transform.FindChild("frameLeft/Label_ranklistlevel").GetComponent<UILabel>().text =
                "Lv." + netMsg.m_Ack.m_Rank[i].m_RoleInfo.m_BaseInfo.m_Level.ToString();

            itemGo.transform.FindChild("frameRight/Kill").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5326") +
                netMsg.m_Ack.m_Rank[i].m_RoleInfo.m_ChaosRank.m_TotalKill.ToString();

            itemGo.transform.FindChild("frameRight/MaxComboKill").GetComponent<UILabel>().text = EyeLocale.GetLocalText("5327") +
                netMsg.m_Ack.m_Rank[i].m_RoleInfo.m_ChaosRank.m_CombolKill.ToString();

            tmp = itemGo.transform.FindChild("Job").gameObject;
            if(tmp != null)
            {
                tmp.SetActive(true);
                sdConfDataMgr.Instance().LoadJobAtlas(netMsg.m_Ack.m_Rank[i].m_RoleInfo.m_BaseInfo.m_Job, tmp.GetComponent<UISprite>());
            }

            //binding btn function
            Transform _btn = itemGo.transform.FindChild("rankheadicon");
            UIEventListener.Get(_btn.gameObject).onClick = OnRoleBtn;
            _roleBtns.Add(_btn.gameObject, i);
        }//end for
        // Resets the scroll view after the rebuild so it fits the new content.
        go.transform.FindChild("PanelFrame/frame2/RankListView").gameObject.GetComponent<UIScrollView>().ResetPosition();
    }

    //btn function
    void OnRoleBtn(GameObject go)
    {
        // The row index is used to index sdRankListMgr's m_Avatar, not the rank message. That list
        // must therefore hold the roles in the same order as the rows.
        sdFriend friend = Singleton<sdRankListMgr>.Instance.m_Avatar[_roleBtns[go]];
        sdGuildMsg.Send_CS_ROLE_INF_REQ(UInt64.Parse(friend.id), 101);//peek role
    }

    /// <summary>
    /// Clones the rankSlot template under PanelGrid as "Item_" plus the index and activates it. It
    /// returns null when the template is missing.
    /// </summary>
    GameObject CreateItem(int idx)
    {
        GameObject go = GetChaosEnterRootUI();
        if (go.transform.FindChild("PanelFrame/frame2/RankListView/rankSlot") == null)
        {
            return null;
        }
        GameObject group2 = go.transform.FindChild("PanelFrame/frame2/RankListView/rankSlot").gameObject;
        String Group2Name = "Item_" + idx;
        GameObject Group2 = UnityEngine.Object.Instantiate(group2) as GameObject;
        if (Group2)
        {
            Group2.transform.name = Group2Name;
            // Setting transform.parent keeps the world transform and changes localScale, so the
            // scale is set back to 1.
            Group2.transform.parent = (go.transform.FindChild("PanelFrame/frame2/RankListView/PanelGrid"));
            Group2.transform.localScale = new Vector3(1, 1, 1);
            Group2.SetActive(true);
        }
        return Group2;
    }

    /// <summary>
    /// Turns "HH:mm:ss" into seconds of the day from the hours and minutes only. For example,
    /// "09:30:45" gives 9*3600 + 30*60 = 34200. It throws on fewer than two parts or on non-numeric
    /// text.
    /// </summary>
    long StringToLong(string t)
    {
        string[] str = t.Split(':');
        long _hour = long.Parse(str[0]) * 3600;
        long _minute = long.Parse(str[1]) * 60;
        return _hour + _minute;
    }

    /// <summary>
    /// Compares times of day in seconds and ignores the date. Past stopTime it returns false and
    /// leaves txt unchanged. Before startTime it writes the time left. Inside the window it writes
    /// text 6322.
    /// </summary>
    bool CheckInTime(long startTime, long stopTime, ref string txt)
    {
        DateTime serverTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((UInt64)((long)(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime) + myTest));
        // The current time as seconds since midnight; for example, 08:20:00 gives 30000.
        UInt64 clientTime = (UInt64)(serverTime.Hour * 3600) + (UInt64)(serverTime.Minute * 60) + (UInt64)(serverTime.Second);
        if (clientTime > (UInt64)stopTime)
        {
            return false;
        }
        else if(clientTime < (UInt64)startTime)
        {
            // Example: start 34200 and now 30000 give diff 4200, so hour is 1 and leftSecond 600,
            // which becomes minute 10 and leftSecond 0. The result is 1, 10, 0.
            int diff = (int)(startTime - (long)clientTime);
            int hour = diff / 3600;
            int minute = 0;
            int leftSecond = diff % 3600;
            if (leftSecond > 0)
            {
                minute = leftSecond / 60;
                leftSecond = leftSecond % 60;
            }
            txt = string.Format(EyeLocale.GetLocalText("6196"), hour, minute, leftSecond);
        }
        else
        {
            txt = EyeLocale.GetLocalText("6322");
        }

        return true;
    }

    #endregion network function

    #region View function

    public void OpenPanel()
    {
        UIMgr.Show(eUI.PVP_DEATH);
    }

    public void OnRewardBtn(GameObject go)
    {
        ShowReward(true);
    }

    public void OnApplyBtn(GameObject go)
    {
        // With no challenges left, no apply request is sent. If item 50 is held, buy window 11
        // opens; otherwise window 3 opens if purchases remain, and if none remain a yellow error
        // line is shown.
        if (_AvaTimes <= 0)
        {
            if (Singleton<sdGameItemMgr>.Instance.GetItemCount(50) > 0)
            {
                Singleton<sdUICharacter>.Instance.ShowChallengeBuyWnd(11);
            }
            else
            {
                if (m_AvaBuyTimes > 0)
                {
                    Singleton<sdUICharacter>.Instance.ShowChallengeBuyWnd(3);//无挑战次数，剩余购买次数
                }
                else
                {
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PVPTimesError"), MSGCOLOR.Yellow);
                }
                return;
            }
        }
        else
        {
            // Only sends the request. The frames switch when OnChaosApplyAck arrives.
            CliProto.CS_CHAOS_APPLY_REQ netMsg = new CliProto.CS_CHAOS_APPLY_REQ();
            SDNetGlobal.SendMessage(netMsg);

            // Also reports a tracking event for the apply.
            EyeSDK.SendEventOfAdjust(eAdjustName.PVP_Contents_3_FirstPlay, 0);
        }
    }

    public void OnBuyBtn(GameObject go)
    {
        // Without remaining purchases, only a message is shown; otherwise the same buy window 3 as
        // OnApplyBtn opens.
        if (m_AvaBuyTimes <= 0)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5329"));
        }
        else
        {
            Singleton<sdUICharacter>.Instance.ShowChallengeBuyWnd(3);
        }
        
    }

    public void OnMsgBtnConfirm()
    {
        // The frames revert only when OnChaosCancleApplyAck arrives.
        CliProto.CS_CHAOS_CANCLE_APPLY_REQ netMsg = new CliProto.CS_CHAOS_CANCLE_APPLY_REQ();
        SDNetGlobal.SendMessage(netMsg);
    }

    public void OnCancleBtn(GameObject go)
    {
        // Confirming calls OnMsgBtnConfirm, and cancelling does nothing. Back opens the same
        // dialog.
        Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("5330"), OnMsgBtnConfirm, null, 0, -710);
    }
    /// <summary>
    /// Showing refreshes the rewards component and plays the open animation. Hiding only
    /// deactivates the overlay, and nothing happens if m_goReward is unset.
    /// </summary>
    public void ShowReward(bool show)
    {
        if (m_goReward != null)
        {
            m_goReward.SetActive(show);

            //refresh data
            if (show == true)
            {
                sdDeathmatchRewards script = m_goReward.GetComponent<sdDeathmatchRewards>();
                script.Refresh();

                WndAni.ShowWndAniImm(m_goReward, "bg_grey");
            }
        }
    }

    public void OnDescBtn(GameObject go)
    {
        ChaosDescWnd.Instance.OpenPanel();
    }

    public void ClosePanel()
    {
    }

    #endregion  View Function
}


/// <summary>
/// The UI-manager window for PVP_DEATH; its Show, Hide and Back drive the ChaosEnterPanel
/// singleton.
/// </summary>
public class ChaosEnterUI : CBaseUI
{
    public ChaosEnterUI()
        : base()
    {

    }
    public override eUI Get_ui_type()
    {
        return eUI.PVP_DEATH;
    }

    /// <summary>
    /// Clears battle HUD state and the main character's buffs before wiring the panel. Each show
    /// assigns onClick with "=", which replaces the old handler, so showing again does not stack
    /// handlers.
    /// </summary>
    public override void Show()
    {
        Singleton<sdUICharacter>.Instance.HideMsgLine();
        Singleton<sdUICharacter>.Instance.ShowCountDownTime(false);
        Singleton<sdUICharacter>.Instance.SetBattleType(0);
        Singleton<sdGlobalDatabase>.Instance.mainChar.ClearBuff();

        Singleton<ChaosEnterPanel>.Instance.m_goReward = transform.FindChild("DeathmatchRewards").gameObject;

        Transform sfx_btn1 = transform.FindChild("PanelFrame/frame1/ButtonApply");
        UIEventListener.Get(sfx_btn1.gameObject).onClick = Singleton<ChaosEnterPanel>.Instance.OnApplyBtn;

        Transform sfx_btn2 = transform.FindChild("PanelFrame/frame1/ButtonReward");
        UIEventListener.Get(sfx_btn2.gameObject).onClick = Singleton<ChaosEnterPanel>.Instance.OnRewardBtn;

        Transform sfx_btn3 = transform.FindChild("PanelFrame/frame1/Challange/btn_pluse");
        UIEventListener.Get(sfx_btn3.gameObject).onClick = Singleton<ChaosEnterPanel>.Instance.OnBuyBtn;

        Transform sfx_btn4 = transform.FindChild("PanelFrame/frame3/ButtonCancle");
        UIEventListener.Get(sfx_btn4.gameObject).onClick = Singleton<ChaosEnterPanel>.Instance.OnCancleBtn;

        Transform sfx_btn5 = transform.FindChild("PanelFrame/frame1/ButtonDesc");
        UIEventListener.Get(sfx_btn5.gameObject).onClick = Singleton<ChaosEnterPanel>.Instance.OnDescBtn;

        //绽开动画
        WndAni.ShowWndAni(this.gameObject, true, "bg_grey", 0.1f);

        // Resets to the apply frame and clears the countdown on every show, because the panel
        // singleton keeps its flag between shows.
        transform.FindChild("PanelFrame/frame1").gameObject.SetActive(true);
        transform.FindChild("PanelFrame/frame3").gameObject.SetActive(false);
        Singleton<ChaosEnterPanel>.Instance._countdownStart = false;//reset countdown flag

        // The panel's OnChaosInfoAck and OnRoleRankAck take the matching acks and fill the window.
        CliProto.CS_CHAOS_INFO_REQ netMsg = new CliProto.CS_CHAOS_INFO_REQ();
        SDNetGlobal.SendMessage(netMsg);

        CliProto.CS_ROLE_RANK_REQ netMsg2 = new CliProto.CS_ROLE_RANK_REQ();
        netMsg2.m_Req.m_RoleDBID = Singleton<sdGlobalDatabase>.Instance.mainChar.DBID;
        netMsg2.m_Req.m_RankType = 4;
        netMsg2.m_Req.m_Page = 0;
        SDNetGlobal.SendMessage(netMsg2);

        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("151"));
    }

    public override void Hide()
    {
        // Leaving while the current level is DeadOrAlive also sends the player back to the main
        // city.
        WndAni.HideWndAni(this.gameObject, true, "bg_grey", 0.2f);
        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.DeadOrAlive)
        {
            sdUICharacter.JumpToMainCity();//return to main city
        }

        HomeUI.CloseWindow();//close home ui

        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
    }

    public override bool Back()
    {
        // Returning false keeps the window open. An open reward overlay is closed first, and a
        // pending application asks for cancel confirmation. Only otherwise does Back allow
        // closing.
        if (Singleton<ChaosEnterPanel>.Instance.m_goReward.activeSelf == true)
        {
            Singleton<ChaosEnterPanel>.Instance.ShowReward(false);
            return false;
        }
        if (Singleton<ChaosEnterPanel>.Instance._countdownStart)
        {
            Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("5330"), Singleton<ChaosEnterPanel>.Instance.OnMsgBtnConfirm, null, 0, -710);
            return false;
        }
        return true;
    }
}
