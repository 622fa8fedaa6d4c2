/*
 * Shows one guild daily-activity gift. Refresh fills the item icons and the label from INFO and
 * switches between a received mark and a claim button, which lights up only once the guild's day
 * activity reaches the gift's threshold. Clicking claim passes the gift's UID to the OnRecive
 * callback set by the owner.
 */
using UnityEngine;

public class GuildActivityRewardItem : MonoBehaviour {

	public UILabel NameLabel;
	public sdItemIcon[] itemArray;

	public GameObject BoughtSprite;
	
	public GameObject GetBtn;

	public GameObject Effect;

	public System.Func<int, bool> OnRecive;

	public HeaderProto.SGuildDayActivityGift INFO{get;set;}

	public UISprite GetSprite;

	public UISprite UngetSprite;

	void Start () {
	
	}

	void Update () {
	
	}

	public void Refresh()
	{
		// Expects itemArray to hold at least m_Count icons. Slots past m_Count keep whatever they
		// showed before.
		for(int i = 0; i < INFO.m_Count; ++i)
		{
			sdItemIcon item = itemArray[i];
			item.SetInfo((ulong)INFO.m_GiftItems[i].m_TemplateId, INFO.m_GiftItems[i].m_Num);
		}

		NameLabel.text = EyeLocale.GetLocalText("5446") + INFO.m_NeedActivity.ToString();

		bool recived = 1 == INFO.m_GiftReceived;

		if(recived)
		{
			BoughtSprite.gameObject.SetActive(true);
			GetBtn.SetActive(false);
		}
		else
		{
			BoughtSprite.SetActive(false);
			GetBtn.SetActive(true);

			bool can_reciv = INFO.m_NeedActivity <= Singleton<sdGuildManager>.Instance.m_dayActivity;
			if(can_reciv)
			{
				GetSprite.gameObject.SetActive(true);
				UngetSprite.gameObject.SetActive(false);
				Effect.SetActive(true);
			}
			else
			{
				GetSprite.gameObject.SetActive(false);
				UngetSprite.gameObject.SetActive(true);
				Effect.SetActive(false);
			}
		}
	}

	public void OnReciveReward()
	{
		OnRecive(INFO.m_UID);
	}
}
