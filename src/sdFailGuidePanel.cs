/*
 * Shows a defeat hint panel with four suggestions: upgrade gear, craft gear, raise a skill and
 * improve a pet. Refresh makes each one visible only when the player has something to do there.
 * Each Show* button opens the matching window directly on the world map, and in other levels
 * records the choice in sdUICharacter.failType and jumps to the world map. OnClose plays the hide
 * animation and also jumps to the world map when not already there.
 */
using UnityEngine;

public class sdFailGuidePanel : MonoBehaviour 
{
	public UIGrid grid;
	public GameObject itemUp;
	public GameObject itemMake;
	public GameObject skillObj;
	public GameObject petObj;

	private bool useFailProcess = false;

	public void Start()
	{
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
			grid.repositionNow = true;
	}

	public void Refresh()
	{
		itemUp.SetActive(false);
		itemMake.SetActive(false);
		skillObj.SetActive(false);
		petObj.SetActive(false);

		System.Collections.Generic.List<sdGameItem> items = Singleton<sdGameItemMgr>.Instance.GetAllEquipItems();
		var cnt = items.Count;
		for(int i = 0 ; i < cnt ; i++)
		{
			var item = items[i];
			// Any equipped item whose upLevel is below the character level shows the upgrade hint,
			// and any with makeItemLv at or below it shows the crafting hint.
			if(item.upLevel < Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level)
				itemUp.SetActive(true);

			if(item.makeItemLv <= Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level)
				itemMake.SetActive(true);
		}

		sdHashtable skills = Singleton<sdGlobalDatabase>.Instance.mainChar.GetSkillProperty();

		for (int i = 0; i < skills.Count; ++i)
		{
			sdSkillProperty property = skills.ValueByIndex(i) as sdSkillProperty;
			int key = property.Index;
			// The skill hint shows for the first skill whose byIsPassive is not 1 and that
			// CanPassiveUp allows.
			if (property.byIsPassive != 1 && property.CanPassiveUp((sdGameActor)(Singleton<sdGlobalDatabase>.Instance.mainChar)))
			{
				skillObj.SetActive(true);
				break;
			}
		}

		ulong tempid = 0;
		int errorCode = Singleton<sdNewPetMgr>.Instance.IsPersonCanImprove(ref tempid);
		// A nonzero code from IsPersonCanImprove shows the pet hint.
		if (errorCode != 0)
		{
			petObj.SetActive(true);
		}

		WndAni.ShowWndAni3(this.gameObject,0.0f,1.0f);
		
		grid.Reposition();
	}

	/**
	 * @brief 关闭
	 */
	public void OnClose()
	{
		WndAni.HideWndAni3(this.gameObject,0.0f);
		if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
		{
			sdUICharacter.JumpToWorldMap();
		}
	}

	/// <summary>
	/// In PVP, WorldHero and FmTower this returns useFailProcess, which starts false and isn't
	/// assigned in this class, so the jump buttons do nothing there.
	/// </summary>
	bool IsVisible()
	{
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVP ||
			sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldHero ||
			sdGameLevel.instance.levelType == sdGameLevel.LevelType.FmTower)
		{
			return useFailProcess;
		}
		return true;
	}

	public void ShowBag()
	{
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
		{
			ResLoadParams data = new ResLoadParams();
			data.userdata0 = eRoleWndType.ENHANCE_ITEM;
			UIMgr.Show(eUI.CHARACTER, data);
		}
		else
		{
			if (!IsVisible())
			{
				return;
			}
			// Outside the world map the choice is stored in failType before jumping to the world
			// map.
			Singleton<sdUICharacter>.Instance.failType = FailChooseType.ItemMake;
			sdUICharacter.JumpToWorldMap();
		}

		
	}

	public void ShowItemUp()
	{
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
		{
			Singleton<sdUICharacter>.Instance.ShowRoleWndItemUp(true);
		}
		else
		{
			if (!IsVisible())
			{
				return;
			}
			Singleton<sdUICharacter>.Instance.failType = FailChooseType.ItemUp;
			sdUICharacter.JumpToWorldMap();
		}
		
	}
	
	public void ShowSkill()
	{
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
		{
			Singleton<sdUICharacter>.Instance.ShowSkillWnd();
		}
		else
		{
			if (!IsVisible())
			{
				return;
			}
			Singleton<sdUICharacter>.Instance.failType = FailChooseType.Skill;
			sdUICharacter.JumpToWorldMap();
		}
		
	}

	public void ShowPet()
	{
		if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
		{
			UIMgr.Show(eUI.PET_GROW, null);
		}
		else
		{
			if (!IsVisible())
			{
				return;
			}
			Singleton<sdUICharacter>.Instance.failType = FailChooseType.Pet;
			sdUICharacter.JumpToWorldMap();
		}
	}
}
