/*
 * Fills one building entry from config data for a building ID: its name, description, category
 * icon and a "Count n/max" label, where n counts placed and stored buildings together. Each widget
 * is null-checked, so a prefab may leave any of them unassigned.
 */
using UnityEngine;

public class BuildingItem : MonoBehaviour {

	[SerializeField]
	private UILabel builingName;	
	[SerializeField]
	private UILabel buildingCount;	
	[SerializeField]
	private UILabel buildingDescription;
	[SerializeField]
	private UISprite buildingImage;
	[SerializeField]
	private UISprite buildingCategory;
	
	public void Init(int _bID)
	{
		HousingBuildingData buildingData = sdConfDataMgr.Instance().GetHousingBuildingData(_bID);
		if(builingName != null)
		{
			builingName.text = buildingData.name;
		}

		if(buildingCount != null)
		{
			buildingCount.text = "Count " + Singleton<HousingDataManager>.Instance.GetBuildingCount(_bID) + "/" + buildingData.maxbuild.ToString();
		}

		if(buildingDescription != null)
		{
			buildingDescription.text = buildingData.description;
		}

		if(buildingImage != null)
		{
		}

		if(buildingCategory != null)
		{
			buildingCategory.spriteName = sdConfDataMgr.Instance().GetCategoryIconPath(buildingData.categoryid);
		}
	}
	
}
