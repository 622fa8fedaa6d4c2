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
	/// Returns true when the step is done and leaves the queue. ShowWord plays the story dialogue
	/// whose id is opParam; the guide waits (its manager's isOperation stays set) until it ends.
	/// </summary>
	public bool Run()
	{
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
				break;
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
		return true;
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
