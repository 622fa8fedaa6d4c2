/*
 * Fills a level-up summary from the character's recorded stat changes and then shows it with a
 * sound. It does this only when those changes include a Level entry. The main stat row depends on
 * the character's base job, and the level line compares the recorded old level with the current
 * one.
 */
using UnityEngine;

public class sdLevelUpPanel : MonoBehaviour
{
	public UILabel mainName;

	public UILabel mainPro;

	public UILabel attPro;

	public UILabel defPro;

	public UILabel hpPro;

	public UILabel lvChange;

	public void ShowPanel()
	{
		// Without a Level entry the panel is left as it was, neither filled nor shown.
		if (!Singleton<sdUICharacter>.Instance.lvupChange.Contains("Level"))
		{
			return;
		}
		string mainStatKey = string.Empty;
		int baseJob = int.Parse(Singleton<sdGlobalDatabase>.Instance.mainChar.BaseJob.ToString());
		// Job 1 uses Str, 4 Int, 7 Dex and 10 Fai; that key picks both the label text and the gain
		// read from the change table.
		switch (baseJob)
		{
		case 1:
			mainStatKey = "Str";
			break;
		case 4:
			mainStatKey = "Int";
			break;
		case 7:
			mainStatKey = "Dex";
			break;
		case 10:
			mainStatKey = "Fai";
			break;
		}
		mainName.text = sdConfDataMgr.Instance().GetShowStr(mainStatKey) + ":";
		mainPro.text = "+" + Singleton<sdUICharacter>.Instance.lvupChange[mainStatKey].ToString();
		attPro.text = "+" + Singleton<sdUICharacter>.Instance.lvupChange["AttDmg"].ToString();
		defPro.text = "+" + Singleton<sdUICharacter>.Instance.lvupChange["Def"].ToString();
		hpPro.text = "+" + Singleton<sdUICharacter>.Instance.lvupChange["HP"].ToString();
		string colorHex = sdConfDataMgr.Instance().GetColorHex(Color.yellow);
		string colorHex2 = sdConfDataMgr.Instance().GetColorHex(Color.white);
		int oldLevel = int.Parse(Singleton<sdUICharacter>.Instance.lvupChange["Level"].ToString());
		sdPlayerProperty mainCharBaseProp = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		int level = mainCharBaseProp.Level;
		// Both Lv. prefixes get the yellow tag and both numbers the white tag, so old 9 and
		// current 10 render as Lv.9 >> Lv.10 in those colours.
		lvChange.text = string.Format("[{0}]Lv.[{1}]{2}  >>  [{3}]Lv.[{4}]{5}", colorHex, colorHex2, oldLevel, colorHex, colorHex2, level);
		Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_1/level_up.wav", 1f, 0);
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}
}
