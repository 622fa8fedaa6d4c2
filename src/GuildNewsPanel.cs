/*
 * Lists the guild's log entries using the same pooled-row pattern as the join list, with
 * GuildLogItem rows. Awake subscribes Refresh to the manager's log change event before seeding the
 * pool with the template, and OnDestroy removes the subscription. Show activates the panel and
 * refreshes it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using static HeaderProto;


public class GuildNewsPanel : MonoBehaviour {

	public GameObject Item;
	public UIDraggablePanel DragPanel;
	public UIGrid Grid;

	public List<GameObject> ItemList = new List<GameObject>();

	// Use this for initialization
	void Awake () {

		Singleton<sdGuildManager>.Instance.OnGuildLogChanged += Refresh;
		Initialize();
	}

	void OnDestroy()
	{
		Singleton<sdGuildManager>.Instance.OnGuildLogChanged -= Refresh;
	}

	private void Initialize()
	{
		ItemList.Add(Item);
	}

	public void Show()
	{
		this.gameObject.SetActive(true);
		Refresh();
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	public void Refresh()
	{
		int count = Singleton<sdGuildManager>.Instance.m_guildLogs.Count;

		// The pool grows only when there are more entries than rows; with 4 rows and 6 logs, 2
		// clones are added under the template's parent.
		if(ItemList.Count < count)
		{
			for(int i = ItemList.Count; i < count; i ++)
			{
				GameObject go = GameObject.Instantiate(Item)as GameObject;
				go.transform.parent = Item.transform.parent;
				go.transform.rotation = Quaternion.identity;
				go.transform.localScale = Vector3.one;
				ItemList.Add(go);
			}
		}

		// Rows past the current log count stay hidden because all rows are turned off before the
		// first count rows are filled.
		ActiveAllItem(false);
		List<stGuildLog> logs = Singleton<sdGuildManager>.Instance.m_guildLogs;
		for(int i = 0; i < count; i ++)
		{
			GuildLogItem item = ItemList[i].GetComponent<GuildLogItem>();
			item.INFO = logs[i];
			item.Refresh();

			ItemList[i].gameObject.name = i.ToString();
			ItemList[i].gameObject.SetActive(true);
		}
		Resetposition();
	}

	void ActiveAllItem(bool isActive)
	{
		for(int i = 0; i < ItemList.Count; i ++)
		{
			ItemList[i].gameObject.SetActive(isActive);
		}
	}

	/// <summary>
	/// The drag panel is reset to its start before the grid lays the active rows out again.
	/// </summary>
	void Resetposition()
	{
		DragPanel.ResetPosition();
		Grid.repositionNow = true;
		Grid.Reposition();
	}
}
