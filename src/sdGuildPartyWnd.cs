/*
 * Runs a guild party window. On wake it finds the window by name, wires the close and help
 * buttons, subscribes Refresh to the guild manager's RefreshParty event, and reads the entry cap
 * from config. Refresh fills one slot per party in the manager's list, cloning item0 when a slot
 * is missing, and turns leftover slots into empty slots that open the hold window. Each filled
 * slot's countdown label is kept in a list that Update rewrites once per second, matched to the
 * party list by index. Clicking a party's type sprite reads the slot index from its name to join
 * the party or show its details.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class sdGuildPartyWnd : MonoBehaviour
{
	private UILabel lb_Count;
	private GameObject scrollview_join;

	int m_MaxGuildPartyEnterCount;

	/// <summary>
	/// Rebuilt on every Refresh in the same order as m_lstParty, so Update can use one index i for
	/// both lists.
	/// </summary>
	private List<UILabel> lbtime_lst = new List<UILabel>();
	/// <summary>
	/// Seconds gathered since the last countdown update.
	/// </summary>
	private float m_fDeltaTime;

	void Awake()
	{
		GameObject wnd = GameObject.Find("GuildParty(Clone)");
		GameObject btnClose = wnd.transform.FindChild("FullscreenFrame").FindChild("btn_guildparty_close").gameObject;
		UIEventListener.Get(btnClose).onClick = btnClose_Click;

		Singleton<sdGuildManager>.Instance.RefreshParty += Refresh;

		lb_Count = wnd.transform.FindChild("FullscreenFrame").FindChild("lb_count").GetComponent<UILabel>();
		scrollview_join = wnd.transform.FindChild("panel").FindChild("scrollview").gameObject;

		GameObject btnIntroduce = wnd.transform.FindChild( "FullscreenFrame/btn_question").gameObject;
		UIEventListener.Get(btnIntroduce).onClick = btnIntroduce_Click;

		// int.Parse throws if the config value is not an integer string.
		m_MaxGuildPartyEnterCount = int.Parse(ConfigTxtMgr.get_value("MaxGuildPartyEnterCount"));
	}

	void btnIntroduce_Click( GameObject obj )
	{
		Singleton<sdUICharacter>.Instance.ShowGuildPartyIntroduce(true);
	}

	void btnClose_Click(GameObject obj)
	{
		Singleton<sdUICharacter>.Instance.ShowGuildParty(false);
		Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(false);
	}

	void OnEnable()
	{
		Refresh();
		// The joined count is shown against the config cap after a localized prefix, for example
		// "3/5".
		lb_Count.text = EyeLocale.GetLocalText("5778") + Singleton<sdGuildManager>.Instance.m_JoinPartyTimes.ToString() + "/" + m_MaxGuildPartyEnterCount.ToString();
	}

	/// <summary>
	/// The remaining time is counted down from a fixed 15-minute window that begins at startime.
	/// For example, a party that started 6 min 30 s before serverTime gives 8:30, which prints as
	/// "08:30". After the window has passed, diff is negative and both fields fall through to "00".
	/// Only the Minutes component is used, so hours are dropped.
	/// </summary>
	string GetTimeLeft(DateTime serverTime, ulong startime)
	{
		string sTimeLeft = EyeLocale.GetLocalText("5899");
		DateTime startTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((double)startime);
		TimeSpan diff = serverTime - startTime;
		diff = new TimeSpan(0, 15, 0) - diff;
		// Each field is padded by hand: 10 or more prints as it is, 1 to 9 gets a leading zero,
		// and zero or less prints 00.
		if (diff.Minutes >= 10)
			sTimeLeft += diff.Minutes.ToString() + ":";
		else if (diff.Minutes > 0)
			sTimeLeft += "0" + diff.Minutes.ToString() + ":";
		else
			sTimeLeft += "00:";
		if (diff.Seconds >= 10)
			sTimeLeft += diff.Seconds.ToString();
		else if (diff.Seconds > 0)
			sTimeLeft += "0" + diff.Seconds.ToString();
		else
			sTimeLeft += "00";

		return sTimeLeft;

	}

	void Refresh()
	{
		// Unity's overloaded == is true once the component is destroyed, so an event raised after
		// the window is gone stops here.
		if (this == null)
		{
			return;
		}

		// No rebuild happens while the hold window is showing.
		if (null != Singleton<sdUICharacter>.Instance.guildPartyHold && Singleton<sdUICharacter>.Instance.guildPartyHold.activeSelf)
			return;

		sdHashtable  table = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildparty");
		// This count is taken before any clones are added, so the second loop only visits children
		// that already existed.
		int childCount = scrollview_join.transform.childCount;
		int i = 0;

		// item0 must exist, because it is the template for cloned slots.
		GameObject scrollviewitem0 = scrollview_join.transform.FindChild("item0").gameObject;

		// The time is computed once as server begin plus elapsed time, so every label in this pass
		// shares it.
		DateTime serverTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((double)(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime));
		lbtime_lst.Clear();
		for (; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; i++)
		{
			GameObject item = null;

			stParty tmpParty = Singleton<sdGuildManager>.Instance.m_lstParty[i];

			Transform tmpTrans = scrollview_join.transform.FindChild("item" + i.ToString());
			if (tmpTrans != null)
			{
				item = tmpTrans.gameObject;

				GameObject item_party = tmpTrans.FindChild("Sprite_party").gameObject;
				item_party.SetActive(true);

				GameObject item_empty = tmpTrans.FindChild("Sprite_empty").gameObject;
				item_empty.SetActive(false);
			}
			else
			{
				// A new slot is offset 250 along x per index, so slot 3 sits at item0.x + 750.
				item = UnityEngine.Object.Instantiate(scrollviewitem0) as GameObject;
				item.transform.parent = scrollview_join.transform;
				item.transform.localPosition = new Vector3(scrollviewitem0.transform.localPosition.x + 250f * i,
															scrollviewitem0.transform.localPosition.y,
															scrollviewitem0.transform.localPosition.z);

				item.transform.localScale = Vector3.one;
				item.transform.localRotation = Quaternion.identity;
			}

			// JoinParty parses this name to get the party index, and the next Refresh finds the
			// slot by it.
			item.name = "item" + i.ToString();

			// The capacity stays 6 when the party type is missing from the config table.
			int maxNum = 6;
			if (table.ContainsKey((int)tmpParty.party.m_PartyType))
			{
				sdHashtable groupInfo = table[(int)tmpParty.party.m_PartyType] as sdHashtable;
				UISprite groupType = item.transform.FindChild("Sprite_party").FindChild("Sprite_type").GetComponent<UISprite>();
				UILabel partyType = item.transform.FindChild("Sprite_party").FindChild("Sprite_top").FindChild("Sprite_name").FindChild("LB_Guild4Atlas_dc6").GetComponent<UILabel>();
				int type = (int)groupInfo["Type"];
				switch (type)
				{
					case ((int)GUILDPARTY_TYPE.GUILDPARTY_TYPE_DEFENCE):
						partyType.text = EyeLocale.GetLocalText("405");
						groupType.spriteName = "dc18";
						groupType.width = 190;
						groupType.height = 197;
						break;
					case ((int)GUILDPARTY_TYPE.GUILDPARTY_TYPE_HUSTLE):
						partyType.text = EyeLocale.GetLocalText("164");
						groupType.spriteName = "dc17";
						groupType.width = 233;
						groupType.height = 214;
						break;
					default: break;
				}

				maxNum = (int)groupInfo["MaxParticipants"];
			}


			UILabel party_name = item.transform.FindChild("Sprite_party").FindChild("hold_name").GetComponent<UILabel>();
			// The sponsor index selects the participant whose name bytes are decoded as UTF-8,
			// with NUL padding trimmed.
			party_name.text = System.String.Format(EyeLocale.GetLocalText("6184"), System.Text.Encoding.UTF8.GetString(tmpParty.party.m_Participants[(int)tmpParty.party.m_Sponsor].m_Name).Trim('\0'));

			GameObject partybtn = item.transform.FindChild("Sprite_party").FindChild("Sprite_type").gameObject;
			UIEventListener.Get(partybtn).onClick = JoinParty;

			UISprite slide	= item.transform.FindChild("Sprite_party").FindChild("Sprite_progress").GetComponent<UISprite>();
			// The bar scales to 195 pixels, and the int cast truncates: 3 of 6 gives 97.5, which
			// becomes 97.
			slide.width = (int)(195f * tmpParty.party.m_Count / maxNum);

			UILabel participate = item.transform.FindChild("Sprite_party").FindChild("Sprite_progress").FindChild("Label").GetComponent<UILabel>();
			participate.text = tmpParty.party.m_Count.ToString() + "/" + maxNum.ToString();

			UILabel time = item.transform.FindChild("Sprite_party").FindChild("Label_time").GetComponent<UILabel>();
			lbtime_lst.Add(time);

			time.text = GetTimeLeft(serverTime, tmpParty.party.m_StartTime);

		}

		// Slots beyond the party count are switched to the empty state.
		for (; i < childCount; i++)
		{
			Transform tmpTrans = scrollview_join.transform.FindChild("item" + i.ToString());
			if (tmpTrans != null)
			{
				GameObject item_party = tmpTrans.FindChild("Sprite_party").gameObject;
				item_party.SetActive(false);

				GameObject item_empty = tmpTrans.FindChild("Sprite_empty").gameObject;
				item_empty.SetActive(true);

				GameObject btnEmpty = tmpTrans.FindChild("Sprite_empty").gameObject;
				UIEventListener.Get(btnEmpty).onClick = HoldParty;

			}
		}
	}

	void HoldParty(GameObject obj)
	{
		Singleton<sdUICharacter>.Instance.ShowGuildPartyHoldWnd(true);
	}

	void JoinParty(GameObject obj)
	{
		// The clicked object is Sprite_type under Sprite_party, so the slot is two parents up.
		// Substring(4) drops "item" to leave the index.
		GameObject item = obj.transform.parent.parent.gameObject;

		string itemName = item.name;
		itemName = itemName.Substring(4);
		int index = int.Parse(itemName);

		// Being in any other party blocks this action and shows a warning instead.
		for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; ++i)
		{
			if (Singleton<sdGuildManager>.Instance.m_lstParty[i].bIn && i != index)
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5465"), MSGCOLOR.Yellow);
				return;
			}
		}

		if (index >= 0 && index < Singleton<sdGuildManager>.Instance.m_lstParty.Count)
		{
			// If the player is already in this party, its details open; otherwise an enter request
			// is sent with its UID.
			if (Singleton<sdGuildManager>.Instance.m_lstParty[index].bIn)
				Singleton<sdUICharacter>.Instance.ShowGuildPartyDetail(true, Singleton<sdGuildManager>.Instance.m_lstParty[index].party.m_UID, false);
			else
				sdGuildMsg.Send_CS_GUILD_PARTY_ENTER_REQ(Singleton<sdGuildManager>.Instance.m_lstParty[index].party.m_UID);
		}
	}

	void Update()
	{
		m_fDeltaTime += Time.deltaTime;

		if (m_fDeltaTime >= 1.0f)
		{
			// Subtracting 1 instead of resetting to zero keeps the leftover fraction, so ticks
			// stay near one second apart.
			m_fDeltaTime -= 1.0f;

			DateTime serverTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((double)(Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime));

			for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstParty.Count; i++)
			{
				// This check covers a party list that grows before the next Refresh rebuilds the
				// labels.
				if (lbtime_lst.Count > i)
				{
					lbtime_lst[i].text = GetTimeLeft(serverTime, Singleton<sdGuildManager>.Instance.m_lstParty[i].party.m_StartTime);
				}
			}
		}
	}
}
