/*
 * Shows the guild's pending join applications as a list of rows taken from a pool that starts with
 * the template Item and grows by cloning it. Awake seeds the pool and subscribes Refresh to the
 * manager's join-list change event, and OnDestroy removes that subscription. Refresh hides every
 * row, then fills and shows one row per application. Each filled row gets OnAcceptGuildJoinReq as
 * its accept callback, so accepting goes through the rank check here before any request is sent.
 */
using UnityEngine;
using static HeaderProto;
using System.Collections.Generic;



public class GuildJoinPanel : MonoBehaviour {

	public UIScrollView ScrollView;
	public UIGrid Grid;
	public GameObject Item;

	public List<GameObject> ItemList = new List<GameObject>();

	
	// Use this for initialization
	void Awake () {
		Initialize();	
		Singleton<sdGuildManager>.Instance.OnGuildEnterListChanged += Refresh;
	}

	void OnDestroy()
	{
		Singleton<sdGuildManager>.Instance.OnGuildEnterListChanged -= Refresh;
	}

	private void Initialize()
	{
		// init item list
		ItemList.Add(Item);
	}

	public void Show()
	{
		gameObject.SetActive(true);
		Refresh();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private void Refresh()
	{
		int count = Singleton<sdGuildManager>.Instance.m_memberApplyList.Count;
		List<stGuildMember> members = Singleton<sdGuildManager>.Instance.m_memberApplyList;
		// Rows are never destroyed, so the pool only grows; with 3 rows and 5 applications, the
		// loop clones 2 more from index 3 up to 4.
		if(count > ItemList.Count)
		{
			for(int i = ItemList.Count; i < count; i ++)
			{
				GameObject go = Instantiate(Item) as GameObject;
				go.transform.parent = Item.transform.parent;
				go.transform.rotation = Quaternion.identity;
				go.transform.localScale = Vector3.one;
				ItemList.Add(go);
			}
		}

		// Hiding every row first keeps surplus rows hidden when the list shrinks; with 5 rows and
		// 2 applications, rows 2 to 4 stay inactive.
		ActiveAllItem(false);
		for(int i = 0; i < count; i ++)
		{
			GuildJoinItem item = ItemList[i].GetComponent<GuildJoinItem>();
			item.INFO = members[i];
			item.AcceptEvent = OnAcceptGuildJoinReq;
			item.Refresh();
			// Each row is named by its index, so rows that are reused and reordered still carry
			// their current place in the list.
			ItemList[i].gameObject.name = i.ToString();
			ItemList[i].gameObject.SetActive(true);
		}
		Reposition();
	}

	void ActiveAllItem(bool isActive)
	{
		for(int i =0; i < ItemList.Count; i ++)
		{
			ItemList[i].gameObject.SetActive(isActive);
		}
	}

	void Reposition()
	{
		Grid.repositionNow = true;
		Grid.Reposition();
		ScrollView.ResetPosition();
	}

	public void OnSortByName()
	{

	}

	
	public void OnSortByLevel()
	{
		
	}

	
	public void OnSortByJob()
	{
		
	}

	
	public void OnSortByAttack()
	{
		
	}

	public void OnDestoryAllApply()
	{
		
	}

	/// <summary>
	/// Only a president or vice president may accept; anyone else gets a message line and false,
	/// and no request is sent. Otherwise the result of the send call is returned, with the accept
	/// byte passed through as given (1 by default).
	/// </summary>
	public bool OnAcceptGuildJoinReq(stGuildMember Info, byte Accpet = 1)
	{
		bool isPresidident = Singleton<sdGuildManager>.Instance.m_position == EGuildPosition.EGuildPosition_President || Singleton<sdGuildManager>.Instance.m_position == EGuildPosition.EGuildPosition_VicePresident;
		if(!isPresidident)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("5049")), Color.yellow);
			return false;
		}
		return sdGuildMsg.Send_CSID_GUILD_ENTER_ACCEPT_REQ(Info.RoleID, Info.name, Accpet);
	}

	public void OnDeleteAllGuildJoinReq()
	{
		sdGuildMsg.Send_CSID_GUILD_ENTER_CLEAR_REQ();
	}


}
