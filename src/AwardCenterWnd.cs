using UnityEngine;

/// <summary>
/// The award centre: its buttons open the award windows, and the reward notices are asked for on
/// entering town so that the town's red dot is right before the windows are opened.
/// </summary>
public class AwardCenterWnd : Singleton<AwardCenterWnd>
{
	public UIButton _everydayAwardBtn = null;
	public UIButton _missionAwardBtn = null;
	public UIButton _everydayFoodsBtn = null;
	public UIButton _levelAwardBtn = null;
	public UIButton _eventAwardBtn = null;

	public void CheckDirty()
	{
		Singleton<EverydayFoodsWnd>.Instance.Send_CS_GIFT_EP_INFO_REQ();
	}

	public void OnEverydayAwardBtn(GameObject go)
	{
		UIMgr.Show(eUI.AWARD_EVERYDAY, null);
	}

	public void OnMissionAwardBtn(GameObject go)
	{
		UIMgr.Show(eUI.MISSION_REWARD, null);
	}

	public void OnEverydayFoodsBtn(GameObject go)
	{
		UIMgr.Show(eUI.AWARD_FOODS, null);
	}

	public void OnLevelAwardBtn(GameObject go)
	{
		UIMgr.Show(eUI.AWARD_LEVEL, null);
	}

	public void OnEventAwardBtn(GameObject go)
	{
		UIMgr.Show(eUI.EVENT, null);
	}

	public void RefreshItemIcon(int itemId, int itemNum, GameObject icon, GameObject num, GameObject name)
	{
		sdItemProperty prop = sdConfDataMgr.Instance().GetItemById(itemId);
		if (prop == null)
		{
			return;
		}
		UISprite sprite = icon.GetComponent<UISprite>();
		if (sprite != null)
		{
			sprite.spriteName = prop.IconPath;
			sdConfDataMgr.Instance().LoadItemAtlas(prop.IconID, delegate(ResLoadParams param, Object obj)
			{
				UIAtlas atlas = obj as UIAtlas;
				if (atlas != null && sprite != null)
				{
					sprite.atlas = atlas;
				}
			});
		}
		num.GetComponent<UILabel>().text = itemNum.ToString();
		name.GetComponent<UILabel>().text = prop.ShowName;
	}
}
