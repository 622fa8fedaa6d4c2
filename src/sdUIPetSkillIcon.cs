/*
 * Shows one pet skill slot and reports clicks to the grow panel. ReflashPetSkillIconUI checks its
 * arguments, looks up the pet and the skill config, and decides whether the skill is unlocked. It
 * then sets the icon sprite, shows either the level label (unlocked) or the star requirement
 * (locked), tints the parts and clears the selection. Any failed check calls ResetSkillIcon
 * instead. OnClick writes m_iSkillIndex into sdUIPetGrowPnl.m_iCurSelectSkillIndex and asks that
 * panel to refresh its skill UI.
 */
using UnityEngine;
using static HeaderProto;


//----------------------------------------------------------------------------

//点击技能图标处理

//----------------------------------------------------------------------------
public class sdUIPetSkillIcon : MonoBehaviour 
{
	public ulong m_uuDBID = 0;
	public int m_iSkillID = 0;	
	/// <summary>
	/// -1 means no skill shown. ResetSkillIcon restores it.
	/// </summary>
	public int m_iSkillIndex = -1;
	
	public GameObject select;
	public GameObject icon;
	public GameObject bg;
	public GameObject star;
	public GameObject level;
	
	private bool bSelect = false;
	
	void Awake () 
	{
	
	}
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick()
	{
		//得到当前选中技能的索引,把它保存起来为后面刷新做准备.
		GameObject root =  Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
        if(root)
        {
			sdUIPetGrowPnl ptr = root.GetComponentInChildren<sdUIPetGrowPnl>();
			if(ptr)
			{
				ptr.m_iCurSelectSkillIndex = m_iSkillIndex;
				ptr.ReflashSkillUI();
			}
        }			
	}
	
	
	public void ReflashPetSkillIconUI(int iSkillID, int iIndex, ulong uuDBID)
	{
		// 0 and ulong.MaxValue both count as "no pet" (for a ulong, <= 0 can only mean 0).
		if (iSkillID <= 0 || iIndex < 0 || uuDBID <= 0 || uuDBID == ulong.MaxValue)
		{
			ResetSkillIcon();
			return;
		}

		m_iSkillID = iSkillID;
        m_iSkillIndex = iIndex;
        m_uuDBID = uuDBID;
		
		//获得技能的基础ID
		int iBaseSkill = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, m_iSkillIndex, true);

        sdPetProperty petInfo = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_uuDBID);
        if(petInfo == null)
        {
			ResetSkillIcon();
            return;
        }
        
        //---------------------------------------------------
        //需要判断技能是否解锁了
        //得到技能
		sdSkillProperty itemInfo = sdConfDataMgr.Instance().m_MonsterSkillInfo[m_iSkillID] as sdSkillProperty;
        if(itemInfo == null)
        {
			ResetSkillIcon();
            return;
        }
		 
		bool bEnable = false;
		int iPetUp = petInfo.Up;
		int iSkillLearnUp = 0;
		// A skill is unlocked when the pet's Up is at least that slot's unlock value. For an index
		// outside 0 to 4, iSkillLearnUp stays 0 and the skill stays locked.
		if(m_iSkillIndex == 0)
		{
			iSkillLearnUp = petInfo.SkillInfo0_GetUpLevel;
			if(iPetUp >= iSkillLearnUp)
			{
				bEnable = true;
			}
		}		
		else if(m_iSkillIndex == 1)
		{
			iSkillLearnUp = petInfo.SkillInfo1_GetUpLevel;
			if(iPetUp >= iSkillLearnUp)
			{
				bEnable = true;
			}		
		}		
		else if(m_iSkillIndex == 2)
		{
			iSkillLearnUp = petInfo.SkillInfo2_GetUpLevel;
			if(iPetUp >= iSkillLearnUp)
			{
				bEnable = true;
			}		
		}		
		else if(m_iSkillIndex == 3)
		{
			iSkillLearnUp = petInfo.SkillInfo3_GetUpLevel;
			if(iPetUp >= iSkillLearnUp)
			{
				bEnable = true;
			}		
		}		
		else if(m_iSkillIndex == 4)
		{
			iSkillLearnUp = petInfo.SkillInfo4_GetUpLevel;
			if(iPetUp >= iSkillLearnUp)
			{
				bEnable = true;
			}		
		}
		
		if(icon)
		{
	        UISprite sprite = icon.GetComponent<UISprite>();
	        sprite.atlas = sdConfDataMgr.Instance().GetPetSkillAtlas(itemInfo.Atlas_idx);
			sprite.spriteName = itemInfo.icon;
			icon.SetActive(true);
		}
		
		if(bg)
		{
			bg.SetActive(true);
		}
		
		// The star count is derived from the unlock value. Both branches write it to the label,
		// but only a locked skill shows it.
		int iSkillStar = Singleton<sdNewPetMgr>.Instance.GetPetStarFromUp(iSkillLearnUp);
		if (bEnable)
		{
	        if(star)
	        {
	            UILabel starLabel = star.transform.FindChild("lbStar").gameObject.GetComponent<UILabel>();
	            starLabel.text = iSkillStar.ToString() + EyeLocale.GetLocalText("5558");
				star.SetActive(false);
	        }
			
	        if(level)
	        {
				// The level is how far the current ID is above the base ID, plus 1. For example,
				// base 1000 and current 1002 give "Lv.3". A negative result is clamped to 0.
				int iLevel = m_iSkillID - iBaseSkill + 1;
				if(iLevel < 0){iLevel = 0;}
	            UILabel levelLabel = level.transform.FindChild("lbLevel").gameObject.GetComponent<UILabel>();
	            levelLabel.text = "Lv."+iLevel.ToString();
				
				level.SetActive(true);
	        }				
		}
		else
		{
	        if(star)
	        {
	            UILabel starLabel = star.transform.FindChild("lbStar").gameObject.GetComponent<UILabel>();
	            starLabel.text = iSkillStar.ToString() + EyeLocale.GetLocalText("5558");
				star.SetActive(true);
	        }
			
	        if(level)
	        {
				int iLevel = m_iSkillID - iBaseSkill + 1;
				if(iLevel < 0){iLevel = 0;}
	            UILabel levelLabel = level.transform.FindChild("lbLevel").gameObject.GetComponent<UILabel>();
	            levelLabel.text = "Lv."+iLevel.ToString();
				
				level.SetActive(false);
	        }			
		}


        SetPetSkillEnable(bEnable);
		// Each refresh leaves the slot unselected, so the caller must reselect it afterwards.
		SetSkillSelect(false);
	}
	
	/// <summary>
	/// Clears the IDs and hides select, icon, star and level. It does not change bg or bSelect.
	/// </summary>
	public void ResetSkillIcon()
	{
		m_iSkillID = 0;
        m_iSkillIndex = -1;
        m_uuDBID = 0;
			
		if(select){select.SetActive(false);}
		if(icon){icon.SetActive(false);}
		if(star){star.SetActive(false);}
		if(level){level.SetActive(false);}
	}

    public void SetSkillSelect(bool bSlt)
	{
		bSelect = bSlt;
		
		if(select)
		{
			select.SetActive(bSelect);
		}
	}
	
	public void SetPetSkillEnable(bool bEnable)
	{
		if(bEnable)
		{
			if(select)
			{
		        UISprite sprite = select.GetComponent<UISprite>();
				sprite.color = Color.white;
			}
			
			if(icon)
			{
		        UISprite sprite = icon.GetComponent<UISprite>();
				sprite.color = Color.white;
			}
			
			if(bg)
			{
		        UISprite sprite = bg.GetComponent<UISprite>();
				sprite.color = Color.white;
			}			
		}
		else
		{
			// Locked parts are drawn at 30% brightness with full alpha.
			Color col = new Color(0.3f, 0.3f, 0.3f, 1);
			
			if(select)
			{
		        UISprite sprite = select.GetComponent<UISprite>();
				sprite.color = col;
			}
			
			if(icon)
			{
		        UISprite sprite = icon.GetComponent<UISprite>();
				sprite.color = col;
			}
			
			if(bg)
			{
		        UISprite sprite = bg.GetComponent<UISprite>();
				sprite.color = col;
			}	
		}
	}
	
}
