/*
 * Guild room window: a guild summary read from sdGuildManager and a sortable member list built
 * from pooled GuildRoomItem rows. Awake subscribes three manager events, OnDestroy removes them,
 * and Start seeds the pool with the template Item. RefreshMember grows the pool by cloning under
 * Grid, hides every row, then fills the first count rows. The sort handlers reorder ItemList and
 * rename rows through ResetPosition so the grid follows the new order. Show and Hide also hide the
 * edit, notice and activity reward subpanels.
 */
using UnityEngine;
using System.Collections.Generic;
using static HeaderProto;


public class GuildRoomPanel : CBaseUI {

	// 基本信息
	[SerializeField]
	public UILabel idLabel;
	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel memberLabel;
	public UILabel attackLabel;
	public UILabel requtationLabel;
	public UILabel activityLabel;
	public GameObject upgradeBtn;
	public GameObject editBtn;
	public UILabel editLabel;
	public UIProgressBar activityProgressbar;
	public UILabel progressLabel;


	// 排序
	public GameObject[] SortBtn;

	// Item Panel
	public UIDraggablePanel DragPanel;
	public UIGrid Grid;
	public GuildRoomItem Item;

	public GuildIntroduceEditPanel EditPanel;
	public sdGuildNoticeEdit NoticPanel;

	public sdGuildDayActivityGift ActivityRewardPanel;
	
	// INFO
	public List<GuildRoomItem> ItemList = new List<GuildRoomItem>();

	void Awake () {

		Singleton<sdGuildManager>.Instance.OnGuildDayActivityChanged += OnShowGuildActivity;
		Singleton<sdGuildManager>.Instance.OnGuildChangeAimChanged += RefreshInfo;
		Singleton<sdGuildManager>.Instance.OnGuildMemberInfoChanged += Refresh;
	}

	// Use this for initialization
	void Start () {

		Initialize();
	}

	void OnDestroy()
	{
		Singleton<sdGuildManager>.Instance.OnGuildDayActivityChanged -= OnShowGuildActivity;
		Singleton<sdGuildManager>.Instance.OnGuildChangeAimChanged -= RefreshInfo;
		Singleton<sdGuildManager>.Instance.OnGuildMemberInfoChanged -= Refresh;


	}

	public void Initialize()
	{
		// Initialize runs from Start and again from every RefreshMember; this check keeps the
		// template in the pool only once.
		if(!ItemList.Contains(Item))
		{
			ItemList.Add(Item);
		}
	}

	public override eUI Get_ui_type()
	{
		return eUI.GUILD_ROOM;
	}
	
	public override void Show()
	{
		this.gameObject.SetActive(true);
		EditPanel.Hide();
		NoticPanel.Hide();
		ActivityRewardPanel.gameObject.GetComponent<sdGuildDayActivityGift>().Hide();
		Refresh();
	}

	public override void Hide()
	{
		this.gameObject.SetActive(false);
		EditPanel.Hide();
		NoticPanel.Hide();
		ActivityRewardPanel.gameObject.GetComponent<sdGuildDayActivityGift>().Hide();
	}

	public void Refresh()
	{
		RefreshInfo();
		RefreshMember();
	}

	public void RefreshInfo()
	{
		idLabel.text = Singleton<sdGuildManager>.Instance.m_ID.ToString();
		nameLabel.text = Singleton<sdGuildManager>.Instance.m_name;
		levelLabel.text = Singleton<sdGuildManager>.Instance.m_level.ToString();
		memberLabel.text = Singleton<sdGuildManager>.Instance.m_members.ToString();
		attackLabel.text = Singleton<sdGuildManager>.Instance.m_attackMax.ToString();
		activityLabel.text = Singleton<sdGuildManager>.Instance.m_activity.ToString();
		requtationLabel.text = Singleton<sdGuildManager>.Instance.m_reputation.ToString();
		editLabel.text = Singleton<sdGuildManager>.Instance.m_declaration.ToString();

		// Progress is measured against the last gift in the list; with day activity 30 and a last
		// gift needing 120, the label reads "30/120" and the bar shows 0.25. With an empty list,
		// the label and bar keep their earlier values.
		if(Singleton<sdGuildManager>.Instance.m_lstDayActivityGift.Count > 0)
		{
			SGuildDayActivityGift gif = Singleton<sdGuildManager>.Instance.m_lstDayActivityGift[Singleton<sdGuildManager>.Instance.m_lstDayActivityGift.Count -1];
			progressLabel.text = Singleton<sdGuildManager>.Instance.m_dayActivity.ToString() + "/" + gif.m_NeedActivity.ToString();
			activityProgressbar.value = ((float)Singleton<sdGuildManager>.Instance.m_dayActivity/ gif.m_NeedActivity);
		}

		// The edit and upgrade buttons are shown only to a president or vice president.
		bool isPresidident = Singleton<sdGuildManager>.Instance.m_position == EGuildPosition.EGuildPosition_President || Singleton<sdGuildManager>.Instance.m_position == EGuildPosition.EGuildPosition_VicePresident;

		editBtn.SetActive(isPresidident);
		upgradeBtn.SetActive(isPresidident);
	}

	public void RefreshMember()
	{
		int count = Singleton<sdGuildManager>.Instance.m_memberList.Count;

		// Making sure the template is in the pool before counting rows means the first clone is
		// added only when there is more than one member.
		Initialize();
		if(count > ItemList.Count)
		{
			for(int i = ItemList.Count; i < count; i ++)
			{
				GameObject go = Instantiate(Item.gameObject) as GameObject;
				// Clones are parented directly to the grid, so they are laid out with the
				// template.
				go.transform.parent = Grid.transform;
				go.transform.rotation = Quaternion.identity;
				go.transform.localScale = Vector3.one;
				ItemList.Add(go.GetComponent<GuildRoomItem>());
			}
		}

		ActiveAllItem(false);
		List<stGuildMember> members =Singleton<sdGuildManager>.Instance.m_memberList;
		// Members are written in manager order into ItemList order, and ResetPosition then renames
		// the rows by index, so a refresh replaces any earlier sort with the manager's order.
		for(int i = 0; i < count; i ++)
		{
			ItemList[i].Info = members[i];
			ItemList[i].Refresh();
			ItemList[i].gameObject.SetActive(true);
		}
		ResetPosition();
	}

	void ActiveAllItem(bool isActive)
	{
		for(int i = 0; i < ItemList.Count; i ++)
		{
			ItemList[i].gameObject.SetActive(isActive);
		}
	}
	
	void ResetPosition()
	{
		// Rows are named by their place in ItemList; the grid order follows these names as strings,
		// so a refresh or a sort shows in it.
		for(int i = 0; i < ItemList.Count; i ++)
		{
			ItemList[i].gameObject.name = i.ToString();
		}
		DragPanel.ResetPosition();
		Grid.repositionNow = true;
		Grid.Reposition();
	}

	// 排序方法

	public void OnSortByName()
	{
		// List.Sort is not stable, so rows with equal keys may swap between sorts; every sort here
		// is ascending.
		ItemList.Sort(SortByName);
		ResetPosition();
	}

	int SortByName(GuildRoomItem source, GuildRoomItem dest)
	{

		// string.CompareTo uses the current culture's comparison rules.
		return source.Info.name.CompareTo(dest.Info.name);
	}

	
	public void OnSortByLevel()
	{
		ItemList.Sort(SortByLevel);
		ResetPosition();
	}

	int SortByLevel(GuildRoomItem source, GuildRoomItem dest)
	{
		return source.Info.level.CompareTo(dest.Info.level);
	}
	
	
	public void OnSortByAttack()
	{
		ItemList.Sort(SortByAttack);
		ResetPosition();
	}
	
	int SortByAttack(GuildRoomItem source, GuildRoomItem dest)
	{
		return source.Info.attack.CompareTo(dest.Info.attack);
	}

	
	public void OnSortByPosition()
	{
		ItemList.Sort(SortByPosition);
		ResetPosition();
	}
	
	int SortByPosition(GuildRoomItem source, GuildRoomItem dest)
	{
		// Positions are ordered by the enum's underlying value.
		return source.Info.position.CompareTo(dest.Info.position);
	}
	
	
	public void OnSortByActivity()
	{
		ItemList.Sort(SortByActivity);
		ResetPosition();
	}
	
	int SortByActivity(GuildRoomItem source, GuildRoomItem dest)
	{
		return source.Info.dayActivity.CompareTo(dest.Info.dayActivity);
	}
	
	
	public void OnSortByOfflineTime()
	{
		ItemList.Sort(SortByOfflineTime);
		ResetPosition();
	}
	
	int SortByOfflineTime(GuildRoomItem source, GuildRoomItem dest)
	{
		// Smaller offlineTime values come first.
		return source.Info.offlineTime.CompareTo(dest.Info.offlineTime);
	}

	public void OnShowIntrodutionPanel()
	{
		EditPanel.Show();
	}
	
	public void OnShowNoticPanel()
	{
		NoticPanel.Show();
	}

	public void OnShowGuildTechWnd()
	{

	}

	// 公会活跃度

	public void OnSendGuildActivityReq()
	{
		// The reward panel is opened by OnShowGuildActivity when the manager raises its
		// day-activity event, not by this call.
		sdGuildMsg.Send_CS_GUILD_DAY_ACTIVITY_REQ();
	}

	public void OnShowGuildActivity()
	{
		ActivityRewardPanel.Show();
	}
}
