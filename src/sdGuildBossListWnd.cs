/*
 * Shows one card for each entry in the guild boss level configuration by cloning a hidden template
 * card. When the window is activated it stores the previous window, rebuilds the cards, resets the
 * scroll view and updates the activity label. The card pool only grows: cards left over beyond the
 * configured count are kept and marked as closed. RefreshBossCardList also writes the first three
 * card paths into sdGuildBossControl.btns for the window's show animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static HeaderProto;

public class sdGuildBossListWnd : MonoBehaviour {
	public GameObject m_preWnd;
	public GameObject Label_activity;
	
	public GameObject bossCard;
	private Hashtable bossCardList = new Hashtable();
	
	void Awake()
	{
		// The activity label is refreshed whenever the guild manager raises RefreshBaseInfo, not
		// only when the window is activated.
		Singleton<sdGuildManager>.Instance.RefreshBaseInfo += RefreshActivity;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
	
	}

	void OnClick()
	{
		
	}

	//ª÷∏¥
	public void ActiveGuildBossListWnd(GameObject PreWnd)
	{
		m_preWnd = PreWnd;

		RefreshBossCardList();
		ResetScrollView();
		RefreshActivity();
	}

	public void RefreshBossCardList()
	{
		if (null == bossCard)
			return;
		// The template itself stays hidden and is used only as the source for clones.
		bossCard.active = false;

		List<GuildBossLevelItem> bossList = sdConfDataMgr.Instance().m_guildBossLevelDB;

		int iBossListNum = bossList.Count;
		int iBossCardNum = bossCardList.Count;
		// Cards are only ever added, never removed.
		if (iBossListNum > iBossCardNum)
		{

			int iAddNum = iBossListNum - iBossCardNum;
			for (int i = 0; i < iAddNum; ++i)
			{
				//Instantiate Card
				GameObject newCard = GameObject.Instantiate(bossCard) as GameObject;
				// The index and the Hashtable key are both the running card count, so the keys run
				// 0 to n-1.
				newCard.GetComponent<sdGuildBossCard>().index = iBossCardNum;
				
				newCard.transform.parent = bossCard.transform.parent;
				newCard.transform.localPosition = bossCard.transform.localPosition;
				newCard.transform.localScale = bossCard.transform.localScale;
				//update posX
				Vector3 result = newCard.transform.localPosition;
				// Each card is offset 380 units in x from the template. For example, with 2
				// existing cards and 4 config entries, the new cards get indices 2 and 3 at
				// template x plus 760 and plus 1140.
				int distance = iBossCardNum * 380;
				result.x = (result.x + distance);
				newCard.transform.localPosition = result;
				bossCardList.Add(bossCardList.Count, newCard.GetComponent<sdGuildBossCard>());
				iBossCardNum += 1;
			}
		}

		// One enumerator is shared by both loops, so the while loop below continues with the cards
		// that no config entry used.
		IDictionaryEnumerator enumerator = bossCardList.GetEnumerator();
		int iNum = 0;
		for (int i = 0; i < bossList.Count; ++i)
		{
			GuildBossLevelItem data = bossList[i];
			if (enumerator.MoveNext())
			{
				sdGuildBossCard card = enumerator.Value as sdGuildBossCard;
				card.gameObject.name = "GuildBossCard" + data.iTID.ToString();
				// Only iNum values 0, 1 and 2 are written, which matches the three slots in btns.
				if (iNum <= 2)
				{
					sdGuildBossControl.btns[iNum] = "myBossList/" + card.name;
					iNum++;
				}

				card.ReflashCardUI(data.iTID);
			}
		}
		// Cards beyond the configured count are renamed and refreshed with TID 0.
		while (enumerator.MoveNext())
		{
			sdGuildBossCard card = enumerator.Value as sdGuildBossCard;
			card.gameObject.name = "GuildBossCardClosed";
			card.ReflashCardUI(0);
		}
	}

	public void ResetScrollView()
	{
		if (null != bossCard)
		{
			// Relies on the template's parent carrying a UIScrollView component.
			bossCard.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		}
	}

	public void RefreshActivity()
	{
		if (null != Label_activity)
		{
			Label_activity.GetComponent<UILabel>().text = Singleton<sdGuildManager>.Instance.m_activity.ToString();
		}
	}

	public void OnShowWndAniFinish()
	{
		sdUILoading.ActiveSmallLoadingUI(false,10.0f);
	}
}
