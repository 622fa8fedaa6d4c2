/*
 * Drives one pet shortcut button, either a pet skill icon or, when bBack is set, the pet muster
 * toggle. For skill icons, Update ticks the skill named by SkillInfo4_SkillID every frame while
 * the pet slot is active and alive. At most about every 0.1 s it then reads that skill's state and
 * cooldown to show a countdown and the prepared marker. For the muster button, OnPress calls
 * setMusterAction with the current bMuster, which flips the mode, reconfigures every retainer of
 * the main character and starts a countdown that Update runs down, ending muster mode by itself
 * when it expires. initPetBackButton and initPetSkillCoolTimeCount reset the two kinds of button.
 */
using UnityEngine;

public class sdPetSkillShortCutIcon : sdShortCutIcon
{
    public sdGameMonster actor;
    /// <summary>
    /// Chooses which half of Update and OnPress runs: true takes the muster countdown path, false
    /// the skill-state polling path.
    /// </summary>
    public bool bBack = false; // Combat Pet Bakc button flag
    /// <summary>
    /// Time.time of the last throttled refresh in the skill path; refreshes are skipped until more
    /// than 0.1 s has passed since this value.
    /// </summary>
    protected float mLastUpdateTime = 0;
    /// <summary>
    /// Last observed Prepare state of the skill, so the background and label reset runs once per
    /// transition instead of on every refresh.
    /// </summary>
    protected bool mIsButtonEnable = false;

    //是否集合模式
    private bool bMuster = false;

    /// <summary>
    /// Marker shown while the skill is ready; toggled only through SetPreparedSkill and read
    /// through IsPreparedSkillActiveSelf.
    /// </summary>
    public GameObject m_objPreparedSkill;
    public sdPetShortCutIcon mPetShortCutIcon;
    /// <summary>
    /// Countdown label and background used by the skill path; the muster path works on child
    /// objects found by name with FindChild instead.
    /// </summary>
    public UILabel m_coolDown;
    public UISprite m_BG;

    /// <summary>
    /// Runs every frame without calling a base Update; bBack picks the muster countdown or the
    /// skill polling logic.
    /// </summary>
    protected override void Update()
    {
        if (bBack)
        {
            //集合模式
            if (bMuster)
            {
                // A positive maxCd means a countdown started by setMusterAction is running; it is
                // set back to zero on the frame cooldown runs out.
                if (maxCd > 0)
                {
                    cooldown -= Time.deltaTime;
                    if (m_Is_show_cool_down_mark)
                    {
                        //设置cd比例
                        float t = this.cooldown;
                        // The fill fraction assumes the 10 passed to SetCoolDown on entering
                        // muster mode: 7.5 left gives a bar filled to 0.75.
                        t = (t / 10) * 1;
                        UISprite cdspr = transform.FindChild("retentiontime/retentiontime_fg").GetComponent<UISprite>();
                        if (cdspr != null)
                        {
                            cdspr.fillAmount = t;
                        }
                        if (cooldown <= 0)
                        {
                            // When the countdown ends on an active object, cdEffect is shown and
                            // replaced with the sdCopyItem found on the object Show returns.
                            if (null != cdEffect && this.gameObject.activeSelf)
                            {
                                cdEffect = cdEffect.Show().GetComponent<sdCopyItem>();
                            }
                        }
                    }
                    if (cooldown <= 0)
                    {
                        maxCd = 0;
                    }

                    // Reaching zero leaves muster mode on its own: setMusterAction(true) restores
                    // the defence icon, sets bMuster false and starts the 5-unit countdown handled
                    // by the else branch below.
                    if (maxCd == 0)
                    {
                        setMusterAction(bMuster);
                    }

                }
            }
            else
            {
                //除开集合模式以外的图标
                if (maxCd > 0)
                {
                    cooldown -= Time.deltaTime;
                    // Pet-type icons show progress only as the fill of the cd child, cooldown over
                    // maxCd; e.g. 3 left of 12 gives 0.25.
                    if (type == ShortCutType.Type_Pet)
                    {
                        GameObject cdSprite = this.gameObject.transform.FindChild("cd").gameObject;
                        UISprite cdSpriteWave = cdSprite.GetComponent<UISprite>();

                        cdSpriteWave.fillAmount = cooldown / maxCd;
                    }
                    else
                    {
                        if (m_Is_show_cool_down_mark)
                        {
                            if (cdLabel != null)
                            {
                                //技能冷却更新，+1处理
                                int iLabelNum = ((int)cooldown + 1);
                                cdLabel.text = iLabelNum.ToString();
                            }

                            //暗处理
                            UISprite spr_bg = transform.FindChild("Background").GetComponent<UISprite>();
                            if (spr_bg != null)
                            {
                                spr_bg.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
                            }
                            // The grey tint is reapplied every frame while counting down; these
                            // lookups have no null check, so the button needs lb_petback2 and
                            // retentiontime/retentiontime_fg children.
                            transform.FindChild("lb_petback2").GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f, 0.8f);

                            UISprite cdspr = transform.FindChild("retentiontime/retentiontime_fg").GetComponent<UISprite>();
                            cdspr.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);

                            if (cooldown <= 0)
                            {
                                if (null != cdEffect && this.gameObject.activeSelf)
                                {
                                    cdEffect = cdEffect.Show().GetComponent<sdCopyItem>();
                                }
                            }
                        }
                    }
                    if (cooldown <= 0)
                    {
                        maxCd = 0;
                    }

                    // Restores white colours and clears the label on the same frame maxCd is
                    // zeroed, so the button looks usable again at once.
                    if (maxCd == 0)
                    {
                        UISprite spr_bg = transform.FindChild("Background").GetComponent<UISprite>();
                        if (spr_bg != null)
                        {
                            spr_bg.color = Color.white;
                        }
                        transform.FindChild("lb_petback2").GetComponent<UILabel>().color = Color.white;

                        UISprite cdspr = transform.FindChild("retentiontime/retentiontime_fg").GetComponent<UISprite>();
                        cdspr.color = Color.white;

                        if (cdLabel != null)
                        {
                            cdLabel.text = string.Empty;
                        }
                    }
                }
            }
        }
        else
        {
            // The skill icon expects its parent to carry an sdPetShortCutIcon, which holds the
            // activation state and the per-slot death flags.
            sdPetShortCutIcon parentPet = transform.parent.GetComponent<sdPetShortCutIcon>();
            if (parentPet.ActiveState != sdPetShortCutIcon.ACTIVE_STATE.NONE && null != actor)
            {
                // Only objects named Pet1 and Pet2 are ticked, only while their slot is alive and
                // the parent state is not NONE. This happens every frame, before the 0.1 s
                // throttle, so skill timing does not depend on the display refresh.
                if ((name == "Pet1" && !parentPet.m_is_slot_1_dead) || (name == "Pet2" && !parentPet.m_is_slot_2_dead))
                {
                    sdPetProperty prop = (sdPetProperty)actor.Property;
                    int skillid = prop.SkillInfo4_SkillID;
                    if (skillid == 0)
                    {
                        SetPreparedSkill(false);
                        return;
                    }
                    else
                    {
                        sdSkill sk = actor.skillTree.getSkill(skillid);
                        if (sk == null)
                        {
                            SetPreparedSkill(false);
                            return;
                        }
                        else
                        {
                            if (sk.skillState != (int)sdSkill.SkillState.Prepare)
                            {
                                sk.tick();
                            }
                        }
                    }
                }
            }

            // Everything below only refreshes the display, limited to roughly ten times a second.
            if ((Time.time - mLastUpdateTime) <= 0.1f)
            {
                return;
            }

            mLastUpdateTime = Time.time;

            sdPetShortCutIcon cPetShortCutIcon = transform.parent.GetComponent<sdPetShortCutIcon>();

            // The NONE and active branches differ mostly for a ready skill: here it shows the
            // prepared marker, while the active branch keeps the marker hidden.
            if (cPetShortCutIcon.ActiveState == sdPetShortCutIcon.ACTIVE_STATE.NONE)
            {
                if (null != actor)
                {
                    // Any missing piece (uninitialized pet, no skill tree, no property, zero skill
                    // id, unknown skill) hides the marker and ends this refresh.
                    if (!actor.Initialized)
                    {
                        this.SetPreparedSkill(false);
                        return;
                    }
                    if (actor.skillTree == null)
                    {
                        this.SetPreparedSkill(false);
                        return;
                    }
                    if (actor.Property == null)
                    {
                        this.SetPreparedSkill(false);
                        return;
                    }
                    sdPetProperty prop = (sdPetProperty)actor.Property;
                    int skillid = prop.SkillInfo4_SkillID;
                    if (skillid == 0)
                    {
                        SetPreparedSkill(false);
                        return;
                    }
                    else
                    {
                        sdSkill sk = actor.skillTree.getSkill(skillid);
                        if (sk == null)
                        {
                            SetPreparedSkill(false);
                            return;
                        }
                        // A dead pet greys the background and clears the countdown before any
                        // skill state is read.
                        if (actor.GetCurrentHP() <= 0)
                        {
                            // Combat Pet Cool down mark
                            m_BG.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
                            m_coolDown.text = string.Empty;
                            this.SetPreparedSkill(false);
                            return;
                        }
                        if (sk.skillState == (int)sdSkill.SkillState.Prepare)
                        {
                            if (!mIsButtonEnable)
                            {
                                mIsButtonEnable = true;
                                // Combat Pet Cool down mark
                                m_BG.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
                                m_coolDown.text = string.Empty;
                            }
                            if (!IsPreparedSkillActiveSelf())
                            {
                                this.SetPreparedSkill(true);
                            }
                        }
                        else
                        {
                            if (mIsButtonEnable)
                            {
                                mIsButtonEnable = false;
                                // Combat Pet Cool down mark
                                m_BG.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
                            }
                            int iCD = sk.GetCD();
                            // GetCD is scaled by 0.001, truncated and raised by one: 4500 gives
                            // 4.5, then 4, then a label of 5.
                            int iCDTime = (int)(iCD * 0.001f) + 1;
                            // Combat Pet Cool down mark
                            m_coolDown.text = iCDTime.ToString();
                            if (IsPreparedSkillActiveSelf())
                            {
                                this.SetPreparedSkill(false);
                            }
                        }
                    }
                }
                else
                {
                    this.SetPreparedSkill(false);
                }
            }
            else
            {
                if (null != actor)
                {
                    if (!actor.Initialized)
                    {
                        this.SetPreparedSkill(false);
                        return;
                    }
                    if (actor.skillTree == null)
                    {
                        this.SetPreparedSkill(false);
                        return;
                    }
                    if (actor.Property == null)
                    {
                        this.SetPreparedSkill(false);
                        return;
                    }
                    sdPetProperty prop = (sdPetProperty)actor.Property;
                    int skillid = prop.SkillInfo4_SkillID;
                    if (skillid == 0)
                    {
                        SetPreparedSkill(false);
                        return;
                    }
                    else
                    {
                        sdSkill sk = actor.skillTree.getSkill(skillid);
                        if (sk == null)
                        {
                            SetPreparedSkill(false);
                            return;
                        }

                        // A dead slot in the active state clears the countdown and hides the
                        // marker but leaves the background colour as it was.
                        if ((name == "Pet1" && cPetShortCutIcon.m_is_slot_1_dead) || (name == "Pet2" && cPetShortCutIcon.m_is_slot_2_dead))
                        {
                            m_coolDown.text = string.Empty;
                            if (IsPreparedSkillActiveSelf())
                            {
                                this.SetPreparedSkill(false);
                            }
                            return;
                        }

                        if (sk.skillState == (int)sdSkill.SkillState.Prepare)
                        {
                            if (!mIsButtonEnable)
                            {
                                mIsButtonEnable = true;
                                // Combat Pet Cool down mark
                                m_BG.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
                                m_coolDown.text = string.Empty;
                            }

                            if (IsPreparedSkillActiveSelf())
                            {
                                this.SetPreparedSkill(false);
                            }
                        }
                        else
                        {
                            if (mIsButtonEnable)
                            {
                                mIsButtonEnable = false;
                                // Combat Pet Cool down mark
                                m_BG.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
                            }
                            int iCD = sk.GetCD();
                            int iCDTime = (int)(iCD * 0.001f) + 1;
                            // Combat Pet Cool down mark
                            m_coolDown.text = iCDTime.ToString();
                            if (IsPreparedSkillActiveSelf())
                            {
                                this.SetPreparedSkill(false);
                            }
                        }
                    }
                }
                else
                {
                    this.SetPreparedSkill(false);
                }
            }
        }
    }

    /// <summary>
    /// Wraps the marker's activeSelf so Update can skip SetActive when the marker already has the
    /// wanted state.
    /// </summary>
    private bool IsPreparedSkillActiveSelf()
    {
        return m_objPreparedSkill.activeSelf;
    }

    private void SetPreparedSkill(bool bActive)
    {
        m_objPreparedSkill.SetActive(bActive);
    }

    /// <summary>
    /// Acts only on press-down of a Type_PetSkill icon: the muster button toggles its mode, any
    /// other skill icon asks the pet to cast.
    /// </summary>
    protected override void OnPress(bool isDown)
    {
        if (isDown)
        {
            if (type == ShortCutType.Type_PetSkill)
            {
                if (bBack)
                {
                    // Passing the current bMuster flips the mode, since setMusterAction(true) ends
                    // with bMuster false and setMusterAction(false) ends with bMuster true.
                    setMusterAction(bMuster);
                    return;
                }
                // DoXPSkill reports a failure reason through iP4SkIdx; a positive value on failure
                // becomes a message key, e.g. 3 gives Error_3, shown as a yellow line.
                int iP4SkIdx = -1;
                bool bRet = actor.DoXPSkill(ref iP4SkIdx);
                if (!bRet && iP4SkIdx > 0)
                {
                    string sLogID = string.Format("Error_{0}", iP4SkIdx);
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr(sLogID), Color.yellow, 0);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 战斗状态改变
    /// </summary>
    public void setMusterAction(bool ismuster)
    {
        // Argument true leaves muster mode: retainers get setMusterData(false), a 5-unit countdown
        // starts and bMuster becomes false. Argument false enters it through the branch below.
        if (ismuster)
        {
            UISprite spr_Back = transform.FindChild("Background").GetComponent<UISprite>();
            spr_Back.spriteName = "icon_defense";

            //当前状态为集合
            transform.FindChild("lb_petback2").GetComponent<UILocalize>().value = EyeLocale.GetLocalText("6155");

            UISprite spr_r = transform.FindChild("retentiontime/retentiontime_fg").GetComponent<UISprite>();
            spr_r.spriteName = "btn_W002";
            spr_r.fillAmount = 1;
            spr_r.color = new Color(1, 1, 1, 1);

            //设置宠物行为
            int countPet = (int)Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count;
            // Each retainer of the main character is expected to carry an sdGameMonster component
            // for setMusterData.
            for (int i = 0; i < countPet; i++)
            {
                Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i].gameObject.GetComponent<sdGameMonster>().setMusterData(!ismuster);
            }

            //集合效果
            sdActorInterface.AddHitEffect("Effect/MainChar/$Tongyong/chusheng/Fx_Pet_jihe.prefab", null, 1.0f, Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position);

            // This countdown runs in Update's non-muster branch, which greys the button until it
            // ends.
            this.SetCoolDown(5, 5, true);


            // 播放哨子
            Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/petback.wav");

            bMuster = false;
        }
        else
        {
            //集合模式下，没有结束不能切换模式
            if (cooldown > 0)
            {
                // Entering muster mode is refused while any countdown remains, including the
                // 5-unit one started on leaving it.
                return;
            }

            UISprite spr_Back = transform.FindChild("Background").GetComponent<UISprite>();
            spr_Back.spriteName = "icon_attack";

            //当前状态为解散
            transform.FindChild("lb_petback2").GetComponent<UILocalize>().value = EyeLocale.GetLocalText("6491");

            UISprite spr_r = transform.FindChild("retentiontime/retentiontime_fg").GetComponent<UISprite>();
            spr_r.spriteName = "btn_W001";
            spr_r.fillAmount = 1;
            spr_r.color = new Color(1, 1, 1, 1);

            //设置宠物行为
            int countPet = (int)Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count;
            for (int i = 0; i < countPet; i++)
            {
                // Each retainer is moved onto the main character's position and stopped before it
                // switches to muster behaviour.
                Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i].transform.position = Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;
                Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i].OnActionStopMove();
                Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i].gameObject.GetComponent<sdGameMonster>().setMusterData(!ismuster);
            }

            //集合效果
            sdActorInterface.AddHitEffect("Effect/MainChar/$Tongyong/chusheng/Fx_Pet_jihe.prefab", null, 1.0f, Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position);

            // 10 matches the divisor Update uses for the muster fill bar; when it runs out, Update
            // calls setMusterAction(true) to leave muster mode.
            this.SetCoolDown(10, 10, true);


            // 播放哨子
            Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/petback.wav");

            // The level-wide flag below is synced after either branch, but not when the early
            // return above fires.
            bMuster = true;
        }
        //设置人物集合状态
        sdGameLevel.instance.bMuster = bMuster;
    }

    /// <summary>
    /// 切换场景调用
    /// </summary>
    public void initPetBackButton()
    {
        // Restores the non-muster look and zeroes maxCd and cooldown, so any countdown is dropped
        // and the next press can enter muster mode at once. Retainers are not given setMusterData
        // here.
        UISprite spr_Back = transform.FindChild("Background").GetComponent<UISprite>();
        spr_Back.spriteName = "icon_defense";
        spr_Back.color = new Color(1, 1, 1, 1);

        transform.FindChild("lb_petback2").GetComponent<UILocalize>().value = EyeLocale.GetLocalText("6155");
        transform.FindChild("lb_petback2").GetComponent<UILabel>().color = new Color(1, 1, 1, 1);

        UISprite spr_r = transform.FindChild("retentiontime/retentiontime_fg").GetComponent<UISprite>();
        spr_r.spriteName = "btn_W002";
        spr_r.fillAmount = 1;
        spr_r.color = new Color(1, 1, 1, 1);

        bMuster = false;
        sdGameLevel.instance.bMuster = bMuster;
        maxCd = 0;
        cooldown = 0;
    }

    /// <summary>
    /// 设置当前宠物技能的技能描述
    /// </summary>
    public void initPetSkillCoolTimeCount()
    {
        // Only skill icons are reset: the first child label is cleared, and the pet's skill is
        // forced into Prepare with Setct(0), so it shows as ready at the next Update refresh.
        if (!bBack)
        {
            UILabel m_Label = base.gameObject.transform.GetComponentInChildren<UILabel>();
            if (m_Label != null)
            {
                m_Label.text = string.Empty;
            }

            if (null == this.actor)
            {
                return;
            }
            sdPetProperty prop = (sdPetProperty)actor.Property;
            int skillid = prop.SkillInfo4_SkillID;
            if (skillid == 0)
            {
                return;
            }
            else
            {
                sdSkill sk = actor.skillTree.getSkill(skillid);
                if (sk == null)
                {
                    return;
                }
                else
                {
                    sk.skillState = (int)sdSkill.SkillState.Prepare;
                    sk.Setct(0);
                }
            }
        }
    }
}
