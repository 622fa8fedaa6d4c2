/*
 * Keeps one marker sprite per WorldmapNewPointContainer whose battle still has an untaken reward
 * box. AddNewPoint creates a marker when the star count reaches a box threshold and that box is
 * untaken. Each frame Update moves every marker to its container's Position, then
 * CheckStateAndRemove destroys a marker whose boxes are all taken. Reward state comes from
 * sdLevelInfo.battleInfos for the current character's job index.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldmapNewPointUI : MonoBehaviour
{
	public UISprite newPointPrefab;

	WorldmapNewPointContainer findContainer;

	Dictionary<WorldmapNewPointContainer, GameObject> dicNewPoint = new Dictionary<WorldmapNewPointContainer, GameObject>();

	void Start ()
	{
	}

	void Update ()
	{
		UpdateNewPointPosition();

		CheckStateAndRemove();
	}

	void UpdateNewPointPosition()
	{
		foreach(var temp in dicNewPoint)
		{
			temp.Value.transform.position = temp.Key.Position;
		}
	}

	void CheckStateAndRemove()
	{
		findContainer = null;

		foreach(var temp in dicNewPoint)
		{
			int battleID = temp.Key.battleID;
			int diff = temp.Key.difficulty;
			int starCount = sdLevelInfo.battleInfos[battleID].starCount[temp.Key.difficulty];
			int jobIdx = CampaignMgr.GetNowCharacterJobIdx();

			// With 9 to 17 stars only box 0 matters; at 18 both boxes must be taken. Example: 12
			// stars with box 0 taken removes the marker.
			if (starCount >= 9 && starCount < 18)
			{
				if (sdLevelInfo.battleInfos[battleID].rewardBox[diff, 0, jobIdx].IsTake)
				{	
					findContainer = temp.Key;
					// The dictionary cannot change inside foreach, so the match is removed after
					// the loop and at most one marker goes per frame.
					break;
				}
			}
			else if (starCount == 18)
			{
				bool isTake0 = sdLevelInfo.battleInfos[battleID].rewardBox[diff, 0, jobIdx].IsTake;
				bool isTake1 = sdLevelInfo.battleInfos[battleID].rewardBox[diff, 1, jobIdx].IsTake;

				if (isTake0 && isTake1)
				{	
					findContainer = temp.Key;
					break;
				}
			}
		}

		if (findContainer != null)
		{
			GameObject go = dicNewPoint[findContainer];
			Destroy(go);
			dicNewPoint.Remove(findContainer);
			findContainer = null;
		}
	}

	public void RemoveAllNewPoint()
	{
		foreach(var temp in dicNewPoint.Values)
		{
			Destroy(temp);		
		}
		dicNewPoint.Clear();
	}

	public void RemoveNewPoint(WorldmapNewPointContainer container)
	{
		if (dicNewPoint.ContainsKey(container))
		{
			Destroy(dicNewPoint[container]);
			dicNewPoint.Remove(container);
		}
	}
	

	public void AddNewPoint(WorldmapNewPointContainer newPointContainer)
	{
		int battleID = newPointContainer.battleID;
		int difficulty = Singleton<sdUICharacter>.Instance.iCampaignDifficulty;
		int jobIdx = CampaignMgr.GetNowCharacterJobIdx();
		
		if (sdLevelInfo.battleInfos[battleID] == null)
			return;
		
		// Here the difficulty index is iCampaignDifficulty minus one.
		int starCount = sdLevelInfo.battleInfos[battleID].starCount[difficulty-1];
		
		bool bNewBox = false;
		bool bNewBox2 = false;
		
		// With 18 stars both checks run, and a marker is made if either box is untaken.
		if (starCount >= 9)
		{
			if (sdLevelInfo.battleInfos[battleID].rewardBox[difficulty-1, 0, jobIdx].IsTake == false)
			{	
				bNewBox = true;
			}
		}
		
		if (starCount == 18)
		{
			if (sdLevelInfo.battleInfos[battleID].rewardBox[difficulty-1, 1, jobIdx].IsTake == false)
			{
				bNewBox2 = true;
			}
		}
		
		if (bNewBox || bNewBox2)
		{
			GameObject newObj = Instantiate(newPointPrefab.gameObject) as GameObject;
			newObj.transform.parent = transform;
			newObj.transform.localScale = Vector3.one;
			newObj.SetActive(true);
			
			// Dictionary.Add throws if this container already has a marker.
			dicNewPoint.Add(newPointContainer, newObj);
			// Places the new marker at once rather than waiting for the next Update.
			UpdateNewPointPosition();
		}
	}
}
