/*
 * One guild activity card. ReflashCardUI takes an activity id and a gray flag: id 0 hides the
 * card, and any other id is looked up by iUID in the guild activity config to set the icon, name
 * and opening-days text and to store the item id used on click. ShowGrayUI tints the parts gray or
 * full colour depending on bGray. OnClick shows a message for a grayed card; otherwise it
 * dispatches through OnClickActCard by item id.
 */
using UnityEngine;

public class sdGuildActCard : MonoBehaviour
{

	public int index = 0;
	
	private int iActID = 0;
	private int iActItemID = 0;
	
	public GameObject bg = null;
	public GameObject card = null;
	public GameObject name = null;
	public GameObject time = null;
	public GameObject dot = null;
	
	private bool bGray = true;
	
	public int GetActID()
	{ return iActID; }
	
	/// <summary>
	/// This returns bGray itself, so true means the card is grayed.
	/// </summary>
	public bool GetIsActive()
	{ return bGray; }
	
	void Update()
	{
	}
	
	void OnClick()
	{
		if (gameObject)
		{
			if (bGray == true)
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5269"), MSGCOLOR.Yellow);
			}
			else
			{
				OnClickActCard(iActItemID);
			}
		}
	}
	
	public void ReflashCardUI(int id, bool bHuise)
	{
		// Id 0 clears both ids and hides the card, after applying the gray flag to its parts.
		if (id == 0)
		{
			iActID = 0;
			iActItemID = 0;
			bGray = bHuise;
			ShowGrayUI();
			
			this.gameObject.SetActive(false);
		}
		else
		{
			this.gameObject.SetActive(true);

			iActID = id;
			// The item id is reset before the lookup; if no config entry matches, it stays 0 and a
			// click falls through to the in-development message.
			iActItemID = 0;
			bGray = bHuise;
			ShowGrayUI();
			
			string strTimes = string.Empty;
			
			// 读取公会活动共有多少种
			System.Collections.Generic.List<ActCenterItem> actList = sdConfDataMgr.Instance().m_guildActDB;
			int iUID = 0;
			
			// The first entry whose iUID matches wins, because the loop breaks there.
			for (int index = 0; index < actList.Count; index++)
			{
				ActCenterItem aaa = actList[index];
				iUID = aaa.iUID;
				
				if (iUID == id)
				{
					if (card)
					{ card.GetComponent<UISprite>().spriteName = aaa.strIcon; }
					
					if (name)
					{ name.GetComponent<UILabel>().text = aaa.strActName; }
					
					if (time)
					{
						strTimes = GetTimeString(aaa);
						time.GetComponent<UILabel>().text = strTimes;
					}

					// 主要的id
					iActItemID = aaa.iActID;
					break;
				}
			}
			
			// The dot is hidden on every refresh of a non-empty card.
			if(dot)
			{   dot.SetActive(false); }
		}
	}
	
	public void ShowGrayUI()
	{
		if (bGray == true)
		{
			// When grayed, the sprites drop to half brightness, while the labels keep their hue
			// and fall to 0.7 alpha.
			Color colorWhiteGray = new Color(0.5F, 0.5F, 0.5F, 1.0F);
			Color colorNameGray = new Color(255.0F / 255.0F, 200.0F / 255.0F, 0.0F, 0.7F);
			Color colorTimeGray = new Color(255.0F / 255.0F, 223.0F / 255.0F, 176.0F / 255.0F, 0.7F);
			
			if (bg)
			{ bg.GetComponent<UISprite>().color = colorWhiteGray; }
			if (card)
			{ card.GetComponent<UISprite>().color = colorWhiteGray; }
			if (name)
			{ name.GetComponent<UILabel>().color = colorNameGray; }
			if (time)
			{ time.GetComponent<UILabel>().color = colorTimeGray; }
		}
		else
		{
			Color colorWhite = new Color(1.0F, 1.0F, 1.0F, 1.0F);
			Color colorName = new Color(255.0F / 255.0F, 200.0F / 255.0F, 0.0F, 1.0F);
			Color colorTime = new Color(255.0F / 255.0F, 223.0F / 255.0F, 176.0F / 255.0F, 1.0F);
			
			if (bg)
			{ bg.GetComponent<UISprite>().color = colorWhite; }
			if (card)
			{ card.GetComponent<UISprite>().color = colorWhite; }
			if (name)
			{ name.GetComponent<UILabel>().color = colorName; }
			if (time)
			{ time.GetComponent<UILabel>().color = colorTime; }
		}
	}
	
	public string GetTimeString(ActCenterItem item)
	{
		// The text is built as a prefix, one text per day flag equal to 1, and a suffix; a comma
		// goes before every day after the first. With only flags 1 and 3 set, it is prefix + day1
		// + "," + day3 + suffix.
		string text = EyeLocale.GetLocalText("5435");
		bool bSplit = false;
		int iTimesCount = 0;
		
		if (item.iOpenTime1 == 1)
		{
			text = text + EyeLocale.GetLocalText("5528");
			bSplit = true;
			iTimesCount++;
		}
		
		if (item.iOpenTime2 == 1)
		{
			if (bSplit)
			{ text = text + "," + EyeLocale.GetLocalText("5436"); }
			else
			{
				text = text + EyeLocale.GetLocalText("5436");
				bSplit = true;
			}
			
			iTimesCount++;
		}
		
		if (item.iOpenTime3 == 1)
		{
			if (bSplit)
			{ text = text + "," + EyeLocale.GetLocalText("5437"); }
			else
			{
				text = text + EyeLocale.GetLocalText("5437");
				bSplit = true;
			}
			
			iTimesCount++;
		}
		
		if (item.iOpenTime4 == 1)
		{
			if (bSplit)
			{ text = text + "," + EyeLocale.GetLocalText("5438"); }
			else
			{
				text = text + EyeLocale.GetLocalText("5438");
				bSplit = true;
			}
			
			iTimesCount++;
		}
		
		if (item.iOpenTime5 == 1)
		{
			if (bSplit)
			{ text = text + "," + EyeLocale.GetLocalText("5439"); }
			else
			{
				text = text + EyeLocale.GetLocalText("5439");
				bSplit = true;
			}
			
			iTimesCount++;
		}
		
		if (item.iOpenTime6 == 1)
		{
			if (bSplit)
			{ text = text + "," + EyeLocale.GetLocalText("5440"); }
			else
			{
				text = text + EyeLocale.GetLocalText("5440");
				bSplit = true;
			}
			
			iTimesCount++;
		}
		
		if (item.iOpenTime7 == 1)
		{
			if (bSplit)
			{ text = text + "," + EyeLocale.GetLocalText("5441"); }
			else
			{
				text = text + EyeLocale.GetLocalText("5441");
				bSplit = true;
			}
			
			iTimesCount++;
		}
		
		text = text + EyeLocale.GetLocalText("5442");
		
		// All seven flags set replaces the whole text with a single text, and no flags set
		// replaces it with another.
		if (iTimesCount == 7)
		{ text = EyeLocale.GetLocalText("5443"); }
		else
		{
			if (iTimesCount == 0)
			{ text = EyeLocale.GetLocalText("5444"); }
		}
		
		return text;
	}

	/// <summary>
	/// Item id 1001 opens the pray window and 1002 opens the boss list; any other id, including 0,
	/// shows the in-development message.
	/// </summary>
	public static void OnClickActCard(int iActItemID)
	{
		// 膜拜功能
		if (iActItemID == 1001)
		{ UIMgr.Show(eUI.GUILD_PRAY); }
		else
		{
			// BOSS战功能
			if (iActItemID == 1002)
			{ Singleton<sdGuildBossControl>.Instance.ActiveGuildBossListWnd(null); }
			else
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("InDevelop"), MSGCOLOR.Yellow);
			}
		}
	}
}
