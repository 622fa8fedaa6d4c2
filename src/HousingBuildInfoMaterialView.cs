/*
 * Fills a construction cost panel for one building level. It shows the build time, the cost kind
 * and amount, the action points and up to five material icons, all read from a single level
 * record.
 */
using UnityEngine;

public class HousingBuildInfoMaterialView : MonoBehaviour {

	const int MAX_MATERIAL_COUNT = 5;
	[SerializeField] UILabel labelBuildTime = null;
	[SerializeField] UILabel labelBuildCostType = null;
	[SerializeField] UILabel labelBuildCostValue = null;
	[SerializeField] UILabel labelNeedActionPoint = null;
	[SerializeField] sdItemIcon[] labelNeedMaterial = new sdItemIcon[MAX_MATERIAL_COUNT];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetView(int _bID, int _level)
	{
		// Level records are keyed as building id times 100 plus level; building 12 at level 3
		// reads record 1203.
		int lvID = (_bID*100)+_level;
		HousingBuildingLevel lvData = sdConfDataMgr.Instance().GetHousingBuildingLavel (lvID);

		if(labelBuildTime != null)
		{
			System.TimeSpan bTime = new System.TimeSpan(0,0, lvData.build_time);
			// Days are folded into hours, so 90061 seconds shows 25:01:01 instead of wrapping at
			// 24.
			labelBuildTime.text = string.Format("{0:00}:{1:00}:{2:00}", (bTime.Days*24)+bTime.Hours, bTime.Minutes, bTime.Seconds);
		}
		
		if(labelBuildCostType != null)
		{
			// Cost kind 2 shows the diamond caption; kind 1 and any other value show the gold
			// caption.
			if(lvData.const_id == 1)
			{
				labelBuildCostType.text = "필요골드";
			}
			else if(lvData.const_id == 2)
			{
				labelBuildCostType.text = "필요다이아";
			}
			else
			{
				labelBuildCostType.text = "필요골드";
			}
		}
		
		if(labelBuildCostValue != null)
		{
			labelBuildCostValue.text = lvData.cost_count.ToString();
		}
		
		if(labelNeedActionPoint != null)
		{
			labelNeedActionPoint.text = lvData.actionpoint.ToString();
		}
		
		for(int i = 0; i < MAX_MATERIAL_COUNT; i++)
		{
			if(labelNeedMaterial[i] != null)
			{
				// A material id of 0 or less marks an empty slot, and its icon is hidden;
				// lvData.material must have at least five entries.
				if(lvData.material[i].materialID > 0)
				{
					labelNeedMaterial[i].SetInfo(lvData.material[i].materialID, lvData.material[i].materialCount);
					labelNeedMaterial[i].gameObject.SetActive(true);
				}
				else
				{
					labelNeedMaterial[i].gameObject.SetActive(false);
				}
			}
		}

	}
}
