/*
 * Tracks time-limited online activities and the main-task missions tied to them, and drives the
 * event window that lists these activities and shows the chosen one's rewards, exchanges or
 * missions. InitTaskData reads the "activityonline" config table, filtered by the server's
 * activity config, into m_List_activity, and ConstructTaskData builds m_Maintask, which maps each
 * activity ID to its MissionInfo list. Server notifications update the flags in those lists, then
 * redraw through ChooseActivity and refresh the red-point markers through CheckRewards. Update
 * polls about once a second to open or close activities by server time, and rebuilds the side list
 * with RefreshActivity when any activity changes state. m_List_activity_index maps visible rows to
 * positions in m_List_activity, so RefreshActivity must run before row indices given to
 * ChooseActivity or the click handlers point at the right activity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static CliProto;
using static HeaderProto;
using UnityEngine;

/// <summary>
/// Holds both the activity data and the NGUI widget references. The public fields are wired to the
/// window's widgets. The private collections hold the state that the notify handlers,
/// ChooseActivity and the periodic status check all read and write.
/// </summary>
public class ActivityOnline : Singleton<ActivityOnline>
{
	/// <summary>
	/// One item entry, as an ID and a count. InitTaskData parses these from "ID-count" text for
	/// display rewards, exchange costs and exchange awards.
	/// </summary>
	public class stReward
	{
		public uint ID;
		public uint count;
	}

	/// <summary>
	/// One row of the activityonline table, with its parsed reward and exchange lists and its open
	/// window. nType is stored as an int but holds a value cast through byte, so it falls in the
	/// range 0 to 255.
	/// </summary>
	public class activityItem
	{
		public int ID;
		public string name = string.Empty;
		public int nType;
		public string icon = string.Empty;
		public string date = string.Empty;
		public string desc = string.Empty;
		public string desc2 = string.Empty;
		/// <summary>
		/// Filled in table order. For the Deprecated_4 layout, ChooseActivity puts entry i into
		/// desc_rewards slot i.
		/// </summary>
		public List<stReward> rewardslst = new List<stReward>(4);
		/// <summary>
		/// One label per exchange row, split on '|'. ChooseActivity draws no more rows than this
		/// list has entries.
		/// </summary>
		public List<string> exchange_script;
		/// <summary>
		/// One cost list per '|' group. ChooseActivity picks a group by a shop item's m_Pos minus
		/// one, so the group order has to match the shop positions.
		/// </summary>
		public List<List<stReward>> exchange_cost = new List<List<stReward>>();
		/// <summary>
		/// Built from awarditem the same way and indexed the same way as exchange_cost. On screen
		/// the awards fill icon slots 2 and 3.
		/// </summary>
		public List<List<stReward>> exchange_award = new List<List<stReward>>();
		public int nBtnType;
		/// <summary>
		/// Used only by Go_Click, and only for button type 11, where it is taken as the level ID to
		/// open.
		/// </summary>
		public int param;
		public bool bTask;
		public DateTime begin;
		public DateTime end;
		/// <summary>
		/// Starts true. CheckAcitityStatus then sets it from the begin/end window each second.
		/// RefreshActivity, CheckRewards and CheckRedPoint skip entries where it is false.
		/// </summary>
		public bool bOpen = true;
		/// <summary>
		/// Types 11 through 13, inclusive, belong to the first special event page. RefreshActivity
		/// and CheckRewards filter with the same range when IsOpenEvent is set.
		/// </summary>
		public bool IsOpenEvent()
		{
			return nType >= 11 && nType <= 13 ? true : false;
		}
		/// <summary>
		/// Types 15 through 17, inclusive, belong to the second special event page. These types are
		/// not excluded from the normal page.
		/// </summary>
		public bool IsOpenEvent2()
		{
			return nType >= 15 && nType <= 17 ? true : false;
		}
		/// <summary>
		/// A plain cast with no range check. Callers compare the result against named enum members.
		/// </summary>
		public eActivityOnline_Type GetActivityType()
		{
			return (eActivityOnline_Type)nType;
		}
	}
	public GameObject panel_desc = null;
	/// <summary>
	/// Four fixed reward slots for the Deprecated_4 description layout. The centring math in
	/// ChooseActivity assumes a four-slot row.
	/// </summary>
	public sdItemIcon[] desc_rewards = new sdItemIcon[4];
	/// <summary>
	/// Slot width used with m_gapx and m_startPos to centre the description rewards inside a
	/// four-slot row.
	/// </summary>
	public float m_itemsize = 104f;
	public UILabel lb_date;
	public UILabel lb_desc;
	public GameObject panel_task = null;
	public GameObject panel_exchange;
	public Transform activityScrollView = null;
	public UILabel lb_title;
	public GameObject obj_btn;
	/// <summary>
	/// Holds only the table rows whose ID the server activity config marks open. Its order is the
	/// order of the side list before filtering.
	/// </summary>
	public List<activityItem> m_List_activity = new List<activityItem>();
	/// <summary>
	/// Maps a visible side-list row to a position in m_List_activity. RefreshActivity rebuilds it,
	/// and ChooseActivity, Go_Click, exchange_Click and TaskGetReward_Click read it.
	/// </summary>
	private List<int> m_List_activity_index = new List<int>();
	/// <summary>
	/// Keys are activity IDs and values are List&lt;MissionPanel2.MissionInfo&gt;. The lists start
	/// in ascending mission ID order. ChooseActivity replaces them with its display order, which
	/// TaskGetReward_Click relies on.
	/// </summary>
	private Hashtable m_Maintask = new Hashtable();
	public Vector3 m_startPos;
	public float m_gapx;
	/// <summary>
	/// Set in InitTaskData to the ID of the last Day7 row in table order. It is -1 when there is
	/// none.
	/// </summary>
	private int m_WeekEvent_ActivityID = -1;
	/// <summary>
	/// Set in InitTaskData to the ID of the last HotTime row in table order. It is -1 when there is
	/// none.
	/// </summary>
	private int m_HotTimeEvent_ActivityID = -1;
	/// <summary>
	/// A visible row index, not an index into m_List_activity. It is translated through
	/// m_List_activity_index wherever it is used.
	/// </summary>
	public int m_nChooseIndex;
	private DateTime m_weekEventEndTime;
	private DateTime m_hotTimeEndTime;
	/// <summary>
	/// True after a status check finds no activity inside its time window. In that case the event
	/// window is hidden.
	/// </summary>
	public bool m_bActivityClose = false;

	/// <summary>
	/// IDs of HotTime missions recorded as finished. ActivityOnlineNotify marks them finished and
	/// inactive instead of checking their condition. ConstructTaskData empties this list.
	/// </summary>
	private List<int> m_List_Finished_HotTime = new List<int>();

    /// <summary>
    /// Reused by the per-second Playtime check in CheckAcitityStatus. Its pass flag is reset before
    /// each use.
    /// </summary>
    private MissionPanel2.ConditionCheckInfo tmpCheckInfo = new MissionPanel2.ConditionCheckInfo();

    /// <summary>
    /// Set by Open. RefreshActivity and CheckRewards read this and IsOpenEvent2 to decide which
    /// activity types belong to the current page.
    /// </summary>
    public bool IsOpenEvent = false;
    public bool IsOpenEvent2 = false;
    public int selectIdx = 0;

    public UISprite npcSprite;

    /// <summary>
    /// A task-info push carries one mission, which goes straight to ActivityOnlineNotify.
    /// </summary>
    public void MainTaskInfoNotity(SC_MAIN_TASK_INFO_NTF msg)
    {
        SC_MAIN_TASK_INFO_NTF ackInfo = msg;
        this.ActivityOnlineNotify(ackInfo.m_MainTasksInfo);
    }

    /// <summary>
    /// Handles the server removing or completing a main task. A task ID missing from m_missionDB
    /// gives null from the Hashtable indexer, so nothing happens. Otherwise only the matching entry
    /// in its activity's list is changed, and the view and red point are refreshed afterwards.
    /// </summary>
    public void RemoveTaskInfoNotity(SC_REMOVE_MAIN_TASK_NTF msg)
    {
        SC_REMOVE_MAIN_TASK_NTF ackInfo = msg;

        Mission mission = sdConfDataMgr.Instance().m_missionDB[ackInfo.m_MainTaskID] as Mission;
        if (mission != null)
        {
            if (m_Maintask != null && m_Maintask.ContainsKey(mission.ActivityID))
            {
                List<MissionPanel2.MissionInfo> missioninfos = m_Maintask[mission.ActivityID] as List<MissionPanel2.MissionInfo>;
                for (int i = 0; i < missioninfos.Count; i++)
                {
                    MissionPanel2.MissionInfo info = missioninfos[i];
                    if (info.missionId == ackInfo.m_MainTaskID)
                    {
                        // A nonzero completion flag marks the mission finished and shows a popup
                        // with its three configured reward items. ActType 9 missions also become
                        // inactive, while other types stay active.
                        if (ackInfo.m_IsComplete != 0)
                        {
                            if (mission.ActType == 9)
                            {
                                info.bFinished = true;
                                info.isActive = false;
                            }
                            else
                            {
                                info.bFinished = true;
                                info.isActive = true;
                            }
                            // The popup always lists the mission's r0, r1 and r2 reward slots,
                            // whatever their values.
                            Singleton<GetItemTips>.Instance.Init(EyeLocale.GetLocalText("5391"), new GetItemTips.ItemInfo[3]
                            {
                                new GetItemTips.ItemInfo(mission.r0_ItemID, mission.r0_Count),
                                new GetItemTips.ItemInfo(mission.r1_ItemID, mission.r1_Count),
                                new GetItemTips.ItemInfo(mission.r2_ItemID, mission.r2_Count),
                            }, 3, 0.3f, null, 0);
                            Singleton<GetItemTips>.Instance.OpenPanel();
                        }
                        else
                        {
                            // A zero completion flag resets the mission to unfinished and
                            // inactive.
                            info.bFinished = false;
                            info.isActive = false;
                        }
                        break;
                    }
                }
                // This runs only when the activity has a mission list. Removing an ActType 8 task
                // turns the daily boost off and refreshes the town benefit window.
                if (mission.ActType == 8)
                {
                    Singleton<BoosterMgr>.Instance.SetDailyBoostEvent(false, 0, DateTime.MinValue);
                    Singleton<sdUICharacter>.Instance.Refresh_TownUi_BenefitWnd();
                }
            }
            // The redraw and red-point update run even when the activity had no list in
            // m_Maintask.
            ChooseActivity(m_nChooseIndex);
            CheckRewards(mission.ActivityID);
        }

    }

    /// <summary>
    /// Handles the server granting a main task. Only ActType 8 and 9 missions change state: every
    /// entry with the granted ID becomes active and unfinished. Unlike the remove handler, the loop
    /// does not stop at the first match.
    /// </summary>
    public void GetMainTaskNotify(SC_GET_MAIN_TASK_NTF msg)
    {
        SC_GET_MAIN_TASK_NTF ackInfo = msg;
        Mission mission = sdConfDataMgr.Instance().m_missionDB[ackInfo.m_MainTaskID] as Mission;
        if (mission != null)
        {
            if (mission.ActType == 8 || mission.ActType == 9)
            {
                if (m_Maintask.ContainsKey(mission.ActivityID))
                {
                    List<MissionPanel2.MissionInfo> missioninfos = m_Maintask[mission.ActivityID] as List<MissionPanel2.MissionInfo>;
                    {
                        for (int i = 0; i < missioninfos.Count; i++)
                        {
                            MissionPanel2.MissionInfo info = missioninfos[i];
                            if (info.missionId == ackInfo.m_MainTaskID)
                            {
                                info.bFinished = false;
                                info.isActive = true;
                            }
                        }
                    }
                }
                ChooseActivity(m_nChooseIndex);
            }
            // The benefit window is refreshed for ActType 8 even when the activity has no mission
            // list.
            if (mission.ActType == 8)
            {
                Singleton<sdUICharacter>.Instance.Refresh_TownUi_BenefitWnd();
            }
        }
    }

    /// <summary>
    /// Applies one mission's progress value (m_CD00) to its MissionInfo. How the value sets
    /// isActive and bFinished depends on the mission's ActType. Missions absent from m_missionDB
    /// are only logged. Activities that ConstructTaskData never built are ignored, with no redraw.
    /// </summary>
    public void ActivityOnlineNotify(SSimpleMainTaskInfo taskinfo)
	{
		int maintaskid = taskinfo.m_MainTaskID;
        if (sdConfDataMgr.Instance().m_missionDB.ContainsKey(maintaskid))
        {
            Mission mission = sdConfDataMgr.Instance().m_missionDB[maintaskid] as Mission;
            int Activityid = mission.ActivityID;
            EyeSDK.LogE(string.Format("ActivityOnlineNotify _MainTaskID:{0}, _ActivityID:{1}, condition00:{2}", maintaskid, Activityid, taskinfo.m_CD00));
			if (m_Maintask.ContainsKey(Activityid))
			{
				List<MissionPanel2.MissionInfo> missioninfos = m_Maintask[Activityid] as List<MissionPanel2.MissionInfo>;
                // After the notified mission, when its ActType is 3, every later mission in the
                // same activity is reset to inactive with cd00 0. This leaves only one workable
                // task per activity. The reset applies only to entries with a larger id than the
                // match.
				for (int i = 0; i < missioninfos.Count; i++)
				{
					MissionPanel2.MissionInfo info = missioninfos[i];
                    if (mission.ActType == 3 && info.missionId > maintaskid)
                    {
                        info.bFinished = false;
                        info.isActive = false;
                        info.cd00 = 0;
                    }
					// cd00 is stored before the switch because the HotTime and default branches
					// check the condition against info.cd00. bFinished is cleared here so that
					// each branch starts from unfinished.
					if (info.missionId == maintaskid)
					{
                        info.cd00 = taskinfo.m_CD00;
                        info.bFinished = false;
                        switch ((eMaintask_ActType)mission.ActType)
                        {
                                //累计充值钻石
                            case eMaintask_ActType.ChargeDiamond_1:
                            case eMaintask_ActType.ChargeDiamond_2:
                                // Cumulative charge types become active once the progress reaches
                                // c0_Para0. For example, with c0_Para0 = 500, a progress of 300
                                // leaves the mission inactive, while 500 or more makes it active.
                                if (taskinfo.m_CD00 >= mission.c0_Para0)
                                {
                                    info.isActive = true;
                                }
                                else
                                {
                                    info.isActive = false;
                                }
                                break;
                                //登陆服务器
                            case eMaintask_ActType.ServiceOpend:
                                // The server-login type is active only when the progress is
                                // exactly 1. Any other value, 0 included, makes it inactive.
                                if (taskinfo.m_CD00 == 1)
                                {
                                    info.isActive = true;
                                }
                                else
                                {
                                    info.isActive = false;
                                }
                                break;
                                //连续7天登陆
                            case eMaintask_ActType.Day7:
                                {
                                    // Day7 missions are always shown as active and unfinished.
                                    // Their progress value is used as a time for the daily boost,
                                    // not as a count.
                                    info.bFinished = false;
                                    info.isActive = true;
                                    Mission mmsion2 = sdConfDataMgr.Instance().m_missionDB[taskinfo.m_MainTaskID] as Mission;
                                    if (mmsion2 != null)
                                    {
                                        // rewardTime is an integer division, so a c0_Para0 of 250
                                        // gives 2. Condition 42 selects the gold icon, 43 the exp
                                        // icon, and any other value leaves Max. The 1000L factor
                                        // makes the product a long before it is passed to the time
                                        // conversion.
                                        int rewardTime = mmsion2.c0_Para0 / 100;
                                        BoosterMgr.BoostIconType btype = BoosterMgr.BoostIconType.Max;
                                        if (mmsion2.c0_Condtion == 42)
                                        {
                                            btype = BoosterMgr.BoostIconType.Gold;
                                        }
                                        if (mmsion2.c0_Condtion == 43)
                                        {
                                            btype = BoosterMgr.BoostIconType.Exp;
                                        }
                                        Singleton<BoosterMgr>.Instance.SetDailyBoostEvent(true, rewardTime, sdConfDataMgr.Instance().ConvertServerTimeToClientTime(taskinfo.m_CD00 * 1000L), btype);
                                    }
                                }
                                break;
                            case eMaintask_ActType.HotTime:
                                // A HotTime mission already in m_List_Finished_HotTime is shown as
                                // finished. Otherwise it stays active, and the condition check
                                // decides bFinished.
                                if (IsIn_HotTime_FinishList(maintaskid))
                                {
                                    info.bFinished = true;
                                    info.isActive = false;
                                }
                                else
                                {
                                    MissionPanel2.ConditionCheckInfo missionInfo = new MissionPanel2.ConditionCheckInfo();
                                    Singleton<MissionPanel2>.Instance.CheckCondition(mission.c0_Condtion, mission.c0_Para0, mission.c0_Para1, mission.c0_Para2, mission.c0_Para3, mission.TaskDecription0, info.cd00, 0, 0, false, ref missionInfo);
                                    info.bFinished = missionInfo.pass;
                                    info.isActive = true;
                                }
                                break;
                            // Other types take isActive from the shared condition check in
                            // MissionPanel2, using the stored progress. A finished mission is
                            // never left active.
                            default:
                                {
                                    MissionPanel2.ConditionCheckInfo checkInfo = new MissionPanel2.ConditionCheckInfo();
                                    Singleton<MissionPanel2>.Instance.CheckCondition(mission.c0_Condtion, mission.c0_Para0, mission.c0_Para1, mission.c0_Para2, mission.c0_Para3, mission.TaskDecription0, info.cd00, 0, 0, false, ref checkInfo);
                                    info.isActive = checkInfo.pass;
                                    if (info.bFinished)
                                    {
                                        info.isActive = false;
                                    }
                                    break;
                                }
                        }
					}
				}
				// The redraw uses the current selection, which may belong to a different activity
				// than the one just updated.
				ChooseActivity(m_nChooseIndex);

				CheckRewards(Activityid);
			}
        }
        else
        {
            UnityEngine.Debug.LogError("maintaks has no MainTaskID: " + maintaskid);
        }
	}

	/// <summary>
	/// The clicked object is ignored, so internal callers pass null. The call only hides the EVENT
	/// window.
	/// </summary>
	public void Close(GameObject obj)
	{
		UIMgr.Hide(eUI.EVENT);
	}

	/// <summary>
	/// The notify state is ignored. The call redraws whichever row is currently selected.
	/// </summary>
	public void RefreshGood(ENotifyState state)
	{
		ChooseActivity(m_nChooseIndex);
	}

    /// <summary>
    /// Records which page the window shows before it opens. IsOpenEvent takes priority over
    /// IsOpenEvent2 when both are true, both for the NPC sprite and for the filters in
    /// RefreshActivity and CheckRewards.
    /// </summary>
    public void Open(bool isOpenEvent = false, bool isOpenEvent2 = false, int selectIdx = 0)
    {
        this.IsOpenEvent = isOpenEvent;
        this.IsOpenEvent2 = isOpenEvent2;
        this.selectIdx = selectIdx;

        if (npcSprite != null)
        {
            if (isOpenEvent)
            {
                npcSprite.spriteName = "Eye_Elia";
            }
            else if (isOpenEvent2)
            {
                npcSprite.spriteName = "Eye_Rena";
            }
            else
            {
                npcSprite.spriteName = "Eye_Selina";
            }
        }

        UIMgr.Show(eUI.EVENT);
    }

	/// <summary>
	/// Rebuilds m_Maintask from every mission in m_missionDB that has a nonzero ActivityID, and
	/// empties the HotTime finish list. ActType 8 and 9 missions start unfinished and inactive. All
	/// other missions start finished and inactive, so they show as done until ActivityOnlineNotify
	/// clears bFinished.
	/// </summary>
	private void ConstructTaskData()
	{
		m_Maintask.Clear();

		m_List_Finished_HotTime.Clear();
		foreach (DictionaryEntry de in sdConfDataMgr.Instance().m_missionDB)
		{
			Mission mission = (Mission)de.Value;
			// Missions with ActivityID 0 get no entry in any activity list.
			if (mission.ActivityID == 0)
				continue;

			List<MissionPanel2.MissionInfo> missioninfos;
			if (m_Maintask.ContainsKey(mission.ActivityID))
				missioninfos = m_Maintask[mission.ActivityID] as List<MissionPanel2.MissionInfo>;
			else
				missioninfos = new List<MissionPanel2.MissionInfo>();

			MissionPanel2.MissionInfo info = new MissionPanel2.MissionInfo();
			info.missionId = mission.MainTaskID;
            
            switch (mission.ActType)
            {
                case 8:
                case 9:
                    info.isActive = false;
                    info.bFinished = false;
                    break;
                default:
                    info.isActive = false;
                    info.bFinished = true;
                    break;
            }
            
			// Each activity's list is kept in ascending missionId order by inserting before the
			// first larger id. ChooseActivity later stores its display order back into this list.
			bool bInsert = false;
			// Hashtable enumeration has no set order, so the lists are sorted here. For example,
			// IDs arriving as 1003, 1001, 1002 end up as [1001, 1002, 1003]: 1001 goes before
			// 1003, and 1002 goes before 1003.
			for (int i = 0; i < missioninfos.Count; i++)
			{
				if (missioninfos[i].missionId > mission.MainTaskID)
				{
					bInsert = true;
					missioninfos.Insert(i, info);
					break;
				}
			}

			if (!bInsert)
				missioninfos.Add(info);

			// This store matters only for a newly created list. An existing list is the same
			// reference and has already been changed in place.
			m_Maintask[mission.ActivityID] = missioninfos;
		}
	}

    /// <summary>
    /// Shows the activity at visible row index in the detail area, choosing one of three layouts by
    /// activity type: reward description, shop exchange, or mission list. Out-of-range rows, stale
    /// index entries and a missing scroll view all return without any change. The mission layout
    /// also reorders the activity's list in m_Maintask.
    /// </summary>
    public void ChooseActivity(int index)
    {
        if (activityScrollView == null)
            return;

        if (index < 0 || index >= m_List_activity_index.Count)
            return;

        if (m_List_activity_index[index] >= m_List_activity.Count || m_List_activity_index[index] < 0)
            return;

        // The row must also exist as a child of the side list. Otherwise the selection is not
        // changed.
        if (index >= 0 && index < activityScrollView.childCount)
        {
            // dirty is set only when the selection changes. Only the mission layout then resets
            // its scroll position at the end.
            bool dirty = false;
            if (m_nChooseIndex != index)
                dirty = true;

            m_nChooseIndex = index;
            for (int i = 0; i < activityScrollView.childCount; i++)
            {
                // Children are found by the names item0 to itemN-1 that RefreshActivity gives
                // them. Only the chosen row's highlight is switched on.
                GameObject obj = activityScrollView.FindChild("item" + i).FindChild("Sprite_active").gameObject;
                obj.SetActive(index == i);
            }

            activityItem acti = m_List_activity[m_List_activity_index[index]];
            lb_title.text = acti.name;
            lb_date.text = acti.date;
            {
                // For type value 8 the daily played time is appended to the description.
                // SetDescriptonOfActivity later rewrites the same label each second for Playtime
                // activities.
                if (acti.nType == 8)
                {
                    lb_desc.text = acti.desc + GetDailyPlayedTimeAsHHMMSS();
                }
                else
                {
                    lb_desc.text = acti.desc;
                }
            }
            {
                // The Go button appears only when nBtnType is nonzero. Go_Click then acts on that
                // value.
                obj_btn.SetActive(acti.nBtnType != 0);
            }
            if (acti.GetActivityType() == eActivityOnline_Type.Deprecated_4)
            {
                panel_desc.SetActive(true);
                panel_task.SetActive(false);
                panel_exchange.SetActive(false);

                int i = 0;
                int maxCount = acti.rewardslst.Count;

                // Centres the used slots inside a four-slot row. For example, with m_itemsize 104,
                // m_gapx 10 and 2 rewards, the full row is 4*104+3*10 = 446 and the used width is
                // 2*104+10 = 218, so fx = m_startPos.x + (446-218)/2 = m_startPos.x + 114.
                float fx = m_startPos.x + (m_itemsize * 4 + m_gapx * 3 - maxCount * m_itemsize - m_gapx * (maxCount > 1 ? (maxCount - 1) : 0)) / 2f;

                for (; i < maxCount; i++)
                {
                    desc_rewards[i].gameObject.SetActive(true);
                    desc_rewards[i].SetInfo((ulong)acti.rewardslst[i].ID, (int)acti.rewardslst[i].count);
                    desc_rewards[i].gameObject.transform.localPosition = new Vector3(fx + i * (m_itemsize + m_gapx),
                        m_startPos.y, m_startPos.z);
                }

                // Slots past the reward count are hidden, so an activity with fewer rewards does
                // not show icons left over from a previous selection.
                for (; i < desc_rewards.Length; i++)
                {
                    desc_rewards[i].gameObject.SetActive(false);
                }
            }
            else if (acti.GetActivityType() == eActivityOnline_Type.Deprecated_5)
            {
                panel_desc.SetActive(false);
                panel_task.SetActive(false);
                panel_exchange.SetActive(true);

                Transform scrollView = panel_exchange.transform.FindChild("Scroll View");
                // replace tempItem[0] with listItem[i]
                GameObject tempItem = scrollView.FindChild("item0").gameObject;
                int maxScrollCount = scrollView.childCount;
                int i = 0;

                // When shop list 5 is null, no rows are filled, and the loop after this block
                // hides every row, item0 included.
                if (Singleton<sdMysteryShopMgr>.Instance.ShopItem[5] != null)
                {
                    List<SCommonItemInfo> shopItem = Singleton<sdMysteryShopMgr>.Instance.ShopItem[5];

                    activityItem item = null;
                    for (int j = 0; j < m_List_activity.Count; j++)
                    {
                        if (m_List_activity[j].nType == 5)
                        {
                            item = m_List_activity[j];
                            break;
                        }
                    }
                    if (item == null)
                    {
                        UnityEngine.Debug.LogError("(ACTIVITY)ChooseActivity : " + item);
                        return;
                    }

                    // The row count is the smaller of the shop item count and the exchange script
                    // count.
                    for (; i < shopItem.Count && i < item.exchange_script.Count; i++)
                    {
                        Transform itemT = scrollView.FindChild("item" + i.ToString());
                        if (itemT == null)
                        {
                            // Extra rows are cloned from item0 and named to match. exchange_Click
                            // depends on these names.
                            GameObject go = UnityEngine.Object.Instantiate(tempItem) as GameObject;
                            itemT = go.transform;
                            itemT.parent = scrollView;
                            itemT.localRotation = Quaternion.identity;
                            itemT.localScale = UnityEngine.Vector2.one;
                        }
                        itemT.gameObject.SetActive(true);
                        itemT.gameObject.name = "item" + i.ToString();
                        // Rows are spaced 175 units apart downward from item0.
                        itemT.localPosition = new Vector3(tempItem.transform.localPosition.x, tempItem.transform.localPosition.y - (int)175 * i, tempItem.transform.localPosition.z);

                        UILabel lb = itemT.FindChild("lb_name").GetComponent<UILabel>();
                        lb.text = item.exchange_script[i];
                        sdItemIcon[] icons = new sdItemIcon[4];
                        icons[0] = itemT.FindChild("reward0").GetComponent<sdItemIcon>();
                        icons[0].panelType = PanelType.Panel_Activity;
                        icons[1] = itemT.FindChild("reward1").GetComponent<sdItemIcon>();
                        icons[2] = itemT.FindChild("reward2").GetComponent<sdItemIcon>();
                        icons[3] = itemT.FindChild("reward3").GetComponent<sdItemIcon>();
                        // The shop item's m_Pos is one-based, so position 3 selects the third '|'
                        // group of costitem.
                        List<stReward> list = item.exchange_cost[shopItem[i].m_Pos - 1];
                        int j = 0;
                        bool enough = true;
                        for (; j < list.Count; j++)
                        {
                            icons[j].gameObject.SetActive(true);
                            icons[j].SetInfo((ulong)list[j].ID, (int)list[j].count);
                            // Cost ID 100 is checked against MONEYTYPE_MONEY, IDs 99 and 101
                            // against MONEYTYPE_CASH, and any other ID against the held item
                            // count. A single shortfall switches the button to the "btn_2d"
                            // sprite.
                            if (list[j].ID == 100U)
                            {
                                if (!Singleton<sdUICharacter>.Instance.CheckMoney(EMoneyType.MONEYTYPE_MONEY, list[j].count))
                                    enough = false;
                            }
                            else if (list[j].ID == 99U || list[j].ID == 101U)
                            {
                                if (!Singleton<sdUICharacter>.Instance.CheckMoney(EMoneyType.MONEYTYPE_CASH, list[j].count))
                                    enough = false;
                            }
                            else
                            {
                                if (Singleton<sdGameItemMgr>.Instance.GetItemCount((int)list[j].ID) < (int)list[j].count)
                                    enough = false;
                            }
                        }
                        GameObject arrow = itemT.FindChild("arrow").gameObject;
                        // With a single cost the arrow moves left to x = -66. Otherwise it sits at
                        // x = -23. Its y and z stay as they were.
                        if (list.Count == 1)
                            arrow.transform.localPosition = new Vector3(-66, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
                        else
                            arrow.transform.localPosition = new Vector3(-23, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
                        // Icon slots 0 and 1 hold costs and slots 2 and 3 hold awards. The unused
                        // cost slots up to index 1 are hidden.
                        for (; j < 2; j++)
                        {
                            icons[j].gameObject.SetActive(false);
                        }
                        List<stReward> list2 = item.exchange_award[shopItem[i].m_Pos - 1];
                        j = 0;
                        for (; j < list2.Count; j++)
                        {
                            // Awards start at slot 2, so award j is drawn in icons[2 + j].
                            icons[2 + j].gameObject.SetActive(true);
                            icons[2 + j].SetInfo((ulong)list2[j].ID, (int)list2[j].count);
                        }
                        for (; j < 2; j++)
                        {
                            icons[2 + j].gameObject.SetActive(false);
                        }

                        GameObject bought = itemT.FindChild("bought").gameObject;
                        GameObject exchange = itemT.FindChild("btn_exchange").gameObject;
                        UISprite sprite = exchange.transform.FindChild("Background").GetComponent<UISprite>();
                        // The sprite only signals whether the player can afford the exchange. The
                        // click handler is attached in either case.
                        sprite.spriteName = enough ? "btn" : "btn_2d";
                        exchange.SetActive(true);
                        bought.SetActive(false);

                        // exchange_Click reads the row number back from this row's name.
                        UIEventListener.Get(exchange).onClick = exchange_Click;
                    }
                }
                // Hides rows left over from a longer earlier list. When maxScrollCount includes
                // rows just created, FindChild finds nothing at those indices and they are
                // skipped.
                for (; i < maxScrollCount; i++)
                {
                    Transform itemT = scrollView.FindChild("item" + i.ToString());
                    if (itemT != null)
                    {
                        itemT.gameObject.SetActive(false);
                    }
                }
            }
            else if (acti.GetActivityType() == eActivityOnline_Type.Deprecated_6)
            {
                panel_desc.SetActive(false);
                panel_task.SetActive(false);
                panel_exchange.SetActive(true);
                Transform scrollView = panel_exchange.transform.FindChild("Scroll View");
                // replace tempItem[0] with listItem[i]
                GameObject tempItem = scrollView.FindChild("item0").gameObject;
                if (Singleton<sdMysteryShopMgr>.Instance.ShopItem[6] != null)
                {
                    List<SCommonItemInfo> shopItem = Singleton<sdMysteryShopMgr>.Instance.ShopItem[6];

                    activityItem item = null;
                    for (int j = 0; j < m_List_activity.Count; j++)
                    {
                        if (m_List_activity[j].nType == 6)
                        {
                            item = m_List_activity[j];
                            break;
                        }
                    }
                    if (item == null)
                    {
                        UnityEngine.Debug.LogError("(ACTIVITY)ChooseActivity : " + item);
                        return;
                    }
                    int maxScrollCount = scrollView.childCount;
                    int i = 0;
                    // The row count is the smaller of the shop item count and this activity's
                    // exchange script count.
                    for (; i < shopItem.Count && i < item.exchange_script.Count; i++)
                    {
                        Transform itemT = scrollView.FindChild("item" + i.ToString());
                        if (itemT == null)
                        {
                            GameObject go = UnityEngine.Object.Instantiate(tempItem) as GameObject;
                            itemT = go.transform;
                            itemT.parent = scrollView;
                            itemT.localRotation = Quaternion.identity;
                            itemT.localScale = UnityEngine.Vector2.one;
                        }
                        itemT.gameObject.SetActive(true);
                        itemT.gameObject.name = "item" + i.ToString();
                        itemT.localPosition = new Vector3(tempItem.transform.localPosition.x, tempItem.transform.localPosition.y - (int)175 * i, tempItem.transform.localPosition.z);

                        UILabel lb = itemT.FindChild("lb_name").GetComponent<UILabel>();
                        lb.text = item.exchange_script[i];
                        sdItemIcon[] icons = new sdItemIcon[4];
                        icons[0] = itemT.FindChild("reward0").GetComponent<sdItemIcon>();
                        icons[0].panelType = PanelType.Panel_Activity;
                        icons[1] = itemT.FindChild("reward1").GetComponent<sdItemIcon>();
                        icons[2] = itemT.FindChild("reward2").GetComponent<sdItemIcon>();
                        icons[3] = itemT.FindChild("reward3").GetComponent<sdItemIcon>();
                        // Each row takes its cost group from the shop item's one-based m_Pos.
                        List<stReward> list = item.exchange_cost[shopItem[i].m_Pos - 1];
                        int j = 0;
                        bool enough = true;
                        for (; j < list.Count; j++)
                        {
                            icons[j].gameObject.SetActive(true);
                            icons[j].SetInfo((ulong)list[j].ID, (int)list[j].count);
                            // The same cost checks as the type 5 layout: ID 100 against money, IDs
                            // 99 and 101 against cash, and any other ID against the held item
                            // count.
                            if (list[j].ID == 100U)
                            {
                                if (!Singleton<sdUICharacter>.Instance.CheckMoney(EMoneyType.MONEYTYPE_MONEY, list[j].count))
                                    enough = false;
                            }
                            else if (list[j].ID == 99U || list[j].ID == 101U)
                            {
                                if (!Singleton<sdUICharacter>.Instance.CheckMoney(EMoneyType.MONEYTYPE_CASH, list[j].count))
                                    enough = false;
                            }
                            else
                            {
                                if (Singleton<sdGameItemMgr>.Instance.GetItemCount((int)list[j].ID) < (int)list[j].count)
                                    enough = false;
                            }
                        }
                        GameObject arrow = itemT.FindChild("arrow").gameObject;
                        if (list.Count == 1)
                            arrow.transform.localPosition = new Vector3(-66, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
                        else
                            arrow.transform.localPosition = new Vector3(-23, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
                        for (; j < 2; j++)
                        {
                            icons[j].gameObject.SetActive(false);
                        }
                        // Awards again fill icon slots 2 and 3.
                        List<stReward> list2 = item.exchange_award[shopItem[i].m_Pos - 1];
                        j = 0;
                        for (; j < list2.Count; j++)
                        {
                            icons[2 + j].gameObject.SetActive(true);
                            icons[2 + j].SetInfo((ulong)list2[j].ID, (int)list2[j].count);
                        }
                        for (; j < 2; j++)
                        {
                            icons[2 + j].gameObject.SetActive(false);
                        }

                        GameObject bought = itemT.FindChild("bought").gameObject;
                        GameObject exchange = itemT.FindChild("btn_exchange").gameObject;
                        UISprite sprite = exchange.transform.FindChild("Background").GetComponent<UISprite>();
                        sprite.spriteName = enough ? "btn" : "btn_2d";
                        exchange.SetActive(true);
                        bought.SetActive(false);

                        UIEventListener.Get(exchange).onClick = exchange_Click;
                    }
                    // Hides leftover rows beyond the drawn count. This runs only when shop list 6
                    // was found.
                    for (; i < maxScrollCount; i++)
                    {
                        Transform itemT = scrollView.FindChild("item" + i.ToString());
                        if (itemT != null)
                        {
                            itemT.gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                panel_desc.SetActive(false);
                panel_task.SetActive(true);
                panel_exchange.SetActive(false);
                Transform scrollView = panel_task.transform.FindChild("Scroll View");
                // replace tempItem[0] with listItem[i]
                GameObject tempItem = scrollView.FindChild("item0").gameObject;
                int maxScrollCount = scrollView.childCount;
                // An activity with no mission list returns here, after the task panel has been
                // switched on.
                if (!m_Maintask.ContainsKey(acti.ID))
                {
                    return;
                }
                List<MissionPanel2.MissionInfo> missions = m_Maintask[acti.ID] as List<MissionPanel2.MissionInfo>;
                // Types whose state comes from server values (charge, login, Day7, HotTime) keep
                // their flags. Every other mission is re-checked against its condition, and
                // finished ones are forced inactive.
                for (int i = 0; i < missions.Count; i++)
                {
                    Mission mission = sdConfDataMgr.Instance().m_missionDB[missions[i].missionId] as Mission;
                    switch((eMaintask_ActType)mission.ActType)
                    {
                        case eMaintask_ActType.ChargeDiamond_1:
                        case eMaintask_ActType.ChargeDiamond_2:
                        case eMaintask_ActType.ServiceOpend:
                        case eMaintask_ActType.Day7:
                        case eMaintask_ActType.HotTime:
                            break;
                        default:
                            {
                                MissionPanel2.ConditionCheckInfo checkInfo = new MissionPanel2.ConditionCheckInfo();
                                Singleton<MissionPanel2>.Instance.CheckCondition(mission.c0_Condtion, mission.c0_Para0, mission.c0_Para1, mission.c0_Para2, mission.c0_Para3, mission.TaskDecription0, missions[i].cd00, 0, 0, false, ref checkInfo);
                                missions[i].isActive = checkInfo.pass;
                                if (missions[i].bFinished)
                                {
                                    missions[i].isActive = false;
                                }
                                break;
                            }
                    }
                }
                // Active missions move to the front, in the order they had. For Playtime
                // activities, inactive missions are placed before the last inactive entry with a
                // larger ID. For other types they are appended. For example, non-Playtime [1 off,
                // 2 on, 3 off, 4 on] becomes [2, 4, 1, 3].
                List<MissionPanel2.MissionInfo> missions_sort = new List<MissionPanel2.MissionInfo>();
                for (int i = 0; i < missions.Count; i++)
                {
                    if (missions[i].isActive)
                    {
                        bool bInsert = false;
                        for (int j = missions_sort.Count - 1; j >= 0; j--)
                        {
                            if (missions_sort[j].isActive)
                            {
                                bInsert = true;
                                missions_sort.Insert(j + 1, missions[i]);
                                break;
                            }
                        }
                        if (!bInsert)
                        {
                            missions_sort.Insert(0, missions[i]);
                        }
                    }
                    else if (acti.GetActivityType() == eActivityOnline_Type.Playtime)
                    {
                        bool bInsert = false;
                        for (int j = missions_sort.Count - 1; j >= 0; j--)
                        {
                            if (!missions_sort[j].isActive && missions_sort[j].missionId > missions[i].missionId)
                            {
                                bInsert = true;
                                missions_sort.Insert(j, missions[i]);
                                break;
                            }
                        }

                        if (!bInsert)
                        {
                            missions_sort.Add(missions[i]);
                        }
                    }
                    else
                    {
                        missions_sort.Add(missions[i]);
                    }
                }
                missions = missions_sort;
                // TaskGetReward_Click indexes this stored list by row number, so it has to hold
                // the same order as the rows drawn below.
                m_Maintask[acti.ID] = missions;//排过序后，重新赋值
                int j2 = 0;
                for (; j2 < missions.Count; j2++)
                {
                    Transform itemT = scrollView.FindChild("item" + j2.ToString());
                    if (itemT == null)
                    {
                        GameObject go = UnityEngine.Object.Instantiate(tempItem) as GameObject;
                        itemT = go.transform;
                        itemT.parent = scrollView;
                        itemT.localRotation = Quaternion.identity;
                        itemT.localScale = UnityEngine.Vector3.one;
                        itemT.gameObject.name = "item" + j2.ToString();
                    }
                    // Mission rows are spaced 157 units apart. Unlike exchange rows, new clones
                    // are named only when created.
                    itemT.localPosition = new Vector3(tempItem.transform.localPosition.x, tempItem.transform.localPosition.y - 157 * j2, tempItem.transform.localPosition.z);
                    itemT.gameObject.SetActive(true);
                    Mission misson = sdConfDataMgr.Instance().m_missionDB[missions[j2].missionId] as Mission;
                    GameObject btnget = itemT.FindChild("btn_get").gameObject;
                    UIEventListener.Get(btnget).onClick = TaskGetReward_Click;
                    GameObject finished = itemT.FindChild("Sprite_bought").gameObject;
                    GameObject working = itemT.FindChild("sp_working").gameObject;
                    UILabel lb_desc = itemT.FindChild("Label_name").GetComponent<UILabel>();
                    // Day7 rows have no claim button. A finished mission shows the finished badge.
                    // An unfinished one shows the working marker only while active.
                    if (acti.GetActivityType() == eActivityOnline_Type.Day7)
                    {
                        btnget.SetActive(false);
                        if (missions[j2].bFinished)
                        {
                            working.SetActive(false);
                            finished.SetActive(true);
                        }
                        else
                        {
                            finished.SetActive(false);
                            if (missions[j2].isActive)
                            {
                                working.SetActive(true);
                            }
                            else
                            {
                                working.SetActive(false);
                            }
                        }
                        lb_desc.text = misson.TaskDecription0;
                    }
                    else if (acti.GetActivityType() == eActivityOnline_Type.HotTime)
                    {
                        // Both flags are read before the check because the claimable branch below
                        // sets bFinished to true on the stored entry.
                        bool finishedby_server = missions[j2].bFinished;
                        bool isActivity = missions[j2].isActive;
                        btnget.SetActive(false);
                        working.SetActive(false);
                        finished.SetActive(false);



                        MissionPanel2.ConditionCheckInfo missionInfo = new MissionPanel2.ConditionCheckInfo();
                        // Passing finishedby_server lets the check build completion text. That
                        // descText is shown only in the finished and inactive state.
                        Singleton<MissionPanel2>.Instance.CheckCondition(misson.c0_Condtion, misson.c0_Para0, misson.c0_Para1, misson.c0_Para2, misson.c0_Para3, misson.TaskDecription0, missions[j2].cd00, 0, 0, finishedby_server, ref missionInfo);
                        lb_desc.text = misson.TaskDecription0;
                        if (!finishedby_server && !isActivity)
                        {
                            //서버상태 : 미완료, 액티비티상태 : False
                        }
                        else if (!finishedby_server && isActivity)
                        {
                            //서버상태 : 미완료, 액티비티상태 : True, 완료버튼 갱신
                            if (missionInfo.pass)
                            {
                                // Marking the entry finished here means the next redraw treats it
                                // as finished and active, which keeps the claim button shown.
                                missions[j2].bFinished = true;
                                btnget.SetActive(true);
                                UILabel btn_label = btnget.transform.FindChild("word/LB_ACenterAtlas_Tdjqw").GetComponent<UILabel>();
                                btn_label.text = EyeLocale.GetLocalText("195"); //수령

                            }
                            else
                            {
                                working.SetActive(true);
                            }
                        }
                        else if (finishedby_server && isActivity)
                        {
                            //서버상태 : 완료, 액티비티상태 : True, 완료버튼 갱신
                            btnget.SetActive(true);
                            UILabel btn_label = btnget.transform.FindChild("word/LB_ACenterAtlas_Tdjqw").GetComponent<UILabel>();
                            btn_label.text = EyeLocale.GetLocalText("195"); //수령
                        }
                        else if (finishedby_server && !isActivity)
                        {
                            //서버상태 : 완료, 액티비티상태 : False
                            finished.SetActive(true);
                            lb_desc.text = missionInfo.descText;
                        }
                    }
                    else
                    {
                        // Generic rows show a claim button until the mission is finished, then the
                        // finished badge.
                        working.SetActive(false);
                        btnget.SetActive(!missions[j2].bFinished);
                        finished.SetActive(missions[j2].bFinished);
                        EyeSDK.Log("finished: " + missions[j2].bFinished);
                        UISprite background = btnget.transform.FindChild("Background").GetComponent<UISprite>();
                        UISprite word = btnget.transform.FindChild("word").GetComponent<UISprite>();
                        UILabel btn_label = btnget.transform.FindChild("word/LB_ACenterAtlas_Tdjqw").GetComponent<UILabel>();
                        GameObject effect = btnget.transform.FindChild("Fx_Tishi06").gameObject;
                        bool bBigBtn = false;
                        // These types always show the claim label, with a background greyed out
                        // while inactive. Other types switch both sprite and label between a claim
                        // look and a perform look, depending on isActive.
                        switch (acti.GetActivityType())
                        {
                            case eActivityOnline_Type.ChargeDiamond_1:
                            case eActivityOnline_Type.ChargeDiamond_2:
                            case eActivityOnline_Type.ServiceOpend:
                            case eActivityOnline_Type.Playtime:
                            case eActivityOnline_Type.OpenEvent1:
                            case eActivityOnline_Type.QuestWithoutMovingBtn:
                            case eActivityOnline_Type.DS_girl_event:
                                {
                                    background.spriteName = missions[j2].isActive ? "btn_2" : "btn_2d";
                                    word.spriteName = "lj";
                                    btn_label.text = EyeLocale.GetLocalText("195"); //수령
                                    bBigBtn = true;
                                    break;
                                }
                            default:
                                background.spriteName = missions[j2].isActive ? "btn_2" : "btn_3";
                                word.spriteName = missions[j2].isActive ? "lj" : "Tdjqw";
                                if (missions[j2].isActive)
                                {
                                    btn_label.text = EyeLocale.GetLocalText("195"); //수령
                                    bBigBtn = true;
                                }
                                else
                                {
                                    btn_label.text = EyeLocale.GetLocalText("289"); //수행
                                }
                                break;
                        }
                        effect.SetActive(missions[j2].isActive);
                        // The claim look uses a 72x33 word sprite. The perform look uses 94x29
                        // with the highlight effect off, even where the effect was switched on
                        // just above.
                        if (bBigBtn)
                        {
                            word.width = 72;
                            word.height = 33;
                        }
                        else
                        {
                            word.width = 94;
                            word.height = 29;
                            effect.SetActive(false);
                        }

                        MissionPanel2.ConditionCheckInfo missionInfo = new MissionPanel2.ConditionCheckInfo();
                        // The check treats the mission as done when it is finished or active. Its
                        // descText replaces the plain description.
                        Singleton<MissionPanel2>.Instance.CheckCondition(misson.c0_Condtion, misson.c0_Para0, misson.c0_Para1, misson.c0_Para2, misson.c0_Para3, misson.TaskDecription0, missions[j2].cd00, 0, 0, missions[j2].bFinished || missions[j2].isActive, ref missionInfo);
                        lb_desc.text = missionInfo.descText;
                    }
                    sdItemIcon[] icons = new sdItemIcon[4];
                    // Each row has four reward icons. Only the first three are filled from the
                    // mission's r0 to r2 fields, and an item ID of 0 hides that slot.
                    for (int j = 0; j < icons.Length; j++)
                    {
                        icons[j] = itemT.FindChild("reward" + j.ToString()).GetComponent<sdItemIcon>();
                    }
                    if (misson.r0_ItemID != 0)
                    {
                        icons[0].gameObject.SetActive(true);
                        icons[0].SetInfo((ulong)misson.r0_ItemID, misson.r0_Count);
                    }
                    else
                    {
                        icons[0].gameObject.SetActive(false);
                    }
                    if (misson.r1_ItemID != 0)
                    {
                        icons[1].gameObject.SetActive(true); ;
                        icons[1].SetInfo((ulong)misson.r1_ItemID, misson.r1_Count);
                    }
                    else
                    {
                        icons[1].gameObject.SetActive(false);
                    }
                    if (misson.r2_ItemID != 0)
                    {
                        icons[2].gameObject.SetActive(true);
                        icons[2].SetInfo((ulong)misson.r2_ItemID, misson.r2_Count);
                    }
                    else
                    {
                        icons[2].gameObject.SetActive(false);
                    }
                }
                // Hides mission rows beyond the current count, leaving item0 and its clones for
                // reuse.
                for (; j2 < maxScrollCount; j2++)
                {
                    Transform itemT = scrollView.FindChild("item" + j2.ToString());
                    itemT.gameObject.SetActive(false);
                }
                if (dirty)
                {
                    scrollView.GetComponent<UIScrollView>().ResetPosition();
                }
            }
        }
    }
	
	/// <summary>
	/// Called once a second from CheckAcitityStatus so that a selected Playtime description shows a
	/// live played-time clock. Other types and invalid selections are left alone.
	/// </summary>
	private void SetDescriptonOfActivity()
	{
		if (m_List_activity.Count > 0 && m_List_activity_index.Count > 0 && m_nChooseIndex >= 0 && m_nChooseIndex < m_List_activity_index.Count)
		{
			activityItem acti = m_List_activity[m_List_activity_index[m_nChooseIndex]];
			if (acti != null && (acti.GetActivityType() == eActivityOnline_Type.Playtime))
			{
				lb_desc.text = acti.desc + GetDailyPlayedTimeAsHHMMSS();
			}
		}
	}
	
	/// <summary>
	/// Formats EyeGlobal.DailyPlayedTime as seconds. For example, 3725 gives 1 hour, 62 % 60 = 2
	/// minutes and 5 seconds, so "(01:02:05)". Hours do not wrap, so 90000 seconds shows as 25.
	/// </summary>
	private string GetDailyPlayedTimeAsHHMMSS()
	{
		int totalSec = EyeGlobal.DailyPlayedTime;
		int hour = totalSec / 60 / 60;
		int minute = ((totalSec / 60) % 60);
		int second = totalSec % 60;
		return string.Format("({0:00}:{1:00}:{2:00})", hour, minute, second);
	}

	/// <summary>
	/// Rebuilds the side list of activities for the current page. Every row except item0 is
	/// destroyed, then rows are cloned again for each open activity that passes the page filter.
	/// m_List_activity_index is refilled to match, and each row's red-point marker is given a type
	/// and registered again.
	/// </summary>
	public void RefreshActivity()
	{
        if (activityScrollView == null)
            return;

        int childCount = activityScrollView.childCount;
        // Rows are gathered first and destroyed afterwards, so the removal does not disturb the
        // child-index loop.
        List<Transform> cached = new List<Transform>();
        for (int j = 0; j < childCount; j++)
        {
            Transform item = activityScrollView.GetChild(j);
            if (item.name == "item0")
            {
                continue;
            }
            cached.Add(item);
        }
        for (int j = 0; j < cached.Count; j++)
        {
            NGUITools.Destroy(cached[j].gameObject);
        }
        
		int maxCount = activityScrollView.childCount;
		GameObject tempItem = activityScrollView.FindChild("item0").gameObject;
		int i = 0;
        // Counts the LevelDaily, Playtime and QuestWithoutMovingBtn rows so that each one gets its
        // own marker type, starting at 20. CheckRewards repeats the same count, so the two filters
        // must stay identical.
        int pos_modification_for_new = 0;//데프리케이트 된 이벤트는 신규정보에 기록이 들어가면 안된다.
		m_List_activity_index.Clear();
		for (int j = 0; j < m_List_activity.Count; j++)
		{
			activityItem item = m_List_activity[j];
			if (item.bOpen == false)
			{
                continue;
			}
            // The first event page shows only types 11 to 13, and the second only 15 to 17. The
            // normal page leaves out 11 to 13 only.
            if (IsOpenEvent == true)//로이페이지
            {
                if (item.nType < 11 || item.nType > 13)
                    continue;
            }
            else if (IsOpenEvent2 == true)//아르카나페이지
            {
                if (item.nType < 15 || item.nType > 17)
                    continue;
            }
            else //일반페이지
            {
                if (item.nType >= 11 && item.nType <= 13)
                    continue;
            }
			// Row i now corresponds to m_List_activity[j]. The index list and the row names stay
			// in step.
			m_List_activity_index.Add(j);
			Transform itemT = activityScrollView.FindChild("item" + i.ToString());
			if (itemT == null)
			{
				GameObject go = UnityEngine.Object.Instantiate(tempItem) as GameObject;
				itemT = go.transform;
				itemT.parent = activityScrollView;
				itemT.localRotation = Quaternion.identity;
				itemT.localScale = UnityEngine.Vector3.one;
                itemT.gameObject.name = "item" + i.ToString();
            }
			UISprite sprite = itemT.FindChild("Sprite_item").GetComponent<UISprite>();
			UILabel lb = itemT.FindChild("Sprite_item/LB_name").GetComponent<UILabel>();
			itemT.gameObject.SetActive(true);

			GameObject newInfo = itemT.FindChild("redpoint").gameObject;
			newInfo.SetActive(false);

            sdNewInfo onlineNew = newInfo.GetComponent<sdNewInfo>();
            // The marker is unregistered before its type changes and registered again afterwards,
            // so the manager does not keep it under an old type.
            Singleton<sdNewInfoMgr>.Instance.RemoveItem(onlineNew);

            switch (m_List_activity[j].GetActivityType())
			{
                case eActivityOnline_Type.ChargeDiamond_1:
                    onlineNew.type = NewInfoType.Type_chongzhi;
                    break;
                case eActivityOnline_Type.ChargeDiamond_2:
                    onlineNew.type = NewInfoType.Type_cost;
                    break;
                case eActivityOnline_Type.ServiceOpend:
                    onlineNew.type = NewInfoType.Type_denglu;
                    break;
                case eActivityOnline_Type.LevelDaily:
                case eActivityOnline_Type.Playtime:
                case eActivityOnline_Type.QuestWithoutMovingBtn:
                    // The first such visible row gets type 20, the second 21, and so on, in list
                    // order.
                    onlineNew.type = (NewInfoType)(20 + pos_modification_for_new);
                    pos_modification_for_new++;
                    break;
                default:
                    onlineNew.type = NewInfoType.Type_Invalid;
                    break;
            }
            Singleton<sdNewInfoMgr>.Instance.Register(onlineNew);

			UIEventListener.Get(itemT.gameObject).onClick = ActivityClick;
			sprite.spriteName = m_List_activity[j].icon;
			lb.text = m_List_activity[j].name;
			// Side-list rows are spaced 140 units apart below item0.
			itemT.localPosition = new Vector3(tempItem.transform.localPosition.x, tempItem.transform.localPosition.y - 140 * i, tempItem.transform.localPosition.z);
			i++;
		}
		// Hides rows past the visible count that survived the rebuild, which can include item0.
		for (; i < maxCount; i++)
		{
			Transform itemT = activityScrollView.FindChild("item" + i.ToString());
            if (itemT != null)
            {
                itemT.gameObject.SetActive(false);
            }
		}
	}
	/// <summary>
	/// Row names are "item" plus a number, so Substring(4) leaves the number. For example, "item3"
	/// selects row 3. A name without a numeric tail makes int.Parse throw.
	/// </summary>
	void ActivityClick(GameObject obj)
	{
		string name = obj.name;
		name = name.Substring(4);
		int index = int.Parse(name);
		ChooseActivity(index);
	}

	/// <summary>
	/// The row number comes from the clicked button's parent name. The shop list is chosen by the
	/// selected activity's nType, which matches list 5 or 6 for the exchange layouts. A buy request
	/// is sent only for a row inside that list.
	/// </summary>
	void exchange_Click(GameObject obj)
	{
		string name = obj.transform.parent.gameObject.name;
		name = name.Substring(4);
		int index = int.Parse(name);
		if (m_nChooseIndex >= 0 && m_nChooseIndex < m_List_activity_index.Count)
		{
			activityItem item = m_List_activity[m_List_activity_index[m_nChooseIndex]];
            if (Singleton<sdMysteryShopMgr>.Instance.ShopItem[item.nType] != null)
            {
                List<SCommonItemInfo> shopItem = Singleton<sdMysteryShopMgr>.Instance.ShopItem[item.nType];
                if (index >= 0 && index < shopItem.Count)
                {
                    sdMysteryShopMsg.Send_COMMON_SHOP_BUY_REQ(item.nType, shopItem[index].m_UID, shopItem[index].m_Pos, 0);
                }
            }
		}
	}

	/// <summary>
	/// Handles the claim or perform button on a mission row. The row number indexes the stored
	/// list, which ChooseActivity keeps in display order. Active missions send a claim request.
	/// Inactive ones show a message or navigate through Task_go.
	/// </summary>
	void TaskGetReward_Click(GameObject obj)
	{
        string name = obj.transform.parent.gameObject.name;
        name = name.Substring(4);
		int index = int.Parse(name);
		activityItem activi = m_List_activity[m_List_activity_index[m_nChooseIndex]];
		if (m_Maintask.ContainsKey(activi.ID))
		{
			List<MissionPanel2.MissionInfo> missions = m_Maintask[activi.ID] as List<MissionPanel2.MissionInfo>;
			if (index >= 0 && index < missions.Count)
			{
				Mission misson = sdConfDataMgr.Instance().m_missionDB[missions[index].missionId] as Mission;
				if (missions[index].isActive)
				{
					sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(missions[index].missionId);
				}
				else
				{
                    //eg) 보스 전투를 이끌라
                    if (misson.c0_Condtion == 18 && Singleton<sdActGameMgr>.Instance.HasBoss() == false)
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("6268"), MSGCOLOR.Yellow);
                        return;
                    }
                    else if (misson.ActType == 7 && activi.GetActivityType() != eActivityOnline_Type.QuestWithoutMovingBtn)
                    {
                        Task_go(misson);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("cantget"), MSGCOLOR.Yellow);
                    }
				}
			}
		}

		// For Playtime activities, the first visible row is selected again whichever row was
		// clicked.
		if (activi.GetActivityType() == eActivityOnline_Type.Playtime)
		{
			ChooseActivity(0);
		}
	}

    /// <summary>
    /// Navigates to the screen that matches the mission's c0_Condtion. Most cases close the event
    /// window first. Cases guarded by a content lock or a level check return while the window is
    /// still open, and condition 0 does nothing.
    /// </summary>
    private void Task_go(Mission misson)
    {
        int condition = misson.c0_Condtion;
        if (condition == 0)
            return;
        switch (condition)
        {
            // Opens level preparation at the progress level for difficulty 0.
            case 1:
                {
                    Close(null);
                    sdWorldMapPath.UpdateLevelProgress();
                    int levelid = 0;
                    levelid = sdWorldMapPath.GetLevelProgress(0);
                    Singleton<sdUICharacter>.Instance.ShowLevelPrepare(levelid);
                }
                break;
            case 2:
                {
                    Close(null);
                    Singleton<sdUICharacter>.Instance.ShowSkillWnd();
                }
                break;
            // c0_Para0 is used directly as the level ID. An invalid level shows a notice and keeps
            // the window open.
            case 3:
                {
                    sdWorldMapPath.UpdateLevelProgress();
                    int levelID = misson.c0_Para0;
                    int diff = levelID % 10;
                    if (!sdWorldMapPath.IsLevelValid(levelID))
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5311"), null, false);
                    }
                    else
                    {
                        Close(null);
                        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(levelID);
                    }
                }
                break;
            case 4: //Dungeonlevel_CS
                {
                    int SubcatalogID = misson.c0_Para0;
                    int Difficulty = misson.c0_Para1;
                    // A SubcatalogID of 0 opens the progress level for the difficulty one below
                    // Difficulty.
                    if (SubcatalogID == 0)
                    {
                        Close(null);
                        sdWorldMapPath.UpdateLevelProgress();
                        int levelID2 = sdWorldMapPath.GetLevelProgress(Difficulty - 1);
                        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(levelID2);
                    }
                    else
                    {
                        // SubcatalogID 6, Difficulty 2 gives (((6-1)/4)+1)*10 + ((6-1)%4)+1 = 22, then
                        // 22*1000 + 10 + 2 = 22012. SubcatalogID 0 never reaches this formula; it
                        // takes the level-progress branch above.
                        int levelID3 = ((((SubcatalogID - 1) / 4) + 1) * 10 + (((SubcatalogID - 1) % 4) + 1)) * 1000 + 10 + Difficulty;
                        if (!sdWorldMapPath.IsLevelValid(levelID3))
                        {
                            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5311"), null, false);
                        }
                        else
                        {
                            Close(null);
                            Singleton<sdUICharacter>.Instance.ShowLevelPrepare(levelID3);
                        }
                    }
                }
                break;
            case 5:
            case 12:
                {
                    Close(null);
                    Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
                }
                break;
            case 6:
                {
                    Close(null);
                    Singleton<sdUICharacter>.Instance.ShowItemUpWnd(true, ItemUpPanel.GemSet);
                }
                break;
            case 7:
            case 8:
                {
                    Close(null);
                    Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, 3);
                }
                break;
            case 9:
            case 10:
                {
                    Close(null);
                    UIMgr.Show(eUI.FRIEND);
                }
                break;
            // Players under level 12 get a notice, and the window stays open. Otherwise a pending
            // match request is sent once and its flag cleared, then the player's own PvP data is
            // requested.
            case 11:
            case 13:
                {
                    if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5313"), null, false);
                        return; 
                    }
                    Close(null);
                    Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
                    if (Singleton<sdPVPManager>.Instance.m_bRequestMatch)
                    {
                        sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
                        Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
                    }
                    sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
                }
                break;
            case 14:
                {
                    Close(null);
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_CHARGE);
                }
                break;
            case 15:
                {
                    Close(null);
                    Singleton<sdUICharacter>.Instance.ShowSkillWnd();
                }
                break;
			case 16:
				{
					if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("actcard_world_hero"))
					{
						return;
					}

					Close(null);
					Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
				}
				break;
            case 17:
                {
                    if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("btn_DeadOrAlive"))
                    {
                        return;
                    }
                    Close(null);
                    Singleton<ChaosEnterPanel>.Instance.OpenPanel();
                }
                break;
            case 18:// 월드보스
                {
                    if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("ActCard1002"))
                    {
                        return;
                    }
                    Close(null);
                    Singleton<sdActGameControl>.Instance.ActiveWorldBossWnd(null);
                }
                break;
            case 19:
                {
                    // With c0_Para0 equal to 1, a full EP bar shows a notice and keeps the window
                    // open. Otherwise the buy panel opens. Any other value opens the gold panel.
                    if (misson.c0_Para0 == 1) // 1:충전 ,  2: 모험하기
                    {
                        sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
                        if (mainChar != null)
                        {
                            sdPlayerProperty property = (sdPlayerProperty)mainChar.Property;
                            if (property.EP >= property.MaxEP)
                            {
                                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5314"), null, false);
                                return;
                            }
                        }
                        Close(null);
                        Singleton<BuyActionPanel>.Instance.OpenPanel();
                    }
                    else
                    {
                        Close(null);
                        Singleton<GoldFingerPanel>.Instance.OpenPanel();
                    }
                }
                break;
            // Condition 20 takes no action and leaves the window open.
            case 20:
                break;
			case 28:// fmTower
                {
                    if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("actcard_fm_tower"))
                    {
                        return;
                    }
                    Close(null);
                    Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null);
                }
                break;
            case 29:// fmTower
                {
                    if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("actcard_fm_tower"))
                    {
                        return;
                    }
                    Close(null);
                    Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerWnd(null);
                }
                break;
            case 30:
                {
                    Close(null);
                    Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
                }
                break;
            case 31:
                {
                    Close(null);
                    // A guild ID of 0 means the player has no guild, so a notice is shown instead,
                    // after the window has already closed.
                    if (Singleton<sdGuildManager>.Instance.m_DBID != 0)
                    {
                        Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true);
                        Singleton<sdUICharacter>.Instance.ShowGuildPrayWnd(true);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5861"), MSGCOLOR.Yellow);
                    }
                }
                // Guild Pray
                break;
            case 32:
                // Group Battle
                {
                    // Hides every UI window instead of only this one, then opens the guild screens
                    // when the player has a guild.
                    UIMgr.Hide_all();
                    if (Singleton<sdGuildManager>.Instance.m_DBID != 0)
                    {
                        Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true);
                        Singleton<sdUICharacter>.Instance.ShowGuildParty(true);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5861"), MSGCOLOR.Yellow);
                    }
                }
                break;
            case 33:
                {
                    UIMgr.Hide_all();
                    if (Singleton<sdGuildManager>.Instance.m_DBID != 0)
                    {
                        Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true);
                        Singleton<sdGuildBossControl>.Instance.ActiveGuildBossListWnd(null);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5861"), MSGCOLOR.Yellow);
                    }
                }
                break;
            case 34:
                {
                    Close(null);
                    Singleton<sdUISpellControl>.Instance.ActiveSpellWnd(null);
                }
                break;
            case 35:
                {
                    if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("Btn_Team"))
                    {
                        return;
                    }
                    Close(null);
                    Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
                }
                break;
            case 36:
                {
                  // The window closes before the c0_Para1 sub-choice, so the level notice in
                  // sub-case 1 appears after it has closed. Sub-values other than 1 to 3 do
                  // nothing.
                  Close(null);
                  switch (misson.c0_Para1)
                  {
                      case 1:
                      {
                              if (Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level < 12)
                          {
                              Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5313"), null, false);
                              return;
                          }
                          Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
                          if (Singleton<sdPVPManager>.Instance.m_bRequestMatch)
                          {
                              sdPVPMsg.Send_CSID_GET_PVP_MATCH_REQ();
                              Singleton<sdPVPManager>.Instance.m_bRequestMatch = false;
                          }
                          sdPVPMsg.Send_CSID_SELF_PVP_PRO_REQ();
                      }
                      break;
                      case 2:
                          Singleton<sdUICharacter>.Instance.ShowWorldHero(true);
                          break;
                      case 3:
                          Singleton<ChaosEnterPanel>.Instance.OpenPanel();
                          break;
                  }
                  break;
                }
            case 37:
                {
                    Close(null);
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5739"), MSGCOLOR.Yellow);
                }
                break;
			case 44:
				{
					if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("petshop"))
					{
						return;
					}
					Close(null);
					Singleton<sdUICharacter>.Instance.ShowPetShop();
				}
				break;
			case 45:
				{
					if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("Lottery_Avatar"))
						{
						return;
					}
					Close(null);
					Singleton<sdUICharacter>.Instance.ShowAvatarGachaWnd();
				}
				break;
			case 26:
				{
					if (Singleton<sdSystemMgr>.Instance.IsLockContentsAndMsg("Btn_Act"))
					{
						return;
					}
					Close(null);
					Singleton<sdUICharacter>.Instance.ShowPTWnd(true);
					sdActGameMsg.Send_CSID_GET_PT_BASEINFO_REQ();
				}
				break;
			case 50:
			{
				// c0_Para0 1 hands off to an EyeSDK call. Value 2 asks for confirmation and then
				// calls TwitterPost. Other values do nothing, with the window still open.
				switch (misson.c0_Para0)
				{
					case 1:
						EyeSDK.Move_to_Lobi_for_mission();
						break;
					case 2:
						Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(string.Format(EyeLocale.GetLocalText("6710")), TwitterPost, null, 0, -710f);
						break;
				}
				break;
			}
            // Conditions with no case here are only logged, as their EMainTaskCondition name.
            default:
                {
                    EyeSDK.Log(string.Format("Task_go conditionID:{0}", (EMainTaskCondition)condition));
                }
                break;
        }
    }
	
	/// <summary>
	/// Builds a link by appending the localized title to the localized message, opens it, and then
	/// notifies the server with value 2. The title is URL-escaped only in the editor or on Android.
	/// </summary>
	public void TwitterPost()
	{
		string message = EyeLocale.GetLocalText("6570");
		String title = EyeLocale.GetLocalText("6711");

        if (Application.isEditor || Application.platform == RuntimePlatform.Android)
        {
            title = WWW.EscapeURL(title, System.Text.Encoding.UTF8);
        }

        string messageCombined = message + title;
		Application.OpenURL(messageCombined);
		sdAwardCenterMsg.Send_CS_MAIN_TASK_SNS_NTF(2);
	}

	/// <summary>
	/// Acts on the selected activity's nBtnType after closing the window. Button types outside 1 to
	/// 11 close the window and do nothing else.
	/// </summary>
	public void Go_Click(GameObject obj)
	{
		if (m_nChooseIndex >= 0 && m_nChooseIndex < m_List_activity_index.Count)
		{
            Close(null);
            activityItem activi = m_List_activity[m_List_activity_index[m_nChooseIndex]];
			switch (activi.nBtnType)
			{
				case 1:
					Singleton<sdUICharacter>.Instance.ReCharge();
					break;
				case 2:
					Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, 3);
					break;
				case 3:
                    UIMgr.Show(eUI.MISSION_REWARD);
                    break;
                case 4:
                    UIMgr.Show(eUI.FRIEND);
                    break;
                case 5:
                    sdGuildMsg.Send_CSID_GUILD_INFO_REQ();
                    break;
                case 6:
                    Singleton<sdUISpellControl>.Instance.ActiveSpellWnd(null);
                    break;
                case 7:
                    Singleton<sdNewPetMgr>.Instance.ClearPetRedPoint(NewInfoType.Type_NewPet);
                    Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl(0, 3);
                    break;
                case 8:
                    Singleton<sdUICharacter>.Instance.ShowRoleWnd(false);
                    break;
                case 9:
                    Singleton<sdUICharacter>.Instance.ShowDailyDungeonUI(true);
                    break;
                case 10:
                    UIMgr.Show(eUI.PVP_CENTER);
                    break;
				case 11:
                    // Type 11 treats param as a level ID and shows a notice if the level is not
                    // valid.
                    if (!sdWorldMapPath.IsLevelValid(activi.param))
                    {
                        Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5740"), null, false);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(activi.param);
                    }
					break;
				default :
					break;
			}
		}
	}

	/// <summary>
	/// Empties the mission table and the activity list. m_List_activity_index is left alone, and
	/// ChooseActivity's range check rejects its old entries until RefreshActivity runs.
	/// </summary>
	public void Clear()
	{
		m_Maintask.Clear();
		m_List_activity.Clear();
	}
    
	/// <summary>
	/// ConstructTaskData runs first, and the activity list is then rebuilt from the table. A row is
	/// kept only when the server config has its ID with m_Open equal to 1, and in that case the
	/// server's open time, close time and date text replace the table's values.
	/// </summary>
	public void InitTaskData()
	{
		ConstructTaskData();
		m_List_activity.Clear();

		m_WeekEvent_ActivityID = -1;
		m_HotTimeEvent_ActivityID = -1;

		sdHashtable table = sdConfDataMgr.Instance().GetTable("activityonline");
		for (int i = 0; i < table.Count; i++)
		{
			sdHashtable item = table.ValueByIndex(i) as sdHashtable;
			object obj = item["open"];
			activityItem activi = new activityItem();
			activi.ID = (int)item["ID"];
			activi.name = (string)item["Name"];
			// The byte cast keeps only the low eight bits of the table's Type value.
			activi.nType = (byte)(int)item["Type"];
			// Later Day7 or HotTime rows overwrite the recorded ID, so the last matching row in
			// table order wins.
			if (activi.GetActivityType() == eActivityOnline_Type.Day7)
			{
				m_WeekEvent_ActivityID = activi.ID;
				m_weekEventEndTime = activi.end;
			}
			if (activi.GetActivityType() == eActivityOnline_Type.HotTime)
			{
				m_HotTimeEvent_ActivityID = activi.ID;
				m_hotTimeEndTime = activi.end;
				Debug.Log("week id : " + m_HotTimeEvent_ActivityID + "\tend : " + activi.end);
			}
			activi.icon = (string)item["icon"];
			activi.date = (string)item["date"];
			activi.desc = (string)item["description"];
			activi.desc2 = (string)item["description2"];
			string reward = (string)item["reward"];
			// Reward text is "ID-count" pairs joined by ';'. For example, "100-50;2001-3" gives
			// two entries. Pieces without exactly one '-' are skipped, and non-numeric parts make
			// uint.Parse throw.
			string[] rewards = reward.Split(';');
			for (int i2 = 0; i2 < rewards.Length; i2++)
			{
				string[] r_i = rewards[i2].Split('-');
				if (r_i.Length == 2)
				{
					stReward re = new stReward();
					re.ID = uint.Parse(r_i[0]);
					re.count = uint.Parse(r_i[1]);
					activi.rewardslst.Add(re);
				}
			}
			string script = (string)item["script"];
			// The script text is split on '|' into one label per exchange row.
			rewards = script.Split('|');
			activi.exchange_script = new List<string>(rewards);
			string costitem = (string)item["costitem"];
			// '|' separates groups and ';' separates entries within a group. For example,
			// "100-10;2001-1|99-5" gives a two-entry group followed by a one-entry group. An empty
			// group still adds an empty list, so the group indexes stay aligned with the shop
			// positions.
			string[] costitems = costitem.Split('|');
			foreach (string cost in costitems)
			{
				string[] costs = cost.Split(';');
				List<stReward> lst = new List<stReward>(2);
				for (int i2 = 0; i2 < costs.Length; i2++)
				{
					string[] r_i = costs[i2].Split('-');
					if (r_i.Length == 2)
					{
						stReward re = new stReward();
						re.ID = uint.Parse(r_i[0]);
						re.count = uint.Parse(r_i[1]);
						lst.Add(re);
					}
				}
				activi.exchange_cost.Add(lst);
			}
			// Award groups use the same format and the same index alignment as the cost groups.
			costitem = (string)item["awarditem"];
			costitems = costitem.Split('|');
			foreach (string cost in costitems)
			{
				string[] costs = cost.Split(';');
				List<stReward> lst = new List<stReward>(2);
				for (int i2 = 0; i2 < costs.Length; i2++)
				{
					string[] r_i = costs[i2].Split('-');
					if (r_i.Length == 2)
					{
						stReward re = new stReward();
						re.ID = uint.Parse(r_i[0]);
						re.count = uint.Parse(r_i[1]);
						lst.Add(re);
					}
				}
				activi.exchange_award.Add(lst);
			}
			activi.nBtnType = (int)item["btnType"];
			activi.param = (int)item["param"];
			activi.bTask = false;
			string begin = (string)item["begintime"];
			// A time needs six dash-separated numbers: year, month, day, hour, minute, second. Any
			// other shape leaves the default DateTime, which the server config may replace below.
			string[] date = begin.Split('-');
			if (date.Length == 6)
			{
				activi.begin = new DateTime(int.Parse(date[0]), int.Parse(date[1]), int.Parse(date[2]), int.Parse(date[3]), int.Parse(date[4]), int.Parse(date[5]));
			}
			begin = (string)item["endtime"];
			date = begin.Split('-');
			if (date.Length == 6)
			{
				activi.end = new DateTime(int.Parse(date[0]), int.Parse(date[1]), int.Parse(date[2]), int.Parse(date[3]), int.Parse(date[4]), int.Parse(date[5]));
			}

			bool bFind = false;
			// The first config entry with a matching ID decides whether the row is kept. Rows with
			// no matching entry are dropped.
			for (int i2 = 0; i2 < EyeSDK.activityConfigList.Count; ++i2)
			{
				SActivityConfig config = EyeSDK.activityConfigList[i2];
				if (config.m_ID == activi.ID)
				{
					bFind = config.m_Open == 1 ? true : false;
					activi.begin = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(config.m_OpenTime * 1000);
					activi.end = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(config.m_CloseTime * 1000);
					// The server's date text is decoded from UTF-8 bytes.
					activi.date = System.Text.Encoding.UTF8.GetString(config.m_DateText);
					break;
				}
			}
			if (bFind)
			{
				m_List_activity.Add(activi);
			}
		}
	}
	
	/// <summary>
	/// The status check runs only after more than one second of frame time has built up. Resetting
	/// the timer to zero drops any leftover time, so each period is slightly longer than a second.
	/// </summary>
	public void Update()
	{
		//미션이나 액티비티에 관련된 상황이 변경되면 Update호출을 하면 병목 발생, 틈을 주자.
		m_time += Time.deltaTime;
		if (m_time > 1.0f)
		{
			m_time = 0.0f;
			CheckAcitityStatus();
		}
	}
	float m_time = 0.0f;
	/// <summary>
	/// Opens or closes each activity by the current server time, converted to client time, inside
	/// the half-open window [begin, end). The side list is rebuilt only when some activity changed
	/// state. The two event page buttons are added or removed, and a Playtime mission that has just
	/// become claimable triggers a redraw.
	/// </summary>
	private void CheckAcitityStatus()
	{
		bool needRefresh = false;
		DateTime now = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(
			Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime);
		m_bActivityClose = true;
		bool ce_open = false;
		bool ce2_open = false;
		for (int i = 0; i < m_List_activity.Count; i++)
		{
			activityItem activity = m_List_activity[i];
			if (now >= activity.begin && now < activity.end)
			{
				if (activity.bOpen == false)
				{
					needRefresh = true;
				}
				activity.bOpen = true;
				m_bActivityClose = false;
				// ce_open and ce2_open become true once any open activity belongs to the first or
				// second event page.
				if (ce_open == false)
					ce_open = activity.IsOpenEvent(); //eg) 로이 page
				if (ce2_open == false)
					ce2_open = activity.IsOpenEvent2();//eg) 알카나 page
			}
			else
			{
				if (activity.bOpen)
				{
					needRefresh = true;
				}
				activity.bOpen = false;
			}
		}
		// When no activity is open, the window is hidden if it is showing, and the button and
		// Playtime updates are skipped.
		if (m_bActivityClose)
		{
			ActivityOnlineUI wnd = UIMgr.Get<ActivityOnlineUI>(eUI.EVENT);
			if (wnd && wnd.gameObject.activeSelf)
			{
				UIMgr.Hide(eUI.EVENT);
			}
		}
		else
		{
			if (needRefresh)
				RefreshActivity();

			// The event buttons with keys 1012 and 1013 follow whether any open activity falls on
			// the matching page.
			if (ce_open)
				Singleton<eyeActBtnMgr>.Instance.Add(1012);
			else
				Singleton<eyeActBtnMgr>.Instance.Delete(1012);
			if (ce2_open)
				Singleton<eyeActBtnMgr>.Instance.Add(1013);
			else
				Singleton<eyeActBtnMgr>.Instance.Delete(1013);
			// Only the first Playtime activity is examined, because of the break below. An
			// unfinished, inactive mission whose condition now passes triggers one redraw and
			// red-point update.
			for (int i = 0; i < m_List_activity.Count; i++)
			{
				activityItem activity = m_List_activity[i];
				if (activity.GetActivityType() == eActivityOnline_Type.Playtime)
				{
					if (m_Maintask.ContainsKey(activity.ID))
					{
						List<MissionPanel2.MissionInfo> missions = m_Maintask[activity.ID] as List<MissionPanel2.MissionInfo>;
						for (int j = 0; j < missions.Count; j++)
						{
							if (missions[j].bFinished == false)
							{
								Mission misson = sdConfDataMgr.Instance().m_missionDB[missions[j].missionId] as Mission;
                                
								tmpCheckInfo.pass = false;
								Singleton<MissionPanel2>.Instance.CheckCondition(misson.c0_Condtion, misson.c0_Para0, misson.c0_Para1, misson.c0_Para2, misson.c0_Para3, misson.TaskDecription0, missions[j].cd00, 0, 0, false, ref tmpCheckInfo);
								if (missions[j].isActive == false && tmpCheckInfo.pass == true)
								{
									EyeSDK.LogE("===== ActivityOnline Turn On The Red Point");
									ChooseActivity(m_nChooseIndex);
									CheckRewards(activity.ID);
									break;
								}
							}
						}
					}
					break;
				}
			}

			SetDescriptonOfActivity();
		}
	}

	/// <summary>
	/// Returns whether the activity has an unfinished, active mission, and creates or clears that
	/// activity's red-point marker to match. Daily missions are re-checked against their condition
	/// first. The marker type is derived the same way RefreshActivity assigns it.
	/// </summary>
	public bool CheckRewards(int activityID)
	{
		bool bReward = false;
		if (m_Maintask.ContainsKey(activityID))
		{
			List<MissionPanel2.MissionInfo> missions = m_Maintask[activityID] as List<MissionPanel2.MissionInfo>;

			for (int i = 0; i < missions.Count; i++)
			{
				Mission misson = sdConfDataMgr.Instance().m_missionDB[missions[i].missionId] as Mission;
				eMaintask_ActType type = (eMaintask_ActType)misson.ActType;
				if(type == eMaintask_ActType.ChargeDiamond_2)
				{
					EyeSDK.LogE(string.Format("CheckRewards maintaskID:{0}, activityID:{1}, finished:{2}, isActive:{3}", misson.MainTaskID, misson.ActivityID, missions[i].bFinished, missions[i].isActive));
				}
				// Only Daily missions are re-evaluated here. Other types are judged by their
				// stored flags.
				if (type == eMaintask_ActType.Daily)
				{
					MissionPanel2.ConditionCheckInfo checkInfo = new MissionPanel2.ConditionCheckInfo();
					Singleton<MissionPanel2>.Instance.CheckCondition(misson.c0_Condtion, misson.c0_Para0, misson.c0_Para1, misson.c0_Para2, misson.c0_Para3, misson.TaskDecription0, missions[i].cd00, 0, 0, false, ref checkInfo);
					missions[i].isActive = checkInfo.pass;
					if (missions[i].bFinished)
					{
						missions[i].isActive = false;
					}
				}

				if (!missions[i].bFinished && missions[i].isActive)
				{
					bReward = true;
					break;
				}
			}
		}


        // An activity ID not found in the list falls back to ChargeDiamond_1 for the marker type.
        eActivityOnline_Type nType = eActivityOnline_Type.ChargeDiamond_1;
        for (int i = 0; i < m_List_activity.Count; i++)
        {
            activityItem item = m_List_activity[i];
            if (item.ID == activityID)
            {
                nType = item.GetActivityType();
                break;
            }
        }

        // Counts the visible LevelDaily, Playtime and QuestWithoutMovingBtn rows before this
        // activity, under the same page filter as RefreshActivity. For example, with visible rows
        // [ChargeDiamond_1, LevelDaily, Playtime], checking the Playtime row counts 1 and gives
        // type 21.
        int notifyType = 0;
        for (int j = 0; j < m_List_activity.Count; j++)
        {
            if (!m_List_activity[j].bOpen)
            {
                continue;
            }
            if (IsOpenEvent == true)
            {
                if (m_List_activity[j].nType < 11 || m_List_activity[j].nType > 13)
                    continue;
            }
            else if (IsOpenEvent2 == true)//아르카나페이지
            {
                if (m_List_activity[j].nType < 15 || m_List_activity[j].nType > 17)
                    continue;
            }
            else
            {
                if (m_List_activity[j].nType >= 11 && m_List_activity[j].nType <= 13)
                    continue;
            }
            if (m_List_activity[j].ID == activityID)
                break;
            switch (m_List_activity[j].GetActivityType())
            {
                case eActivityOnline_Type.LevelDaily:
                case eActivityOnline_Type.Playtime:
                case eActivityOnline_Type.QuestWithoutMovingBtn:
                    notifyType++;
                    break;
                default:
                    break;
            }
        }

        NewInfoType ninfotype = NewInfoType.Type_Invalid;
        switch (nType)
        {
            case eActivityOnline_Type.ChargeDiamond_1:
                ninfotype = NewInfoType.Type_chongzhi;
                break;
            case eActivityOnline_Type.ChargeDiamond_2:
                ninfotype = NewInfoType.Type_cost;
                break;
            case eActivityOnline_Type.ServiceOpend:
                ninfotype = NewInfoType.Type_denglu;
                break;

            case eActivityOnline_Type.LevelDaily:
            case eActivityOnline_Type.Playtime:
            case eActivityOnline_Type.QuestWithoutMovingBtn:
                ninfotype = (NewInfoType)(20 + notifyType);
                break;
            default:
                ninfotype = NewInfoType.Type_Invalid;
                break;
        }

		if (bReward)
		{
			Singleton<sdNewInfoMgr>.Instance.CreateNewInfo(ninfotype);
		}
		else
		{
            Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(ninfotype);
		}
		return bReward;
	}
	/// <summary>
	/// Runs CheckRewards over the open activities until one has a reward. Activities after that
	/// first hit are not re-evaluated. When nothing is open, the general online marker is cleared.
	/// </summary>
	public bool CheckRedPoint()
	{
		bool bReward = false;
        bool hasOpen = false;
		for (int i = 0; i < m_List_activity.Count; i++)
		{
			activityItem item = m_List_activity[i];
            if (item.bOpen)
            {
                hasOpen = true;
                bReward = CheckRewards(item.ID);
                if (bReward)
                    break;
            }
		}
        if (!hasOpen)
        {
            Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_Online);
        }
		return bReward;
	}

	/// <summary>
	/// A task ID already in the list is not added a second time.
	/// </summary>
	public void Add_HotTime_FinishList(int _taskID)
	{
		bool _bExist = IsIn_HotTime_FinishList(_taskID);
		if(_bExist == false)
		{
			m_List_Finished_HotTime.Add(_taskID);
		}
	}

	private bool IsIn_HotTime_FinishList(int _taskID)
	{
		for (int i = 0; i < m_List_Finished_HotTime.Count; i++)
		{
			int _Maintask_ID = m_List_Finished_HotTime[i];

			if (_taskID == _Maintask_ID)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Resets one HotTime mission to unfinished and inactive, then redraws the current selection
	/// even when the activity has no mission list.
	/// </summary>
	public void SetHotTimeEvent_Close(int _taskID)
	{		
		Mission mission = sdConfDataMgr.Instance().m_missionDB[_taskID] as Mission;
		if(m_Maintask.ContainsKey(mission.ActivityID))
		{
			List<MissionPanel2.MissionInfo> missioninfos = m_Maintask[mission.ActivityID] as List<MissionPanel2.MissionInfo>;
			for (int i = 0; i < missioninfos.Count; i++)
			{			
				MissionPanel2.MissionInfo info = missioninfos[i];			
				if (info.missionId == _taskID)
				{
					info.isActive = false;
					info.bFinished = false;
					break;
				}
			}
		}
		ChooseActivity(m_nChooseIndex);
	}

    /// <summary>
    /// Returns the first DS_girl_event activity in list order, or null when there is none.
    /// </summary>
    public activityItem Get_ds_girl_reward_event()
    {
        activityItem activity = null;
        for (int i = 0; i < m_List_activity.Count; i++)
        {
            activityItem item = m_List_activity[i];
            if (item.GetActivityType() == eActivityOnline_Type.DS_girl_event)
            {
                activity = item;
                break;
            }
        }

        return activity;
    }

    /// <summary>
    /// Looks up the fixed key 1 in m_Maintask, not the ID returned by Get_ds_girl_reward_event. It
    /// returns null when that key is absent.
    /// </summary>
    public List<MissionPanel2.MissionInfo> Get_list_of_ds_girl_reward_event()
    {
        List<MissionPanel2.MissionInfo> missions = null;
        if (m_Maintask.ContainsKey(1))
        {
            missions = m_Maintask[1] as List<MissionPanel2.MissionInfo>;
        }
        return missions;
    }
}
