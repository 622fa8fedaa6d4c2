/*
 * Shows a banner for one event and its reward popup. On enable, sdFirstMeetEvent looks up its
 * configured event type in the team manager's event table. If the event is missing, it hides the
 * info object; otherwise it fills a progress label and starts a countdown that ticks once per
 * second. The countdown starts at the event end time minus the current client time, both in
 * seconds since the Unix epoch, and hides the banner once it drops below zero. A click opens the
 * reward window, where the rows are hidden first, then reused or cloned from a template and laid
 * out by the grid.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using static HeaderProto;

/// <summary>
/// Plain data for one event: an end time on the same seconds-since-epoch scale that SetEventText
/// subtracts from, the current and maximum counts for the progress label, and the rewards listed by
/// the reward window.
/// </summary>
public class FirstMeetEventInfo
{
	public sdFirstMeetEvent.EventType eventType;
	public uint eventEndTime;
	public int curCount;
	public int maxCount;
	public List<SBaseItemInfo> rewardList = new List<SBaseItemInfo>();
}

public class sdFirstMeetEvent : MonoBehaviour {

	public enum EventType
	{
		EVENT_NONE = 0,
		EVENT_PARTY_ALL,
		EVENT_XXX,
		EVENT_MAX,
	}

	/// <summary>
	/// Set in the inspector and used as the key into the team manager's event table; it stays
	/// EVENT_NONE unless the scene sets another value.
	/// </summary>
	[SerializeField] EventType m_EventType = EventType.EVENT_NONE;
	FirstMeetEventInfo m_EventInfo = null;

	GameObject m_EventInfoObject = null;
	GameObject m_EventRewardObject = null;
	UILabel m_EventLabel = null;
	UILabel m_EventTime = null;

	/// <summary>
	/// Seconds left until the event ends. SetEventText sets it, and each EventTimer call lowers it
	/// by one, so it stays in step with the one-second repeat.
	/// </summary>
	int m_RemainTime;

	void Awake()
	{
		// Both children must exist under this object, because the results are used without a null
		// check.
		m_EventInfoObject = this.transform.FindChild("EventInfo").gameObject;
		m_EventRewardObject = this.transform.FindChild("RewardWnd").gameObject;
	}

	void Start () {
	}

	void OnEnable()
	{
		// When the type is missing, TryGetValue leaves m_EventInfo null, so a later click on the
		// reward list also returns early.
		if (false == Singleton<sdTeamMgr>.Instance.FirstMeetEventInfoList.TryGetValue(m_EventType, out m_EventInfo))
		{
			ShowFirstMeetEvent(false);
			return;
		}
		ShowFirstMeetEvent(true);
	}

	void OnDisable()
	{
		// Stops the countdown while the object is hidden; OnEnable starts it again through
		// SetEventText.
		CancelInvoke("EventTimer");
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnClick()
	{
		ShowRewardList();
	}

	void ShowFirstMeetEvent(bool _show)
	{
		if (_show)
		{
			if (null != m_EventInfoObject)
				m_EventInfoObject.SetActive(true);
			SetEventText();
		}
		else
		{
			if (null != m_EventInfoObject)
				m_EventInfoObject.SetActive(false);
		}
	}

	void SetEventText()
	{
		if (null == m_EventInfoObject || null == m_EventInfo) return;

		m_EventLabel = m_EventInfoObject.transform.FindChild("Label").GetComponent<UILabel>();
		m_EventLabel.text = string.Format(EyeLocale.GetLocalText("6553"), m_EventInfo.curCount, m_EventInfo.maxCount);

		DateTime tmpToday = EyeGlobal.GetCurrentClientTime();
		// Converts the client time to seconds since the Unix epoch so it can be subtracted from
		// eventEndTime. For example, an end time 90061 seconds ahead gives m_RemainTime 90061.
		TimeSpan ts = tmpToday.ToLocalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
		m_RemainTime = (int)m_EventInfo.eventEndTime - (int)ts.TotalSeconds;

		// The first tick runs at once, then one runs every second. Each OnEnable that finds the
		// event starts a new repeat, and OnDisable cancels it.
		InvokeRepeating("EventTimer", 0.0f, 1.0f);
	}

	void EventTimer()
	{
		// A remaining time of exactly 0 is still shown once; the next tick sees -1, stops the
		// repeat and hides the info object.
		if (m_RemainTime < 0)
		{
			CancelInvoke("EventTimer");
			ShowFirstMeetEvent(false);
			return;
		}

		m_EventTime = m_EventInfoObject.transform.FindChild("Time").GetComponent<UILabel>();
		TimeSpan tmpRemain = TimeSpan.FromSeconds((double)m_RemainTime);
		// A day count above zero picks the day-hour-minute format, otherwise only hours and
		// minutes are shown; seconds never appear. For example, 90061 shows 1 day, 1 hour, 1
		// minute, and 3599 shows 0 hours, 59 minutes.
		if (0 < tmpRemain.Days)
		{
			m_EventTime.text = string.Format(EyeLocale.GetLocalText("6554"), tmpRemain.Days, tmpRemain.Hours, tmpRemain.Minutes);
		}
		else
		{
			m_EventTime.text = string.Format(EyeLocale.GetLocalText("6555"), tmpRemain.Hours, tmpRemain.Minutes);
		}
		m_RemainTime--;
	}

	void ShowRewardList()
	{
		if (null == m_EventInfo || null == m_EventRewardObject)
			return;

		m_EventRewardObject.SetActive(true);
		// The x position is fixed at 260, and y is this object's local y negated plus 60; a local
		// y of -200 gives 260.
		m_EventRewardObject.transform.localPosition = new Vector3(260, -base.transform.localPosition.y + 60, 0);

		// Every existing row is hidden first, so rows beyond the current reward count stay hidden
		// when rows are reused.
		clearRewardItemList();
		for (int i = 0; i < m_EventInfo.rewardList.Count; i++)
		{
			// The row index sets both the child name and the rank shown on the row, which is the
			// index plus one.
			AddRewardItemObject(i, (uint)m_EventInfo.rewardList[i].m_TemplateId, m_EventInfo.rewardList[i].m_Num);
		}
		
		UIGrid g =m_EventRewardObject.transform.FindChild("panel_items/Grid").GetComponent<UIGrid>();
		// The grid is repositioned after all rows are shown or added, so the layout includes this
		// reward list.
		g.Reposition();
	}
	void AddRewardItemObject(int _index,uint _itemID,int _itemCount)
	{
		GameObject obj = m_EventRewardObject.transform.FindChild("panel_items/Grid").gameObject;
		GameObject item = m_EventRewardObject.transform.FindChild("item").gameObject;
		
		// Rows are found by their zero-padded index, so index 7 becomes item007. An existing row
		// is reused; otherwise the template named item is cloned under the grid.
		Transform t= obj.transform.FindChild("item" +_index.ToString("D3"));
		
		if(t != null)
		{
			t.gameObject.SetActive(true);
			UILabel l = t.transform.FindChild("Label").GetComponent<UILabel>();
			l.text = (_index+1).ToString()+EyeLocale.GetLocalText("3095");
			sdItemIcon i = t.transform.FindChild("Sprite_item").GetComponent<sdItemIcon>();
			i.GetComponent<sdItemIcon>().SetInfo(_itemID,_itemCount);
		}
		else
		{
			GameObject newItem = Instantiate(item) as GameObject;
			newItem.name = "item" +_index.ToString("D3");
			// Local position and scale are reset after reparenting so the clone has a neutral
			// transform inside the grid before Reposition places it.
			newItem.transform.parent = obj.transform;
			newItem.transform.localPosition = new Vector3(0,0,0);
			newItem.transform.localScale = new Vector3(1,1,1);
			
			newItem.SetActive (true);
			UILabel l = newItem.transform.FindChild("Label").GetComponent<UILabel>();
			l.text = (_index+1).ToString()+EyeLocale.GetLocalText("3095");
			sdItemIcon i = newItem.transform.FindChild("Sprite_item").GetComponent<sdItemIcon>();
			i.GetComponent<sdItemIcon>().SetInfo(_itemID,_itemCount);
		}
	}
	void clearRewardItemList()
	{
		Transform item = m_EventRewardObject.transform.FindChild("panel_items/Grid");
		
		if(item == null)
			return;
		
		foreach (Transform child in item)
		{
			child.gameObject.SetActive(false);
		}
	}
}
