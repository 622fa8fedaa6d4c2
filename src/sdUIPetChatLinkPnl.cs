/*
 * Fills a pet detail panel from one sdPetProperty and manages a 3D model of that pet.
 * ActivePetChatLinkPnl is the entry point: it stores the property, drops any old model, then
 * refreshes the left-hand stats (job icon, name, stars, breakthrough icon, power digits, labels,
 * grade) and the skill area (five icons, the selected skill's text, and its upgrade list). The
 * model is loaded separately through LoadPetModel, whose callback parents it under
 * m_propModelLeft. The model reference is static, so every instance shares it. This lets the
 * instance on the "propModelLeft" object rotate and animate a model that the panel instance
 * loaded.
 */
using System;
using UnityEngine;

public class sdUIPetChatLinkPnl : MonoBehaviour
{
    public sdPetProperty m_PetInfo;
    /// <summary>
    /// Assigned only in LoadPetModel, and read by OnClick for the voice. It stays at its old value
    /// until a model load has run on this instance.
    /// </summary>
    public uint m_nPetTemplateID;
    /// <summary>
    /// Index 0-3 picks a small skill slot, and 4 picks m_skillBig. ReflashSkillDesc also uses it to
    /// index m_PetInfo.Skill and to choose the matching base skill ID.
    /// </summary>
    public int m_iCurSelectSkillIndex;
    public GameObject m_preWnd;
    /// <summary>
    /// Static, so the panel instance that loads the model and the "propModelLeft" instance that
    /// handles click and drag see the same object.
    /// </summary>
    static GameObject m_PetModel;
    public GameObject m_propModelLeft;
    public GameObject m_picJob;
    public GameObject m_lbName;
    public GameObject m_pstar0;
    public GameObject m_pstar1;
    public GameObject m_pstar2;
    public GameObject m_pstar3;
    public GameObject m_pstar4;
    public GameObject m_picCz;
    public GameObject m_zlBg;
    public GameObject m_num5;
    public GameObject m_num4;
    public GameObject m_num3;
    public GameObject m_num2;
    public GameObject m_num1;
    public GameObject m_num0;
    public GameObject m_tpicon;
    public GameObject m_tpnum;
    public GameObject m_lbLevel2;
    public GameObject m_lbAttack2;
    public GameObject m_lbDef2;
    public GameObject m_lbHp2;
    public GameObject m_lbDesc2;
    public GameObject m_panSkill;
    public GameObject m_skill0;
    public GameObject m_skill1;
    public GameObject m_skill2;
    public GameObject m_skill3;
    public GameObject m_skillBig;
    public GameObject m_lbCurName;
    public GameObject m_lbCurDesc;
    public GameObject m_SkillPanel;
    public GameObject m_skillItem1;
    public GameObject m_skillItem2;
    public GameObject m_skillItem3;
    public GameObject m_skillItem4;
    public GameObject m_skillItem5;
    public GameObject m_skillItem6;
    public GameObject m_skillItem7;
    public GameObject m_skillItem8;
    public GameObject m_skillItem9;
    /// <summary>
    /// One sprite per grade. SetPetGrade shows only the entry at grade minus one.
    /// </summary>
    public UISprite[] m_grade;

    void Awake()
    {
    }

	void Start () 
    {
	}
	
	void Update () {	
	}

    /// <summary>
    /// Only acts on the instance attached to the object named "propModelLeft", and only while the
    /// registered panel object is active. It plays a random animation on the shared model and the
    /// pet's voice.
    /// </summary>
    void OnClick()
    {
        if (gameObject.name == "propModelLeft")
        {
            if (sdUIPetControl.m_UIPetChatLinkPnl != null && sdUIPetControl.m_UIPetChatLinkPnl.activeSelf)
            {
                sdUIPetChatLinkPnl Script = sdUIPetControl.m_UIPetChatLinkPnl.GetComponent<sdUIPetChatLinkPnl>();
                if (Script)
                {
                    sdConfDataMgr.Instance().OnModelClickRandomPlayAnm(Script.GetPetModel());
                    Singleton<sdUICharacter>.Instance.PlayPetVoice(m_nPetTemplateID, false);
                }
            }
        }
    }
    
    public GameObject GetPetModel()
    {
        return m_PetModel;
    }
	
	/// <summary>
	/// A null petProp is still stored, but the method returns before touching the UI, so the
	/// previous display stays. The model is destroyed but not reloaded here. Call LoadPetModel
	/// afterwards to show it.
	/// </summary>
	public void ActivePetChatLinkPnl(GameObject PreWnd, sdPetProperty petProp)
	{
		m_preWnd = PreWnd;
		m_PetInfo = petProp;
		if (m_PetInfo == null)
		{
			return;
		}
		
		DestroyPetModel();
		
		ReflashPetLeftUI();
		ReflashSkillUI();
	}
	
    /// <summary>
    /// Destroys any existing model first, so repeated calls keep a single model under
    /// m_propModelLeft.
    /// </summary>
    public void LoadPetModel()
    {
        if (m_PetInfo == null)
        {
            return;
        }

		m_nPetTemplateID = m_PetInfo.TemplateID;

        DestroyPetModel();

        ResLoadParams param = new ResLoadParams();
        // The position travels in param and is applied as a local position in OnPetLoadModel once
        // the asset arrives.
        param.pos = new Vector3(0, -163, -200);

        // Uses the UI variant of the pet's prefab. For example, a path ending "X.prefab" becomes
        // "X_UI.prefab". Replace changes every occurrence of ".prefab", not just the last one.
        string prefabName = m_PetInfo.Res.Replace(".prefab", "_UI.prefab");
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(prefabName, OnPetLoadModel, param);
    }

    /// <summary>
    /// Load callback. A null asset leaves m_PetModel as it is, which is null after LoadPetModel's
    /// DestroyPetModel. Otherwise it instantiates the asset, attaches it to m_propModelLeft,
    /// applies the configured scale, shows it and starts the idle animation.
    /// </summary>
    public void OnPetLoadModel(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        m_PetModel = UnityEngine.Object.Instantiate(obj) as GameObject;
        m_PetModel.name = "PetGrowModel";
        m_PetModel.transform.parent = m_propModelLeft.transform;
        m_PetModel.transform.localPosition = param.pos;
        sdConfDataMgr.Instance().SetModelScale(m_PetModel);
        m_PetModel.SetActive(true);
        
        sdConfDataMgr.Instance().OnModelPlayIdleAnm(m_PetModel);
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame. Clearing the reference right away
    /// makes GetPetModel, OnDrag and SetPetModelVisible treat the model as gone immediately.
    /// </summary>
    public void DestroyPetModel()
    {
        if (m_PetModel)
        {
            GameObject.Destroy(m_PetModel);
        }

        m_PetModel = null;
    }
    
    public void SetPetModelVisible(bool bShow)
    {
        if (m_PetModel)
        {
            m_PetModel.SetActive(bShow);
        }
    }

    /// <summary>
    /// A horizontal drag turns the shared model about its Y axis by half the pixel delta, reversed
    /// in sign. For example, delta.x = 20 rotates it by -10 degrees.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (gameObject.name == "propModelLeft")
        {
            if (m_PetModel == null)
            {
                return;
            }

            m_PetModel.transform.Rotate(0f, -delta.x / 2, 0f);
        }
    }
    
	/// <summary>
	/// iStar is the number of lit stars (1-5), and unlit stars use "x2". iUp selects how many lit
	/// stars use "x4" instead of "x1". The iUp values are specific to each star count: 2 for two
	/// stars, 4-5 for three, 7-9 for four, 11-15 for five. For example, iStar 4 with iUp 8 gives
	/// x4, x4, x1, x1, x2. An unlisted iUp leaves all lit stars "x1", and an iStar outside 1-5
	/// shows all five as "x2".
	/// </summary>
	public void SetPetStar(int iStar, int iUp)
	{
		// All five star objects must be assigned, or nothing is changed.
		if(m_pstar0 == null || m_pstar1 == null || m_pstar2 == null || m_pstar3 == null || m_pstar4 == null)
		{
			return;
		}
		
		if(iStar == 1)
		{
			m_pstar0.GetComponent<UISprite>().spriteName = "x1";
			m_pstar1.GetComponent<UISprite>().spriteName = "x2";
			m_pstar2.GetComponent<UISprite>().spriteName = "x2";
			m_pstar3.GetComponent<UISprite>().spriteName = "x2";
			m_pstar4.GetComponent<UISprite>().spriteName = "x2";
		}
		else if(iStar == 2)
		{
			if(iUp == 2)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x1";
			}
			else
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x1";
				m_pstar1.GetComponent<UISprite>().spriteName = "x1";
			}

			m_pstar2.GetComponent<UISprite>().spriteName = "x2";
			m_pstar3.GetComponent<UISprite>().spriteName = "x2";
			m_pstar4.GetComponent<UISprite>().spriteName = "x2";
		}
		else if(iStar == 3)
		{
			if(iUp == 4)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x1";
				m_pstar2.GetComponent<UISprite>().spriteName = "x1";
			}
			else if(iUp == 5)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x4";
				m_pstar2.GetComponent<UISprite>().spriteName = "x1";
			}
			else
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x1";
				m_pstar1.GetComponent<UISprite>().spriteName = "x1";
				m_pstar2.GetComponent<UISprite>().spriteName = "x1";
			}

			m_pstar3.GetComponent<UISprite>().spriteName = "x2";
			m_pstar4.GetComponent<UISprite>().spriteName = "x2";
		}
		else if(iStar == 4)
		{
			if(iUp == 7)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x1";
				m_pstar2.GetComponent<UISprite>().spriteName = "x1";
				m_pstar3.GetComponent<UISprite>().spriteName = "x1";
			}
			else if(iUp == 8)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x4";
				m_pstar2.GetComponent<UISprite>().spriteName = "x1";
				m_pstar3.GetComponent<UISprite>().spriteName = "x1";
			}
			else if(iUp == 9)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x4";
				m_pstar2.GetComponent<UISprite>().spriteName = "x4";
				m_pstar3.GetComponent<UISprite>().spriteName = "x1";
			}
			else
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x1";
				m_pstar1.GetComponent<UISprite>().spriteName = "x1";
				m_pstar2.GetComponent<UISprite>().spriteName = "x1";
				m_pstar3.GetComponent<UISprite>().spriteName = "x1";
			}

			m_pstar4.GetComponent<UISprite>().spriteName = "x2";
		}
		else if(iStar == 5)
		{
			if(iUp == 11)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x1";
				m_pstar2.GetComponent<UISprite>().spriteName = "x1";
				m_pstar3.GetComponent<UISprite>().spriteName = "x1";
				m_pstar4.GetComponent<UISprite>().spriteName = "x1";
			}
			else if(iUp == 12)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x4";
				m_pstar2.GetComponent<UISprite>().spriteName = "x1";
				m_pstar3.GetComponent<UISprite>().spriteName = "x1";
				m_pstar4.GetComponent<UISprite>().spriteName = "x1";
			}
			else if(iUp == 13)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x4";
				m_pstar2.GetComponent<UISprite>().spriteName = "x4";
				m_pstar3.GetComponent<UISprite>().spriteName = "x1";
				m_pstar4.GetComponent<UISprite>().spriteName = "x1";
			}
			else if(iUp == 14)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x4";
				m_pstar2.GetComponent<UISprite>().spriteName = "x4";
				m_pstar3.GetComponent<UISprite>().spriteName = "x4";
				m_pstar4.GetComponent<UISprite>().spriteName = "x1";
			}
			else if(iUp == 15)
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x4";
				m_pstar1.GetComponent<UISprite>().spriteName = "x4";
				m_pstar2.GetComponent<UISprite>().spriteName = "x4";
				m_pstar3.GetComponent<UISprite>().spriteName = "x4";
				m_pstar4.GetComponent<UISprite>().spriteName = "x4";
			}
			else
			{
				m_pstar0.GetComponent<UISprite>().spriteName = "x1";
				m_pstar1.GetComponent<UISprite>().spriteName = "x1";
				m_pstar2.GetComponent<UISprite>().spriteName = "x1";
				m_pstar3.GetComponent<UISprite>().spriteName = "x1";
				m_pstar4.GetComponent<UISprite>().spriteName = "x1";
			}
		}
		else
		{
			m_pstar0.GetComponent<UISprite>().spriteName = "x2";
			m_pstar1.GetComponent<UISprite>().spriteName = "x2";
			m_pstar2.GetComponent<UISprite>().spriteName = "x2";
			m_pstar3.GetComponent<UISprite>().spriteName = "x2";
			m_pstar4.GetComponent<UISprite>().spriteName = "x2";
		}
	}
	
	/// <summary>
	/// Shows only m_grade[nGrade-1] and hides the rest. For example, grade 3 shows index 2. Grade
	/// 0, or any grade beyond the array, hides every entry.
	/// </summary>
	void SetPetGrade(int nGrade)
	{
		int nIndex = nGrade - 1;
		
		for(int i=0; i<m_grade.Length; i++)
		{
			if(i == nIndex)
			{
				m_grade[i].gameObject.SetActive(true);	
			}
			else
			{
				m_grade[i].gameObject.SetActive(false);	
			}
		}
	}
	
	/// <summary>
	/// Left-side refresh. Only the referenced objects that are assigned get updated, so a panel may
	/// omit some of them.
	/// </summary>
	public void ReflashPetLeftUI()
	{
		if(m_PetInfo == null)
		{
			return;
		}
	
		if(m_picJob)
		{
			// Job icons exist only for BaseJob 1-4. Any other value hides the icon.
			if(m_PetInfo.BaseJob == 1)
			{
				m_picJob.GetComponent<UISprite>().spriteName = "zzs";
				m_picJob.SetActive(true);	
			}
			else if(m_PetInfo.BaseJob == 2)
			{
				m_picJob.GetComponent<UISprite>().spriteName = "zfs";
				m_picJob.SetActive(true);	
			}
			else if(m_PetInfo.BaseJob == 3)
			{
				m_picJob.GetComponent<UISprite>().spriteName = "zyx";
				m_picJob.SetActive(true);	
			}
			else if(m_PetInfo.BaseJob == 4)
			{
				m_picJob.GetComponent<UISprite>().spriteName = "zms";
				m_picJob.SetActive(true);	
			}
			else
			{
				m_picJob.SetActive(false);	
			}
		}

        if (m_picCz)
        {
            m_picCz.SetActive(false);
        }
        
		// Name, stars, breakthrough icon and power digits are delegated here. OnPetUpChange does
		// not check m_PetInfo itself, and the early return above covers that.
		OnPetUpChange();
		
		if(m_lbLevel2)
		{
			m_lbLevel2.GetComponent<UILabel>().text = "Lv."+m_PetInfo.Level;
            // The label text is set first, then the roll animation is initialised toward the same
            // value with the same prefix.
            m_lbLevel2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.Level, "Lv.");
		}
		
		if(m_lbAttack2)
		{
			m_lbAttack2.GetComponent<UILabel>().text = m_PetInfo.AtkDmgMax.ToString();
            m_lbAttack2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.AtkDmgMax, string.Empty);
        }
		
		if(m_lbDef2)
		{
			m_lbDef2.GetComponent<UILabel>().text = m_PetInfo.Def.ToString();
            m_lbDef2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.Def, string.Empty);
        }
		
		if(m_lbHp2)
		{
			m_lbHp2.GetComponent<UILabel>().text = m_PetInfo.MaxHP.ToString();
            m_lbHp2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.MaxHP, string.Empty);
		}
		
		if(m_lbDesc2)
		{
			m_lbDesc2.GetComponent<UILabel>().text = m_PetInfo.Desc;
		}
		
		int nGrade = 0;
		if(m_PetInfo != null)
		{
			// The grade comes from the template looked up by TemplateID, not from the property
			// being shown.
			sdPetProperty template = sdConfDataMgr.Instance().GetPetTemplate(m_PetInfo.TemplateID);
			nGrade = template.Grade;
		}
		
		SetPetGrade(nGrade);
	}

	public void ReflashSkillUI()
	{
		ReflashSkillIcon();
		ReflashSkillDesc(true);
	}

	/// <summary>
	/// Refreshes each assigned slot with its index (the big slot uses 4) and marks the slot
	/// matching m_iCurSelectSkillIndex as selected. Slots are never deselected here.
	/// </summary>
	public void ReflashSkillIcon()
	{
		if(m_PetInfo == null)
		{
			return;
		}
		
		if(m_skill0)
		{
			m_skill0.GetComponent<sdUIPetChatLinkSkillIcon>().ReflashPetSkillIconUI(m_PetInfo, 0);
			if(m_iCurSelectSkillIndex == 0)
			{
				m_skill0.GetComponent<sdUIPetChatLinkSkillIcon>().SetSkillSelect(true);
			}
		}
		
		if(m_skill1)
		{
			m_skill1.GetComponent<sdUIPetChatLinkSkillIcon>().ReflashPetSkillIconUI(m_PetInfo, 1);
			if(m_iCurSelectSkillIndex == 1)
			{
				m_skill1.GetComponent<sdUIPetChatLinkSkillIcon>().SetSkillSelect(true);
			}
		}
		
		if(m_skill2)
		{
			m_skill2.GetComponent<sdUIPetChatLinkSkillIcon>().ReflashPetSkillIconUI(m_PetInfo, 2);
			if(m_iCurSelectSkillIndex == 2)
			{
				m_skill2.GetComponent<sdUIPetChatLinkSkillIcon>().SetSkillSelect(true);
			}
		}
		
		if(m_skill3)
		{
			m_skill3.GetComponent<sdUIPetChatLinkSkillIcon>().ReflashPetSkillIconUI(m_PetInfo, 3);
			if(m_iCurSelectSkillIndex == 3)
			{
				m_skill3.GetComponent<sdUIPetChatLinkSkillIcon>().SetSkillSelect(true);
			}
		}
		
		if(m_skillBig)
		{
			m_skillBig.GetComponent<sdUIPetChatLinkSkillIcon>().ReflashPetSkillIconUI(m_PetInfo, 4);
			if(m_iCurSelectSkillIndex == 4)
			{
				m_skillBig.GetComponent<sdUIPetChatLinkSkillIcon>().SetSkillSelect(true);
			}
		}
	}

	/// <summary>
	/// Shows the selected skill's name and description from its base skill entry. When asked, it
	/// also rebuilds the upgrade list with the derived skill level.
	/// </summary>
	public void ReflashSkillDesc(bool bNeedSetSkillDesc)
	{
		if(m_PetInfo == null)
		{
			return;
		}
		
		// m_iCurSelectSkillIndex must be a valid index into Skill. An index outside 0-4 also
		// leaves nBaseSkillID at 0.
		int skillId = m_PetInfo.Skill[m_iCurSelectSkillIndex];
		int nBaseSkillID = 0;
		if(m_iCurSelectSkillIndex == 0)
		{
			nBaseSkillID = m_PetInfo.SkillInfo0_SkillID;
		}
		else if(m_iCurSelectSkillIndex == 1)
		{
			nBaseSkillID = m_PetInfo.SkillInfo1_SkillID;
		}
		else if(m_iCurSelectSkillIndex == 2)
		{
			nBaseSkillID = m_PetInfo.SkillInfo2_SkillID;
		}
		else if(m_iCurSelectSkillIndex == 3)
		{
			nBaseSkillID = m_PetInfo.SkillInfo3_SkillID;
		}
		else if(m_iCurSelectSkillIndex == 4)
		{
			nBaseSkillID = m_PetInfo.SkillInfo4_SkillID;
		}

		// Skill IDs within one skill appear consecutive from the base. For example, base 5000 and
		// current 5002 give level 3.
		int nSkillLevel = skillId - nBaseSkillID + 1;

		// Name and description come from the base skill entry. A missing or non-skill entry stops
		// the refresh before any label changes.
		sdSkillProperty oSkillInfo = sdConfDataMgr.Instance().m_MonsterSkillInfo[nBaseSkillID] as sdSkillProperty;
		if(oSkillInfo == null)
		{
			return;
		}

		if(m_lbCurName)
		{
			m_lbCurName.GetComponent<UILabel>().text = oSkillInfo.strName;
		}
		
		if(m_lbCurDesc)
		{
			m_lbCurDesc.GetComponent<UILabel>().text = oSkillInfo.Description;
		}
		
		if(bNeedSetSkillDesc)
		{
			if(m_SkillPanel)
			{
				m_SkillPanel.GetComponent<UIScrollView>().ResetPosition();	
			}
			
			SetPetSkillDesc(nSkillLevel,  nBaseSkillID, true);
		}
	}
	
	/// <summary>
	/// Negative values are clamped to 0. Digits fill from m_num5 downward with the most significant
	/// first, and unused slots are hidden. For example, 4725 sets m_num5..m_num2 to 4, 7, 2, 5 and
	/// hides m_num1 and m_num0. Values of 1,000,000 or more show 999999.
	/// </summary>
	public void SetPetPowerValue(int iValue)
	{
		if(iValue < 0)
		{
			iValue = 0;	
		}
		
		if(iValue < 10)
		{
			SetPicNum(m_num5, iValue);
			SetPicUnVisible(m_num4);
			SetPicUnVisible(m_num3);
			SetPicUnVisible(m_num2);
			SetPicUnVisible(m_num1);
			SetPicUnVisible(m_num0);
		}
		else if(iValue >= 10 && iValue < 100)
		{
			int iNum0 = iValue / 10;
			int iNum1 = iValue % 10;
			SetPicNum(m_num5, iNum0);
			SetPicNum(m_num4, iNum1);
			SetPicUnVisible(m_num3);
			SetPicUnVisible(m_num2);
			SetPicUnVisible(m_num1);
			SetPicUnVisible(m_num0);
		}
		else if(iValue >= 100 && iValue < 1000)
		{
			int iNum0 = iValue / 100;
			int iLeftValue = iValue % 100;
			int iNum1 = iLeftValue / 10;
			int iNum2 = iLeftValue % 10;
			SetPicNum(m_num5, iNum0);
			SetPicNum(m_num4, iNum1);
			SetPicNum(m_num3, iNum2);
			SetPicUnVisible(m_num2);
			SetPicUnVisible(m_num1);
			SetPicUnVisible(m_num0);
		}
		else if(iValue >= 1000 && iValue < 10000)
		{
			int iNum0 = iValue / 1000;
			int iLeftValue = iValue % 1000;
			int iNum1 = iLeftValue / 100;
			iLeftValue = iLeftValue % 100;
			int iNum2 = iLeftValue / 10;
			int iNum3 = iLeftValue % 10;
			SetPicNum(m_num5, iNum0);
			SetPicNum(m_num4, iNum1);
			SetPicNum(m_num3, iNum2);
			SetPicNum(m_num2, iNum3);
			SetPicUnVisible(m_num1);
			SetPicUnVisible(m_num0);
		}
		else if(iValue >= 10000 && iValue < 100000)
		{
			int iNum0 = iValue / 10000;
			int iLeftValue = iValue % 10000;
			int iNum1 = iLeftValue / 1000;
			iLeftValue = iLeftValue % 1000;
			int iNum2 = iLeftValue / 100;
			iLeftValue = iLeftValue % 100;
			int iNum3 = iLeftValue / 10;
			int iNum4 = iLeftValue % 10;
			SetPicNum(m_num5, iNum0);
			SetPicNum(m_num4, iNum1);
			SetPicNum(m_num3, iNum2);
			SetPicNum(m_num2, iNum3);
			SetPicNum(m_num1, iNum4);
			SetPicUnVisible(m_num0);
		}
		else if(iValue >= 100000 && iValue < 1000000)
		{
			int iNum0 = iValue / 100000;
			int iLeftValue = iValue % 100000;
			int iNum1 = iLeftValue / 10000;
			iLeftValue = iLeftValue % 10000;
			int iNum2 = iLeftValue / 1000;
			iLeftValue = iLeftValue % 1000;
			int iNum3 = iLeftValue / 100;
			iLeftValue = iLeftValue % 100;
			int iNum4 = iLeftValue / 10;
			int iNum5 = iLeftValue % 10;
			SetPicNum(m_num5, iNum0);
			SetPicNum(m_num4, iNum1);
			SetPicNum(m_num3, iNum2);
			SetPicNum(m_num2, iNum3);
			SetPicNum(m_num1, iNum4);
			SetPicNum(m_num0, iNum5);
		}
		else
		{
			SetPicNum(m_num5, 9);
			SetPicNum(m_num4, 9);
			SetPicNum(m_num3, 9);
			SetPicNum(m_num2, 9);
			SetPicNum(m_num1, 9);
			SetPicNum(m_num0, 9);
		}
	}
	
	/// <summary>
	/// Uses sprite "zl" plus the digit. Values outside 0-9 leave the object unchanged, including
	/// its visibility.
	/// </summary>
	public void SetPicNum(GameObject obj, int iNum)
	{
		if(obj != null)
		{
			if(iNum >= 0 && iNum <= 9)
			{
				string strName = string.Format("zl{0}", iNum);
				obj.GetComponent<UISprite>().spriteName = strName;	
				obj.SetActive(true);
			}
		}
	}
	
	public void SetPicUnVisible(GameObject obj)
	{
		if(obj != null)
		{
			obj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Icon tiers: 0 gives "a1", 1-3 "a2", 4-6 "a3", 7-9 "a4", above 9 "a5". For example, 5 shows
	/// "a3" with number sprite "t5". A negative value keeps the previous icon sprite but still
	/// activates it and shows "t" plus the negative number.
	/// </summary>
	public void SetPetTupoNumber(int iTupo)
	{
		if(m_tpicon)
		{
			if(iTupo == 0)
			{
				m_tpicon.GetComponent<UISprite>().spriteName = "a1";
			}
			else if(iTupo > 0 && iTupo <= 3)
			{
				m_tpicon.GetComponent<UISprite>().spriteName = "a2";
			}
			else if(iTupo > 3 && iTupo <= 6)
			{
				m_tpicon.GetComponent<UISprite>().spriteName = "a3";
			}
			else if(iTupo > 6 && iTupo <= 9)
			{
				m_tpicon.GetComponent<UISprite>().spriteName = "a4";
			}
			else if(iTupo > 9)
			{
				m_tpicon.GetComponent<UISprite>().spriteName = "a5";
			}
			
			m_tpicon.SetActive(true);
		}
		
		if(m_tpnum)
		{
			if(iTupo == 0)
			{
				m_tpnum.SetActive(false);	
			}
			else
			{
				string strName = string.Format("t{0}", iTupo);
				m_tpnum.GetComponent<UISprite>().spriteName = strName;
				m_tpnum.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Requires m_PetInfo to be set. Ability drives both the name colour and the star count, and Up
	/// adds the " +N" suffix and the highlighted stars.
	/// </summary>
	public void OnPetUpChange()
	{
		if(m_lbName)
		{
			sdNewPetMgr.SetLabelColorByAbility(m_PetInfo.Ability, m_lbName);
			// A positive result is appended to the name, for example "Name +3". Zero or a negative
			// result shows the bare name.
			int iAddNum = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp(m_PetInfo.Up);
			if(iAddNum > 0)
			{
				m_lbName.GetComponent<UILabel>().text = m_PetInfo.Name + " +" + iAddNum;	
			}
			else
			{
				m_lbName.GetComponent<UILabel>().text = m_PetInfo.Name;
			}
		}
		
		SetPetStar(m_PetInfo.Ability, m_PetInfo.Up);
		SetPetTupoNumber(m_PetInfo.Tupo);
		
		if(m_zlBg)
		{
			m_zlBg.SetActive(true);
			int iAllPower = m_PetInfo.TotalAttack;
			// The power readout shows TotalAttack, broken into digit sprites.
			SetPetPowerValue(iAllPower);
		}
	}
	
	/// <summary>
	/// Walks the NextSkillID chain from the base skill. Each step is one upgrade level, starting at
	/// 2, shown in the matching item from GetPetSkillDescItem. int.Parse throws if the stored value
	/// is not a number. The walk ends when a NextSkillID of 0 or less is read.
	/// </summary>
	public void SetPetSkillDesc(int iLevel, int iBaseSkillID, bool bNeedResetScrollPos=true)
	{
		if(m_PetInfo == null)
		{
			return;	
		}
		
		int nNextSkillId = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iBaseSkillID, "NextSkillID"));
		
		int iUpLevel = 2;
		GameObject oSkillItem = null, oLastSkillItem = null;
		while(nNextSkillId > 0)
		{
			// Levels above 10 get no item. They are skipped, but the chain is still followed to
			// its end.
			oSkillItem = GetPetSkillDescItem(iUpLevel);
			
			if(oSkillItem != null)
			{
				sdSkillProperty oNextSkillInfo = sdConfDataMgr.Instance().m_MonsterSkillInfo[nNextSkillId] as sdSkillProperty;
				if(oNextSkillInfo != null)
				{
                    oSkillItem.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().text = oNextSkillInfo.Description;
                    oSkillItem.transform.localScale = Vector3.one;
				}

				// Levels the pet has reached are drawn green, and later ones grey. For example,
				// iLevel 3 colours levels 2 and 3 green and level 4 onward grey.
				if(iLevel >= iUpLevel)
				{
					oSkillItem.transform.FindChild("txtLevel").gameObject.GetComponent<UILabel>().color = new Color(84f/255f, 222f/255f, 24f/255f);
					oSkillItem.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().color = new Color(84f/255f, 222f/255f, 24f/255f);
				}
				else
				{
					oSkillItem.transform.FindChild("txtLevel").gameObject.GetComponent<UILabel>().color = new Color(159f/255f, 159f/255f, 159f/255f);
					oSkillItem.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().color = new Color(112f/255f, 112f/255f, 112f/255f);
				}
				
				// Each item after the first is placed below the previous one by that item's
				// content label height plus 10. With a previous y of -40 and a height of 60, the
				// item goes to y -110. This depends on items being processed in ascending level
				// order.
				if(iUpLevel > 2)
				{
					oLastSkillItem = GetPetSkillDescItem(iUpLevel-1);
					if(oLastSkillItem != null)
					{
						int iLastItemHeight = oLastSkillItem.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().height;
						oSkillItem.transform.localPosition = new Vector3(oSkillItem.transform.localPosition.x,
						                                                 oLastSkillItem.transform.localPosition.y - iLastItemHeight - 10, 
						                                                 oSkillItem.transform.localPosition.z);
					}
				}
				
				// Items beyond the end of the chain are not hidden here, so they keep whatever
				// state they already had.
				oSkillItem.SetActive(true);
			}
			
			nNextSkillId = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(nNextSkillId, "NextSkillID"));
			iUpLevel++;
		}
		
		// The scroll view is reset after the items are positioned, so it measures the final
		// layout.
		if(bNeedResetScrollPos)
		{
			if(m_SkillPanel)
			{
				UIScrollView oScrollView = m_SkillPanel.GetComponent<UIScrollView>();
				if(oScrollView)
				{
					oScrollView.ResetPosition();	
				}
			}
		}
	}
	
	/// <summary>
	/// Maps upgrade levels 2-10 to m_skillItem1-m_skillItem9 (level minus one). Any other level
	/// returns null.
	/// </summary>
	public GameObject GetPetSkillDescItem(int iLevel)
	{
		if(iLevel == 2)
		{
			return m_skillItem1;	
		}
		else if(iLevel == 3)
		{
			return m_skillItem2;	
		}
		else if(iLevel == 4)
		{
			return m_skillItem3;	
		}
		else if(iLevel == 5)
		{
			return m_skillItem4;	
		}
		else if(iLevel == 6)
		{
			return m_skillItem5;	
		}
		else if(iLevel == 7)
		{
			return m_skillItem6;	
		}
		else if(iLevel == 8)
		{
			return m_skillItem7;	
		}
		else if(iLevel == 9)
		{
			return m_skillItem8;	
		}
		else if(iLevel == 10)
		{
			return m_skillItem9;	
		}
		
		return null;
	}
}
