/*
 * A screen wrapper that, on Show, plays a localized voice clip, animates in, refreshes the upgrade
 * award list, resets LevelAwardWnd.s_finishedLevel and sets the top bar title. Hide collapses the
 * upgrade view, animates out and clears the title.
 */
using UnityEngine;

public class LevelAwardUI : CBaseUI
{
	public override eUI Get_ui_type()
	{
		return eUI.AWARD_LEVEL;
	}

	public override void Show()
	{
		string p_Path = EyeLocale.ChangeNationPath("$voice_1/rena_reward.wav");
		Singleton<sdUICharacter>.Instance.PlayAudio(p_Path, 1f, 0);
		WndAni.ShowWndAni(base.gameObject, true, "bg_grey", 0.1f);
		Singleton<LevelAwardWnd>.Instance.RefreshUpgradeAwardList(true);
		LevelAwardWnd.s_finishedLevel = 0;
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("234"));
	}

	public override void Hide()
	{
		base.transform.FindChild("LevelAward/UpgradeAwardView").gameObject.SetActive(false);
		WndAni.HideWndAni(base.gameObject, true, "bg_grey", 0.2f);
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}
}
