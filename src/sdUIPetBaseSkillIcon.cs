/*
 * Shows one pet skill slot. ReflashPetSkillIconUI fills it with an atlas and sprite from the
 * monster skill table, or clears it through ResetSkillIcon when the id, index or table entry is
 * invalid. A click sends the slot's index to the sdUIPetBigTipPnl under the NGUI root and asks
 * that panel to refresh.
 */
using UnityEngine;

public class sdUIPetBaseSkillIcon : MonoBehaviour
{
	public int m_iSkillID;

	/// <summary>
	/// A value of -1 marks an empty slot. OnClick still passes it on when the slot is empty.
	/// </summary>
	public int m_iSkillIndex = -1;

	public GameObject select;

	public GameObject icon;

	public GameObject bg;

	public GameObject star;

	public GameObject level;

	private bool bSelect;

	public sdUIPetBaseSkillIcon()
	{
	}

	private void Awake()
	{
	}

	private void OnClick()
	{
		GameObject componentInChildren = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
		if (componentInChildren)
		{
			sdUIPetBigTipPnl _sdUIPetBigTipPnl = componentInChildren.GetComponentInChildren<sdUIPetBigTipPnl>();
			if (_sdUIPetBigTipPnl)
			{
				_sdUIPetBigTipPnl.m_iCurSelectSkillIndex = this.m_iSkillIndex;
				_sdUIPetBigTipPnl.refresh_skill_ui();
			}
		}
	}

	public void ReflashPetSkillIconUI(int iSkillID, int iIndex)
	{
		// An id of 0 or below, or a negative index, clears the slot.
		if (iSkillID <= 0 || iIndex < 0)
		{
			this.ResetSkillIcon();
			return;
		}
		this.m_iSkillID = iSkillID;
		this.m_iSkillIndex = iIndex;
		// The entry is cast with as, so an entry that is not an sdSkillProperty gives null. In
		// that case ResetSkillIcon overwrites the id and index stored just above.
		sdSkillProperty item = sdConfDataMgr.Instance().m_MonsterSkillInfo[this.m_iSkillID] as sdSkillProperty;
		if (item == null)
		{
			this.ResetSkillIcon();
			return;
		}
		if (this.icon)
		{
			UISprite component = this.icon.GetComponent<UISprite>();
			component.atlas = sdConfDataMgr.Instance().GetPetSkillAtlas(item.Atlas_idx);
			component.spriteName = item.icon;
			this.icon.SetActive(true);
		}
		if (this.bg)
		{
			this.bg.SetActive(true);
		}
		if (this.star)
		{
			this.star.SetActive(false);
		}
		if (this.level)
		{
			this.level.SetActive(false);
		}
		// A refilled slot always starts unselected.
		this.SetSkillSelect(false);
	}

	/// <summary>
	/// Hides the select, icon, star and level objects but leaves bg as it was.
	/// </summary>
	public void ResetSkillIcon()
	{
		this.m_iSkillID = 0;
		this.m_iSkillIndex = -1;
		if (this.select)
		{
			this.select.SetActive(false);
		}
		if (this.icon)
		{
			this.icon.SetActive(false);
		}
		if (this.star)
		{
			this.star.SetActive(false);
		}
		if (this.level)
		{
			this.level.SetActive(false);
		}
	}

	public void SetSkillSelect(bool bSlt)
	{
		this.bSelect = bSlt;
		if (this.select)
		{
			this.select.SetActive(this.bSelect);
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
