/*
 * Fills a building info header from its config entry: the category icon, plus a built count such
 * as "Count 2/5", taken from HousingDataManager and measured against the entry's maxbuild.
 */
using UnityEngine;

public class HousingBuildInfoImageView : MonoBehaviour {
	[SerializeField] UISprite spriteCategory = null;
	[SerializeField] UISprite spriteBuildingImage = null;	// 빌딩이미지
	[SerializeField] UILabel labelCount = null;

	public void SetView(int _bID)
	{
		HousingBuildingData data = sdConfDataMgr.Instance ().GetHousingBuildingData (_bID);

		if(spriteCategory != null)
		{
			spriteCategory.spriteName = sdConfDataMgr.Instance().GetCategoryIconPath(data.categoryid);
		}

		if(spriteBuildingImage != null)
		{
		}

		if(labelCount != null)
		{
			int count = Singleton<HousingDataManager>.Instance.GetBuildingCount(_bID);
			labelCount.text = string.Format("Count {0}/{1}", count, data.maxbuild);
		}
	}
}
