/*
 * Shows a building's level and description, and remembers the last building and levels shown so
 * BtnLvDown and BtnLvUp can step from them. Stepping stays between level 1 and the stored maximum
 * and always redraws in the plain SetView format.
 */
using UnityEngine;

public class HousingBuildInfoLevelView : MonoBehaviour {
	[SerializeField] UILabel labelLevel = null;
	[SerializeField] UILabel labelDiscription = null;

	private int curBID = 0;
	private int curLevel = 0;
	private int curMaxLevel = 0;

	public void SetView(int _bID, int _level, int _maxLevel)
	{
		if(labelLevel != null)
		{
			labelLevel.text = string.Format("Lv {0} (최대 {1})", _level, _maxLevel);
		}
		
		if(labelDiscription != null)
		{
			HousingBuildingData data = sdConfDataMgr.Instance ().GetHousingBuildingData (_bID);
			labelDiscription.text = data.description;
		}

		curBID = _bID;
		curLevel = _level;
		curMaxLevel = _maxLevel;
	
	}

	public void SetLevelUpView(int _bID, int _level, int _maxLevel)
	{
		if(labelLevel != null)
		{
			// At or above the maximum, only the current level is shown; otherwise, level 3 of 5
			// shows the step 3 -> 4.
			if(_maxLevel <= _level)
			{
				labelLevel.text = string.Format("Lv {0} (최대 {1})", _level, _maxLevel);
			}
			else
			{
				labelLevel.text = string.Format("Lv {0} -> {1} (최대 {2})", _level, (_level+1), _maxLevel);
			}
		}

		if(labelDiscription != null)
		{
			HousingBuildingData data = sdConfDataMgr.Instance ().GetHousingBuildingData (_bID);
			labelDiscription.text = data.description;
		}
		
		curBID = _bID;
		curLevel = _level;
		curMaxLevel = _maxLevel;
	}

	public void BtnLvDown()
	{
		// From level 2 this steps to 1; at level 1 nothing happens.
		if(curLevel-1 > 0)
		{
			SetView (curBID, curLevel-1, curMaxLevel);
		}
	}

	public void BtnLvUp()
	{
		// Steps up only while the new level does not pass the stored maximum; at level 5 of 5
		// nothing happens.
		if(curLevel+1 <= curMaxLevel)
		{
			SetView (curBID, curLevel+1, curMaxLevel);
		}
	}
}
