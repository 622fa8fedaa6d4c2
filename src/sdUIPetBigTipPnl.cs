/*
 * Shows an NGUI detail panel for one pet template at a chosen up value, level and tupo value.
 * ActivePetBigTipPnl stores those inputs, reads the level cap and refreshes the panel.
 * FindPetInfoData fetches the matching sdPetProperty into m_PetInfo, which every refresh method
 * reads, so it must run before them. The refresh methods fill the name, job icon, stars, power
 * digits, stats, grade, element, skill icons and skill text. The 3D model lives in a static field
 * shared by every instance of this component: LoadPetModel creates it under m_propModelLeft, and
 * the instance on the object named "propModelLeft" rotates it on drag and plays an animation and
 * voice on click.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdUIPetBigTipPnl : MonoBehaviour
{
    /// <summary>
    /// Template ID of the shown pet; 0 means none, and FindPetInfoData and LoadPetModel then do no
    /// lookup.
    /// </summary>
    public uint m_iPetID = 0;
    public int m_iUp = 0;
    public int m_iLevel = 1;
    /// <summary>
    /// Upper bound for the level buttons, read from sdNewPetMgr.Get_max_level only in
    /// ActivePetBigTipPnl.
    /// </summary>
    private int m_iLevel_max;
    public int m_iTupo = 0;
    public sdPetProperty m_PetInfo;
    public int m_iCurSelectSkillIndex = 0;
    public GameObject m_preWnd;         //记录进入该界面的上级ui 便于返回

    /// <summary>
    /// Static, so the component on "propModelLeft" reaches the same model the panel instance
    /// loaded, without a reference between them.
    /// </summary>
    private static GameObject m_PetModel;
    public GameObject m_propModelLeft;
    public GameObject m_picJob;
    public GameObject m_lbName;
    /// <summary>
    /// SetPetStar recolours all five star objects; SetPetMaxStar instead positions m_pstar0 and
    /// toggles its first four children.
    /// </summary>
    public GameObject m_pstar0;
    public GameObject m_pstar1;
    public GameObject m_pstar2;
    public GameObject m_pstar3;
    public GameObject m_pstar4;
    public GameObject m_picCz;
    public GameObject m_zlBg;
    /// <summary>
    /// Power digits are written from m_num5 (leading digit) toward m_num0; slots past the last
    /// digit are hidden.
    /// </summary>
    public GameObject m_num5;
    public GameObject m_num4;
    public GameObject m_num3;
    public GameObject m_num2;
    public GameObject m_num1;
    public GameObject m_num0;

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
    /// <summary>
    /// These five lists run in parallel, indexed by the order slot passed to SetSkillDescription;
    /// refresh_skill_desc uses slots 0 and 1.
    /// </summary>
    public List<GameObject> m_lbCurName;
    public List<GameObject> m_lbCurDesc;
    public List<GameObject> m_lbCurContent;
    public List<GameObject> m_lbNextContent;
    public List<GameObject> m_Arrow;

    public GameObject m_SkillPanel;
    /// <summary>
    /// Items 1 to 9 hold the skill texts for learn levels 2 to 10, as mapped by
    /// GetPetSkillDescItem.
    /// </summary>
    public GameObject m_skillItem1;
    public GameObject m_skillItem2;
    public GameObject m_skillItem3;
    public GameObject m_skillItem4;
    public GameObject m_skillItem5;
    public GameObject m_skillItem6;
    public GameObject m_skillItem7;
    public GameObject m_skillItem8;
    public GameObject m_skillItem9;

    public UISprite m_element; //元素属性进度条
    /// <summary>
    /// One sprite per grade; SetPetGrade shows only the one at index grade - 1.
    /// </summary>
    public UISprite[] m_grade;
    public UILabel m_lb_pet_desc; //宠物简介
    /// <summary>
    /// Set by refresh_skill_icon to the skill ID of the slot matching m_iCurSelectSkillIndex.
    /// </summary>
    private int m_iSelectSkillID = 0;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// NGUI sends OnClick to this component; only the copy on "propModelLeft" acts, finding the
    /// panel under the NGUI root to get the model and pet ID for a random animation and the pet's
    /// voice.
    /// </summary>
    void OnClick()
    {
        if (this.gameObject.name == "propModelLeft")
        {
            GameObject uiRoot = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
            if (uiRoot)
            {
                sdUIPetBigTipPnl scPnl = uiRoot.GetComponentInChildren<sdUIPetBigTipPnl>();
                if (scPnl)
                {
                    sdConfDataMgr.Instance().OnModelClickRandomPlayAnm(scPnl.GetPetModel());

                    Singleton<sdUICharacter>.Instance.PlayPetVoice(scPnl.m_iPetID, false);
                }
            }
        }
    }
    /// <summary>
    /// Increments first and clamps afterwards; past the cap the level is put back and nothing
    /// refreshes, e.g. cap 60: 60 becomes 61, is reset to 60, and the method returns.
    /// </summary>
    public void OnClick_level_up()
    {
        m_iLevel++;
        if (m_iLevel > m_iLevel_max)
        {
            m_iLevel = m_iLevel_max;
            return;
        }

        FindPetInfoData();
        refresh_pet_properties();
    }
    /// <summary>
    /// Same pattern at the floor: 1 becomes 0, is reset to 1, and the method returns with no
    /// refresh.
    /// </summary>
    public void OnClick_level_down()
    {
        m_iLevel--;
        if (m_iLevel < 1)
        {
            m_iLevel = 1;
            return;
        }

        FindPetInfoData();
        refresh_pet_properties();
    }

    public GameObject GetPetModel()
    {
        return m_PetModel;
    }

    /// <summary>
    /// Entry point that fills the panel. The level is forced to at least 1 and the cap is read
    /// before any refresh. The old model is destroyed but no new one is loaded here, so
    /// LoadPetModel has to be called separately to show one.
    /// </summary>
    public void ActivePetBigTipPnl(GameObject PreWnd, uint _template_id, int iUp, int iLevel, int iTupo, bool bGoGetBtn)
    {
        // Existing note says this lets the whole UI change its light direction; the flag is set on
        // sdGameLevel.instance each time the panel opens.
        sdGameLevel.instance.isChangeUIShaderDir = true;//允许UI整体改变光源朝向
        m_preWnd = PreWnd;
        m_iPetID = _template_id;
        m_iUp = iUp;
        m_iLevel = iLevel;
        if (m_iLevel < 1)
        {
            m_iLevel = 1;
        }

        m_iLevel_max = Singleton<sdNewPetMgr>.Instance.Get_max_level(m_iPetID);

        m_iTupo = iTupo;

        DestroyPetModel();
        FindPetInfoData();
        refresh_pet_properties();
        refresh_skill_ui();

        // Introduction text comes from collecting_data_mgr for the pet type and this template ID,
        // not from m_PetInfo.
        m_lb_pet_desc.text = collecting_data_mgr.Get_getinfo(col_data.eType.pet, (int)_template_id);
    }

    /// <summary>
    /// Cleared first so that an ID of 0 leaves m_PetInfo null, which makes refresh_pet_properties
    /// return early.
    /// </summary>
    private void FindPetInfoData()
    {
        m_PetInfo = null;

        if (m_iPetID > 0)
        {
            m_PetInfo = Singleton<sdNewPetMgr>.Instance.GetPetInfoByTemplateID(m_iPetID, m_iUp, m_iLevel, m_iTupo);
        }
    }

    /// <summary>
    /// Uses the UI variant of the template's prefab: the path's ".prefab" becomes "_UI.prefab", so
    /// "Pet.prefab" loads "Pet_UI.prefab". The position travels in ResLoadParams and is applied in
    /// OnPetLoadModel.
    /// </summary>
    public void LoadPetModel()
    {
        if (m_iPetID > 0)
        {
            sdPetProperty pPro = sdConfDataMgr.Instance().GetPetTemplate(m_iPetID);
            if (pPro != null)
            {
                string modelPath = pPro.Res;
                DestroyPetModel();
                ResLoadParams sParam = new ResLoadParams();
                sParam.pos = new Vector3(0, -163, -600);
                modelPath = modelPath.Replace(".prefab", "_UI.prefab");
                Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(modelPath, OnPetLoadModel, sParam);
            }
        }
    }

    /// <summary>
    /// Callback for LoadResourceImmediately; a null object leaves no model, and drag and click then
    /// do nothing to one.
    /// </summary>
    public void OnPetLoadModel(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        m_PetModel = Instantiate(obj) as GameObject;
        m_PetModel.name = "PetBigTipModel";
        // Parenting comes before localPosition so that (0, -163, -600) is measured from
        // m_propModelLeft.
        m_PetModel.transform.parent = m_propModelLeft.transform;
        m_PetModel.transform.localPosition = param.pos;
        sdConfDataMgr.Instance().SetModelScale(m_PetModel);

        m_PetModel.SetActive(true);
        sdConfDataMgr.Instance().OnModelPlayIdleAnm(m_PetModel);
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so the field is nulled at once to make
    /// later checks see no model.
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
    /// Turns the model about Y by half the horizontal drag, opposite to it: a drag of 40 to the
    /// right gives -20 degrees.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (this.gameObject.name == "propModelLeft")
        {
            if (m_PetModel == null)
            {
                return;
            }

            m_PetModel.transform.Rotate(0, -(delta.x) / 2, 0);
        }
    }
    /// <summary>
    /// Probes the pet-up table at base_id * 100 + key, trying keys 10, 6, 3, 1 and 0 (each miss
    /// subtracts i). The first hit is mapped to a star count: 10 to 5, 6 to 4, 3 to 3, 1 to 2, 0 to
    /// 1. Needs m_PetInfo set and at least four children under m_pstar0.
    /// </summary>
    public void SetPetMaxStar()
    {
        sdHashtable pHash = null;
        int base_id = (int)m_PetInfo.TemplateID;
        int key_test = 10;
        int iAllStar = 0;
        int iLightStar = 0;

        float star_width = m_pstar0.GetComponent<UISprite>().width * 1f;

        for ( int i = 4;  i >=0 ; --  i )
        {
            pHash = sdConfDataMgr.Instance().GetPetUp(base_id * 100 + key_test);

            if ( pHash == null )
            {
                // With every probe missing, key_test ends at 0: no position is set, iAllStar is
                // -1, and all four children are hidden.
                key_test -=  i;
            }
            else
            {
                if ( key_test == 10 )
                {
                    key_test = 5;
                }
                else if ( key_test == 6 )
                {
                    key_test = 4;
                }
                else if ( key_test == 3 )
                {
                    key_test = 3;
                }
                else if ( key_test ==1 )
                {
                    key_test = 2;
                }
                else if ( key_test == 0)
                {
                    key_test = 1;
                }
                break;
            }
        }

        // Shifts m_pstar0 right by half a star width for each star below five: a count of 3 gives
        // x = 90 + star_width.
        if ( 5 == key_test )
        {
            m_pstar0.GetComponent<UISprite>().transform.localPosition = new Vector3((90f), -40.0f, 0);
        }
        else if ( 4 == key_test )
        {
            m_pstar0.GetComponent<UISprite>().transform.localPosition = new Vector3((90f)+( star_width  * 0.5f), -40.0f, 0); 
        }
        else if ( 3 == key_test )
        {
            m_pstar0.GetComponent<UISprite>().transform.localPosition = new Vector3((90f) + ( star_width  * 1), -40.0f, 0); 
        }
        else if ( 2 == key_test )
        {
            m_pstar0.GetComponent<UISprite>().transform.localPosition = new Vector3((90f)+ ( star_width  * 1.5f ), -40.0f, 0); 
        }
        else if ( 1 == key_test )
        {
            m_pstar0.GetComponent<UISprite>().transform.localPosition = new Vector3((90f)+( star_width  * 2), -40.0f, 0); 
        }

        // The two loops leave children 0 to key_test - 2 active, e.g. a count of 3 shows children
        // 0 and 1 and hides 2 and 3, so m_pstar0 plus its active children make key_test icons.
        iAllStar = key_test - 1;
        iLightStar = iAllStar - 1;

        m_pstar0.SetActive(true);

        for ( int i = 0; i < iAllStar; ++ i )
        {
            m_pstar0.transform.GetChild(i).gameObject.SetActive(true);
        }

        for ( int i = 3; i > iLightStar && i >= 0; -- i )
        {
            m_pstar0.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing if any of the five stars is missing. Otherwise it resets all to "x2" and then
    /// sets the first iStar to "x1", e.g. 3 gives stars 0 to 2 "x1" and 3 to 4 "x2". Values of 5 or
    /// more fill all five; 0 or less fills none.
    /// </summary>
    public void SetPetStar(int iStar)
    {
        if (m_pstar0 == null || m_pstar1 == null ||m_pstar2 == null || m_pstar3 == null || m_pstar4 == null)
        {
            return;
        }

        m_pstar0.GetComponent<UISprite>().spriteName = "x2";
        m_pstar1.GetComponent<UISprite>().spriteName = "x2";
        m_pstar2.GetComponent<UISprite>().spriteName = "x2";
        m_pstar3.GetComponent<UISprite>().spriteName = "x2";
        m_pstar4.GetComponent<UISprite>().spriteName = "x2";
        
        if (iStar > 0)
        {
            m_pstar0.GetComponent<UISprite>().spriteName = "x1";
        }
        
        if (iStar > 1)
        {
            m_pstar1.GetComponent<UISprite>().spriteName = "x1";
        }
        
        if (iStar > 2)
        {
            m_pstar2.GetComponent<UISprite>().spriteName = "x1";
        }
        
        if (iStar > 3)
        {
            m_pstar3.GetComponent<UISprite>().spriteName = "x1";
        }
        
        if (iStar > 4)
        {
            m_pstar4.GetComponent<UISprite>().spriteName = "x1";
        }
    }

    //宠物品质进度条
    private void SetPetGrade(int nGrade)
    {
        //初始品质从1开始 
        //显示通过isActive控制
        int nTemp_Grade = nGrade - 1;
        // A grade of 0 gives index -1, and a grade above m_grade.Length matches nothing, so in
        // both cases every grade sprite is hidden.
        for (int i = 0; i < m_grade.Length; i++)
        {
            if (i == nTemp_Grade)
                m_grade[i].gameObject.SetActive(true);
            else
                m_grade[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 把实例数据与UI绑定
    /// </summary>
    public void refresh_pet_properties()
    {
        // Leaves the panel untouched when FindPetInfoData found nothing.
        if (m_PetInfo == null)
        {
            return;
        }

        // BaseJob 1 to 4 each pick a job sprite; any other value hides the icon.
        if (m_picJob)
        {
            if (m_PetInfo.BaseJob == 1)
            {
                m_picJob.GetComponent<UISprite>().spriteName = "zzs";
                m_picJob.SetActive(true);
            }
            else if (m_PetInfo.BaseJob == 2)
            {
                m_picJob.GetComponent<UISprite>().spriteName = "zfs";
                m_picJob.SetActive(true);
            }
            else if (m_PetInfo.BaseJob == 3)
            {
                m_picJob.GetComponent<UISprite>().spriteName = "zyx";
                m_picJob.SetActive(true);
            }
            else if (m_PetInfo.BaseJob == 4)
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

        // Must come after the null check because OnPetUpChange reads m_PetInfo directly; it sets
        // the name, stars and power digits.
        OnPetUpChange();

        if (m_lbLevel2)
        {
            // The label gets the final value as text, and the sdUILabelNumRoll on the same object
            // is then initialised with that same value.
            m_lbLevel2.GetComponent<UILabel>().text = m_PetInfo.Level.ToString();

            // 添加数值滚动
            m_lbLevel2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.Level);
        }

        if (m_lbAttack2)
        {
            m_lbAttack2.GetComponent<UILabel>().text = m_PetInfo.AtkDmgMax.ToString();

            // 添加数值滚动
            m_lbAttack2.GetComponent<sdUILabelNumRoll>().AnmInit( m_PetInfo.AtkDmgMax );
        }

        if (m_lbDef2)
        {
            m_lbDef2.GetComponent<UILabel>().text = m_PetInfo.Def.ToString();

            // 添加数值滚动
            m_lbDef2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.Def);
        }

        if (m_lbHp2)
        {
            m_lbHp2.GetComponent<UILabel>().text = m_PetInfo.MaxHP.ToString();

            // 添加数值滚动
            m_lbHp2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.MaxHP);
        }

        if (m_lbDesc2)
        {
            m_lbDesc2.GetComponent<UILabel>().text = m_PetInfo.Desc;
        }

        //添加宠物品质
        int nGrade = 0;
        // Grade and element come from the base template, not from the level-specific m_PetInfo.
        if (m_iPetID > 0)
        {
            sdPetProperty pPro = sdConfDataMgr.Instance().GetPetTemplate(m_iPetID);
            nGrade = pPro.Grade;
            string sTmp = pPro.get_element_sprite_name(2);
            // An empty element sprite name hides the element bar instead of showing a blank
            // sprite.
            if (sTmp.Length > 0)
            {
                m_element.spriteName = sTmp;
                m_element.gameObject.SetActive(true);
            }
            else
            {
                m_element.gameObject.SetActive(false);
            }
        }

        SetPetGrade(nGrade);
    }

    /// <summary>
    /// Icons come before descriptions; both read m_PetInfo without a check, so FindPetInfoData must
    /// have found data first.
    /// </summary>
    public void refresh_skill_ui()
    {
        refresh_skill_icon();
        refresh_skill_desc();
    }

    /// <summary>
    /// Slots 0 to 3 and m_skillBig (slot 4) each get their skill ID and slot index. Only the slot
    /// equal to m_iCurSelectSkillIndex is marked selected, and its ID goes into m_iSelectSkillID.
    /// </summary>
    private void refresh_skill_icon()
    {
        int iBaseSkillID = m_PetInfo.SkillInfo0_SkillID;
        if (m_skill0)
        {
            m_skill0.GetComponent<sdUIPetBaseSkillIcon>().ReflashPetSkillIconUI(iBaseSkillID, 0);

            if (m_iCurSelectSkillIndex == 0)
            {
                m_skill0.GetComponent<sdUIPetBaseSkillIcon>().SetSkillSelect(true);
                m_iSelectSkillID = iBaseSkillID;
            }
        }

        iBaseSkillID = m_PetInfo.SkillInfo1_SkillID;
        if (m_skill1)
        {
            m_skill1.GetComponent<sdUIPetBaseSkillIcon>().ReflashPetSkillIconUI(iBaseSkillID, 1);

            if (m_iCurSelectSkillIndex == 1)
            {
                m_skill1.GetComponent<sdUIPetBaseSkillIcon>().SetSkillSelect(true);
                m_iSelectSkillID = iBaseSkillID;
            }
        }

        iBaseSkillID = m_PetInfo.SkillInfo2_SkillID;
        if (m_skill2)
        {
            m_skill2.GetComponent<sdUIPetBaseSkillIcon>().ReflashPetSkillIconUI(iBaseSkillID, 2);

            if (m_iCurSelectSkillIndex == 2)
            {
                m_skill2.GetComponent<sdUIPetBaseSkillIcon>().SetSkillSelect(true);
                m_iSelectSkillID = iBaseSkillID;
            }
        }

        iBaseSkillID = m_PetInfo.SkillInfo3_SkillID;
        if (m_skill3)
        {
            m_skill3.GetComponent<sdUIPetBaseSkillIcon>().ReflashPetSkillIconUI(iBaseSkillID, 3);

            if (m_iCurSelectSkillIndex == 3)
            {
                m_skill3.GetComponent<sdUIPetBaseSkillIcon>().SetSkillSelect(true);
                m_iSelectSkillID = iBaseSkillID;
            }
        }

        iBaseSkillID = m_PetInfo.SkillInfo4_SkillID;
        if (m_skillBig)
        {
            m_skillBig.GetComponent<sdUIPetBaseSkillIcon>().ReflashPetSkillIconUI(iBaseSkillID, 4);

            if (m_iCurSelectSkillIndex == 4)
            {
                m_skillBig.GetComponent<sdUIPetBaseSkillIcon>().SetSkillSelect(true);
                m_iSelectSkillID = iBaseSkillID;
            }
        }
    }

    /// <summary>
    /// UIIndex chooses which of the pet's five skill IDs to show, and order chooses the label slot.
    /// A UIIndex outside 0 to 4 leaves the ID at 0.
    /// </summary>
    void SetSkillDescription(int UIIndex, int order)
    {
        int iBaseSkillID = 0;
        switch (UIIndex)
        {
            case 0: iBaseSkillID = m_PetInfo.SkillInfo0_SkillID; break;
            case 1: iBaseSkillID = m_PetInfo.SkillInfo1_SkillID; break;
            case 2: iBaseSkillID = m_PetInfo.SkillInfo2_SkillID; break;
            case 3: iBaseSkillID = m_PetInfo.SkillInfo3_SkillID; break;
            case 4: iBaseSkillID = m_PetInfo.SkillInfo4_SkillID; break;
        }

        int learn_level = 1;

        // The as cast yields null when the entry is not an sdSkillProperty; a null result leaves
        // this slot's labels as they were.
        sdSkillProperty pSkillInfo = sdConfDataMgr.Instance().m_MonsterSkillInfo[iBaseSkillID] as sdSkillProperty;
        if (pSkillInfo == null)
        {
            return;
        }

        if (m_lbCurName[order])
        {
            m_lbCurName[order].GetComponent<UILabel>().text = pSkillInfo.strName;
        }

        if (m_lbCurDesc[order])
        {
            m_lbCurDesc[order].GetComponent<UILabel>().text = pSkillInfo.Description;
        }

        // With learn_level set to 1 here, this branch is taken: current content is hidden, and the
        // arrow and the next level's description are shown.
        if (learn_level == 1)
        {
            m_lbCurContent[order].SetActive(false);
            m_lbNextContent[order].SetActive(true);
            m_Arrow[order].SetActive(true);

            //skill - next - id 技能
            int nextSkillID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iBaseSkillID, "NextSkillID"));
            sdSkillProperty pNextSkillInfo = sdConfDataMgr.Instance().m_MonsterSkillInfo[nextSkillID] as sdSkillProperty;
            if (pNextSkillInfo != null)
            {
                m_lbNextContent[order].GetComponent<UILabel>().text = pNextSkillInfo.Description;
            }
        }
        else
        {
            // Walks the NextSkillID chain learn_level - 1 steps, e.g. with learn_level 3 and chain
            // A to B to C to 0: step one gives cur B, next C; step two gives cur C, next 0 and
            // stops, so only C is shown.
            int cur_skill_id = iBaseSkillID;
            int next_skill_id = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iBaseSkillID, "NextSkillID"));
            for (int i = 0; i < learn_level - 1; i++)
            {
                cur_skill_id = next_skill_id;
                next_skill_id = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(next_skill_id, "NextSkillID"));

                if (next_skill_id <= 0)
                {
                    break;
                }
            }

            if (next_skill_id > 0)
            {
                m_lbCurContent[order].SetActive(true);
                m_lbNextContent[order].SetActive(true);
                m_Arrow[order].SetActive(true);

                sdSkillProperty thiz_skill = sdConfDataMgr.Instance().m_MonsterSkillInfo[cur_skill_id] as sdSkillProperty;
                m_lbCurContent[order].GetComponent<UILabel>().text = thiz_skill.Description;

                thiz_skill = sdConfDataMgr.Instance().m_MonsterSkillInfo[next_skill_id] as sdSkillProperty;
                m_lbNextContent[order].GetComponent<UILabel>().text = thiz_skill.Description;
            }
            else
            {
                m_lbCurContent[order].SetActive(true);
                m_lbNextContent[order].SetActive(false);
                m_Arrow[order].SetActive(false);

                sdSkillProperty thiz_skill = sdConfDataMgr.Instance().m_MonsterSkillInfo[cur_skill_id] as sdSkillProperty;
                m_lbCurContent[order].GetComponent<UILabel>().text = thiz_skill.Description;
            }
            
        }
    }

    /// <summary>
    /// Label slot 0 shows the pet's second skill (index 1) and slot 1 shows the big skill (index
    /// 4).
    /// </summary>
    public void refresh_skill_desc()
    {
        SetSkillDescription(1, 0);

        SetSkillDescription(4, 1);
    }

    /// <summary>
    /// Follows the NextSkillID chain from iBaseSkillID, filling the item for learn levels 2, 3 and
    /// so on until the parsed ID is 0 or less. Levels past 10 get no item but the chain is still
    /// walked. Items the chain does not reach are not hidden here.
    /// </summary>
    public void SetPetSkillDesc(int iBaseSkillID)
    {
        if (m_PetInfo == null)
        {
            return;
        }

        int iSkillID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iBaseSkillID, "NextSkillID"));

        int learn_level = 2;

        GameObject pGameObject = null;
        GameObject pPreGameObject = null;
        while (iSkillID > 0)
        {
            pGameObject = GetPetSkillDescItem(learn_level);
            if (pGameObject != null)
            {
                sdSkillProperty pSkillInfo = sdConfDataMgr.Instance().m_MonsterSkillInfo[iSkillID] as sdSkillProperty;
                if (pSkillInfo != null)
                {
                    pGameObject.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().text = pSkillInfo.Description;
                }
                // Each item after the first sits under the previous one by that label's height
                // plus 10, e.g. previous y -50 with height 40 gives -100; the level-2 item keeps
                // its own position.
                if (learn_level > 2)
                {
                    pPreGameObject = GetPetSkillDescItem(learn_level - 1);
                    if (pPreGameObject != null)
                    {
                        int iPreHeight = pPreGameObject.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().height;
                        pGameObject.transform.localPosition = new Vector3(pGameObject.transform.localPosition.x, pPreGameObject.transform.localPosition.y - iPreHeight - 10, pGameObject.transform.localPosition.z);
                    }
                }
                pGameObject.SetActive(true);
            }

            iSkillID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iSkillID, "NextSkillID"));
            learn_level++;
        }

        // Resets the scroll view after the items have moved so the list starts at its top.
        if (m_SkillPanel)
        {
            UIScrollView pScrollView = m_SkillPanel.GetComponent<UIScrollView>();
            if (pScrollView)
            {
                pScrollView.ResetPosition();
            }
        }
    }

    /// <summary>
    /// Maps learn levels 2 to 10 onto items 1 to 9; any other level returns null.
    /// </summary>
    public GameObject GetPetSkillDescItem(int iLevel)
    {
        if (iLevel == 2)
        {
            return m_skillItem1;
        }
        if (iLevel == 3)
        {
            return m_skillItem2;
        }
        if (iLevel == 4)
        {
            return m_skillItem3;
        }
        if (iLevel == 5)
        {
            return m_skillItem4;
        }
        if (iLevel == 6)
        {
            return m_skillItem5;
        }
        if (iLevel == 7)
        {
            return m_skillItem6;
        }
        if (iLevel == 8)
        {
            return m_skillItem7;
        }
        if (iLevel == 9)
        {
            return m_skillItem8;
        }
        if (iLevel == 10)
        {
            return m_skillItem9;
        }
        return null;
    }

    /// <summary>
    /// Negatives are clamped to 0. Digits fill from m_num5, e.g. 4321 gives 4, 3, 2 and 1 in m_num5
    /// to m_num2 and hides m_num1 and m_num0. A value of 1,000,000 or more shows six nines.
    /// </summary>
    public void SetPetPowerValue(int iValue)
    {
        if (iValue < 0)
        {
            iValue = 0;
        }

        if (iValue < 10)
        {
            SetPicNum(m_num5, iValue);
            SetPicUnVisible(m_num4);
            SetPicUnVisible(m_num3);
            SetPicUnVisible(m_num2);
            SetPicUnVisible(m_num1);
            SetPicUnVisible(m_num0);
        }
        else if (iValue >= 10 && iValue < 100)
        {
            int ten = iValue / 10;
            int single = iValue % 10;
            SetPicNum(m_num5, ten);
            SetPicNum(m_num4, single);
            SetPicUnVisible(m_num3);
            SetPicUnVisible(m_num2);
            SetPicUnVisible(m_num1);
            SetPicUnVisible(m_num0);
        }
        else if (iValue >= 100 && iValue < 1000)
        {
            int hundred = iValue / 100;
            int temp = iValue % 100;
            int ten = temp / 10;
            int single = temp % 10;
            SetPicNum(m_num5, hundred);
            SetPicNum(m_num4, ten);
            SetPicNum(m_num3, single);
            SetPicUnVisible(m_num2);
            SetPicUnVisible(m_num1);
            SetPicUnVisible(m_num0);
        }
        else if (iValue >= 1000 && iValue < 10000)
        {
            int thousand = iValue / 1000;
            int temp = iValue % 1000;
            int hundred = temp / 100;
            temp %= 100;
            int ten = temp / 10;
            int single = temp % 10;
            SetPicNum(m_num5, thousand);
            SetPicNum(m_num4, hundred);
            SetPicNum(m_num3, ten);
            SetPicNum(m_num2, single);
            SetPicUnVisible(m_num1);
            SetPicUnVisible(m_num0);
        }
        else if (iValue >= 10000 && iValue < 100000)
        {
            int tenthousand = iValue / 10000;
            int temp = iValue % 10000;
            int thousand = temp / 1000;
            temp %= 1000;
            int hundred = temp / 100;
            temp %= 100;
            int ten = temp / 10;
            int single = temp % 10;
            SetPicNum(m_num5, tenthousand);
            SetPicNum(m_num4, thousand);
            SetPicNum(m_num3, hundred);
            SetPicNum(m_num2, ten);
            SetPicNum(m_num1, single);
            SetPicUnVisible(m_num0);
        }
        else if (iValue >= 100000 && iValue < 1000000)
        {
            int hundredthousand = iValue / 100000;
            int temp = iValue % 100000;
            int tenthousand = temp / 10000;
            temp %= 10000;
            int thousand = temp / 1000;
            temp %= 1000;
            int hundred = temp / 100;
            temp %= 100;
            int ten = temp / 10;
            int single = temp % 10;
            SetPicNum(m_num5, hundredthousand);
            SetPicNum(m_num4, tenthousand);
            SetPicNum(m_num3, thousand);
            SetPicNum(m_num2, hundred);
            SetPicNum(m_num1, ten);
            SetPicNum(m_num0, single);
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
    /// Shows the sprite "zl" followed by the digit; a null object or a number outside 0 to 9 leaves
    /// the object untouched.
    /// </summary>
    public void SetPicNum(GameObject obj, int iNum)
    {
        if (obj != null && iNum >= 0 && iNum <= 9)
        {
            string sTexName = string.Format("zl{0}", iNum);
            obj.GetComponent<UISprite>().spriteName = sTexName;
            obj.SetActive(true);
        }
    }

    public void SetPicUnVisible(GameObject obj)
    {
        if (obj != null)
        {
            obj.SetActive(false);
        }
    }


    /// <summary>
    /// Needs m_PetInfo set. The name colour and stars follow Tupo, and a positive add number from
    /// Up is appended, e.g. 3 gives "Name +3". The power score is looked up from the panel's
    /// m_iPetID, m_iUp and m_iLevel, and only when m_zlBg is assigned.
    /// </summary>
    public void OnPetUpChange()
    {
        if (m_lbName)
        {
            sdNewPetMgr.SetLabelColorByAbility(m_PetInfo.Tupo, m_lbName);

            int iAddNum = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp(m_PetInfo.Up);
            if (iAddNum > 0)
            {
                m_lbName.GetComponent<UILabel>().text = m_PetInfo.Name + " +" + iAddNum.ToString();
            }
            else
            {
                m_lbName.GetComponent<UILabel>().text = m_PetInfo.Name;
            }
        }

        SetPetStar(m_PetInfo.Tupo);
        if (m_zlBg)
        {
            int iScore = sdConfDataMgr.Instance().GetPetScoreByTemplateID(m_iPetID, m_iUp, m_iLevel);
            SetPetPowerValue(iScore);
        }
    }
}
