/*
 * Drives the pet growth window for the pet whose database ID is held in m_uuDBID. Refresh_ALL is
 * the main entry: it resets the animation state, removes the old 3D model and reads the pet again
 * from sdNewPetMgr. It then refills every panel from config tables, loads the model asynchronously
 * and switches to the requested tab through PropUIShow. Update runs several small per-frame state
 * machines: a delayed voice line, draining buffered experience into the bar with a local level
 * roll, the skill-description scroll and highlight sequence, and the level-up effect cooldown.
 * Eating a level item updates local counts and the experience buffer at once and sends a request
 * to the server, so the display runs ahead of the stored pet data until the next refresh. The pet
 * list page reuses a growing pool of cloned cards held in petIconList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class sdUIPetGrowPnl : CBaseUI
{
        /// <summary>
        /// Used in two ways: it is the time in seconds over which buffered experience is drained
        /// into the bar, and it is the minimum gap between two level-up effects (see
        /// CreateLevelUpEffect and UpdateLevelUpTime).
        /// </summary>
        public const float EXP_MOVE_MAX_TIME = 0.5f;

        /// <summary>
        /// ulong.MaxValue means no pet is selected. FindPetInfoData, LoadPetModel, Show and
        /// ReflashPetLeftUI all test for it before they look up the pet.
        /// </summary>
        public ulong m_uuDBID = ulong.MaxValue;
        /// <summary>
        /// Cached by FindPetInfoData or LoadPetModel. Most refresh methods read it directly, so it
        /// must be set before they run.
        /// </summary>
        public sdPetProperty m_PetInfo = null;
        public GameObject m_propModelLeft = null;                               
        public GameObject m_picJob = null;                                      
        public GameObject m_lbName = null;                                      
        public GameObject m_pstar0 = null;                                      
        public GameObject m_pstar1 = null;                                      
        public GameObject m_pstar2 = null;                                      
        public GameObject m_pstar3 = null;                                      
        public GameObject m_pstar4 = null;                                      
        public GameObject m_picCz = null;                                       
        public GameObject m_zlBg = null;                                        
        public GameObject m_num5 = null;                                        
        public GameObject m_num4 = null;                                        
        public GameObject m_num3 = null;                                        
        public GameObject m_num2 = null;                                        
        public GameObject m_num1 = null;                                        
        public GameObject m_num0 = null;                                        
        public GameObject m_lbLevel2 = null;                                    
        public GameObject m_lbAttack2 = null;                                   
        public GameObject m_lbDef2 = null;                                      
        public GameObject m_lbHp2 = null;                                       
        public GameObject m_lbDesc2 = null;                                     
        public GameObject m_growLevelUp_RedPoint = null;                        
        public GameObject m_panStrong = null;                                   
        public GameObject m_panLevelup = null;                                  
        public GameObject m_panSkill = null;                                    
        public GameObject m_panMyPet = null;                                    
        public GameObject m_btnPetJh = null;                                    

        public GameObject m_tpicon = null;                                     
        public GameObject m_tpnum = null;                                       
        public Transform m_RootTpStone = null;                                  
        public GameObject m_btnPetTp = null;                                    

        public GameObject m_DescPanel = null;                                   
        public GameObject m_descItem0_0 = null;                                 
        public GameObject m_descItem0_1 = null;                                 
        public GameObject m_descItem1 = null;                                   
        public GameObject m_descItem2 = null;                                   
        public GameObject m_descItem3 = null;                                   
        public GameObject m_descItem4 = null;                                   
        public GameObject m_descItem5 = null;                                   
        public GameObject m_descItem6 = null;                                   
        public GameObject m_descItem7 = null;                                   
        public GameObject m_descItem8 = null;                                   
        public GameObject m_descItem9 = null;                                   
        public GameObject m_descItem10 = null;                                  
        public GameObject m_petTupoAnm = null;                                  
        /// <summary>
        /// Each private copy field holds the live clone of the template object above it, so that
        /// the previous clone can be destroyed before a new one is made.
        /// </summary>
        private GameObject m_petTupoAnmCopy = null;                             

        public GameObject m_addExp = null;                                      
        public GameObject m_expBar = null;                                      
        public GameObject m_lbExp = null;                                       
        public GameObject m_lbCanLevel = null;                                  
        public GameObject m_lbNeedExp2 = null;                                  
        public GameObject m_btnEatWater0 = null;                                
        public GameObject m_lbWaterName0 = null;                                
        public GameObject m_btnEatWater1 = null;                                
        public GameObject m_lbWaterName1 = null;                                
        public GameObject m_btnEatWater2 = null;                                
        public GameObject m_lbWaterName2 = null;                                
        public GameObject m_petLevelUpAnm = null;                               
        private GameObject m_petLevelUpAnmCopy = null;                          

        public GameObject m_skill0 = null;                                      
        public GameObject m_skill1 = null;                                      
        public GameObject m_skill2 = null;                                      
        public GameObject m_skill3 = null;                                      
        public GameObject m_skillBig = null;                                    
        /// <summary>
        /// These lists are indexed by the order argument of SetSkillDescription. ReflashSkillDesc
        /// uses orders 0 and 1, so each list needs at least two entries assigned in the inspector.
        /// </summary>
        public List<GameObject> m_lbCurName;                                    
        public List<GameObject> m_lbCurDesc;                                    
        public List<GameObject> m_lbCurContent;                                 
        public List<GameObject> m_lbNextContent;                                
        public List<GameObject> m_Arrow;                                        
        public GameObject m_SkillPanel = null;                                  
        public GameObject m_skillItem1 = null;                                  
        public GameObject m_skillItem2 = null;                                  
        public GameObject m_skillItem3 = null;                                  
        public GameObject m_skillItem4 = null;                                  
        public GameObject m_skillItem5 = null;                                  
        public GameObject m_skillItem6 = null;                                  
        public GameObject m_skillItem7 = null;                                  
        public GameObject m_skillItem8 = null;                                  
        public GameObject m_skillItem9 = null;                                  
        public GameObject m_myBook = null;                                      
        public GameObject m_needBook = null;                                    
        public GameObject m_btnPetSkillLv = null;                               
        public GameObject m_petSkillAnm = null;                                 
        private GameObject m_petSkillAnmCopy = null;                            

        public GameObject m_PetUpSuccessPnl = null;                             

        public GameObject m_PetBrSuccessPnl = null;                             

        /// <summary>
        /// The Old values are a snapshot taken by InitPetExpParam. The Cur values are advanced
        /// locally by UpdatePetExpBag while the experience animation rolls levels, independently of
        /// m_PetInfo.
        /// </summary>
        public int m_iOldLevel = 1;                                             
        public int m_iCurLevel = 1;                                             
        /// <summary>
        /// UpdateLevelBtnInfo writes the counts of the three level items into entries 0 to 2 every
        /// frame. Entries beyond index 2 are left alone and null entries are skipped.
        /// </summary>
        public eyeUISpriteChecker[] m_LevelupChecker;                         
        public eyeUISpriteChecker m_SkillupChecker;                           
        /// <summary>
        /// Experience still needed to reach the current level cap. ReflashLevelUpUI computes it,
        /// clamped at zero, and UpdatePetExpBag lowers it as buffered experience is shown.
        /// </summary>
        public ulong m_uuMaxEatExp = 0;                                         
        /// <summary>
        /// Local counts of the three level items (IDs 510, 511, 512). ReflashLevelUpUI reads them
        /// from sdNewPetMgr, and OnDoEatPetLevelWater decrements them at once, before the server
        /// confirms.
        /// </summary>
        public int m_iWater0Num = 0;                                            
        public int m_iWater1Num = 0;                                            
        public int m_iWater2Num = 0;                                            
        public int m_iEatWater0Num = 0;                                         
        public int m_iEatWater1Num = 0;                                         
        public int m_iEatWater2Num = 0;                                         
        /// <summary>
        /// Experience already granted by eaten items but not yet shown in the bar. UpdatePetExpBag
        /// moves part of it into m_uuCurLevelExp every frame until it reaches zero.
        /// </summary>
        public int m_iExpBag = 0;                                               
        public float m_fExpMovedTime = 0.0f;                                    
        public int m_iOldAtt = 0;                                               
        public int m_iOldDef = 0;                                               
        public int m_iOldHP = 0;                                                
        public int m_iCurAtt = 0;                                               
        public int m_iCurDef = 0;                                               
        public int m_iCurHP = 0;                                                
        /// <summary>
        /// Experience inside the currently displayed level, and the amount that level requires. The
        /// bar animation works only on these two values, not on m_PetInfo.Experience.
        /// </summary>
        public ulong m_uuCurLevelExp = 0;                                       
        public ulong m_uuNextLevelExp = 0;                                      
        /// <summary>
        /// Starts at the full cooldown so that the first level-up after a refresh may play its
        /// effect at once.
        /// </summary>
        public float m_fLevelUpAnmTime = EXP_MOVE_MAX_TIME;                     
        public int m_iTupoAnmStep = 0;                                          
        public float m_fTupoAnmTime = 0.0f;                                     
        public float m_fTupoDescY = 0.0f;                                       
        /// <summary>
        /// Skill slot, 0 to 4, whose icon is highlighted and whose upgrade cost and button state
        /// ReflashSkillDesc shows. Refresh_ALL resets it to 1.
        /// </summary>
        public int m_iCurSelectSkillIndex = 1;                                      
        /// <summary>
        /// Current step of the UpdateSkillEffect sequence. m_fSkillAnmTime means something
        /// different in each step: a wait timer in step 1, a scroll duration set when step 2
        /// begins, and fade progress in step 3.
        /// </summary>
        public int m_iSkillAnmStep = 0;                                         
        public float m_fSkillAnmTime = 0.0f;                                    
        /// <summary>
        /// Scroll panel Y captured right after ResetPosition in SetPetSkillDesc. UpdateSkillEffect
        /// adds item offsets to this baseline to find its scroll target.
        /// </summary>
        public float m_fSkillDescY = 0.0f;                                      

        public uint m_nPetTemplateID = 0;
        public UISprite[] m_grade;
        public UISprite m_element;
        public sdUISpellIcon m_spellIcon;
        public GameObject m_plus;
        public GameObject m_emptyRuneLB;
        public GameObject PropSinglePnl = null;                                 
        public GameObject txtName = null;                                       
        public GameObject tzIcon = null;                                        
        public GameObject fwzl = null;                                          
        public GameObject txtCz = null;                                         
        public GameObject itempanelBag = null;                                  
        public UIAtlas petresAtlas;
        public UIAtlas item_10Atlas;
        public GameObject m_panAnm;
        public GameObject txtRes;
        public GameObject m_txtnum0;
        public GameObject m_txtnum1; 
        public GameObject m_PetCard;                                            
        /// <summary>
        /// Cards filled in the second pass of RefreshPetListPage, in display order.
        /// Turn_off_selection_mark and the selection fallback read this list.
        /// </summary>
        public List<sdUIPetCard> m_cardList = new List<sdUIPetCard>();
        /// <summary>
        /// OnPetLoadModel destroys everything in this list before it instantiates the new model. A
        /// callback that arrives late therefore still replaces the previous model instead of
        /// stacking a second one.
        /// </summary>
        private List<GameObject> PetModelList = new List<GameObject>();
        public GameObject m_effect1;
        /// <summary>
        /// Static, so every instance of this panel and Select_pet share the same model object.
        /// DestroyPetModel and OnPetLoadModel replace it.
        /// </summary>
        public static GameObject m_PetModel = null;
        public GameObject m_DragItem;
        private int iCurSkillLevel = 1;
        /// <summary>
        /// Pool of sdUIPetCard objects keyed by the pool size at the moment of insertion, giving
        /// keys 0..n-1. Refreshes only ever add cards. Surplus cards are disabled rather than
        /// destroyed, and DestoryAllPetCard empties the pool.
        /// </summary>
        private Hashtable petIconList = new Hashtable();
        /// <summary>
        /// Filled again on every ReflashStrongUI by finding children named btnTpStone_0 to
        /// btnTpStone_5 under m_RootTpStone.
        /// </summary>
        private Transform[] m_btnTpStone = new Transform[6];                    
        /// <summary>
        /// Grid spacing for list cards. HEIGHT is negative so that rows go downward. Card n sits at
        /// column n % max_row_x and row n / max_row_x. For example, with the defaults card 4 sits
        /// at x = 200 + 1*244 = 444 and y = 1*-260 = -260.
        /// </summary>
        public int WIDTH = 244;
        public int HEIGHT = -260;
        public int max_row_x = 3;
        public int m_Initial_item_x = 200;
        public List<GameObject> m_lists = new List<GameObject>();
        public List<GameObject> m_dragLists = new List<GameObject>();
        public int m_idx_x;
        public int m_idx_y;
        public int m_iBagType = 0;
        public static uint m_iNowSelectID = 0;
        public GameObject m_StrongEffect = null;                                
        public GameObject m_EffectBg;
        public GameObject m_EffectBgCopy;
        private bool m_bNeedPlayVoice = false;                                  
        private float m_fPlayVoiceDelay = 0f;                                   
        private uint m_iVoicePetID = 0;                                         
        /// <summary>
        /// Level cap cached by ReflashLevelUpUI from GetPetMaxLevel. OnDoEatPetLevelWater and the
        /// "Max" label checks compare against it.
        /// </summary>
        private int m_iMaxLevel = 0;                                            
        public GameObject m_levelUpNewMark;

	    void Awake()
	    {
	    }

	    /// <summary>
	    /// Runs once per frame in a fixed order: first the pending voice line, then the experience
	    /// drain, the skill scroll animation, the level-up cooldown, and last the item counts
	    /// pushed to the button checkers.
	    /// </summary>
	    void Update ()
	    {
            if (m_bNeedPlayVoice)
            {
                // The voice plays once the accumulated delay reaches one second, and the flag is
                // then cleared so that it plays only once per request.
                if (m_fPlayVoiceDelay >= 1.0f)
                {
                    Singleton<sdUICharacter>.Instance.PlayPetVoice(m_iVoicePetID, false);

                    m_bNeedPlayVoice = false;
                    m_fPlayVoiceDelay = 0.0f;
                }
                else
                {
                    // Uses unscaled time, so the delay still runs out while Time.timeScale is
                    // zero.
                    m_fPlayVoiceDelay += Time.unscaledDeltaTime;
                }
            }

            UpdatePetExpBag();
            UpdateSkillEffect();
            UpdateLevelUpTime();
            UpdateLevelBtnInfo();
	    }

        /// <summary>
        /// Copies the current item counts into the sprite checkers every frame. Counts that
        /// OnDoEatPetLevelWater lowers locally therefore show on the buttons without waiting for a
        /// full refresh.
        /// </summary>
        private void UpdateLevelBtnInfo()
        {
            for (int i = 0; i < m_LevelupChecker.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        if (m_LevelupChecker[0] != null)
                        {
                            m_LevelupChecker[0].m_valueContion = m_iWater0Num;
                        }
                        break;
                    case 1:
                        if (m_LevelupChecker[1] != null)
                        {
                            m_LevelupChecker[1].m_valueContion = m_iWater1Num;
                        }
                        break;
                    case 2:
                        if (m_LevelupChecker[2] != null)
                        {
                            m_LevelupChecker[2].m_valueContion = m_iWater2Num;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The upgrade checker is active only when the owned count is at least the required count.
        /// For example, 3 owned and 5 needed gives false, while 5 and 5 gives true.
        /// </summary>
        private void UpdateSkillupBtn(int mySkillBookCount, int needSkillBookCount)
        {
            if (m_SkillupChecker != null)
            {
                if (mySkillBookCount >= needSkillBookCount) m_SkillupChecker.m_isActiveCondition = true;
                else m_SkillupChecker.m_isActiveCondition = false;
            }
        }

        /// <summary>
        /// NGUI sends OnClick to the object that was clicked. This component only reacts when it
        /// sits on the model area object named "propModelLeft", and then replays a random model
        /// animation and the pet voice.
        /// </summary>
        void OnClick()
        {
            if (base.gameObject.name == "propModelLeft")
            {
                Select_pet();
            }
        }

        /// <summary>
        /// Plays a random animation on the shared static model and the voice for the template ID
        /// recorded by LoadPetModel.
        /// </summary>
        public void Select_pet()
        {
            sdConfDataMgr.Instance().OnModelClickRandomPlayAnm(m_PetModel);

            Singleton<sdUICharacter>.Instance.PlayPetVoice(m_nPetTemplateID, false);
        }

        /// <summary>
        /// Tab indices 0 to 3 each show exactly one of the four content panels and hide both
        /// success panels. The method then finds the radio button with the matching name and
        /// activates it. Tab 1 also refreshes the level-up panel and tab 3 rebuilds the pet list.
        /// Any other index only sets the shader flag.
        /// </summary>
        public void PropUIShow(int iIndex)
        {
            sdGameLevel.instance.isChangeUIShaderDir = true;
            
            if (iIndex == 0)
            {
                if (m_panStrong) m_panStrong.SetActive(true);
                if (m_panLevelup) m_panLevelup.SetActive(false);
                if (m_panSkill) m_panSkill.SetActive(false);
                if (m_PetUpSuccessPnl) m_PetUpSuccessPnl.SetActive(false);
                if (m_PetBrSuccessPnl) m_PetBrSuccessPnl.SetActive(false);
                if (m_panMyPet) m_panMyPet.SetActive(false);

                // GetComponentsInChildren without the includeInactive argument returns only
                // components on active objects, so a tab button under an inactive parent is not
                // found here.
                sdRadioButton[] tabBtns = gameObject.GetComponentsInChildren<sdRadioButton>();
                foreach (sdRadioButton btn in tabBtns)
                {
                    if (btn.gameObject.name == "RbGrowQh")
                    {
                        btn.Active(true);
                        Singleton<sdUICharacter>.Instance.ActiceRadioBtn(btn);
                    }
                }
            }
            else if (iIndex == 1)
            {
                if (m_panStrong) m_panStrong.SetActive(false);
                if (m_panLevelup) m_panLevelup.SetActive(true);
                if (m_panSkill) m_panSkill.SetActive(false);
                if (m_PetUpSuccessPnl) m_PetUpSuccessPnl.SetActive(false);
                if (m_PetBrSuccessPnl) m_PetBrSuccessPnl.SetActive(false);
                if (m_panMyPet) m_panMyPet.SetActive(false);

                ReflashLevelUpUI();
                sdRadioButton[] tabBtns = gameObject.GetComponentsInChildren<sdRadioButton>();
                foreach (sdRadioButton btn in tabBtns)
                {
                    if (btn.gameObject.name == "RbGrowSj")
                    {
                        btn.Active(true);
                        Singleton<sdUICharacter>.Instance.ActiceRadioBtn(btn);
                    }
                }
            }
            else if (iIndex == 2)
            {
                if (m_panStrong) m_panStrong.SetActive(false);
                if (m_panLevelup) m_panLevelup.SetActive(false);
                if (m_panSkill) m_panSkill.SetActive(true);
                if (m_PetUpSuccessPnl) m_PetUpSuccessPnl.SetActive(false);
                if (m_PetBrSuccessPnl) m_PetBrSuccessPnl.SetActive(false);
                if (m_panMyPet) m_panMyPet.SetActive(false);

                sdRadioButton[] tabBtns = gameObject.GetComponentsInChildren<sdRadioButton>();
                foreach (sdRadioButton btn in tabBtns)
                {
                    if (btn.gameObject.name == "RbGrowJn")
                    {
                        btn.Active(true);
                        Singleton<sdUICharacter>.Instance.ActiceRadioBtn(btn);
                    }
                }
            }
            else if (iIndex == 3)
            {
                if (m_panStrong) m_panStrong.SetActive(false);
                if (m_panLevelup) m_panLevelup.SetActive(false);
                if (m_panSkill) m_panSkill.SetActive(false);
                if (m_PetUpSuccessPnl) m_PetUpSuccessPnl.SetActive(false);
                if (m_PetBrSuccessPnl) m_PetBrSuccessPnl.SetActive(false);
                if (m_panMyPet) m_panMyPet.SetActive(true);

                RefreshPetListPage();
                sdRadioButton[] tabBtns = gameObject.GetComponentsInChildren<sdRadioButton>();
                foreach (sdRadioButton btn in tabBtns)
                {
                    if (btn.gameObject.name == "RbGrowList")
                    {
                        btn.Active(true);
                        Singleton<sdUICharacter>.Instance.ActiceRadioBtn(btn);
                    }
                }
            }
        }

        /// <summary>
        /// Tests activeSelf on the level-up panel itself, ignoring its parents. UpdatePetExpBag
        /// uses this to decide whether a level gain should spawn the level-up effect.
        /// </summary>
        public bool IsPetLevelupPanelShowed()
        {
            bool bShowed = false;
            if (m_panLevelup)
            {
                if (m_panLevelup.activeSelf)
                {
                    bShowed = true;
                }
            }
            return bShowed;
        }

        /// <summary>
        /// The order of steps matters. The model is destroyed before RefreshAllUI caches the new
        /// m_PetInfo. LoadPetModel then reads that cache to build the resource path. PropUIShow
        /// runs last so that the tab it refreshes sees the new pet.
        /// </summary>
        public void Refresh_ALL(ulong uuDBID, int iShowIndex)
        {
            m_uuDBID = uuDBID;

            m_iTupoAnmStep = 0;
            m_fTupoAnmTime = 0.0f;
            m_fTupoDescY = 0.0f;
            m_iCurSelectSkillIndex = 1;
            m_iSkillAnmStep = 0;
            m_fSkillAnmTime = 0.0f;
            m_fSkillDescY = 0.0f;
            // Sets the cooldown to full so that a level-up right after switching pets can show its
            // effect.
            m_fLevelUpAnmTime = EXP_MOVE_MAX_TIME;

            DestroyPetModel();

            RefreshAllUI();

            LoadPetModel();

            PropUIShow(iShowIndex);
        }

        public override eUI Get_ui_type() { return eUI.PET_GROW; }
        /// <summary>
        /// If a pet was selected earlier, it is shown again on the list tab (index 3). The list is
        /// rebuilt once more half a second later through Invoke, which looks the method up by its
        /// string name, so renaming RefreshPetListPage would stop that call without a compile
        /// error.
        /// </summary>
        public override void Show()
        {
            string nElementName = EyeLocale.GetLocalText("3");
            sdTownTopUI.ThisComponent().SetInfo(true, nElementName);
            
            sdGameLevel.instance.isChangeUIShaderDir = true;
            WndAni.ShowWndAniImm(this.gameObject, "bg_grey");

            sdUIPetSortPnl petSortPnl = UIMgr.Get<sdUIPetSortPnl>(eUI.PET_SORTING);
            if (petSortPnl)
            {
                petSortPnl.setAllFlagOn();
            }

            if (m_uuDBID != ulong.MaxValue) Refresh_ALL(m_uuDBID, 3);

            Invoke("RefreshPetListPage", 0.5f);
        }

        public override void Refresh(ResLoadParams _param)
        {
            if (!sdGameLevel.instance.isChangeUIShaderDir)
            {
                sdGameLevel.instance.isChangeUIShaderDir = true;
            }

            // Unboxing needs the exact boxed type: userdata0 must hold a ulong and userdata1 an
            // int, otherwise these casts throw InvalidCastException.
            ulong uuDBID = (ulong)_param.userdata0;
            int nShowIndex = (int)_param.userdata1;

            Refresh_ALL(uuDBID, nShowIndex);
        }

        public override void Hide()
        {
            if (sdGameLevel.instance.isChangeUIShaderDir)
            {
                sdGameLevel.instance.isChangeUIShaderDir = false;
            }

            sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
            sdGameLevel.instance.isChangeUIShaderDir = false;
            WndAni.HideWndAni(gameObject, true, "bg_grey");
        }
        #region PropPnl

        /// <summary>
        /// FindPetInfoData must come first because every following refresh reads m_PetInfo.
        /// ReflashLevelUpUI also calls InitPetExpParam, so any experience animation still in
        /// progress is dropped on a full refresh.
        /// </summary>
        public void RefreshAllUI()
        {
            FindPetInfoData();

            ReflashPetLeftUI();
            ReflashStrongUI();
            SetPetTupoDesc();
            ReflashLevelUpUI();

            ReflashSkillUI();
            RefreshSpellUI();
        }

        /// <summary>
        /// Only the first equipment slot of the pet is shown. ulong.MaxValue marks an empty slot
        /// and drives the plus sign and the empty-slot label.
        /// </summary>
        public void RefreshSpellUI()
        {
            if (m_PetInfo == null)
            {
                return;
            }
            ulong uuid = ulong.MaxValue;
            if(m_PetInfo.equip.m_ItemCount > 0)
            {
                uuid = m_PetInfo.equip.m_Items[0].m_UID;
            }
            if (uuid != ulong.MaxValue)
            {
                m_spellIcon.SetInfo(uuid, 1);
                m_plus.SetActive(false);
                m_emptyRuneLB.SetActive(false);
            }
            else //空槽
            {
                m_spellIcon.SetInfo(ulong.MaxValue, 1);
                m_plus.SetActive(true);
                m_emptyRuneLB.SetActive(true);
            }
            m_spellIcon.SetSelected(false);
            m_spellIcon.SetFingered(false);
            m_spellIcon.SetEquipped(false);

            if (PropSinglePnl)
            {
                // For an empty slot, uuid is still ulong.MaxValue here. The item lookup then gives
                // null, and the else branch hides the name, the stat block and the property list.
                sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(uuid);
                sdItemProperty staticP = null;
                if (item != null)
                {
                    staticP = sdConfDataMgr.Instance().GetItemById(item.templateID);
                }
                
                // 更新法球名称
                if (item != null && staticP != null)
                {
                    sdUISpellBagWnd.SetSpellName(item, false, txtName, tzIcon);

                    // The text is a localized prefix followed by the item's IntExtra1 value,
                    // joined as a plain string.
                    if (txtCz) txtCz.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5614") + staticP.IntExtra1;

                    // 战力信息
                    if (fwzl)
                    {
                        fwzl.SetActive(true);

                        int number = Singleton<sdGameItemMgr>.Instance.GetSpellBattleValue(uuid);
                        fwzl.GetComponent<sdUISpellZlPnl>().SetNumber(number);
                    }

                    if (itempanelBag)
                    {
                        itempanelBag.SetActive(true);
                        itempanelBag.GetComponent<sdUISpellPropPnl>().arrawBar.SetActive(true);
                        // CreatePropUI fills the property list for this spell item, and
                        // ResetPosition then scrolls the list back to its top.
                        itempanelBag.GetComponent<sdUISpellPropPnl>().CreatePropUI(uuid, true);
                        itempanelBag.GetComponent<UIScrollView>().ResetPosition();
                    }
                }
                else
                {
                    txtName.SetActive(false);
                    tzIcon.SetActive(false);

                    if (txtCz) txtCz.GetComponent<UILabel>().text = string.Empty;

                    if (fwzl)
                        fwzl.SetActive(false);

                    itempanelBag.SetActive(false);
                    itempanelBag.GetComponent<sdUISpellPropPnl>().arrawBar.SetActive(false);
                }

                PropSinglePnl.SetActive(true);
            }            
        }

        /// <summary>
        /// Clears the cache first, so that when no pet is selected every later refresh sees null
        /// and returns early instead of drawing the previous pet.
        /// </summary>
        public void FindPetInfoData()
        {
            m_PetInfo = null;

            if (m_uuDBID != ulong.MaxValue)
            {
                m_PetInfo = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_uuDBID);
            }
        }

        /// <summary>
        /// Builds the UI variant of the pet prefab path by replacing ".prefab" with "_UI.prefab",
        /// for example "Pet/A.prefab" becomes "Pet/A_UI.prefab". It then loads it through
        /// LoadResourceFast. The local position travels inside the ResLoadParams to OnPetLoadModel.
        /// </summary>
        public void LoadPetModel()
        {
            if (m_uuDBID == ulong.MaxValue)
            {
                return;
            }
            if (m_PetInfo == null)
            {
                m_PetInfo = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_uuDBID);
            }
            if (m_PetInfo == null)
            {
                return;
            }
            m_nPetTemplateID = m_PetInfo.TemplateID;

            DestroyPetModel();

            ResLoadParams param = new ResLoadParams();
            param.pos = new Vector3(0.0f, -163f, -100.0f);
            string strPath = m_PetInfo.Res.Replace(".prefab", "_UI.prefab");

            Singleton<sdResourceMgr>.Instance.LoadResourceFast(strPath, OnPetLoadModel, param);            
        }

        /// <summary>
        /// Callback for the model load. It first destroys any model it made before, so a null
        /// result leaves no model shown. Otherwise it parents the new instance under
        /// m_propModelLeft, applies the configured scale and idle animation, and plays the greeting
        /// through Select_pet.
        /// </summary>
        public void OnPetLoadModel(ResLoadParams param, Object obj)
        {
            for(int i=0;i<PetModelList.Count;i++)
            {
                Object.Destroy(PetModelList[i]);
            }
            PetModelList.Clear();
             
            if (obj == null)
            {
                return;
            }
            m_PetModel = Instantiate(obj) as GameObject;
            m_PetModel.name = "PetGrowModel";

            m_PetModel.transform.parent = m_propModelLeft.transform;
            m_PetModel.transform.localPosition = param.pos;

            sdConfDataMgr.Instance().SetModelScale(m_PetModel);
            m_PetModel.SetActive(true);
            sdConfDataMgr.Instance().OnModelPlayIdleAnm(m_PetModel);

            PetModelList.Add(m_PetModel);
            Select_pet();
        }

        /// <summary>
        /// Also destroys the level-up effect clone, because that clone belongs to the shown pet and
        /// must not outlive a pet change.
        /// </summary>
        public void DestroyPetModel()
        {
            if (m_PetModel)
            {
                Destroy(m_PetModel);
            }
            if (m_petLevelUpAnmCopy)
            {
                Destroy(m_petLevelUpAnmCopy);
            }
            m_PetModel = null;
            m_petLevelUpAnmCopy = null;
        }

        public void SetPetModelVisible(bool bShow)
        {
            if (m_PetModel)
            {
                m_PetModel.SetActive(bShow);
            }
        }

        /// <summary>
        /// NGUI sends OnDrag with the pointer delta in pixels. Horizontal movement turns the model
        /// about its Y axis at half a degree per pixel; for example, a 40-pixel drag to the right
        /// turns it by -20 degrees.
        /// </summary>
        void OnDrag(Vector2 delta)
        {
            if (this.gameObject.name == "propModelLeft")
            {
                if (m_PetModel == null)
                {
                    return;
                }

                m_PetModel.transform.Rotate(0, -delta.x / 2, 0);
            }
        }

        /// <summary>
        /// All five stars are reset to "x2", then the first N are set to "x1". For example, 3
        /// lights stars 0 to 2. Values of 5 or more light all five, and 0 or below lights none.
        /// OnPetUpChange passes Tupo here.
        /// </summary>
        public void SetPetStar(int _colorStar)
        {
            m_pstar0.GetComponent<UISprite>().spriteName = "x2";
            m_pstar1.GetComponent<UISprite>().spriteName = "x2";
            m_pstar2.GetComponent<UISprite>().spriteName = "x2";
            m_pstar3.GetComponent<UISprite>().spriteName = "x2";
            m_pstar4.GetComponent<UISprite>().spriteName = "x2";
            if (_colorStar > 0)
            {
                m_pstar0.GetComponent<UISprite>().spriteName = "x1";
            }
            if (_colorStar > 1)
            {
                m_pstar1.GetComponent<UISprite>().spriteName = "x1";
            }
            if (_colorStar > 2)
            {
                m_pstar2.GetComponent<UISprite>().spriteName = "x1";
            }
            if (_colorStar > 3)
            {
                m_pstar3.GetComponent<UISprite>().spriteName = "x1";
            }
            if (_colorStar > 4)
            {
                m_pstar4.GetComponent<UISprite>().spriteName = "x1";
            }
        }

        /// <summary>
        /// Shows only the sprite at index grade-1 and hides the rest. For example, grade 3 shows
        /// m_grade[2]. Grade 0 or any value past the array length hides them all.
        /// </summary>
        private void SetPetGrade(int nGrade)
        {
            int nIndex = nGrade - 1;
            for (int i = 0; i < m_grade.Length; ++i)
            {
                if (i == nIndex)
                {
                    m_grade[i].gameObject.SetActive(true);
                }
                else
                {
                    m_grade[i].gameObject.SetActive(false);
                }
            }
        }

        public void ReflashPetLeftUI()
        {
            if (m_PetInfo == null)
            {
                return;
            }

            // BaseJob values 1 to 4 each pick a fixed sprite name. Any other value hides the job
            // icon.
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

                bool bArranged = Singleton<sdNewPetMgr>.Instance.Is_arrange_any_book(m_uuDBID);
                if (bArranged == true)
                {
                    m_picCz.SetActive(true);
                }
            }

            // OnPetUpChange draws the name, the stars and the power digits, so it must run after
            // m_PetInfo is set.
            OnPetUpChange();

            if (m_lbLevel2)
            {
                m_lbLevel2.GetComponent<UILabel>().text = m_PetInfo.Level.ToString();
                // AnmInit sets the starting number of the roll label, so that a later Set (from
                // UpdatePetExpBag or LeftUINumberRoll) animates from the value shown now.
                m_lbLevel2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.Level);
            }

            if (m_lbAttack2)
            {
                m_lbAttack2.GetComponent<UILabel>().text = m_PetInfo.AtkDmgMax.ToString();
                m_lbAttack2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.AtkDmgMax);
            }

            if (m_lbDef2)
            {
                m_lbDef2.GetComponent<UILabel>().text = m_PetInfo.Def.ToString();
                m_lbDef2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.Def);
            }

            if (m_lbHp2)
            {
                m_lbHp2.GetComponent<UILabel>().text = m_PetInfo.MaxHP.ToString();
                m_lbHp2.GetComponent<sdUILabelNumRoll>().AnmInit(m_PetInfo.MaxHP);
            }

            if (m_lbDesc2)
            {
                m_lbDesc2.GetComponent<UILabel>().text = m_PetInfo.Desc;
            }

            // nGrade stays 0 when no pet is selected, which hides every grade sprite. Otherwise
            // the grade comes from the pet's template, not from the instance data.
            int nGrade = 0;
            if (m_uuDBID != ulong.MaxValue)
            {
                sdPetProperty data = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_uuDBID);
                sdPetProperty info = sdConfDataMgr.Instance().GetPetTemplate(data.TemplateID);
                nGrade = info.Grade;
                string achElementResourcePath = GetPetElementResourcePath(data);
                if (achElementResourcePath.Length > 0)
                {
                    m_element.spriteName = achElementResourcePath;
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
        /// Maps the five element strings to sprite names with a "2" suffix. Any other string
        /// returns empty and the caller hides the icon. CompareTo is called on Element, so a null
        /// Element throws NullReferenceException.
        /// </summary>
        public string GetPetElementResourcePath(sdPetProperty _data)
        {
            string achElement = string.Empty;
            if (_data.Element.CompareTo("Fire") == 0)
            {
                achElement = "Fire2";
            }
            else if (_data.Element.CompareTo("Water") == 0)
            {
                achElement = "Water2";
            }
            else if (_data.Element.CompareTo("Wood") == 0)
            {
                achElement = "Wood2";
            }
            else if (_data.Element.CompareTo("Light") == 0)
            {
                achElement = "Light2";
            }
            else if (_data.Element.CompareTo("Dark") == 0)
            {
                achElement = "Dark2";
            }

            return achElement;
        }

        /// <summary>
        /// Resets all six material slots to item ID 0, then sets up the Jh button and the Tp
        /// material grid from config rows. Row keys are templateID*100 plus a step. For example,
        /// template 1203 with Up 2 reads GetPetUp(120303). Tupo is clamped to 5 before it is used.
        /// </summary>
        public void ReflashStrongUI()
        {
            if (m_PetInfo == null)
            {
                return;
            }

            for (int i = 0; i < 6; ++i)
            {
                string strPath = "btnTpStone_" + i;
                m_btnTpStone[i] = EyeUtil.FindChild(m_RootTpStone, strPath);
                m_btnTpStone[i].GetComponent<sdUIPetSourceEvent>().m_iItemID = 0;
            }

            int iPetTempID = (int)m_PetInfo.TemplateID;
            int iCurTupo = m_PetInfo.Tupo;

            // The quality button asks for the fragments of the next quality's row.
            sdUIPetWaterEvent jinhua = m_btnPetJh.GetComponent<sdUIPetWaterEvent>();
            sdHashtable hashUp = sdConfDataMgr.Instance().GetPetUp(iPetTempID * 100 + m_PetInfo.Up + 1);
            jinhua.m_uuDBID = m_uuDBID;
            jinhua.m_iPetWaterID = hashUp == null ? 0 : (int)hashUp["Front_TID"];
            jinhua.m_iPetWaterNum = hashUp == null ? 0 : (int)hashUp["Front_Count"];
            // No next Up row means the pet is at its cap ("max"). Otherwise the manager decides
            // between "normal" and "notenough". The click handler reads this string.
            jinhua.m_strJinhuaType = hashUp == null ? "max" : Singleton<sdNewPetMgr>.Instance.IsPetCanJinhua(m_uuDBID) ? "normal" : "notenough";

            int iTpIndex = iCurTupo;
            if (iTpIndex > 5)
            {
                iTpIndex = 5;
            }

            // The Tp row is the one after the current clamped Tupo. For example, template 1203
            // with Tupo 7 clamps to 5 and reads row 120306.
            int iTupoIndex = iPetTempID * 100 + iTpIndex + 1;
            sdHashtable hashBr = sdConfDataMgr.Instance().GetPetBr(iTupoIndex);
            // Without a next row, every slot shows the "m_cap" sprite with empty labels. The Tp
            // button becomes "max" with the disabled background, and both red points are hidden.
            if (hashBr == null)
            {
                for (int i = 0; i < 6; ++i)
                {
                    Transform tfTpStone = m_btnTpStone[i];
                    tfTpStone.FindChild("icon").gameObject.GetComponent<UISprite>().spriteName = "m_cap";
                    tfTpStone.FindChild("lbname").gameObject.GetComponent<UILabel>().text = string.Empty;
                    tfTpStone.FindChild("lbTpStoneNum").gameObject.GetComponent<UILabel>().text = string.Empty;
                }

                m_btnPetTp.GetComponent<sdUIPetWaterEvent>().m_uuDBID = m_uuDBID;
                m_btnPetTp.GetComponent<sdUIPetWaterEvent>().m_strJinhuaType = "max";
                m_btnPetTp.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2d";
                m_btnPetTp.transform.FindChild("RedPoint").gameObject.SetActive(false);
                m_growLevelUp_RedPoint.SetActive(false);
            }
            else
            {
                for (int i = 0; i < 6; ++i)
                {
                    int iMatID = 0;
                    int iMatNum = 0;
                    sdConfDataMgr.Instance().Get_petbr_material_data(iTupoIndex, i, out iMatID, out iMatNum);

                    sdItemProperty prop = sdConfDataMgr.Instance().GetItemById(iMatID);

                    Transform tfTpStone = m_btnTpStone[i];
                    tfTpStone.GetComponent<sdUIPetSourceEvent>().m_iItemID = iMatID;

                    string strSpriteName = string.Empty;
                    string strNameLabel = string.Empty;
                    string strNumberLabel = string.Empty;

                    if (prop != null)
                    {
                        int iColorQuality = prop.Quility;
                        string strSpr = string.Format("b{0}", iColorQuality);

                        // Slot 0 always uses the sprite "hj2". The other slots use "b" plus the
                        // item quality, so quality 4 gives "b4".
                        if (i == 0)
                        {
                            strSpr = "hj2";
                        }

                        strSpriteName = strSpr;
                        strNameLabel = prop.ShowName;

                        CliProto.SC_GATHER_ITEM gather = Singleton<sdNewPetMgr>.Instance.getPetGatherItem(iMatID);
                        int iItemNum = 0;
                        if (gather != null)
                        {
                            iItemNum = gather.m_CT;
                        }

                        // Shows owned over required, for example "3/10". A material the manager
                        // has no gather record for counts as 0 owned.
                        strNumberLabel = iItemNum.ToString() + "/" + iMatNum.ToString();
                    }
                    else
                    {
                        strSpriteName = "m_cap";
                        strNameLabel = string.Empty;
                        strNumberLabel = string.Empty;
                    }

                    tfTpStone.FindChild("icon").gameObject.GetComponent<UISprite>().spriteName = strSpriteName;
                    tfTpStone.FindChild("lbname").gameObject.GetComponent<UILabel>().text = strNameLabel;
                    tfTpStone.FindChild("lbTpStoneNum").gameObject.GetComponent<UILabel>().text = strNumberLabel;
                }

                // The same check drives the Tp button type, its background, its own red point and
                // the red point on the growth tab.
                if (CanGrowCheck(iTupoIndex))
                {
                    m_btnPetTp.GetComponent<sdUIPetWaterEvent>().m_uuDBID = m_uuDBID;
                    m_btnPetTp.GetComponent<sdUIPetWaterEvent>().m_strJinhuaType = "normal";
                    m_btnPetTp.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2";
                    m_btnPetTp.transform.FindChild("RedPoint").gameObject.SetActive(true);
                    m_growLevelUp_RedPoint.SetActive(true);
                }
                else
                {
                    m_btnPetTp.GetComponent<sdUIPetWaterEvent>().m_uuDBID = m_uuDBID;
                    m_btnPetTp.GetComponent<sdUIPetWaterEvent>().m_strJinhuaType = "notenough";
                    m_btnPetTp.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2d";
                    m_btnPetTp.transform.FindChild("RedPoint").gameObject.SetActive(false);
                    m_growLevelUp_RedPoint.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Returns false when the row does not exist. Only when it exists does the manager decide
        /// whether the pet has enough materials for that row.
        /// </summary>
        private bool CanGrowCheck(int _tupoIndex)
        {
            bool bFinish = false;
            sdHashtable hashBr = sdConfDataMgr.Instance().GetPetBr(_tupoIndex);
            if (hashBr != null)
            {
                bFinish = Singleton<sdNewPetMgr>.Instance.IsPetCanTupo_by_idx(_tupoIndex);
            }

            return bFinish;
        }


	    #endregion
        #region LeveupPnl

        /// <summary>
        /// Works out how much experience the pet can still take: all experience from the current
        /// level to the cap, minus the experience already held, clamped at zero so the ulong cannot
        /// wrap. For example, 5000 needed with 1200 held gives 3800. It also fills the bar, the
        /// labels and the three item buttons.
        /// </summary>
        public void ReflashLevelUpUI()
        {
            if (m_PetInfo == null)
            {
                return;
            }

            
            int iCurLevel = m_PetInfo.Level;
            m_iMaxLevel = GetPetMaxLevel();
            ulong uuMaxLevelExp = Singleton<sdNewPetMgr>.Instance.GetPetLAToLBAllNeedExp(m_PetInfo.TemplateID, iCurLevel, m_iMaxLevel);
            ulong uuCurExp = m_PetInfo.Experience;
            ulong uuCurLevelExp = Singleton<sdNewPetMgr>.Instance.GetPetCurLevelNeedExp(m_PetInfo.TemplateID, iCurLevel);
            if(uuMaxLevelExp > uuCurExp)
            {
                m_uuMaxEatExp = uuMaxLevelExp - uuCurExp;
            }
            else
            {
                m_uuMaxEatExp = 0;
            }

            // Resets the experience buffer and the local level, stats and experience to the stored
            // pet values. The animation state must match m_PetInfo before the bar is drawn.
            InitPetExpParam();

            if (m_expBar)
            {
                // At the level cap the bar is full. Otherwise it shows the held experience over
                // the current level's requirement, clamped to 1. For example, 300 of 1200 gives
                // 0.25, and a zero requirement leaves the bar full.
                float fTemp = 1.0f;
                if(m_iMaxLevel == m_PetInfo.Level)
                {
                    fTemp = 1f;
      
                }
                else
                {
                    if (uuCurLevelExp > 0)
                    {
                        fTemp = (float)uuCurExp / (float)uuCurLevelExp;
                    }
                    if (fTemp > 1.0f)
                    {
                        fTemp = 1.0f;
                    }
                }
                
                m_expBar.GetComponent<UISlider>().value = fTemp;

                if (m_lbExp)
                {
                    if (m_iMaxLevel == m_PetInfo.Level)
                    {
                        m_lbExp.GetComponent<UILabel>().text = "Max";
                    }
                    else
                    {
                        m_lbExp.GetComponent<UILabel>().text = uuCurExp.ToString() + "/" + uuCurLevelExp.ToString();
                    }
                }
            }

            if (m_lbCanLevel)
            {
                m_lbCanLevel.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5547"), m_iMaxLevel);
            }

            if (m_lbNeedExp2)
            {
                m_lbNeedExp2.GetComponent<UILabel>().text = m_uuMaxEatExp.ToString();
            }

            // The three item blocks below follow one pattern: read the owned count (0 when there
            // is no record), tell the button which pet and which item ID it feeds, and set the
            // colour and localized name from the item config.
            if (m_btnEatWater0 && m_lbWaterName0)
            {
                CliProto.SC_GATHER_ITEM gather = Singleton<sdNewPetMgr>.Instance.getPetGatherItem(510);
                if (gather != null)
                {
                    m_lbWaterName0.transform.FindChild("lbNum").gameObject.GetComponent<UILabel>().text = "x" + gather.m_CT.ToString();
                    m_iWater0Num = (int)gather.m_CT;
                }
                else
                {
                    m_lbWaterName0.transform.FindChild("lbNum").gameObject.GetComponent<UILabel>().text = "x0";
                    m_iWater0Num = 0;
                }

                m_btnEatWater0.GetComponent<sdUIPetWaterEvent>().m_uuDBID = m_uuDBID;
                m_btnEatWater0.GetComponent<sdUIPetWaterEvent>().m_iPetWaterID = 510;

                sdItemProperty staticP = sdConfDataMgr.Instance().GetItemById(510);
                if (staticP != null)
                {
                    sdNewPetMgr.SetLabelColorByAbility(2, m_lbWaterName0);
                    m_lbWaterName0.GetComponent<UILabel>().text = staticP.ShowName;
                }
            }

            if (m_btnEatWater1 && m_lbWaterName1)
            {
                CliProto.SC_GATHER_ITEM gather = Singleton<sdNewPetMgr>.Instance.getPetGatherItem(511);
                if (gather != null)
                {
                    m_lbWaterName1.transform.FindChild("lbNum").gameObject.GetComponent<UILabel>().text = "x" + gather.m_CT.ToString();
                    m_iWater1Num = (int)gather.m_CT;
                }
                else
                {
                    m_lbWaterName1.transform.FindChild("lbNum").gameObject.GetComponent<UILabel>().text = "x0";
                    m_iWater1Num = 0;
                }

                m_btnEatWater1.GetComponent<sdUIPetWaterEvent>().m_uuDBID = m_uuDBID;
                m_btnEatWater1.GetComponent<sdUIPetWaterEvent>().m_iPetWaterID = 511;

                sdItemProperty staticP = sdConfDataMgr.Instance().GetItemById(511);
                if (staticP != null)
                {
                    sdNewPetMgr.SetLabelColorByAbility(3, m_lbWaterName1);
                    m_lbWaterName1.GetComponent<UILabel>().text = staticP.ShowName;
                }
            }

            if (m_btnEatWater2 && m_lbWaterName2)
            {
                CliProto.SC_GATHER_ITEM gather = Singleton<sdNewPetMgr>.Instance.getPetGatherItem(512);
                if (gather != null)
                {
                    m_lbWaterName2.transform.FindChild("lbNum").gameObject.GetComponent<UILabel>().text = "x" + gather.m_CT.ToString();
                    m_iWater2Num = (int)gather.m_CT;
                }
                else
                {
                    m_lbWaterName2.transform.FindChild("lbNum").gameObject.GetComponent<UILabel>().text = "x0";
                    m_iWater2Num = 0;
                }

                m_btnEatWater2.GetComponent<sdUIPetWaterEvent>().m_uuDBID = m_uuDBID;
                m_btnEatWater2.GetComponent<sdUIPetWaterEvent>().m_iPetWaterID = 512;

                sdItemProperty staticP = sdConfDataMgr.Instance().GetItemById(512);
                if (staticP != null)
                {
                    sdNewPetMgr.SetLabelColorByAbility(4, m_lbWaterName2);
                    m_lbWaterName2.GetComponent<UILabel>().text = staticP.ShowName;
                }
            }

            // The new mark is hidden first, then shown only while the pet is below its cap and at
            // least one of the three items is held.
            if(m_levelUpNewMark != null)
            {
                m_levelUpNewMark.SetActive(false);
            }
        
            if(m_iMaxLevel > m_PetInfo.Level)
            {
                if(m_iWater0Num>0 || m_iWater1Num>0 || m_iWater2Num >0)
                {
                    if(m_levelUpNewMark != null)
                    {
                        m_levelUpNewMark.SetActive(true);
                    }
                }
            }
        }
        #endregion
        #region SkillPnl

        public void ReflashSkillUI()
        {
            ReflashSkillIcon();
            ReflashSkillDesc(true);
        }

        /// <summary>
        /// Fills slots 0 to 3 and the large slot 4 with the pet's current skill IDs. Only the slot
        /// equal to m_iCurSelectSkillIndex gets SetSkillSelect(true) here.
        /// </summary>
        public void ReflashSkillIcon()
        {
            int iSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, 0, false);
            if (m_skill0)
            {
                m_skill0.GetComponent<sdUIPetSkillIcon>().ReflashPetSkillIconUI(iSkillID, 0, m_uuDBID);

                if (m_iCurSelectSkillIndex == 0)
                {
                    m_skill0.GetComponent<sdUIPetSkillIcon>().SetSkillSelect(true);
                }
            }

            iSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, 1, false);
            if (m_skill1)
            {
                m_skill1.GetComponent<sdUIPetSkillIcon>().ReflashPetSkillIconUI(iSkillID, 1, m_uuDBID);

                if (m_iCurSelectSkillIndex == 1)
                {
                    m_skill1.GetComponent<sdUIPetSkillIcon>().SetSkillSelect(true);
                }
            }

            iSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, 2, false);
            if (m_skill2)
            {
                m_skill2.GetComponent<sdUIPetSkillIcon>().ReflashPetSkillIconUI(iSkillID, 2, m_uuDBID);

                if (m_iCurSelectSkillIndex == 2)
                {
                    m_skill2.GetComponent<sdUIPetSkillIcon>().SetSkillSelect(true);
                }
            }

            iSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, 3, false);
            if (m_skill3)
            {
                m_skill3.GetComponent<sdUIPetSkillIcon>().ReflashPetSkillIconUI(iSkillID, 3, m_uuDBID);

                if (m_iCurSelectSkillIndex == 3)
                {
                    m_skill3.GetComponent<sdUIPetSkillIcon>().SetSkillSelect(true);
                }
            }

            iSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, 4, false);
            if (m_skillBig)
            {
                m_skillBig.GetComponent<sdUIPetSkillIcon>().ReflashPetSkillIconUI(iSkillID, 4, m_uuDBID);

                if (m_iCurSelectSkillIndex == 4)
                {
                    m_skillBig.GetComponent<sdUIPetSkillIcon>().SetSkillSelect(true);
                }
            }
        }

        //更新技能描写
        private void SetSkillDescription(int UIIndex, int order)
        {
            // The skill level is the distance from the base skill ID plus one. For example,
            // current 40103 with base 40101 gives level 3. It relies on one skill's level IDs
            // being consecutive.
            int iSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, UIIndex, false);
            int iBaseSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, UIIndex, true);
            int iCurSkillLevel = iSkillID - iBaseSkillID + 1;
            sdSkillProperty ssp = sdConfDataMgr.Instance().m_MonsterSkillInfo[iBaseSkillID] as sdSkillProperty;
            if (ssp == null)
            {
                return;
            }
            //技能名
            if (m_lbCurName[order])
            {
                m_lbCurName[order].GetComponent<UILabel>().text = ssp.strName;
            }

            //技能描写
            if (m_lbCurDesc[order])
            {
                m_lbCurDesc[order].GetComponent<UILabel>().text = ssp.Description;
            }            

            // At level 1 only the next-level text is shown. It is read from the skill named by the
            // base skill's NextSkillID.
            if (iCurSkillLevel == 1)
            {
                m_lbCurContent[order].SetActive(false);
                m_lbNextContent[order].SetActive(true);
                m_Arrow[order].SetActive(true);

                int iNextSkillID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iBaseSkillID, "NextSkillID"));
                sdSkillProperty ssp1 = sdConfDataMgr.Instance().m_MonsterSkillInfo[iNextSkillID] as sdSkillProperty;
                m_lbNextContent[order].GetComponent<UILabel>().text = ssp1.Description;
            }
            else
            {
                // The loop walks the NextSkillID chain level-1 times, so that iCurSelSkillID ends
                // on the current level's entry and iNextSkillID on the one after it. For level 3
                // the walk goes base to N(base) to N(N(base)), and the next entry is
                // N(N(N(base))). A value of 0 or below ends the chain.
                int iCurSelSkillID = iBaseSkillID;
                int iNextSkillID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iBaseSkillID, "NextSkillID"));
                int iTemp = iCurSkillLevel - 1;
                for (int i = 0; i < iTemp; i++)
                {
                    iCurSelSkillID = iNextSkillID;
                    iNextSkillID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iNextSkillID, "NextSkillID"));
                    if (iNextSkillID <= 0)
                    {
                        break;
                    }
                }

                // When no next level exists, only the current text is shown, and the next-level
                // text and the arrow are hidden.
                if (iNextSkillID > 0)
                {
                    m_lbCurContent[order].SetActive(true);
                    m_lbNextContent[order].SetActive(true);
                    m_Arrow[order].SetActive(true);

                    sdSkillProperty temp1 = sdConfDataMgr.Instance().m_MonsterSkillInfo[iCurSelSkillID] as sdSkillProperty;
                    m_lbCurContent[order].GetComponent<UILabel>().text = temp1.Description;
                    temp1 = sdConfDataMgr.Instance().m_MonsterSkillInfo[iNextSkillID] as sdSkillProperty;
                    m_lbNextContent[order].GetComponent<UILabel>().text = temp1.Description;
                }
                else
                {
                    m_lbCurContent[order].SetActive(true);
                    m_lbNextContent[order].SetActive(false);
                    m_Arrow[order].SetActive(false);

                    sdSkillProperty temp1 = sdConfDataMgr.Instance().m_MonsterSkillInfo[iCurSelSkillID] as sdSkillProperty;
                    m_lbCurContent[order].GetComponent<UILabel>().text = temp1.Description;
                }
            }
        }

        /// <summary>
        /// Saves the level and base ID of the selected skill in fields. OnPetSkillLevelUp compares
        /// against the saved base ID and UpdateSkillEffect uses the saved level. It always fills
        /// the description blocks for slots 1 and 4, whatever slot is selected.
        /// </summary>
        public void ReflashSkillDesc(bool bNeedSetSkillDesc)
        {
            int iSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, m_iCurSelectSkillIndex, false);
            int iBaseSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, m_iCurSelectSkillIndex, true);
            int iCurSkillLevel = iSkillID - iBaseSkillID + 1;

            this.iCurSkillLevel = iCurSkillLevel;
            this.iOldBaseSkillID = iBaseSkillID;

            SetSkillDescription(1, 0);
            SetSkillDescription(4, 1);

            // The cost is read from the learn-table row of the current skill ID, not the base ID,
            // so the cost changes with each level. int.Parse throws FormatException if the table
            // value is not numeric.
            int iNeedMatID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iSkillID, "CostItemID"));
            int iNeedMatNum = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iSkillID, "CostItemCount"));

            // iHaveNum stays 0 when m_myBook is not assigned, which also makes the button report
            // not enough books.
            int iHaveNum = 0;
            if (m_myBook)
            {
                CliProto.SC_GATHER_ITEM gather = Singleton<sdNewPetMgr>.Instance.getPetGatherItem(iNeedMatID);
                if (gather != null)
                {
                    iHaveNum = (int)gather.m_CT;
                }

                m_myBook.transform.FindChild("myBooknum").gameObject.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6170"), iHaveNum);

                UpdateSkillupBtn(iHaveNum, iNeedMatNum);
            }

            if (m_needBook)
            {
                m_needBook.transform.FindChild("needBooknum").gameObject.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6170"), iNeedMatNum);
            }

            if (m_btnPetSkillLv)
            {

                // Button state: "notenable" when the pet's Up is below what this slot needs;
                // otherwise "smalllevel" when the pet level is below NeedPetLevel; otherwise
                // "normal" when there are enough books and the skill level is below 10, "maxlevel"
                // at 10 or above, and "booknotenough" when books are short. Only the normal and
                // maxlevel states hand the full upgrade data to the event component.
                bool bAwake = false;
                int iPetUp = m_PetInfo.Up;
                int iNeedPetUp = 0;
                if (m_iCurSelectSkillIndex == 0)
                {
                    iNeedPetUp = m_PetInfo.SkillInfo0_GetUpLevel;
                    if (iPetUp >= iNeedPetUp)
                    {
                        bAwake = true;
                    }
                }
                else if (m_iCurSelectSkillIndex == 1)
                {
                    iNeedPetUp = m_PetInfo.SkillInfo1_GetUpLevel;
                    if (iPetUp >= iNeedPetUp)
                    {
                        bAwake = true;
                    }
                }
                else if (m_iCurSelectSkillIndex == 2)
                {
                    iNeedPetUp = m_PetInfo.SkillInfo2_GetUpLevel;
                    if (iPetUp >= iNeedPetUp)
                    {
                        bAwake = true;
                    }
                }
                else if (m_iCurSelectSkillIndex == 3)
                {
                    iNeedPetUp = m_PetInfo.SkillInfo3_GetUpLevel;
                    if (iPetUp >= iNeedPetUp)
                    {
                        bAwake = true;
                    }
                }
                else if (m_iCurSelectSkillIndex == 4)
                {
                    iNeedPetUp = m_PetInfo.SkillInfo4_GetUpLevel;
                    if (iPetUp >= iNeedPetUp)
                    {
                        bAwake = true;
                    }
                }

                if (bAwake)
                {
                    int iPetLevel = m_PetInfo.Level;
                    int iNeedPetLevel = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iSkillID, "NeedPetLevel"));
                    if (iPetLevel < iNeedPetLevel)
                    {
                        m_btnPetSkillLv.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2d";
                        m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iNeedPetLevel = iNeedPetLevel;
                        m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_strSkillType = "smalllevel";
                    }
                    else
                    {
                        if (iHaveNum >= iNeedMatNum)
                        {
                            if (iCurSkillLevel < 10)
                            {
                                m_btnPetSkillLv.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2";
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_uuDBID = m_uuDBID;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iBaseSkillID = iBaseSkillID;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iCurSkillID = iSkillID;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iSkillLevel = iCurSkillLevel;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iNeedMatID = iNeedMatID;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iNeedMatNum = iNeedMatNum;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_strSkillType = "normal";
                            }
                            else
                            {
                                m_btnPetSkillLv.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2d";
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_uuDBID = m_uuDBID;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iBaseSkillID = iBaseSkillID;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iCurSkillID = iSkillID;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iSkillLevel = iCurSkillLevel;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iNeedMatID = iNeedMatID;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_iNeedMatNum = iNeedMatNum;
                                m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_strSkillType = "maxlevel";
                            }
                        }
                        else
                        {
                            m_btnPetSkillLv.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2d";
                            m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_strSkillType = "booknotenough";
                        }
                    }
                }
                else
                {
                    m_btnPetSkillLv.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2d";
                    m_btnPetSkillLv.GetComponent<sdUIPetSkillEvent>().m_strSkillType = "notenable";
                }
            }
        }

        /// <summary>
        /// Writes the power value as digit sprites, with m_num5 as the leading digit and lower
        /// slots filling in order. Unused slots are hidden. For example, 4302 shows 4, 3, 0, 2 on
        /// num5 to num2 and hides num1 and num0. Negative values show 0, and values of one million
        /// or more show six 9s.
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
                int iNum1 = iValue / 10;
                int iNum2 = iValue % 10;
                SetPicNum(m_num5, iNum1);
                SetPicNum(m_num4, iNum2);
                SetPicUnVisible(m_num3);
                SetPicUnVisible(m_num2);
                SetPicUnVisible(m_num1);
                SetPicUnVisible(m_num0);
            }
            else if (iValue >= 100 && iValue < 1000)
            {
                int iNum1 = iValue / 100;
                int iTemp = iValue % 100;
                int iNum2 = iTemp / 10;
                int iNum3 = iTemp % 10;
                SetPicNum(m_num5, iNum1);
                SetPicNum(m_num4, iNum2);
                SetPicNum(m_num3, iNum3);
                SetPicUnVisible(m_num2);
                SetPicUnVisible(m_num1);
                SetPicUnVisible(m_num0);
            }
            else if (iValue >= 1000 && iValue < 10000)
            {
                int iNum1 = iValue / 1000;
                int iTemp = iValue % 1000;
                int iNum2 = iTemp / 100;
                iTemp = iTemp % 100;
                int iNum3 = iTemp / 10;
                int iNum4 = iTemp % 10;
                SetPicNum(m_num5, iNum1);
                SetPicNum(m_num4, iNum2);
                SetPicNum(m_num3, iNum3);
                SetPicNum(m_num2, iNum4);
                SetPicUnVisible(m_num1);
                SetPicUnVisible(m_num0);
            }
            else if (iValue >= 10000 && iValue < 100000)
            {
                int iNum1 = iValue / 10000;
                int iTemp = iValue % 10000;
                int iNum2 = iTemp / 1000;
                iTemp = iTemp % 1000;
                int iNum3 = iTemp / 100;
                iTemp = iTemp % 100;
                int iNum4 = iTemp / 10;
                int iNum5 = iTemp % 10;
                SetPicNum(m_num5, iNum1);
                SetPicNum(m_num4, iNum2);
                SetPicNum(m_num3, iNum3);
                SetPicNum(m_num2, iNum4);
                SetPicNum(m_num1, iNum5);
                SetPicUnVisible(m_num0);
            }
            else if (iValue >= 100000 && iValue < 1000000)
            {
                int iNum1 = iValue / 100000;
                int iTemp = iValue % 100000;
                int iNum2 = iTemp / 10000;
                iTemp = iTemp % 10000;
                int iNum3 = iTemp / 1000;
                iTemp = iTemp % 1000;
                int iNum4 = iTemp / 100;
                iTemp = iTemp % 100;
                int iNum5 = iTemp / 10;
                int iNum6 = iTemp % 10;
                SetPicNum(m_num5, iNum1);
                SetPicNum(m_num4, iNum2);
                SetPicNum(m_num3, iNum3);
                SetPicNum(m_num2, iNum4);
                SetPicNum(m_num1, iNum5);
                SetPicNum(m_num0, iNum6);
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
        /// The sprite name is "zl" plus the digit. A value outside 0 to 9 leaves the object
        /// unchanged, and a null object is ignored.
        /// </summary>
        public void SetPicNum(GameObject obj, int iNum)
        {
            if (obj != null)
            {
                if (iNum >= 0 && iNum <= 9)
                {
    
                    string spriteName = string.Format("zl{0}", iNum);
                    obj.GetComponent<UISprite>().spriteName = spriteName;
                    obj.SetActive(true);
                }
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
        /// Icon bands: 0 gives "a1", 1-3 "a2", 4-6 "a3", 7-9 "a4", above 9 "a5". The number sprite
        /// is "t" plus the value and is hidden at 0. For example, 5 gives "a3" and "t5". A negative
        /// value keeps the previous icon but still activates it.
        /// </summary>
        public void SetPetTupoNumber(int iTupo)
        {
            if (m_tpicon)
            {
                if (iTupo == 0)
                {
                    m_tpicon.GetComponent<UISprite>().spriteName = "a1";
                }
                else if (iTupo > 0 && iTupo <= 3)
                {
                    m_tpicon.GetComponent<UISprite>().spriteName = "a2";
                }
                else if (iTupo > 3 && iTupo <= 6)
                {
                    m_tpicon.GetComponent<UISprite>().spriteName = "a3";
                }
                else if (iTupo > 6 && iTupo <= 9)
                {
                    m_tpicon.GetComponent<UISprite>().spriteName = "a4";
                }
                else if (iTupo > 9)
                {
                    m_tpicon.GetComponent<UISprite>().spriteName = "a5";
                }
                m_tpicon.SetActive(true);
            }

            if (m_tpnum)
            {
                if (iTupo == 0)
                {
                    m_tpnum.SetActive(false);
                }
                else
                {
                    string spriteName = string.Format("t{0}", iTupo);
                    m_tpnum.GetComponent<UISprite>().spriteName = spriteName;
                    m_tpnum.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Fills two blocks: the effect of the current clamped Tupo row (template*100+Tupo) and of
        /// the next row (+1). For example, template 1203 with Tupo 2 reads 120302 and 120303. When
        /// the current row is missing, the shared strings are still empty, so the first block's
        /// labels are cleared.
        /// </summary>
        public void SetPetTupoDesc()
        {
            int iBRIdx = 0;
            string strDesc = string.Empty;
            string strName = string.Empty;
            string strDescription = string.Empty;

            if(m_descItem0_0 != null)
            {
                int iTpIndex = m_PetInfo.Tupo;
                if (iTpIndex > 5)
                {
                    iTpIndex = 5;
                }

                iBRIdx = (int)m_PetInfo.TemplateID * 100 + iTpIndex;   // 根据模板id和当前段位算出br表索引
                sdHashtable hashBr = sdConfDataMgr.Instance().GetPetBr(iBRIdx);

                if (hashBr != null)
                {
                    m_descItem0_0.transform.FindChild("txtName").gameObject.GetComponent<UILabel>().color = new Color((84/255f), (222/255f), (24/255f));
                    m_descItem0_0.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().color = new Color((84/255f), (222/255f), (24/255f));

                    strDesc = hashBr["DS"] as string;
                    // The label text is a localized prefix followed by the clamped Tupo number and
                    // a colon.
                    strName = EyeLocale.GetLocalText("529") + iTpIndex + ":";
                    strDescription = strDesc;
                    
                }

                m_descItem0_0.transform.FindChild("txtName").gameObject.GetComponent<UILabel>().text = strName;
                m_descItem0_0.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = strDescription;
            }

            if (m_descItem0_1 != null)
            {
                int iTpIndex = m_PetInfo.Tupo;
                if (iTpIndex > 5)
                {
                    iTpIndex = 5;
                }

                iBRIdx = (int)m_PetInfo.TemplateID * 100 + iTpIndex + 1;   // 根据模板id和下一段位算出br表索引
                sdHashtable hashBr = null;
                hashBr = hashBr = sdConfDataMgr.Instance().GetPetBr(iBRIdx);
                // Without a next row, the second block shows a localized message from key "5544"
                // and hides its arrow.
                if (hashBr == null)
                {
                    strName = string.Empty;
                    strDescription = EyeLocale.GetLocalText("5544");
                    m_descItem0_1.transform.FindChild("arrow").gameObject.SetActive(false);
                }
                else
                {
                    m_descItem0_1.transform.FindChild("txtName").gameObject.GetComponent<UILabel>().color = new Color((159 / 255f), (159 / 255f), (159 / 255f));
                    m_descItem0_1.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().color = new Color((112 / 255f), (112 / 255f), (112 / 255f));
                    strDesc = hashBr["DS"] as string;
                    strName = EyeLocale.GetLocalText("529") + (iTpIndex + 1) + ":";
                    strDescription = strDesc;
                    m_descItem0_1.transform.FindChild("arrow").gameObject.SetActive(true);
                }

                m_descItem0_1.transform.FindChild("txtName").gameObject.GetComponent<UILabel>().text = strName;
                m_descItem0_1.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().text = strDescription;
            }
        }

        /// <summary>
        /// Maps Tupo values 1 to 10 to their description items. Every other value returns null,
        /// which callers skip.
        /// </summary>
        public GameObject GetTupoDescItem(int iTupo)
        {
            if (iTupo == 1)
            {
                return m_descItem1;
            }
            else if (iTupo == 2)
            {
                return m_descItem2;
            }
            else if (iTupo == 3)
            {
                return m_descItem3;
            }
            else if (iTupo == 4)
            {
                return m_descItem4;
            }
            else if (iTupo == 5)
            {
                return m_descItem5;
            }
            else if (iTupo == 6)
            {
                return m_descItem6;
            }
            else if (iTupo == 7)
            {
                return m_descItem7;
            }
            else if (iTupo == 8)
            {
                return m_descItem8;
            }
            else if (iTupo == 9)
            {
                return m_descItem9;
            }
            else if (iTupo == 10)
            {
                return m_descItem10;
            }
            return null;
        }

        /// <summary>
        /// Sums the label height plus 10 for every description item below iTupo. For example, iTupo
        /// 3 with items 1 and 2 at heights 40 and 60 gives 50 + 70 = 120. Values of 1 or less give
        /// 0.
        /// </summary>
        public float GetTupoDescItemMoveY(int iTupo)
        {
            float fMoveY = 0;
            if (iTupo > 1)
            {
                for (int i = 1; i < 11; i++)
                {
                    if (i < iTupo)
                    {
                        GameObject objDesc = GetTupoDescItem(i);
                        if (objDesc)
                        {
                            int iHeight = objDesc.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>().height + 10;
                            fMoveY += iHeight;
                        }
                    }
                }
            }

            return fMoveY;
        }

        /// <summary>
        /// Clones the hidden "+N" label template as a sibling with the same position and scale, and
        /// starts its float animation with the gained amount, for example "+500".
        /// </summary>
        public void CreatePetLevelupAddExpNum(int iNum)
        {
            if (m_addExp)
            {
                GameObject addExp = Instantiate(m_addExp) as GameObject;
                if (addExp)
                {
                    addExp.transform.parent = m_addExp.transform.parent;
                    addExp.transform.localPosition = m_addExp.transform.localPosition;
                    addExp.transform.localScale = m_addExp.transform.localScale;
                    addExp.SetActive(true);

                    string strText = "+" + iNum;
                    addExp.GetComponent<sdUILabelAlphaMove>().BeginAnm(strText);
                }
            }
        }

        /// <summary>
        /// Drains the buffer at the rate that would empty it exactly when EXP_MOVE_MAX_TIME runs
        /// out. For example, a buffer of 1000 with 0.4 s left and a 0.02 s frame moves
        /// 1000/0.4*0.02 = 50. At least 1 moves each frame and never more than the buffer. Once the
        /// time is used up, the rest moves in one frame.
        /// </summary>
        public void UpdatePetExpBag()
        {
            if (m_iExpBag > 0)
            {
                float fLeftTime = (EXP_MOVE_MAX_TIME - m_fExpMovedTime);
                float fFrameTime = Time.unscaledDeltaTime;

                int iMovedExp = 0;
                if (fLeftTime <= 0)
                {
                    iMovedExp = m_iExpBag;
                }
                else
                {
                    float fExp1 = m_iExpBag / fLeftTime * fFrameTime;

                    iMovedExp = (int)(fExp1);
                }

				if(iMovedExp == 0)
				{
					iMovedExp = 1;
				}

                if (iMovedExp > m_iExpBag)
                {
                    iMovedExp = m_iExpBag;
                }

                m_uuCurLevelExp += (ulong)iMovedExp;
                if (m_uuCurLevelExp >= m_uuNextLevelExp)
                {
                    // Rolls over as many levels as the added experience covers, loading each new
                    // requirement from the manager. The check against zero stops the loop at a
                    // level whose requirement is 0.
                    while (m_uuCurLevelExp >= m_uuNextLevelExp && m_uuNextLevelExp != 0)
                    {
                        m_uuCurLevelExp -= m_uuNextLevelExp;
                        m_iCurLevel++;
                        m_uuNextLevelExp = Singleton<sdNewPetMgr>.Instance.GetPetCurLevelNeedExp(m_PetInfo.TemplateID, m_iCurLevel);
                    }

                    // Stats for the rolled level are the manager's Up-and-level coefficients plus
                    // the Tupo bonus for the stat key, which mirrors what the server will store.
                    m_iCurAtt = (int)Singleton<sdNewPetMgr>.Instance.GetPetAttCoe(m_PetInfo.TemplateID, m_PetInfo.Up, m_iCurLevel) + Singleton<sdNewPetMgr>.Instance.GetPetTPPropCoe(m_PetInfo.TemplateID, m_PetInfo.Tupo, "CP.AtkDmgMax");
                    m_iCurDef = (int)Singleton<sdNewPetMgr>.Instance.GetPetDefCoe(m_PetInfo.TemplateID, m_PetInfo.Up, m_iCurLevel) + Singleton<sdNewPetMgr>.Instance.GetPetTPPropCoe(m_PetInfo.TemplateID, m_PetInfo.Tupo, "CP.Def");
                    m_iCurHP = (int)Singleton<sdNewPetMgr>.Instance.GetPetHPCoe(m_PetInfo.TemplateID, m_PetInfo.Up, m_iCurLevel) + Singleton<sdNewPetMgr>.Instance.GetPetTPPropCoe(m_PetInfo.TemplateID, m_PetInfo.Tupo, "CP.MaxHP");

                    // The effect plays only while the level-up panel is showing, and
                    // CreateLevelUpEffect throttles it further with its own cooldown.
                    if (IsPetLevelupPanelShowed())
                    {
                        CreateLevelUpEffect();
                    }

                    if (m_lbLevel2)
                    {
                        m_lbLevel2.GetComponent<sdUILabelNumRoll>().Set(m_iCurLevel);
                    }

                    if (m_lbAttack2)
                    {
                        m_lbAttack2.GetComponent<sdUILabelNumRoll>().Set(m_iCurAtt);
                    }

                    if (m_lbDef2)
                    {
                        m_lbDef2.GetComponent<sdUILabelNumRoll>().Set(m_iCurDef);
                    }

                    if (m_lbHp2)
                    {
                        m_lbHp2.GetComponent<sdUILabelNumRoll>().Set(m_iCurHP);
                    }
                }

                if (m_expBar)
                {
                    float fTemp = 1.0f;
                    if (m_uuNextLevelExp > 0)
                    {
                        fTemp = (float)m_uuCurLevelExp / (float)m_uuNextLevelExp;
                    }
                    if (fTemp > 1.0f)
                    {
                        fTemp = 1.0f;
                    }

                    m_expBar.GetComponent<UISlider>().value = fTemp;

                    if (m_lbExp)
                    {
                        // Compares the cap with the stored m_PetInfo.Level, not the animated
                        // m_iCurLevel, so "Max" appears only once the stored pet data has reached
                        // the cap.
                        if(m_iMaxLevel == m_PetInfo.Level)
                        {
                            m_lbExp.GetComponent<UILabel>().text = "Max";
                        }
                        else{
                             m_lbExp.GetComponent<UILabel>().text = m_uuCurLevelExp.ToString() + "/" + m_uuNextLevelExp.ToString();
                        }
                       
                    }
                }

                if (m_uuMaxEatExp >= (ulong)iMovedExp)
                {
                    m_uuMaxEatExp -= (ulong)iMovedExp;
                }
                else
                {
                    m_uuMaxEatExp = 0;
                }

                if (m_lbNeedExp2)
                {
                    m_lbNeedExp2.GetComponent<UILabel>().text = m_uuMaxEatExp.ToString();
                }

                if (m_iExpBag >= iMovedExp)
                {
                    m_iExpBag -= iMovedExp;
                }
                else
                {
                    m_iExpBag = 0;
                }

                // Time stops growing once it hits the limit. OnDoEatPetLevelWater resets it to
                // zero, so the whole remaining buffer gets a fresh half second after each item.
                if (m_fExpMovedTime < EXP_MOVE_MAX_TIME)
                {
                    m_fExpMovedTime += fFrameTime;
                }               
            }
        }

        /// <summary>
        /// Needs a non-null m_PetInfo. ReflashLevelUpUI calls it only after its own null check. It
        /// clears the per-item eaten counts and restarts the drain from the stored level and
        /// experience.
        /// </summary>
        public void InitPetExpParam()
        {
            m_iEatWater0Num = 0;
            m_iEatWater1Num = 0;
            m_iEatWater2Num = 0;

            m_iExpBag = 0;
            m_fExpMovedTime = 0f;
            m_iOldLevel = (int)m_PetInfo.Level;
            m_iOldAtt = m_PetInfo.AtkDmgMax;
            m_iOldDef = m_PetInfo.Def;
            m_iOldHP = m_PetInfo.MaxHP;

            m_iCurLevel = (int)m_PetInfo.Level;
            m_iCurAtt = m_PetInfo.AtkDmgMax;
            m_iCurDef = m_PetInfo.Def;
            m_iCurHP = m_PetInfo.MaxHP;

            m_uuCurLevelExp = m_PetInfo.Experience;
            m_uuNextLevelExp = Singleton<sdNewPetMgr>.Instance.GetPetCurLevelNeedExp(m_PetInfo.TemplateID, m_PetInfo.Level);
        }

        /// <summary>
        /// Refuses when the pet is at or above its cap, or when the local count of the chosen item
        /// (510, 511 or 512) is zero. The local count, buffer and "+N" label change at once, and
        /// one unit is reported to the server through sdPetMsg.
        /// </summary>
        public void OnDoEatPetLevelWater(int iWaterID)
        {
            if (m_PetInfo.Level >= m_iMaxLevel)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5548"), MSGCOLOR.Yellow);
                return;
            }

            if (iWaterID == 510 && m_iWater0Num <= 0)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5550"), MSGCOLOR.Yellow);
                return;
            }
            if (iWaterID == 511 && m_iWater1Num <= 0)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5550"), MSGCOLOR.Yellow);
                return;
            }
            if (iWaterID == 512 && m_iWater2Num <= 0)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5550"), MSGCOLOR.Yellow);
                return;
            }

            sdItemProperty staticP = sdConfDataMgr.Instance().GetItemById(iWaterID);
            if (staticP != null)
            {
                Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/exp_potion.wav", 1.0f, 0);

                // PetExp from the item config is cast to int and added in full to the buffer. The
                // drain in UpdatePetExpBag applies it to the bar over the following frames.
                int iAddExp = (int)staticP.PetExp;
                int iTempMax = (int)(m_uuMaxEatExp - (ulong)m_iExpBag);
                if (iAddExp > iTempMax)
                {
                    m_iExpBag += iAddExp;
                    CreatePetLevelupAddExpNum(iAddExp);
                }
                else
                {
                    m_iExpBag += iAddExp;
                    CreatePetLevelupAddExpNum(iAddExp);
                }

                if (iWaterID == 510)
                {
                    m_iWater0Num--;
                    m_iEatWater0Num++;
                }
                else if (iWaterID == 511)
                {
                    m_iWater1Num--;
                    m_iEatWater1Num++;
                }
                else if (iWaterID == 512)
                {
                    m_iWater2Num--;
                    m_iEatWater2Num++;
                }

                // Restarting the timer lets the combined old and new buffer drain over a full
                // EXP_MOVE_MAX_TIME instead of moving in one frame.
                m_fExpMovedTime = 0.0f;

                sdPetMsg.Send_CS_PET_USE_EXP_RPT(m_PetInfo.DBID, iWaterID, 1);
            }
        }

        /// <summary>
        /// Does nothing while less than EXP_MOVE_MAX_TIME has passed since the last effect, so
        /// several levels gained in one drain give at most one effect every half second. Each clone
        /// gets an sdAutoDestory with a 1.5 second life and replaces the previous clone.
        /// </summary>
        public void CreateLevelUpEffect()
        {
            if (m_fLevelUpAnmTime < EXP_MOVE_MAX_TIME)
            {
                return;
            }

            if (m_petLevelUpAnmCopy)
            {
                Destroy(m_petLevelUpAnmCopy);
            }
            m_petLevelUpAnmCopy = null;

            if (m_petLevelUpAnm)
            {
                m_petLevelUpAnmCopy = Instantiate(m_petLevelUpAnm) as GameObject;
                m_petLevelUpAnmCopy.transform.parent = m_petLevelUpAnm.transform.parent.transform;
                m_petLevelUpAnmCopy.transform.localPosition = new Vector3(-272f, -124f, -400f);
                m_petLevelUpAnmCopy.transform.localScale = new Vector3(200f, 200f, 200f);
                m_petLevelUpAnmCopy.SetActive(true);
                m_petLevelUpAnmCopy.AddComponent<sdAutoDestory>();
                m_petLevelUpAnmCopy.GetComponent<sdAutoDestory>().Life = 1.5f;

                m_fLevelUpAnmTime = 0.0f;
                Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/pet_levelup.wav", 1.0f, 0);
            }
        }

        /// <summary>
        /// Advances with Time.deltaTime, unlike the other timers here, so the cooldown stops while
        /// Time.timeScale is zero.
        /// </summary>
        public void UpdateLevelUpTime()
        {
            if (m_fLevelUpAnmTime < EXP_MOVE_MAX_TIME)
            {
                m_fLevelUpAnmTime += Time.deltaTime;
            }
        }

        public void CreateTupoEffect()
        {
            ShowTupoSuccessPnl();
        }

        /// <summary>
        /// Activates the panel first, then lets it set itself up from the static old and new values
        /// written by SetOldPetPropForTupo and SetNewPetPropForTupo.
        /// </summary>
        public void ShowTupoSuccessPnl()
        {
            if (m_PetBrSuccessPnl)
            {
                m_PetBrSuccessPnl.SetActive(true);
                m_PetBrSuccessPnl.GetComponent<sdUIPetBrSuccessPnl>().ActivePetBrSuccessPnl(null);
            }
        }

        /// <summary>
        /// Sets the Tupo step to 1 and redraws the Tupo descriptions from m_PetInfo, which must
        /// already hold the new Tupo.
        /// </summary>
        public void CloseTupoSuccessPnl()
        {
            if (m_PetBrSuccessPnl)
            {
                m_PetBrSuccessPnl.SetActive(false);            
            }

            m_iTupoAnmStep = 1;
            m_fTupoAnmTime = 0.0f;

            SetPetTupoDesc();
        }

        /// <summary>
        /// Writes static fields on sdUIPetBrSuccessPnl. The old value is whatever m_PetInfo.Tupo
        /// holds when this is called, so it has to run before the pet data changes;
        /// SetNewPetPropForTupo is the matching call afterwards.
        /// </summary>
        public void SetOldPetPropForTupo()
        {
            sdUIPetBrSuccessPnl.m_uuDBID = m_uuDBID;
            sdUIPetBrSuccessPnl.m_iBr_Old = m_PetInfo.Tupo;
        }

        public void SetNewPetPropForTupo()
        {
            sdUIPetBrSuccessPnl.m_iBr_New = m_PetInfo.Tupo;
        }

        /// <summary>
        /// Rolls the four left labels from their last AnmInit or Set value to the stored pet
        /// values. It is used after the Up success panel closes.
        /// </summary>
        public void LeftUINumberRoll()
        {
            if (m_PetInfo == null)
            {
                return;
            }

            if (m_lbLevel2)
            {
                m_lbLevel2.GetComponent<sdUILabelNumRoll>().Set(m_PetInfo.Level);
            }

            if (m_lbAttack2)
            {
                m_lbAttack2.GetComponent<sdUILabelNumRoll>().Set(m_PetInfo.AtkDmgMax);
            }

            if (m_lbDef2)
            {
                m_lbDef2.GetComponent<sdUILabelNumRoll>().Set(m_PetInfo.Def);
            }

            if (m_lbHp2)
            {
                m_lbHp2.GetComponent<sdUILabelNumRoll>().Set(m_PetInfo.MaxHP);
            }
        }

        #endregion
        #region StrongSuccess
        /// <summary>
        /// Redraws the Up controls, records the new values, then opens the success panel, which
        /// reads those values, so this order has to be kept.
        /// </summary>
        public void OnStrongSuccess()
        {
            ReflashStrongUI();
            SetNewPetPropForStrong();
            ShowStrongSuccessPnl();
        }

        public void ShowStrongSuccessPnl()
        {
            if (m_PetUpSuccessPnl)
            {
                m_PetUpSuccessPnl.SetActive(true);
                m_PetUpSuccessPnl.GetComponent<sdUIPetUpSuccessPnl>().ActivePetUpSuccessPnl(null);
            }
        }

        public void CloseStrongSuccessPnl()
        {
            if (m_PetUpSuccessPnl)
            {
                m_PetUpSuccessPnl.SetActive(false);
            }

            LeftUINumberRoll();
        }

        /// <summary>
        /// Records star level (Ability), Up and power score in static fields of
        /// sdUIPetUpSuccessPnl. It has to run before the Up change reaches m_PetInfo for the panel
        /// to show a before-and-after comparison.
        /// </summary>
        public void SetOldPetPropForStrong()
        {
            sdUIPetUpSuccessPnl.m_uuDBID = m_uuDBID;
            sdUIPetUpSuccessPnl.m_iStar_Old = m_PetInfo.Ability;
            sdUIPetUpSuccessPnl.m_iUp_Old = m_PetInfo.Up;
            sdUIPetUpSuccessPnl.m_iZl_Old = sdConfDataMgr.Instance().GetPetScore(m_uuDBID);
        }

        public void SetNewPetPropForStrong()
        {
            sdUIPetUpSuccessPnl.m_iStar_New = m_PetInfo.Ability;
            sdUIPetUpSuccessPnl.m_iUp_New = m_PetInfo.Up;
            sdUIPetUpSuccessPnl.m_iZl_New = sdConfDataMgr.Instance().GetPetScore(m_uuDBID);
        }

        /// <summary>
        /// The name colour follows Ability, and a " +N" suffix appears when the manager's bonus for
        /// the current Up is positive, for example "Name +3". It also redraws the stars from Tupo
        /// and the power digits from GetPetScore.
        /// </summary>
        public void OnPetUpChange()
        {
            if (m_lbName)
            {
                sdNewPetMgr.SetLabelColorByAbility(m_PetInfo.Ability, m_lbName);

                int iAddNumFromUp = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp(m_PetInfo.Up);
                if (iAddNumFromUp > 0)
                {
                    m_lbName.GetComponent<UILabel>().text = m_PetInfo.Name + " +" + iAddNumFromUp;
                }
                else
                {
                    m_lbName.GetComponent<UILabel>().text = m_PetInfo.Name;
                }                
            }

            SetPetStar(m_PetInfo.Tupo);

            if (m_zlBg)
            {
                m_zlBg.SetActive(true);

                int iPetScore = sdConfDataMgr.Instance().GetPetScore(m_uuDBID);
                SetPetPowerValue(iPetScore);
            }
        }
        #endregion
        #region SkillShow

        /// <summary>
        /// Walks the NextSkillID chain from the base skill. The first follow-up goes into the level
        /// 2 item, the next into level 3, and so on. Items at or below iLevel are green and later
        /// ones grey. Each item after the first is placed below the one before it at prev.y -
        /// prevHeight - 10. For example, prev y -100 with height 40 gives -150.
        /// </summary>
        public void SetPetSkillDesc(int iLevel, int iBaseSkillID, bool bNeedResetScrollPos = true)
        {
            if (m_PetInfo == null)
            {
                return;
            }

            int iNewSkillID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iBaseSkillID, "NextSkillID"));
            int iIndex = 2;

            GameObject obj = null;
            GameObject objPre = null;

            // The walk follows the table until NextSkillID is 0 or below. Levels past 10 have no
            // item, so they are only read from the table.
            while (iNewSkillID > 0)
            {
                obj = GetPetSkillDescItem(iIndex);
                if (obj != null)
                {
                    sdSkillProperty ssp = sdConfDataMgr.Instance().m_MonsterSkillInfo[iNewSkillID] as sdSkillProperty;
                    if (ssp != null)
                    {
                        obj.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().text = ssp.Description;
                        obj.transform.localScale = Vector3.one;
                    }

                    if (iLevel >= iIndex)
                    {
                        obj.transform.FindChild("txtLevel").gameObject.GetComponent<UILabel>().color = new Color((84 / 255f), (222 / 255f), (24 / 255f));
                        obj.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().color = new Color((84 / 255f), (222 / 255f), (24 / 255f));
                    }
                    else
                    {
                        obj.transform.FindChild("txtLevel").gameObject.GetComponent<UILabel>().color = new Color((159 / 255f), (159 / 255f), (159 / 255f));
                        obj.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().color = new Color((112 / 255f), (112 / 255f), (112 / 255f));
                    }

                    if (iIndex > 2)
                    {
                        objPre = GetPetSkillDescItem(iIndex - 1);
                        if (objPre != null)
                        {
                            int iHeightOfPre = objPre.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().height;
                            obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, objPre.transform.localPosition.y - iHeightOfPre - 10, obj.transform.localPosition.z);
                        }
                    }

                    obj.SetActive(true);
                }

                iNewSkillID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(iNewSkillID, "NextSkillID"));
                iIndex++;
            }

            // ResetPosition snaps the list back to its start, and the panel Y at that moment
            // becomes m_fSkillDescY. UpdateSkillEffect passes false so that this baseline is kept
            // when it redraws at the end of its sequence.
            if (bNeedResetScrollPos)
            {
                if (m_SkillPanel)
                {
                    UIScrollView scrowView = m_SkillPanel.GetComponent<UIScrollView>();
                    if (scrowView)
                    {
                        scrowView.ResetPosition();
                        m_fSkillDescY = scrowView.panel.transform.localPosition.y;
                    }
                }
            }
        }

        /// <summary>
        /// Level 2 maps to m_skillItem1 and so on up to level 10 and m_skillItem9. Every other
        /// level returns null.
        /// </summary>
        public GameObject GetPetSkillDescItem(int iLevel)
        {
            if (iLevel == 2)
            {
                return m_skillItem1;
            }
            else if (iLevel == 3)
            {
                return m_skillItem2;
            }
            else if (iLevel == 4)
            {
                return m_skillItem3;
            }
            else if (iLevel == 5)
            {
                return m_skillItem4;
            }
            else if (iLevel == 6)
            {
                return m_skillItem5;
            }
            else if (iLevel == 7)
            {
                return m_skillItem6;
            }
            else if (iLevel == 8)
            {
                return m_skillItem7;
            }
            else if (iLevel == 9)
            {
                return m_skillItem8;
            }
            else if (iLevel == 10)
            {
                return m_skillItem9;
            }
            return null;
        }

        /// <summary>
        /// Sums the text height plus 10 for every item from level 2 up to iLevel-1. For example,
        /// level 4 with heights 30 and 50 gives 40 + 60 = 100. Levels of 2 or below give 0.
        /// </summary>
        public float GetSkillDescItemMoveY(int iLevel)
        {
            float fMoveY = 0;
            if (iLevel > 2)
            {
                for (int i = 2; i < 11; i++)
                {
                    if (i < iLevel)
                    {
                        GameObject objDesc = GetPetSkillDescItem(i);
                        if (objDesc)
                        {
                            int iHeight = objDesc.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().height + 10;
                            fMoveY += iHeight;
                        }
                    }
                }
            }
            return fMoveY;
        }

        public void UpdateSkillEffect()
        {
            // 0 状态，表示没有处于任何动画过程中
            // 1 状态，描述变暗过程
            // 2 状态，滚动过程
            // 3 状态，描述变亮过程
            if (m_iSkillAnmStep == 1)
            {
                // After a wait of more than 0.1 s, the scroll distance is computed as baseline
                // plus the offset of the current level's item, minus the panel's current Y. For
                // example, baseline 100, offset 120 and current 150 give 70. Speed is that
                // distance over 0.5 s, here 140 per second.
                if (m_fSkillAnmTime > 0.1f)
                {
                    m_iSkillAnmStep = 2;
                    m_fSkillAnmTime = 0.5f;

                    fSkillCurDescPosY = 0f;
                    if (m_SkillPanel)
                    {
                        UIScrollView scrowView = m_SkillPanel.GetComponent<UIScrollView>();
                        if (scrowView)
                        {
                            fSkillCurDescPosY = scrowView.panel.transform.localPosition.y;
                            float fTemp = GetSkillDescItemMoveY(iCurSkillLevel);
                            fTemp = m_fSkillDescY + fTemp;
                            fSkillCurDescPosY = fTemp - fSkillCurDescPosY;

                            if (fSkillCurDescPosY > 0)
                            {
                                iSkillMoveType = 1;
                            }
                            else if (fSkillCurDescPosY < 0)
                            {
                                iSkillMoveType = 2;
                            }
                            else
                            {
                                iSkillMoveType = 0;
                            }

                            fSkillMoveSpeed = fSkillCurDescPosY / m_fSkillAnmTime;
                        }
                    }
                }

                m_fSkillAnmTime += Time.unscaledDeltaTime;
            }
            else if (m_iSkillAnmStep == 2)
            {
                // A zero distance, or a missing scroll view in step 1, skips straight to the
                // highlight step.
                if (fSkillCurDescPosY != 0 && iSkillMoveType != 0)
                {
                    float fTemp2 = fSkillMoveSpeed * Time.unscaledDeltaTime;
                    UIScrollView scrowView = m_SkillPanel.GetComponent<UIScrollView>();
                    if (scrowView)
                    {
                        // MoveRelative shifts the scroll panel by this frame's share. The
                        // remaining distance shrinks by the same amount until its sign flips,
                        // which ends the scroll.
                        scrowView.MoveRelative(new Vector3(0, fTemp2, 0));
                    }
                    fSkillCurDescPosY -= fTemp2;
                    bool bMoveDone = false;
                    if (iSkillMoveType == 1)
                    {
                        if (fSkillCurDescPosY <= 0)
                        {
                            bMoveDone = true;
                        }
                    }
                    else
                    {
                        if (fSkillCurDescPosY >= 0)
                        {
                            bMoveDone = true;
                        }
                    }

                    if (bMoveDone)
                    {
                        m_iSkillAnmStep = 3;
                        m_fSkillAnmTime = 0f;

                        fSkillCurDescPosY = 0f;
                        fSkillMoveSpeed = 0f;
                        iSkillMoveType = 0;
                        objSkillItem = null;
                        objSkillItem = GetPetSkillDescItem(iCurSkillLevel);
                        if (objSkillItem)
                        {
                            // The item for the new level starts at 1.8 times its size, and step 3
                            // shrinks it back.
                            objSkillItem.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
                        }
                    }
                }
                else
                {      
                    m_iSkillAnmStep = 3;
                    m_fSkillAnmTime = 0f;

                    fSkillCurDescPosY = 0f;
                    fSkillMoveSpeed = 0f;
                    iSkillMoveType = 0;
                    objSkillItem = null;
                    objSkillItem = GetPetSkillDescItem(iCurSkillLevel);
                    if (objSkillItem)
                    {
                        objSkillItem.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
                    }
                }
            }
            else if (m_iSkillAnmStep == 3)
            {
                if (m_fSkillAnmTime <= 0.1f)
                {
                    // The scale falls linearly from 1.8 to 1.0 over 0.1 s. For example, t = 0.05
                    // gives 1.8 - 0.05*8 = 1.4.
                    float fTemp3 = 1.8f - m_fSkillAnmTime * 0.8f / 0.1f;
                    if (objSkillItem)
                    {
                        objSkillItem.transform.localScale = new Vector3(fTemp3, fTemp3, fTemp3);
                    }

                    float fColorLevelR = (159 - 75 * m_fSkillAnmTime / 0.1f) / 255f;
                    float fColorLevelG = (159 + 63 * m_fSkillAnmTime / 0.1f) / 255f;
                    float fColorLevelB = (159 - 135 * m_fSkillAnmTime / 0.1f) / 255f;
                    if (objSkillItem)
                    {
                        objSkillItem.transform.FindChild("txtLevel").gameObject.GetComponent<UILabel>().color = new Color((84 / 255f), (222 / 255f), (24 / 255f));
                        fColorLevelR = (112 - 28 * m_fSkillAnmTime / 0.1f) / 255f;
                        fColorLevelG = (112 + 110 * m_fSkillAnmTime / 0.1f) / 255f;
                        fColorLevelB = (112 - 88 * m_fSkillAnmTime / 0.1f) / 255f;
                        objSkillItem.transform.FindChild("txtContent").gameObject.GetComponent<UILabel>().color = new Color((84 / 255f), (222 / 255f), (24 / 255f));
                    }

                    // The exact comparison works because the else branch clamps the time to
                    // exactly 0.1f. The frame after it overshoots sets the final scale to 1.0,
                    // then ends the sequence and redraws all item colours and positions.
                    if (m_fSkillAnmTime == 0.1f)
                    {
                        m_iSkillAnmStep = 0;
                        m_fSkillAnmTime = 0f;

                        int iSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, m_iCurSelectSkillIndex, false);
                        int iBaseSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, m_iCurSelectSkillIndex, true);
                        int iCurSkillLevel = iSkillID - iBaseSkillID + 1;

                        SetPetSkillDesc(iCurSkillLevel, iBaseSkillID, false);
                    }
                    else
                    {
                        m_fSkillAnmTime += Time.unscaledDeltaTime;

                        if (m_fSkillAnmTime > 0.1f)
                        {
                            m_fSkillAnmTime = 0.1f;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the base skill ID still matches the one saved by the last ReflashSkillDesc, the
        /// same skill has levelled. The method then saves the new level, starts the scroll and
        /// highlight sequence at step 1 and spawns the effect. In both cases the panel is redrawn,
        /// which also saves the new base ID.
        /// </summary>
        public void OnPetSkillLevelUp()
        {
            ReflashSkillIcon();

            int iNewSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, m_iCurSelectSkillIndex, false);
            int iNewBaseSkillID = Singleton<sdNewPetMgr>.Instance.GetPetSkillID(m_uuDBID, m_iCurSelectSkillIndex, true);

            if (iNewBaseSkillID == iOldBaseSkillID)
            {
                iCurSkillLevel = iNewSkillID - iNewBaseSkillID + 1;

                m_iSkillAnmStep = 1;
                m_fSkillAnmTime = 0.0f;

                CreateSkillLevelUpEffect();

                ReflashSkillDesc(true);
            }
            else
            {
                ReflashSkillDesc(true);
            }
        }


        /// <summary>
        /// Replaces the previous clone and places the new one over the selected slot with a fixed
        /// offset for each index 0 to 4. The clone stays until the next call replaces it.
        /// </summary>
        public void CreateSkillLevelUpEffect()
        {
            if (m_petSkillAnmCopy)
            {
                Destroy(m_petSkillAnmCopy);
            }
            m_petSkillAnmCopy = null;
            if (m_petSkillAnm)
            {
                m_petSkillAnmCopy = Instantiate(m_petSkillAnm) as GameObject;
                m_petSkillAnmCopy.transform.parent = m_petSkillAnm.transform.parent;

                if (m_iCurSelectSkillIndex == 0)
                {
                    m_petSkillAnmCopy.transform.localPosition = new Vector3(-16, 124, 0);
                }
                if (m_iCurSelectSkillIndex == 1)
                {
                    m_petSkillAnmCopy.transform.localPosition = new Vector3(0, 114, 0);
                }
                if (m_iCurSelectSkillIndex == 2)
                {
                    m_petSkillAnmCopy.transform.localPosition = new Vector3(176, 124, 0);
                }
                if (m_iCurSelectSkillIndex == 3)
                {
                    m_petSkillAnmCopy.transform.localPosition = new Vector3(272, 124, 0);
                }
                if (m_iCurSelectSkillIndex == 4)
                {
                    m_petSkillAnmCopy.transform.localPosition = new Vector3(0, -76, 0);
                }
                m_petSkillAnmCopy.transform.localScale = new Vector3(1f, 1f, 1f);
                m_petSkillAnmCopy.SetActive(true); 
            }
        }

        #endregion
        #region overall

        /// <summary>
        /// Same as the third item block of ReflashLevelUpUI, only for item 512, so that its count
        /// and button can be refreshed without redrawing the whole level-up panel.
        /// </summary>
        public void ReflashPetWaterNum()
        {
            if (m_btnEatWater2 && m_lbWaterName2)
            {
                CliProto.SC_GATHER_ITEM gather = Singleton<sdNewPetMgr>.Instance.getPetGatherItem(512);
                if (gather != null)
                {
                    m_lbWaterName2.transform.FindChild("lbNum").gameObject.GetComponent<UILabel>().text = "x" + gather.m_CT.ToString();
                    m_iWater2Num = (int)gather.m_CT;
                }
                else
                {
                    m_lbWaterName2.transform.FindChild("lbNum").gameObject.GetComponent<UILabel>().text = "x0";
                    m_iWater2Num = 0;
                }

                m_btnEatWater2.GetComponent<sdUIPetWaterEvent>().m_uuDBID = m_uuDBID;
                m_btnEatWater2.GetComponent<sdUIPetWaterEvent>().m_iPetWaterID = 512;

                sdItemProperty staticP = sdConfDataMgr.Instance().GetItemById(512);
                if (staticP != null)
                {
                    sdNewPetMgr.SetLabelColorByAbility(4, m_lbWaterName2);
                    m_lbWaterName2.GetComponent<UILabel>().text = staticP.ShowName;
                }
            }
        }

        /// <summary>
        /// Builds the card list from the manager's pet list. The sort panel orders it when present,
        /// m_iBagType other than 0 keeps only that BaseJob, and only pets with bIsCalled set are
        /// kept. The card pool grows to match. Cards are then filled in order, the selected pet is
        /// marked, the called cards are laid out with one drag panel per row, and leftover cards
        /// are disabled.
        /// </summary>
        public void RefreshPetListPage()
        {
            sdGameLevel.instance.isChangeUIShaderDir = true;
            Turn_off_selection_mark();
            if (m_PetCard == null)
            {
                return;
            }
            
            // 获得职业和宠物列表
            List<SPetSmallClass> petBagList = Singleton<sdNewPetMgr>.Instance.m_petBagList;
            // 实现排序
            sdUIPetSortPnl sortPnl = UIMgr.Get<sdUIPetSortPnl>(eUI.PET_SORTING);
            if(sortPnl)
            {
                petBagList = sortPnl.sortPetList(petBagList);
            }
            // 0 为显示全部
            List<SPetSmallClass> temp = null;
            if (m_iBagType == 0)
            {
                temp = petBagList;
            }
            else
            {
                temp = petBagList.FindAll(p => p.iBaseJob == m_iBagType); // 设置职业类型
            }

            // 过滤不显示的宠物 
            petBagList = temp;
            petBagList = temp.FindAll(p => p.bIsCalled == true);

            // 创建Iconlist
            int petBagCount = petBagList.Count;
            int petIconCount = petIconList.Count;
            m_idx_x = 0;
            m_idx_y = 0;

            // m_lists and the drag panels are rebuilt on every call. The old drag panel objects
            // are destroyed here, but pooled cards are kept.
            m_lists.Clear();
            for (int m = 0; m < m_dragLists.Count; m++)
            {
                Destroy(m_dragLists[m]);
            }
            m_dragLists.Clear();

            if (petBagCount > petIconCount)
            {

                // Only the shortfall is cloned. For example, 7 pets with 4 pooled cards creates
                // cards 4 to 6, each placed on the grid and added under the next key.
                petBagCount = petBagCount - petIconCount;
                for (int i = 0; i < petBagCount; i++)
                {
                    GameObject card = Instantiate(m_PetCard) as GameObject;
                    card.name = "PetCard" + petIconCount;
                    card.GetComponent<sdUIPetCard>().index = petIconCount;
                    card.transform.parent = m_PetCard.transform.parent;
                    card.transform.localPosition = m_PetCard.transform.localPosition;
                    card.transform.localScale = m_PetCard.transform.localScale;
                    Vector3 pos = card.transform.localPosition;
                    pos = new Vector3(m_Initial_item_x + (m_idx_x * WIDTH), (m_idx_y * HEIGHT), 0);
                    m_idx_x += 1;
                    if (m_idx_x >= max_row_x)
                    {
                        m_idx_y += 1;
                        m_idx_x = 0;
                    }
                    card.transform.localPosition = pos;
                    petIconList.Add(petIconList.Count, card.GetComponent<sdUIPetCard>());
                    petIconCount++;
                }
            }

            int sortBtnCount = 0;
            int table_count = 0;
            // One enumerator is shared by every pass below, so each pass continues from the card
            // where the previous one stopped.
            IDictionaryEnumerator ide = petIconList.GetEnumerator();

            // --- 第一排特殊处理 ---
            int index_first_panel = 0;
            for (int i = 0; i < petBagList.Count; ++i)
            {
                SPetSmallClass petClass = petBagList[i];

                if (petClass.bIsCalled == false && petClass.iCurPaperNum >= petClass.iMaxPaperNum)
                {
                    if (ide.MoveNext())
                    {
                        sdUIPetCard t_petCard = ide.Value as sdUIPetCard;
                        t_petCard.gameObject.name = "PetCard_CanCalled" + index_first_panel;
                        t_petCard.ReflashPetIconUI(petClass);

                        if (table_count < 4)
                        {
                            // The first four assigned cards have their hierarchy paths stored in
                            // sdUIPetControl.btns, in fill order.
                            sdUIPetControl.btns[table_count] = "mypetpanel/" + t_petCard.gameObject.name;
                        }
                        table_count++;
                        index_first_panel++;
                    }
                }
            }

            // --- 第一排特殊处理结束 ---

            index_first_panel = 0;
            int index_second_panel = 0;
            bool t_iNeedFind = false; // 找到的那个卡片的uuid相同，改用这个判定才行

            // --- 第二排的显示方式
            m_cardList.Clear();         // 用来存放卡片的
            for (int i = 0; i < petBagList.Count; ++i)
            {
                SPetSmallClass petClass = petBagList[i];

                int iCurNum = petClass.iCurPaperNum;
                int iMaxNum = petClass.iMaxPaperNum;

                if (petClass.bIsCalled == false && petClass.iCurPaperNum >= petClass.iMaxPaperNum)
                {
                    //did nothing
                }
                else
                {
                    if (ide.MoveNext())
                    {
                        sdUIPetCard t_petCard = ide.Value as sdUIPetCard;
                        t_petCard.ReflashPetIconUI(petClass);

                        m_cardList.Add(t_petCard);

                        if (petClass.bIsCalled == true)
                        {
                            t_petCard.gameObject.name = "PetCard_HasCalled" + index_second_panel;
                            if (table_count < 4)
                            {
                                sdUIPetControl.btns[table_count] = "mypetpanel/" + t_petCard.gameObject.name;
                            }
                            sortBtnCount++;
                            index_second_panel++;
                            m_lists.Add(t_petCard.gameObject);
                        }
                        else
                        {
                            t_petCard.gameObject.name = "PetCard_WaitCalled" + index_first_panel;
                            if (table_count < 4)
                            {
                                sdUIPetControl.btns[table_count] = "mypetpanel/" + t_petCard.gameObject.name;
                            }
                            index_first_panel++;
                        }
                        table_count++;
                    }

                    if(m_cardList[i].m_uuDBID == m_uuDBID)
                    {
                        Turn_off_selection_mark();
                        m_cardList[i].ShowSelectObject(true);
                        t_iNeedFind = true;
                    }
                }
            }

            // When the selected pet is not in the list, the first card's tip is opened instead.
            if (t_iNeedFind == false)
            {
                if (m_cardList.Count > 0)
                {
                    m_cardList[0].GetComponent<sdUIPetBtnClick>().ShowPetTip(m_cardList[0]);
                }
            }

            m_idx_x = 0;
            m_idx_y = 0;
            for (int m = 0; m < m_lists.Count; m++)
            {
                Vector3 pos = m_lists[m].transform.localPosition;
                pos = new Vector3(m_Initial_item_x + (m_idx_x * WIDTH), (m_idx_y * HEIGHT), 0);
                m_lists[m].transform.localPosition = pos;

                // A drag panel is cloned only at column 0, so there is one per row. For example, 7
                // called cards with max_row_x 3 start rows at cards 0, 3 and 6, giving DragPanel0
                // to DragPanel2, each parented to the first card of its row.
                if (m_idx_x == 0)
                {
                    GameObject drag = Instantiate(m_DragItem) as GameObject;
                    drag.name = "DragPanel" + m_idx_y;
                    drag.transform.parent = m_lists[m].transform;
                    drag.transform.localScale = Vector3.one;
                    drag.transform.localPosition = Vector3.zero;
                    m_dragLists.Add(drag);
                }

                m_idx_x += 1;
                if (m_idx_x >= max_row_x)
                {
                    m_idx_y += 1;
                    m_idx_x = 0;
                }
            }



            // Every pooled card not used by the passes above is renamed and cleared with null, so
            // old entries do not remain visible.
            while (ide.MoveNext())
            {
                sdUIPetCard t_card = ide.Value as sdUIPetCard; 
                t_card.gameObject.name = "PetCard_Disabled";
                t_card.ReflashPetIconUI(null);
            }

            // The counters are written only for the all-jobs view: called pets in m_txtnum0 and
            // the rest of the filtered list in m_txtnum1.
            if (m_iBagType == 0)
            {
                if (m_txtnum0 != null)
                    m_txtnum0.GetComponent<UILabel>().text = sortBtnCount.ToString();
                if (m_txtnum1 != null)
                    m_txtnum1.GetComponent<UILabel>().text = (petBagList.Count - sortBtnCount).ToString();
            }

            ResetDragPnlPos();
        }

        /// <summary>
        /// Clears marks on the cards from the previous build. RefreshPetListPage calls it before it
        /// clears m_cardList, so the old cards still get cleared.
        /// </summary>
        public void Turn_off_selection_mark()
        {
            for(int i = 0; i < m_cardList.Count; i++)
            {
                m_cardList[i].ShowSelectObject(false);
            }
        }

        /// <summary>
        /// Builds a list where the key pet (template 102, or 301 when the main character's job is
        /// Warrior or Minister) takes the first card. Pets that are not called but hold enough
        /// paper come next, then the rest, and leftover cards are disabled. Unlike
        /// RefreshPetListPage it keeps uncalled pets and skips the sort panel.
        /// </summary>
        public void ReflashPetListForLearnning()
        {
            if (m_PetCard == null)
            {
                return;
            }

            HeaderProto.ERoleJob roleJob = Singleton<sdGlobalDatabase>.Instance.mainChar.GetJob();
            int iKeyPetID = 102;
            if(roleJob == HeaderProto.ERoleJob.ROLE_JOB_Warrior || roleJob == HeaderProto.ERoleJob.ROLE_JOB_Minister)
            {
                iKeyPetID = 301;
            }

            List<SPetSmallClass> petBagList = Singleton<sdNewPetMgr>.Instance.m_petBagList;
            // List.Sort sorts the manager's own m_petBagList in place, so other readers of that
            // list also see the new order.
            petBagList.Sort(SPetSmallClass.PetBagSort);

            List<SPetSmallClass> temp = null;
            if (m_iBagType == 0)
            {
                temp = petBagList;
            }
            else
            {
                temp = petBagList.FindAll(p => p.iBaseJob == m_iBagType);
            }

            int petBagCount = temp.Count;
            int petIconCount = petIconList.Count;
            if (petBagCount > petIconCount)
            {
                petBagCount = petBagCount - petIconCount;
                for (int i = 0; i < petBagCount; i++)
                {
                    GameObject card = Instantiate(m_PetCard) as GameObject;
                    card.name = "PetCard" + petIconCount;
                    card.GetComponent<sdUIPetCard>().index = petIconCount;
                    card.transform.parent = m_PetCard.transform.parent;
                    card.transform.localPosition = m_PetCard.transform.localPosition;
                    card.transform.localScale = m_PetCard.transform.localScale;
                    Vector3 pos = card.transform.localPosition;
                    // Cards created here are spaced 310 units apart on X from the template, in one
                    // row. For example, card index 2 sits at template x + 620.
                    int tmp = petIconCount * (1 * 310);
                    pos.x += tmp;
                    card.transform.localPosition = pos;
                    petIconList.Add(petIconList.Count, card.GetComponent<sdUIPetCard>());
                    petIconCount++;
                }
            }

            IDictionaryEnumerator ide = petIconList.GetEnumerator();

            for(int i = 0; i < temp.Count; i++)
            {
                SPetSmallClass petClass = temp[i];

                // Because of the && short-circuit, MoveNext runs only for the key pet, so no card
                // is used up for the others.
                if(petClass.iTemplateID == iKeyPetID && ide.MoveNext())
                {
                    sdUIPetCard t_petCard = ide.Value as sdUIPetCard;
                    t_petCard.gameObject.name = "PetCard_First";
                    t_petCard.ReflashPetIconUI(petClass);
                }
            }

            int index_first_panel = 0;
            for (int i = 0; i < temp.Count; ++i)
            {
                SPetSmallClass petClass = temp[i];

                if (petClass.iTemplateID == iKeyPetID) continue;
                if (petClass.bIsCalled == false && petClass.iCurPaperNum >= petClass.iMaxPaperNum)
                {
                    if (ide.MoveNext())
                    {
                        sdUIPetCard t_petCard = ide.Value as sdUIPetCard;
                        t_petCard.gameObject.name = "PetCard_CanCalled" + index_first_panel;
                        t_petCard.ReflashPetIconUI(petClass);

                        index_first_panel++;
                    }
                }
            }

            index_first_panel = 0;
            int index_second_panel = 0;
            for (int i = 0; i < temp.Count; ++i)
            {
                SPetSmallClass petClass = temp[i];

                if (petClass.iTemplateID == iKeyPetID) continue;
                if (petClass.bIsCalled == false && petClass.iCurPaperNum >= petClass.iMaxPaperNum)
                {
                    //no
                }
                else
                {
                    if (ide.MoveNext())
                    {
                        sdUIPetCard t_petCard = ide.Value as sdUIPetCard;
                        t_petCard.ReflashPetIconUI(petClass);

                        if (petClass.bIsCalled == true)
                        {
                            t_petCard.gameObject.name = "PetCard_HasCalled" + index_second_panel;
                            index_second_panel++;
                        }
                        else
                        {
                            t_petCard.gameObject.name = "PetCard_WaitCalled" + index_first_panel;
                            index_first_panel++;
                        }
                    }
                }
            }

            while (ide.MoveNext())
            {
                sdUIPetCard t_card = ide.Value as sdUIPetCard;
                t_card.gameObject.name = "PetCard_Disabled";
                t_card.ReflashPetIconUI(null);
            }

            ResetDragPnlPos();
        }

        public void ResetDragPnlPos()
        {
            m_panMyPet.GetComponent<UIScrollView>().ResetPosition();
        }

        /// <summary>
        /// Destroys every pooled card object and empties the pool, so the next list refresh clones
        /// new cards from m_PetCard.
        /// </summary>
        public void DestoryAllPetCard()
        {
            IDictionaryEnumerator ide = petIconList.GetEnumerator();
            while (ide.MoveNext())
            {
                sdUIPetCard t_card = ide.Value as sdUIPetCard; 
                Destroy(t_card.gameObject);
            }

            petIconList.Clear();
        }
        #endregion
        #region Effect
        /// <summary>
        /// Replaces any previous copy with a fresh clone under m_panAnm at the origin and zero
        /// scale.
        /// </summary>
        public void CloneEffectBg()
        {
            DestoryEffectBgCopy();
            if(m_EffectBg)
            {
                m_EffectBgCopy = Instantiate(m_EffectBg) as GameObject;
                m_EffectBgCopy.transform.parent = m_panAnm.transform;
                m_EffectBgCopy.transform.localPosition = new Vector3(0, 0, 0);
                m_EffectBgCopy.transform.localScale = new Vector3(0, 0, 0);
                m_EffectBgCopy.SetActive(true);
            }
        }

        public void DestoryEffectBgCopy()
        {
            if (m_EffectBgCopy)
            {
                Destroy(m_EffectBgCopy);
            }
            m_EffectBgCopy = null;
        }

        /// <summary>
        /// Destroys the previous effect before loading again. The "StrongEffect" tag in
        /// ResLoadParams lets OnLoadStrongPrefab tell this request apart.
        /// </summary>
        public void LoadStrongEffect()
        {
            if (m_StrongEffect)
            {
                Destroy(m_StrongEffect);
            }
            m_StrongEffect = null;
            string strPath = "Effect/MainChar/FX_UI/$Fx_Qidao/Fx_Qidao_001.prefab";
            ResLoadParams param = new ResLoadParams();
            param.info = "StrongEffect";
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strPath, OnLoadStrongPrefab, param);
        }

        /// <summary>
        /// Ignores a null result or an unknown tag. Otherwise it parents the instance under
        /// m_effect1 with a fixed position and scale.
        /// </summary>
        public void OnLoadStrongPrefab(ResLoadParams param, Object obj)
        {
            if (obj == null)
            {
                return;
            }

            if (param.info == "StrongEffect")
            {
                m_StrongEffect = Instantiate(obj,this.gameObject.transform.position,this.gameObject.transform.rotation) as GameObject;
                m_StrongEffect.transform.parent = m_effect1.transform;
                m_StrongEffect.transform.localPosition = new Vector3(0, -140, -200);
                m_StrongEffect.transform.localScale = new Vector3(200f, 200f, 200f);
                m_StrongEffect.SetActive(true);  
            }
        }

        /// <summary>
        /// Closing the effect view removes the shared pet model, the Up effect and the pet camera
        /// view. The model has to be loaded again through LoadPetModel before it can be shown once
        /// more.
        /// </summary>
        public void OnCloseEffectPanel()
        {
            DestroyPetModel();
            if (m_StrongEffect)
            {
                Destroy(m_StrongEffect);
            }
            m_StrongEffect = null;

            sdGameLevel.instance.petStrongCamera.enabled = false;

            m_panAnm.SetActive(false);
        }

        /// <summary>
        /// Rewinds every position, alpha and scale tween under m_panAnm to its start and plays it
        /// forward. Positions go back to from, the alpha of a label or sprite goes back to from,
        /// and scales are set to zero instead of from.
        /// </summary>
        public void OnPlayTweenAnimation()
        {
            TweenPosition[] m_allTweenPos = m_panAnm.GetComponentsInChildren<TweenPosition>();
            TweenAlpha[] m_allTweenAlpha = m_panAnm.GetComponentsInChildren<TweenAlpha>();
            TweenScale[] m_allTweenScale = m_panAnm.GetComponentsInChildren<TweenScale>();

            for (int i = 0; i < m_allTweenPos.Length; ++i)
            {
                m_allTweenPos[i].tweenFactor = 0;
                m_allTweenPos[i].gameObject.transform.localPosition = m_allTweenPos[i].from;
                m_allTweenPos[i].PlayForward();
            }
            for (int i = 0; i < m_allTweenAlpha.Length; ++i)
            {
                m_allTweenAlpha[i].tweenFactor = 0;
                UILabel txt = m_allTweenAlpha[i].gameObject.GetComponent<UILabel>();
                if (txt != null)
                {
                    txt.alpha = m_allTweenAlpha[i].from;
                }
                UISprite spr = m_allTweenAlpha[i].gameObject.GetComponent<UISprite>();
                if (spr != null)
                {
                    spr.alpha = m_allTweenAlpha[i].from;
                }
                m_allTweenAlpha[i].PlayForward();
            }
            for (int i = 0; i < m_allTweenScale.Length; ++i)
            {
                m_allTweenScale[i].tweenFactor = 0;
                m_allTweenScale[i].gameObject.transform.localScale = Vector3.zero;
                m_allTweenScale[i].PlayForward();
            }
        }

        public void openPetSortPnl()
        {
            UIMgr.Show(eUI.PET_SORTING);
        }

        #endregion
        
        /// <summary>
        /// Remaining scroll distance for step 2 of UpdateSkillEffect. Its sign flipping marks the
        /// end of the scroll.
        /// </summary>
        private float fSkillCurDescPosY = 0f;
        /// <summary>
        /// Scroll distance per second, set once from the distance and the 0.5 s duration when step
        /// 2 begins.
        /// </summary>
        private float fSkillMoveSpeed = 0f;
        private int iSkillMoveType = 0; // 0 不动，1 向上动，2 向下动
        /// <summary>
        /// Base skill ID saved by ReflashSkillDesc. OnPetSkillLevelUp compares against it to tell a
        /// level of the same skill from a different one.
        /// </summary>
        private int iOldBaseSkillID = 0;
        /// <summary>
        /// Item being enlarged and recoloured during step 3, looked up by the saved skill level.
        /// </summary>
        private GameObject objSkillItem = null;

        /// <summary>
        /// Reads MaxLevel from the row for the current clamped Tupo, with no +1. For example,
        /// template 1203 with Tupo 8 reads row 120305. It logs an error and returns -1 when no pet
        /// is cached.
        /// </summary>
        public int GetPetMaxLevel()
        {
            if(m_PetInfo == null)
            {
                Debug.LogError("PetInfo is null");
                return -1;
            }
            int iTpIndex = m_PetInfo.Tupo;
            if (iTpIndex > 5)
            {
                iTpIndex = 5;
            }

            sdHashtable hashBr = sdConfDataMgr.Instance().GetPetBr((int)(m_PetInfo.TemplateID * 100 + iTpIndex));  // 根据模板id和当前段位算出br表索引
            int iMaxLevel = (int)hashBr["MaxLevel"];

            return iMaxLevel;
        }
}
