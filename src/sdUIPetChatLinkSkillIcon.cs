/*
 * Shows one pet skill slot in the pet chat-link panel: its icon, a star requirement or a level
 * label, a grey tint while locked, and a selection frame. The panel's code calls
 * ReflashPetSkillIconUI with a pet and a slot 0 to 4, which stores the slot's skill IDs, looks up
 * the skill config and picks the widgets to show. A click writes this slot's index back into the
 * panel through the static handle in sdUIPetControl and asks the panel to refresh. ResetSkillIcon
 * empties the slot whenever the input or the config lookup fails.
 */
using UnityEngine;

public class sdUIPetChatLinkSkillIcon : MonoBehaviour
{
    public sdPetProperty        m_PetInfo       = null;
    public int                  m_iCurSkillID    = 0;
    public int                  m_iBaseSkillID   = 0;
	/// <summary>
	/// Slot index into the pet's five skills; -1 means the icon holds no skill.
	/// </summary>
	public int					m_iSkillIndex	 = -1;

    public GameObject           select;
    public GameObject           icon;
    public GameObject           bg;
    public GameObject           star;
    public GameObject           level;

    bool bSelect = false;
    // Use this for initialization
    void Awake()
    {
    }
    void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    /// <summary>
    /// Does nothing unless the shared chat-link panel exists and is active, so clicks on a hidden
    /// panel are ignored.
    /// </summary>
    void OnClick()
    {
        if (sdUIPetControl.m_UIPetChatLinkPnl && sdUIPetControl.m_UIPetChatLinkPnl.activeSelf)
        {
            sdUIPetChatLinkPnl pnl = sdUIPetControl.m_UIPetChatLinkPnl.GetComponent<sdUIPetChatLinkPnl>();
            if (pnl)
            {
                pnl.m_iCurSelectSkillIndex = m_iSkillIndex;
                pnl.ReflashSkillUI();
            }
        }
    }

    public void ReflashPetSkillIconUI(sdPetProperty petInfo, int iIndex)
    {
        // Only slots 0 to 4 are accepted, matching the five SkillInfoN fields read below. Anything
        // else clears the icon instead of indexing past them.
        if (petInfo == null || iIndex < 0 || iIndex > 4)
        {
            ResetSkillIcon();
            return;
        }
        m_PetInfo = petInfo;
        m_iSkillIndex = iIndex;
        m_iCurSkillID = m_PetInfo.Skill[m_iSkillIndex];
        if (m_iSkillIndex == 0)
        {
            // The slot's base skill ID is the first level of that skill. The current ID counts up
            // from it, and the level label uses the difference.
            m_iBaseSkillID = m_PetInfo.SkillInfo0_SkillID;
        }
        else if (m_iSkillIndex == 1)
        {
            m_iBaseSkillID = m_PetInfo.SkillInfo1_SkillID;
        }
        else if (m_iSkillIndex == 2)
        {
            m_iBaseSkillID = m_PetInfo.SkillInfo2_SkillID;
        }
        else if (m_iSkillIndex == 3)
        {
            m_iBaseSkillID = m_PetInfo.SkillInfo3_SkillID;
        }
        else if (m_iSkillIndex == 4)
        {
            m_iBaseSkillID = m_PetInfo.SkillInfo4_SkillID;
        }

        // If the config entry is missing or is not an sdSkillProperty, the cast yields null and
        // the slot is reset rather than drawn with stale data.
        sdSkillProperty skillInfo = sdConfDataMgr.Instance().m_MonsterSkillInfo[m_iCurSkillID] as sdSkillProperty;
        if (skillInfo == null)
        {
            ResetSkillIcon();
            return;
        }
        bool bLevelUp = false;
        // The skill is unlocked once the pet's Up value reaches the slot's required GetUpLevel.
        // For example, Up 3 against a requirement of 2 unlocks it, while Up 1 leaves it locked.
        int iPetUp = m_PetInfo.Up;
        int iSkillUp = 0;
        if (m_iSkillIndex == 0)
        {
            iSkillUp = m_PetInfo.SkillInfo0_GetUpLevel;
            if (iPetUp >= iSkillUp)
            {
                bLevelUp = true;
            }
        }
        else if (m_iSkillIndex == 1)
        {
            iSkillUp = m_PetInfo.SkillInfo1_GetUpLevel;
            if (iPetUp >= iSkillUp)
            {
                bLevelUp = true;
            }
        }
        else if (m_iSkillIndex == 2)
        {
            iSkillUp = m_PetInfo.SkillInfo2_GetUpLevel;
            if (iPetUp >= iSkillUp)
            {
                bLevelUp = true;
            }
        }
        else if (m_iSkillIndex == 3)
        {
            iSkillUp = m_PetInfo.SkillInfo3_GetUpLevel;
            if (iPetUp >= iSkillUp)
            {
                bLevelUp = true;
            }
        }
        else if (m_iSkillIndex == 4)
        {
            iSkillUp = m_PetInfo.SkillInfo4_GetUpLevel;
            if (iPetUp >= iSkillUp)
            {
                bLevelUp = true;
            }
        }

        if (icon)
        {
            UISprite skillIconSprite = icon.GetComponent<UISprite>();
            skillIconSprite.atlas = sdConfDataMgr.Instance().GetPetSkillAtlas(skillInfo.Atlas_idx);
            skillIconSprite.spriteName = skillInfo.icon;
            icon.SetActive(true);
        }
        if (bg)
        {
            bg.SetActive(true);
        }

        // The star count shown is the one that matches the required Up level, not the pet's
        // current one.
        int iCurStar = Singleton<sdNewPetMgr>.Instance.GetPetStarFromUp(iSkillUp);
        if (bLevelUp)
        {
            if (star)
            {
                // Both labels are written in both branches. Only their visibility differs: an
                // unlocked skill shows its level and hides the star, and a locked one does the
                // reverse.
                star.transform.FindChild("lbStar").gameObject.GetComponent<UILabel>().text = iCurStar.ToString() + EyeLocale.GetLocalText("5558");
                star.SetActive(false);
            }
            if (level)
            {
                // Level shown is current ID minus base ID plus one. Base 1000 and current 1002
                // give "Lv.3". A current ID below the base, such as 998, gives -1, which is
                // clamped to 0.
                int iShowLevel = m_iCurSkillID - m_iBaseSkillID + 1;
                if (iShowLevel < 0)
                    iShowLevel = 0;
                level.transform.FindChild("lbLevel").gameObject.GetComponent<UILabel>().text = "Lv." + iShowLevel.ToString();
                level.SetActive(true);
            }
        }
        else
        {
            if (star)
            {
                star.transform.FindChild("lbStar").gameObject.GetComponent<UILabel>().text = iCurStar.ToString() + EyeLocale.GetLocalText("5558");
                star.SetActive(true);
            }
            if (level)
            {
                int iShowLevel = m_iCurSkillID - m_iBaseSkillID + 1;
                if (iShowLevel < 0)
                    iShowLevel = 0;
                level.transform.FindChild("lbLevel").gameObject.GetComponent<UILabel>().text = "Lv." + iShowLevel.ToString();
                level.SetActive(false);
            }
        }
        // Every refresh ends with the slot tinted by its lock state and deselected. Any highlight
        // must be set again after this call.
        SetPetSkillEnable(bLevelUp);
        SetSkillSelect(false);
    }
    
    /// <summary>
    /// Clears the stored pet and IDs and hides the frame, icon, star and level. The background is
    /// left as it was.
    /// </summary>
    public void ResetSkillIcon()
    {
        m_PetInfo = null;
        m_iCurSkillID = 0;
        m_iBaseSkillID = 0;
        m_iSkillIndex = -1;
        
        if (select)
        {
            select.SetActive(false);
        }
        if (icon)
        {
            icon.SetActive(false);
        }
        if (star)
        {
            star.SetActive(false);
        }
        if (level)
        {
            level.SetActive(false);
        }
    }

    public void SetSkillSelect(bool bSlt)
    {
        bSelect = bSlt;

        if (select)
        {
            select.SetActive(bSelect);
        }
    }

    /// <summary>
    /// Unlocked slots draw at full white. Locked ones multiply the frame, icon and background
    /// sprites by an opaque 30% grey.
    /// </summary>
    public void SetPetSkillEnable(bool bEnable)
    {
        if (bEnable)
        {
            if (select)
            {
                select.GetComponent<UISprite>().color = Color.white;
            }
            if (icon)
            {
                icon.GetComponent<UISprite>().color = Color.white;
            }
            if (bg)
            {
                bg.GetComponent<UISprite>().color = Color.white;
            }
        }
        else
        {
            Color c = new Color(0.3f, 0.3f, 0.3f, 1.0f);
            if (select)
            {
                select.GetComponent<UISprite>().color = c;
            }
            if (icon)
            {
                icon.GetComponent<UISprite>().color = c;
            }
            if (bg)
            {
                bg.GetComponent<UISprite>().color = c;
            }
        }
    }
}
