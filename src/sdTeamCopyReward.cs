/*
 * Fills a team-copy reward panel from the config row of a scene. It reads the level requirement,
 * shows green "x100%" money and experience labels when the main character meets it, and shows up
 * to three reward item slots, hiding any slot whose item id is zero.
 */
using UnityEngine;

public class sdTeamCopyReward : MonoBehaviour {

	public sdItemIcon[]		itemList;
	public UILabel moneyLbl;
	public UILabel expLbl;
	int 	Level_ID = 0;
	int		Limit_Lv = 0;
	int		Day_Cnt = 0;
	int		Join_Cnt = 0;
	
	public void Set_RewardInfo (int Current_SceneID, int Current_GroupID)
	{
		bool bAble = false;
		
		sdHashtable table = sdConfDataMgr.Instance().GetCopyInfo(Current_SceneID);
		
		// The table values are unboxed straight to int, so each field must hold a boxed int, or
		// the cast throws.
		Level_ID = (int)table["LevelID"];
		Limit_Lv = (int)table["RoleLevel"];
		Day_Cnt = (int)table["DayCount"];
		
			// Below the required level the labels keep whatever text they already had.
			if (Limit_Lv <= Singleton<sdGlobalDatabase>.Instance.mainChar.Level) 
			{
				// Builds a bracketed colour prefix that the label renders in green.
				string recoveryStr = string.Format("[{0}]", sdConfDataMgr.Instance().GetColorHex(Color.green));
				moneyLbl.text = recoveryStr + "x100%";
				expLbl.text = recoveryStr + "x100%";
			}	
		
		// itemList needs at least three entries, one for each configured item field.
		int[] arrayItemID = new int[3];
		arrayItemID[0] = (int)table["ItemIndex1"];
		arrayItemID[1] = (int)table["ItemIndex2"];
		arrayItemID[2] = (int)table["ItemIndex3"];
		
		int pos = 0;
		
		for (int i = 0 ; i < 3 ; i++)
		{
			if (arrayItemID[i] == 0)
				itemList[i].gameObject.SetActive (false);
			else
			{	
				itemList[i].gameObject.SetActive (true);
				// pos counts only shown slots; each shown slot reads its own entry, so with ids
				// {5,0,7} slot 2 gets 7.
				itemList[i].SetInfo((ulong)arrayItemID[i]);
				
				// Every shown slot gets its tint set each time, either dimmed grey or reset to
				// white, so a tint left from an earlier call does not remain.
				if (bAble)
				{
					itemList[i].transform.FindChild ("icon").GetComponent<UISprite>().color = new Color (0.5019608f, 0.5019608f, 0.5019608f);
					itemList[i].transform.FindChild ("color").GetComponent<UISprite>().color = new Color (0.5019608f, 0.5019608f, 0.5019608f);
				}
				else
				{
					itemList[i].transform.FindChild ("icon").GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);
					itemList[i].transform.FindChild ("color").GetComponent<UISprite>().color = new Color (1.0f, 1.0f, 1.0f);
				}
				pos++;
			}
		}
	}
}
