/*
 * One guild shop entry: Refresh reads the item config by TemplateID for the name and description,
 * shows the cost and how many purchases remain, switches between the buyable and disabled sprites,
 * and sets the icon. A click passes the item itself to BuyEvent, and ActiveEffect plays the buy
 * effect. The owner sets TemplateID, Cost, Count, TimesOfMaxBuy and Info before calling Refresh.
 */
using UnityEngine;
using static HeaderProto;
using static CliProto;
using System;

public class GuildShopItem : MonoBehaviour {

	
	[SerializeField]
	private UILabel NameLabel;
	
	[SerializeField]
	private UILabel CostLabel;
	
	[SerializeField]
	private UILabel DescriptionLabel;
	
	[SerializeField]
	private UILabel TimesLabel;
	
	[SerializeField]
	private sdItemIcon ItemIcon;
	
	[SerializeField]
	private GameObject BuyAbleSprite;
	
	[SerializeField]
	private GameObject BuyDisableSprite;

	[SerializeField]
	private GameObject BuyEffect;
	
	public Action<GuildShopItem> BuyEvent;

	
	public int TemplateID{get;set;}
	
	public int Cost{get;set;}
	
	public int Count{get;set;}
	
	public int TimesOfBuy {get;set;}
	
	public int TimesOfMaxBuy {get;set;}

	public SCommonItemInfo Info{get;set;}

	// Use this for initialization
	void Start () {
		Initialize();
	}
	
	void Initialize () {
		BuyEffect.SetActive(false);
		ItemIcon.panelType = PanelType.Panel_PVPRankReward;
		BuyEffect.gameObject.SetActive(false);
	}


	public void Refresh()
	{
		sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(TemplateID);
		NameLabel.text = itemProperty.ShowName;
		CostLabel.text = Cost.ToString();
		DescriptionLabel.text = itemProperty.Description;
		
		// A maximum of zero means no limit, and in that case Info is not read.
		if(TimesOfMaxBuy == 0)
		{
			// no Limit for buy times
			TimesLabel.text = EyeLocale.GetLocalText("5470");
			ActiveBuyButton(true);
		}
		else
		{
			// With a maximum of 5 and 3 bought, the label shows the localized prefix followed by
			// "2/5" and buying is enabled. With 5 bought, 0 remain and the disabled sprite shows;
			// a negative remainder also disables buying.
			int LeftTimes = TimesOfMaxBuy - Info.m_Bought;
			TimesLabel.text = EyeLocale.GetLocalText("5471") + LeftTimes + "/" + TimesOfMaxBuy;
			
			if(LeftTimes > 0)
			{
				ActiveBuyButton(true);
			}
			else
			{
				ActiveBuyButton(false);
			}
		}
		ItemIcon.SetInfo((ulong)TemplateID, Count);
	}
	
	public void OnClickBuyItme()
	{
		if(BuyEvent != null)
		{
			BuyEvent(this);
		}
	}
	
	/// <summary>
	/// The two sprites are always set opposite to each other.
	/// </summary>
	void ActiveBuyButton(bool isActive)
	{
		BuyAbleSprite.SetActive(isActive);
		BuyDisableSprite.SetActive(!isActive);
	}

	public void ActiveEffect()
	{
		BuyEffect.gameObject.SetActive(true);
		Singleton<sdUICharacter>.Instance.OnPlayTweenAnimation(BuyEffect);
	}
}
