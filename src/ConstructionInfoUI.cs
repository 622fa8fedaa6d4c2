/*
 * Shows a building under construction with a live countdown and an instant-finish cost. SetUI must
 * run first to load the building and its next-level data. ShowUI then refreshes the labels every
 * second until the object is disabled, and the confirm callbacks send cancel or pay-to-complete
 * requests for the stored UID.
 */
using UnityEngine;
using System;

public class ConstructionInfoUI : MonoBehaviour
{

	[SerializeField]
	private UISprite image;
	[SerializeField]
	private UILabel name;
	[SerializeField]
	private UILabel remainTime;
	[SerializeField]
	private UILabel immcost;

	private ulong	buildingUID;
	private uint	completeTime;

	private int		totalSeconds = 0;
	private int		maxImmcost = 0;

	public void SetUI(ulong _uID)
	{
		HousingBuildObjectInfo objInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(_uID);
		HousingBuildingData buildingData = sdConfDataMgr.Instance().GetHousingBuildingData(objInfo.BID);
		// The config key for the next level is BID * 100 + (Level + 1); for example, BID 12 at
		// level 2 looks up 1203.
		HousingBuildingLevel buildingLevel = sdConfDataMgr.Instance().GetHousingBuildingLavel(objInfo.BID * 100 + (objInfo.Level + 1));
		if(image != null)
		{
		}

		if(name != null)
		{
			name.text = buildingData.name;
		}	

		buildingUID = _uID;
		completeTime = objInfo.BuildTime;
		maxImmcost = buildingLevel.complete_count;

		totalSeconds = buildingLevel.build_time;

		CountDown();
	}


	public void ShowUI()
	{
		gameObject.SetActive(true);

		// The refresh repeats every second; OnDisable, reached through HideUI, stops it.
		InvokeRepeating("CountDown", 0.0f, 1.0f);
	}

	public void HideUI()
	{
		gameObject.SetActive(false);
	}

	void OnDisable()
	{
		CancelInvoke("CountDown");
	}

	void CountDown()
	{
		if(remainTime != null)
		{
			TimeSpan t = EyeGlobal.GetClientTime(completeTime) - EyeGlobal.GetCurrentClientTime();  
			// Hours include whole days, so 1 day 2 h 3 m 4 s shows as 26:03:04.
			remainTime.text = string.Format("{0:00}:{1:00}:{2:00}", t.Days * 24 + t.Hours, t.Minutes, t.Seconds);  
		}

		if(immcost != null)
		{
			// The full instant cost is scaled by the share of build time still remaining and never
			// drops below 1; for example, cost 100 with 1800 of 3600 seconds left gives 50.
			float per = (float)(EyeGlobal.GetClientTime(completeTime) - EyeGlobal.GetCurrentClientTime()).TotalSeconds / totalSeconds;
			int cost = (maxImmcost * per > 1) ? (int)(maxImmcost * per) : 1;
			immcost.text = cost.ToString();
		}
	}
	
	public void ClickCancleconstruction()
	{
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg("CancleConstruction", CancleConstructionConfirm);
	}

	private void CancleConstructionConfirm()
	{
		HousingBuildObjectInfo objInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(buildingUID);
		HousingMsg.send_BUILDING_OPERATE_REQ(objInfo.UID, objInfo.BID, HeaderProto.EBuildingOperate.EBuildingOperate_Cancel, 0, 0);
	}
	
	public void ClickImmComplete()
	{
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg("ImmConstruction", ImmConstructtionConfirm);
	}
	
	private void ImmConstructtionConfirm()
	{
		HousingBuildObjectInfo objInfo = Singleton<HousingDataManager>.Instance.GetBuildObjectInfo(buildingUID);
		HousingMsg.send_BUILDING_OPERATE_REQ(objInfo.UID, objInfo.BID, HeaderProto.EBuildingOperate.EBuildingOperate_PayComplete, 0, 0);
	}
}
