using System;
using UnityEngine;

/// <summary>
/// One step of a tutorial guide class: it can run once its condition holds, and running it carries
/// out its operation. Steps sort by id.
/// </summary>
public class sdGuide : IComparable<sdGuide>
{
	public enum EOperationMode
	{
		None,
		ShowWord,
		HideObj,
		ShowObj,
		Clear,
	}

	public int id;
	public int classId;
	public GuideConditionType conType;
	public string conParam = string.Empty;
	public EOperationMode opType;
	public string opParam = string.Empty;
	public GuidePlayerEvetnType eventType;
	public string eventParam = string.Empty;
	public bool isSkip;

	public int CompareTo(sdGuide other)
	{
		return id.CompareTo(other.id);
	}

	public bool CanRun()
	{
		switch (conType)
		{
			case GuideConditionType.None:
				return true;
			case GuideConditionType.FB:
				return Singleton<sdUICharacter>.Instance.iCurrentLevelID.ToString() == conParam;
			case GuideConditionType.InWorldMap:
				return sdGameLevel.instance != null && sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap;
			case GuideConditionType.ExistObj:
				return GameObject.Find(conParam) != null;
			case GuideConditionType.NoObj:
				return GameObject.Find(conParam) == null;
		}
		return false;
	}

	/// <summary>
	/// Returns true when the step is started and leaves the queue; the role keeps it as the step to
	/// run again. ShowWord plays the story dialogue whose id is opParam and Clear marks the guide as
	/// cleared and plays its finish dialogue: the guide waits (its manager's isOperation stays set)
	/// until it ends. A Click step lays the mask over the object at eventParam and waits the same
	/// way until that object is clicked.
	/// </summary>
	public bool Run()
	{
		EyeGlobal.m_current_guide_classid = classId;
		EyeGlobal.m_current_guide_id = id;
		sdConfDataMgr.Instance().SetRoleSettingCach("GuideClass", classId.ToString());
		sdConfDataMgr.Instance().SetRoleSetting("GuideID", id.ToString());
		switch (opType)
		{
			case EOperationMode.ShowWord:
				{
					sdMovieDialogue dlg = sdGameLevel.instance.AddMovieDialogue();
					if (dlg == null)
					{
						return false;
					}
					dlg.m_eType = sdMovieDialogue.ENUM_DIALOGUE_TYPE.Tutorial;
					dlg.SetMovieInfo(int.Parse(opParam), true, true, Vector3.one, Vector3.zero);
				}
				return true;
			case EOperationMode.Clear:
				sdConfDataMgr.Instance().SetRoleSetting("Guide", "Clear");
				Singleton<sdGuideMgr>.Instance.ShowGuideFinishDialogue();
				return true;
			case EOperationMode.HideObj:
			case EOperationMode.ShowObj:
				{
					GameObject obj = GameObject.Find(opParam);
					if (obj != null)
					{
						obj.SetActive(opType == EOperationMode.ShowObj);
					}
				}
				break;
		}
		GameObject target = (eventType == GuidePlayerEvetnType.Click) ? GameObject.Find(eventParam) : null;
		if (target != null)
		{
			Singleton<sdUICharacter>.Instance.ShowMask(sdMaskPanel.SHOW_SHAPE.None, target);
			EventDelegate.Add(target.GetComponent<UIButton>().onClick, OnTargetClick, true);
		}
		else
		{
			Singleton<sdGuideMgr>.Instance.isOperation = false;
		}
		return true;
	}

	/// <summary>
	/// Only the class still in play goes on: after a skip the button no longer leads the guide.
	/// </summary>
	void OnTargetClick()
	{
		if (Singleton<sdGuideMgr>.Instance.CurrentClass != classId)
		{
			return;
		}
		Singleton<sdUICharacter>.Instance.HideMask();
		Singleton<sdGuideMgr>.Instance.isOperation = false;
	}

	public void CloseMask()
	{
		GameObject mask = GameObject.Find("mask");
		if (mask != null)
		{
			mask.SetActive(false);
		}
	}
}
