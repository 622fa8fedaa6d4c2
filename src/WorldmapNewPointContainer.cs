/*
 * Tags a world-map point with battle, difficulty and job indices and projects its world position
 * into the UI camera's space so an overlay marker can follow it. When its position tween finishes
 * it registers itself with the WorldmapNewPointUI under the town UI's world map. Its reward and
 * star queries read sdLevelInfo and treat any -1 index as unset.
 */
using UnityEngine;

public class WorldmapNewPointContainer : MonoBehaviour
{	
	public int battleID = -1;
	public int difficulty = -1;
	
	public int job = -1;
	
	Vector3 viewportPosition;
	/// <summary>
	/// Shifts the point 3.5 world units along negative x before projection.
	/// </summary>
	Vector3 offset = new Vector3(-3.5f, 0, 0);
	
	public Vector3 Position
	{
		get
		{
			// Recomputed on every read; with no main camera the last computed value is returned.
			UpdatePosition();
			return viewportPosition;
		}
	}
	
	void UpdatePosition()
	{
		if(Camera.main == null)
			return;
		
		if(this.transform == null)
			return;
		
		// World point to viewport through the scene camera, then viewport to world through the UI
		// camera, keeping only x and y.
		Vector3 tempPosUIWorld = Camera.main.WorldToViewportPoint(this.transform.position + offset);
		Vector3 tempPosVP = UICamera.mainCamera.ViewportToWorldPoint(tempPosUIWorld);
		
		viewportPosition = new Vector3(tempPosVP.x, tempPosVP.y, 0.0f);
	}
	
	void Update () 
	{
	}

	public void OnTweenPositionFinish()
	{
		Debug.LogWarning("tween End = " + battleID);

		GameObject townUI = Singleton<sdUICharacter>.Instance.GetTownUI();
		if (townUI != null)
		{
			sdTown town = townUI.GetComponent<sdTown>();
			if (town != null)
			{
				WorldmapNewPointUI newPointUI = town.m_WorldMap.GetComponent<WorldmapNewPointUI>();
				if (newPointUI != null)
					newPointUI.AddNewPoint(this);
			}
		}
	}
	
	public bool IsTakeReward(int rewardIdx)
	{
		// An unset index reports the reward as taken.
		if (battleID==-1 || difficulty==-1 || job==-1)
		{
			Debug.LogWarning("something wrong -1");
			return true;
		}
		
		return sdLevelInfo.battleInfos[battleID].rewardBox[difficulty, rewardIdx, job].IsTake;
	}
	
	public int GetStar()
	{
		if (battleID==-1 || difficulty==-1)
		{
			Debug.LogWarning("something wrong -1");
			return 0;
		}
		
		return sdLevelInfo.battleInfos[battleID].starCount[difficulty];
	}
}
