/*
 * Drives the mission reward window: on show it refreshes the mission panel and picks the daily or
 * achievement tab from the panel's pass flags. SendAllTaskRewardReq sends a claim-all request for
 * each visible tab whose pass flag is set. Rewards then arrive one mission at a time through
 * AddRewardInfo, which clones a row template into a grid, and RefreshAllGetItemList lays them out.
 * CloseAllGetPopup destroys them. SetAllGetItemEffect only raises a flag, and the next LateUpdate
 * restyles the claim-all button once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static HeaderProto;

public class MissionRewardWnd : CBaseUI
{
	public GameObject m_objEverydayButton_redPoint;
	public GameObject m_objNormalButton_redPoint;	
	
	public GameObject m_objEverydayMission;
	public GameObject m_objNormalMission;	
	public GameObject m_GO_Everyday_button;
	public GameObject m_GO_Normal_button;
	
	public GameObject m_objAllGetItem;
	public UIGrid m_Grid;
	public GameObject m_CopyItem;
	public List<GameObject> GetItems = new List<GameObject>();

	/// <summary>
	/// Set by SetAllGetItemEffect and cleared after one LateUpdate pass.
	/// </summary>
	private bool effectFlag = false;
	
	public override eUI Get_ui_type() { return eUI.MISSION_REWARD; }

	public override void Show()
	{
		WndAni.ShowWndAniImm(gameObject, "bg_grey");
		sdUICharacter.Instance.PlayAudio("$UI_sound_1/tip_appear.wav", 1, 0);
		
		MissionPanel2.Instance.RefreshViewItem();
		
		// The achievement tab wins when its pass flag is set; otherwise the daily tab opens, even
		// if it has nothing to claim.
		if( MissionPanel2.Instance._normalMissionPass == true )
		{
			m_GO_Normal_button.GetComponent<UIToggle>().value = true;
			m_GO_Everyday_button.GetComponent<UIToggle>().value = false;
		}
		else
		{
			m_GO_Normal_button.GetComponent<UIToggle>().value = false;
			m_GO_Everyday_button.GetComponent<UIToggle>().value = true;
		}
		
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("13"));
	}
	
	public override void Hide()
	{
		WndAni.HideWndAniImm(gameObject, false);
		HomeUI.CloseWindow();
	}
	
	public void SendAllTaskRewardReq()
	{
		// The two checks are independent, so with both panels active and both passes set, two
		// requests go out in one call.
		if( m_objEverydayMission != null && m_objEverydayMission.activeSelf == true && MissionPanel2.Instance._everydayMissionPass == true )
		{
			Debug.Log("Get EverydayMission Reward");
			sdMissionMsg.Send_CS_ALL_TASK_REWARD_REQ(HeaderProto.EMainTaskType.MTASK_TYPE_Day);
		}
		
		if( m_objNormalMission != null && m_objNormalMission.activeSelf == true && MissionPanel2.Instance._normalMissionPass == true )
		{
			Debug.Log("Get NormalMission Reward");
			sdMissionMsg.Send_CS_ALL_TASK_REWARD_REQ(HeaderProto.EMainTaskType.MTASK_TYPE_Achievement);
		}
	}
	
	public void CloseAllGetPopup()
	{
		if( m_objAllGetItem == null )
			return;
		
		// 아이템 삭제..
		for(int i=0 ; i<GetItems.Count ; i++)
		{
			Destroy (GetItems[i]);
		}
		// Cleared after destroying so later calls don't touch destroyed objects.
		GetItems.Clear();

		m_objAllGetItem.SetActive(false);
	}
	
	public void AddRewardInfo(int _missionID)
	{
		if( m_Grid == null )
			return;
		
		Hashtable tbl = sdConfDataMgr.Instance().m_missionDB;
		
		// IDs missing from the mission table add no row.
		if( tbl.ContainsKey( _missionID ) == true )
		{
			Mission mission = tbl[_missionID] as Mission;
			
			GameObject obj = (GameObject)Instantiate(m_CopyItem);
			obj.transform.parent = m_Grid.transform;
			// Reparenting keeps the world transform, so the template's local scale is copied back.
			obj.transform.localScale = m_CopyItem.transform.localScale;
			obj.name = "Item_" + _missionID.ToString();
			
			sdMissionGetItem getItem = obj.GetComponent<sdMissionGetItem>();
			getItem.SetInfo(mission);

			obj.SetActive(true);
			// Tracked so CloseAllGetPopup can destroy it and the refresh can center on the newest
			// row.
			GetItems.Add(obj);
		}
	}
	
	public void RefreshAllGetItemList()
	{
		if( m_Grid == null )
			return;
		
		m_Grid.Reposition();
		
		if( m_objAllGetItem != null )
		{
			UICenterOnChild child = m_objAllGetItem.transform.FindChild("dragpanel").GetComponent<UICenterOnChild>();
			// The centering component is switched on only for this call and then switched off.
			child.enabled = true;
			child.CenterOn( GetItems[GetItems.Count-1].transform );
			child.enabled = false;
			UIScrollView dragPanel = m_objAllGetItem.transform.FindChild("dragpanel").GetComponent<UIScrollView>();
			dragPanel.ResetPosition();
		}
	}
	
	void LateUpdate()
	{
		if( effectFlag == true )
		{
			if( this.gameObject.activeSelf == true && this.transform.FindChild("btnGetAll") != null )
			{
				GameObject btnGetAll = this.transform.FindChild("btnGetAll").gameObject;
				UISprite sprite = btnGetAll.transform.FindChild("Background").GetComponent<UISprite>();
				GameObject effect = btnGetAll.transform.FindChild("fx_twinkling").gameObject;
				
				// Either active tab with a pass set lights the button; otherwise it shows the
				// disabled sprite and hides the twinkle effect.
				if( m_objEverydayMission != null && m_objEverydayMission.activeSelf == true && MissionPanel2.Instance._everydayMissionPass == true )
				{
					sprite.spriteName = "btn";
					effect.SetActive(true);
				}
				else if( m_objNormalMission != null && m_objNormalMission.activeSelf == true && MissionPanel2.Instance._normalMissionPass == true )
				{	
					sprite.spriteName = "btn";
					effect.SetActive(true);
				}
				else
				{
					sprite.spriteName = "btn_d";
					effect.SetActive(false);
				}
			}
			// Cleared even when the window is inactive, so a request raised while hidden is
			// dropped.
			effectFlag = false;
		}
	}
	
	public void SetAllGetItemEffect()
	{
		effectFlag = true;
	}
}
