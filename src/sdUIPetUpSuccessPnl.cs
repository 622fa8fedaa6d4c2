/*
 * Shows the result panel after a pet's up-level advance. It fills an old and a new head with name,
 * frame, stars and icon, and shows old and new power and coefficient values. It also shows the
 * skill unlocked at the new up-level if there is one, replays the panel's child tweens, and plays
 * a sound once after a short wait. The static fields carry the pet's database id and its old and
 * new star, up-level and power values; other code sets them before ActivePetUpSuccessPnl is
 * called, and every instance shares them. OnShowPanel points the cached child fields at one head
 * and then calls SetPetAbility, which draws into whichever head those fields last named, while
 * Update counts unscaled time after each activation to fire the sound.
 */
using UnityEngine;

public class sdUIPetUpSuccessPnl : MonoBehaviour
{
    public GameObject m_preWnd;				// 前一个窗口

    /// <summary>
    /// Database id used to look up the pet in sdNewPetMgr; when no pet matches, OnShowPanel returns
    /// before touching any widget.
    /// </summary>
    public static ulong m_uuDBID = 0;
    /// <summary>
    /// Power values before and after, handed to the sdUIPetZlNumber components on m_oldNum and
    /// m_newNum.
    /// </summary>
    public static int m_iZl_Old = 0;
    public static int m_iZl_New = 0;
    /// <summary>
    /// Star count and up-level before the advance (with the New pair below for after); star counts
    /// 1 to 5 each have their own layout in SetPetAbility, and the up-level also forms the config
    /// key and picks the skill shown. Both default to 1.
    /// </summary>
    public static int m_iStar_Old = 1;
    public static int m_iUp_Old = 1;
    public static int m_iStar_New = 1;
    public static int m_iUp_New = 1;

    /// <summary>
    /// Head roots; each is searched for children named txtName, color, iconOld and star0 to star4.
    /// </summary>
    public GameObject m_headOld = null;
    public GameObject m_headNew = null;
    public GameObject m_newNum = null;
    public GameObject m_oldNum = null;
    /// <summary>
    /// Labels for the coefficient read from the up-level config, old and new.
    /// </summary>
    public GameObject m_txtsm_old = null;
    public GameObject m_txtsm_new = null;
    /// <summary>
    /// Skill section: title, effect, two icon layouts, name and description. OnShowPanel shows or
    /// hides all of it, and the title's active state then decides the close button timing in
    /// OnPlayTweenAnimation.
    /// </summary>
    public GameObject m_txtTitle = null;
    public GameObject m_skillEffect = null;
    public GameObject m_skill1 = null;
    public GameObject m_skill2 = null;
    public GameObject m_txtSkillName = null;
    public GameObject m_txtSkillDesc = null;

    /// <summary>
    /// Children of the head currently being filled. OnShowPanel repoints them from the old head to
    /// the new one, so SetPetAbility must run right after each lookup to draw into the right head.
    /// </summary>
    GameObject txtName = null;
    GameObject color = null;
    GameObject icon = null;
    GameObject star0 = null;
    GameObject star1 = null;
    GameObject star2 = null;
    GameObject star3 = null;
    GameObject star4 = null;
    /// <summary>
    /// Seconds counted since activation toward the 1.3 s sound delay, and whether the sound has
    /// already played for this activation.
    /// </summary>
    float fSoundTime = 0.0f;
    bool bHasPlay = false;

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
        // Counts only until the sound has played; ActivePetUpSuccessPnl clears both values so each
        // activation plays it exactly once.
        if(!bHasPlay && fSoundTime < 1.3f)
        {
            // Unscaled time keeps the delay running even when Time.timeScale is zero.
            fSoundTime += Time.unscaledDeltaTime;
            if(fSoundTime >= 1.3f)
            {
                Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/evolve_sound.wav",1.0f,0);
                fSoundTime = 0.0f;
                bHasPlay = true;
            }
        }
    }

    private void OnClick()
    {
    }

    /// <summary>
    /// Entry point: stores the window to return to, fills the panel, restarts the tweens and rearms
    /// the sound timer.
    /// </summary>
    public void ActivePetUpSuccessPnl(GameObject PreWnd)
    {
        m_preWnd = PreWnd;

        OnShowPanel();
        // Must follow OnShowPanel, because the close button timing reads m_txtTitle.activeSelf,
        // which OnShowPanel sets.
        OnPlayTweenAnimation();

        fSoundTime = 0.0f;
        bHasPlay = false;
    }

    public void OnShowPanel()
    {
        // With no pet found, none of the widgets are refreshed and they keep what they showed
        // before; the caller still replays the tweens and rearms the sound.
        sdPetProperty pp = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_uuDBID);
        if (pp == null)
        {
            return;
        }

        if (null != m_headOld)
        {
            // Each lookup overwrites the shared fields, which SetPetAbility reads a few lines
            // below.
            txtName = m_headOld.transform.FindChild("txtName").gameObject;
            color = m_headOld.transform.FindChild("color").gameObject;
            icon = m_headOld.transform.FindChild("iconOld").gameObject;
            star0 = m_headOld.transform.FindChild("star0").gameObject;
            star1 = m_headOld.transform.FindChild("star1").gameObject;
            star2 = m_headOld.transform.FindChild("star2").gameObject;
            star3 = m_headOld.transform.FindChild("star3").gameObject;
            star4 = m_headOld.transform.FindChild("star4").gameObject;

            if (null != txtName)
            {
                // Name colour follows the star count. The bonus from GetPetAddNumFromUp is
                // appended only when positive, so a bonus of 3 gives "Name +3" and a bonus of 0
                // gives the bare name.
                sdNewPetMgr.SetLabelColorByAbility(m_iStar_Old, txtName);

                int upvalue = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp(m_iUp_Old);

                if (upvalue > 0)
                {
                    ((UILabel)txtName.GetComponent<UILabel>()).text = pp.Name + " +" + upvalue.ToString();
                }
                else
                {
                    ((UILabel)txtName.GetComponent<UILabel>()).text = pp.Name;
                }
            }

            // Draws into the old head, since the shared fields were just pointed there.
            SetPetAbility(m_iStar_Old, m_iUp_Old);

            if (null != icon)
            {
                ((UISprite)icon.GetComponent<UISprite>()).spriteName =  pp.Icon;
            }
        }

        if(null != m_headNew)
        {
            // Both heads are looked up by the same child names, including iconOld, so the new
            // head's hierarchy uses that name as well.
            txtName = m_headNew.transform.FindChild("txtName").gameObject;
            color = m_headNew.transform.FindChild("color").gameObject;
            icon = m_headNew.transform.FindChild("iconOld").gameObject;
            star0 = m_headNew.transform.FindChild("star0").gameObject;
            star1 = m_headNew.transform.FindChild("star1").gameObject;
            star2 = m_headNew.transform.FindChild("star2").gameObject;
            star3 = m_headNew.transform.FindChild("star3").gameObject;
            star4 = m_headNew.transform.FindChild("star4").gameObject;

            if (null != txtName)
            {
                sdNewPetMgr.SetLabelColorByAbility(m_iStar_New, txtName);

                int upvalue = Singleton<sdNewPetMgr>.Instance.GetPetAddNumFromUp(m_iUp_New);

                if (upvalue > 0)
                {
                    ((UILabel)txtName.GetComponent<UILabel>()).text = pp.Name + " +" + upvalue.ToString();
                }
                else
                {
                    ((UILabel)txtName.GetComponent<UILabel>()).text = pp.Name;
                }
            }

            // Draws the new stars into the new head; the fields now point here and stay so until
            // the next OnShowPanel.
            SetPetAbility(m_iStar_New, m_iUp_New);

            if (null != icon)
            {
                ((UISprite)icon.GetComponent<UISprite>()).spriteName = pp.Icon;
            }
        }

        // Each power widget is updated only if it is assigned.
        if (null != m_oldNum)
        {
            m_oldNum.GetComponent<sdUIPetZlNumber>().SetPetPowerValue(m_iZl_Old);
        }
        if (null != m_newNum)
        {
            m_newNum.GetComponent<sdUIPetZlNumber>().SetPetPowerValue(m_iZl_New);
        }

        // Config key packs template id and up-level: template 205 at up-level 3 gives 20503. An
        // up-level of 100 or more would spill into the next template's keys (205 at 100 gives
        // 20600, the same as 206 at 0).
        int type_id_old = (int)pp.TemplateID * 100 + m_iUp_Old;
        int type_id_new = (int)pp.TemplateID * 100 + m_iUp_New;

        sdHashtable fromTab = sdConfDataMgr.Instance().GetPetUp(type_id_old);

        // An empty UpCoe leaves the label untouched; int.Parse throws on any other non-numeric
        // text. The value is divided by 1000 with integer division, so 2500 shows as 2.
        if (fromTab != null && fromTab["UpCoe"].ToString() != string.Empty)
        {
            int zwUP = int.Parse(fromTab["UpCoe"].ToString());
            zwUP = zwUP / 1000;
            // Only the old label carries the localized prefix; the new label shows the bare
            // number.
            m_txtsm_old.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5560") + zwUP.ToString();
        }

        fromTab = sdConfDataMgr.Instance().GetPetUp(type_id_new);

        if (fromTab != null && fromTab["UpCoe"].ToString() != string.Empty)
        {
            int zwUP = int.Parse(fromTab["UpCoe"].ToString());
            zwUP = zwUP / 1000;
            m_txtsm_new.GetComponent<UILabel>().text = zwUP.ToString();
        }

        // The skill shown is the first of the five slots whose unlock up-level equals the new
        // up-level, checked in slot order. Only a match in the last slot selects the m_skill2
        // layout; no match leaves skillid at 0 and hides the whole skill section.
        int skillid = 0;
        bool bScollw = false;
        if (pp.SkillInfo0_GetUpLevel == m_iUp_New)
        {
            skillid = pp.SkillInfo0_SkillID;
        }
        else if (pp.SkillInfo1_GetUpLevel == m_iUp_New)
        {
            skillid = pp.SkillInfo1_SkillID;
        }
        else if (pp.SkillInfo2_GetUpLevel == m_iUp_New)
        {
            skillid = pp.SkillInfo2_SkillID;
        }
        else if (pp.SkillInfo3_GetUpLevel == m_iUp_New)
        {
            skillid = pp.SkillInfo3_SkillID;

        }
        else if (pp.SkillInfo4_GetUpLevel == m_iUp_New)
        {
            skillid = pp.SkillInfo4_SkillID;
            bScollw = true;
        }

        if (skillid > 0)
        {
            // Both layouts are hidden first so that only the chosen one ends up visible.
            m_skill1.SetActive(false);
            m_skill2.SetActive(false);

            // If the entry is not an sdSkillProperty, the icons stay hidden and the name and
            // description keep their previous text and state, but the title and effect below are
            // still shown.
            sdSkillProperty prop = sdConfDataMgr.Instance().m_MonsterSkillInfo[skillid] as sdSkillProperty;
            if (prop != null)
            {
                if (bScollw)
                {
                    UISprite skillicon = m_skill2.transform.FindChild("skillicon").gameObject.GetComponent<UISprite>();
                    skillicon.atlas = sdConfDataMgr.Instance().GetPetSkillAtlas(prop.Atlas_idx);
                    skillicon.spriteName = prop.icon;

                    m_skill2.SetActive(true);
                }
                else
                {
                    UISprite skillicon = m_skill1.transform.FindChild("skillicon").gameObject.GetComponent<UISprite>();
                    skillicon.atlas = sdConfDataMgr.Instance().GetPetSkillAtlas(prop.Atlas_idx);
                    skillicon.spriteName = prop.icon;

                    m_skill1.SetActive(true);
                }

                if (null != m_txtSkillName)
                {
                    m_txtSkillName.gameObject.GetComponent<UILabel>().text = prop.strName;
                    m_txtSkillName.SetActive(true);
                }

                if (null != m_txtSkillDesc)
                {
                    m_txtSkillDesc.gameObject.GetComponent<UILabel>().text = prop.Description;
                    m_txtSkillDesc.SetActive(true);
                }
            }

            // Shown whenever a skill id matched, which lengthens the close button timing in
            // OnPlayTweenAnimation.
            m_txtTitle.SetActive(true);
            m_skillEffect.SetActive(true);
        }
        else
        {
            // No skill unlocked at this up-level, so every part of the skill section is hidden and
            // the title is inactive when the tweens read it.
            m_skill1.SetActive(false);
            m_skill2.SetActive(false);
            m_txtSkillName.SetActive(false);
            m_txtSkillDesc.SetActive(false);
            m_txtTitle.SetActive(false);
            m_skillEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Draws frame and star row into whichever head the cached fields point at. Visible stars are
    /// placed from star0's x in steps of star0's width so the row sits centred within five slots,
    /// and some up-levels within a star tier swap stars to the xx2 sprite. It returns without
    /// change if any cached reference is null, as before OnShowPanel has run.
    /// </summary>
    public void SetPetAbility(int iStar, int iUp)
    {
        if (color == null || star0 == null || star1 == null || star2 == null || star3 == null || star4 == null)
        {
            return;
        }

        // Held as a float so the half-width offsets used for two and four stars keep their
        // fraction.
        float itemw = star0.GetComponent<UISprite>().width * 1.0f;

        // One star: only star2 is shown, at 2 widths from star0, the middle of five slots. This
        // tier has no up-level marks.
        if (iStar == 1)
        {
            color.GetComponent<UISprite>().spriteName = "IconFrame1";
            color.SetActive(true);

            star0.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(true);
            star3.SetActive(false);
            star4.SetActive(false);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 2, 
                star2.GetComponent<UISprite>().transform.localPosition.y, 
                star2.GetComponent<UISprite>().transform.localPosition.z);

            // Every branch resets all five sprites, hidden ones included, so marks drawn by an
            // earlier call do not carry over.
            star0.GetComponent<UISprite>().spriteName = "xx";
            star1.GetComponent<UISprite>().spriteName = "xx";
            star2.GetComponent<UISprite>().spriteName = "xx";
            star3.GetComponent<UISprite>().spriteName = "xx";
            star4.GetComponent<UISprite>().spriteName = "xx";
        }
        else if (iStar == 2)
        {
            // Two stars: star2 and star3 at 1.5 and 2.5 widths, centred around the middle slot.
            color.GetComponent<UISprite>().spriteName = "IconFrame2";
            color.SetActive(true);

            star0.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(false);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 1.5f,
                star2.GetComponent<UISprite>().transform.localPosition.y,
                star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 2.5f,
                star3.GetComponent<UISprite>().transform.localPosition.y,
                star3.GetComponent<UISprite>().transform.localPosition.z);

            // Up-level 2 marks star2; any other up-level leaves both stars plain.
            if (iUp == 2)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
        }
        else if (iStar == 3)
        {
            // Three stars at 1, 2 and 3 widths.
            color.GetComponent<UISprite>().spriteName = "IconFrame3";
            color.SetActive(true);

            star0.SetActive(false);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(false);
            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 1,
                star1.GetComponent<UISprite>().transform.localPosition.y,
                star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 2,
                star2.GetComponent<UISprite>().transform.localPosition.y,
                star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 3,
                star3.GetComponent<UISprite>().transform.localPosition.y,
                star3.GetComponent<UISprite>().transform.localPosition.z);


            // Up-level 4 marks one star from the left and 5 marks two; other values leave all
            // plain.
            if (iUp == 4)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 5)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
        }
        else if (iStar == 4)
        {
            // Four stars at 0.5 to 3.5 widths, with star0 hidden.
            color.GetComponent<UISprite>().spriteName = "IconFrame4";
            color.SetActive(true);

            star0.SetActive(false);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 0.5f,
                star1.GetComponent<UISprite>().transform.localPosition.y,
                star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 1.5f,
                star2.GetComponent<UISprite>().transform.localPosition.y,
                star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 2.5f,
                star3.GetComponent<UISprite>().transform.localPosition.y,
                star3.GetComponent<UISprite>().transform.localPosition.z);
            star4.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 3.5f,
                star4.GetComponent<UISprite>().transform.localPosition.y,
                star4.GetComponent<UISprite>().transform.localPosition.z);

            // Up-levels 7, 8 and 9 mark one, two and three stars from the left; other values leave
            // all plain.
            if (iUp == 7)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 8)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 9)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx2";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
        }
        else if (iStar == 5)
        {
            // Five stars at 0 to 4 widths, with star0 staying at its own position.
            color.GetComponent<UISprite>().spriteName = "IconFrame5";
            color.SetActive(true);

            star0.SetActive(true);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 1,
                star1.GetComponent<UISprite>().transform.localPosition.y,
                star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 2,
                star2.GetComponent<UISprite>().transform.localPosition.y,
                star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 3,
                star3.GetComponent<UISprite>().transform.localPosition.y,
                star3.GetComponent<UISprite>().transform.localPosition.z);
            star4.GetComponent<UISprite>().transform.localPosition = new Vector3(
                star0.GetComponent<UISprite>().transform.localPosition.x + itemw * 4,
                star4.GetComponent<UISprite>().transform.localPosition.y,
                star4.GetComponent<UISprite>().transform.localPosition.z);

            // Up-levels 11 to 15 mark one to five stars from the left; for example 13 gives three
            // marked stars then two plain ones.
            if (iUp == 11)
            {
                star0.GetComponent<UISprite>().spriteName = "xx2";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 12)
            {
                star0.GetComponent<UISprite>().spriteName = "xx2";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 13)
            {
                star0.GetComponent<UISprite>().spriteName = "xx2";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 14)
            {
                star0.GetComponent<UISprite>().spriteName = "xx2";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx2";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 15)
            {
                star0.GetComponent<UISprite>().spriteName = "xx2";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx2";
                star4.GetComponent<UISprite>().spriteName = "xx2";
            }
            else
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
        }
        else
        {
            // Any other star count, such as 0 or 6, falls back to the first frame with only star0
            // shown, left where it was.
            color.GetComponent<UISprite>().spriteName = "IconFrame1";
            color.SetActive(true);
            star0.SetActive(true);
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);
            star4.SetActive(false);

            star0.GetComponent<UISprite>().spriteName = "xx";
            star1.GetComponent<UISprite>().spriteName = "xx";
            star2.GetComponent<UISprite>().spriteName = "xx";
            star3.GetComponent<UISprite>().spriteName = "xx";
            star4.GetComponent<UISprite>().spriteName = "xx";
        }
    }

    /// <summary>
    /// Restarts every position, alpha and scale tween under the panel from the beginning.
    /// GetComponentsInChildren without arguments returns components only on active objects, so
    /// tweens on hidden children are not restarted.
    /// </summary>
    public void OnPlayTweenAnimation()
    {
        TweenPosition[] tws = this.gameObject.GetComponentsInChildren<TweenPosition>();
        TweenAlpha[] twa = this.gameObject.GetComponentsInChildren<TweenAlpha>();
        TweenScale[] tws1 = this.gameObject.GetComponentsInChildren<TweenScale>();

        for (int i = 0; i < tws.Length; i++)
        {
            // The close button's move takes 3.8 s when the skill title is shown and 3.0 s
            // otherwise.
            if (((TweenPosition)tws[i]).gameObject.name == "btnPetUpClose" && m_txtTitle.activeSelf)
            {
                if (tws[i] != null) tws[i].duration = 3.8f;
            }
            else if (((TweenPosition)tws[i]).gameObject.name == "btnPetUpClose" && !m_txtTitle.activeSelf)
            {
                if (tws[i] != null) tws[i].duration = 3.0f;
            }

            // Rewinds to the start; tweens in group 0 are also snapped to their from position so
            // the first frame does not show the previous end state.
            tws[i].tweenFactor = 0.0f;
            if (tws[i].tweenGroup == 0)
            {
                tws[i].gameObject.transform.localPosition = tws[i].from;
            }
            tws[i].PlayForward();
        }

        for (int i = 0; i < twa.Length; i++)
        {
            twa[i].tweenFactor = 0.0f;
            // Group 0 fades are snapped to their starting alpha, on a label and on a sprite if the
            // object has either.
            if (twa[i].tweenGroup == 0)
            {
                UILabel txt = ((TweenAlpha)twa[i]).gameObject.GetComponent<UILabel>();

                if (txt != null)
                {
                    txt.alpha = twa[i].from;
                }

                UISprite sp = ((TweenAlpha)twa[i]).gameObject.GetComponent<UISprite>();

                if (sp != null)
                {
                    sp.alpha = twa[i].from;
                }
            }

            twa[i].PlayForward();
        }

        for (int i = 0; i < tws1.Length; i++)
        {
            // The close button's scale tween gets a delay instead of a duration, with the same 3.8
            // s or 3.0 s split on the title's state.
            if (((TweenScale)tws1[i]).gameObject.name == "btnPetUpClose" && m_txtTitle.activeSelf)
            {
                if (tws1[i] != null) tws1[i].delay = 3.8f;
            }
            else if (((TweenScale)tws1[i]).gameObject.name == "btnPetUpClose" && !m_txtTitle.activeSelf)
            {
                if (tws1[i] != null) tws1[i].delay = 3.0f;
            }
            tws1[i].tweenFactor = 0.0f;
            if (tws1[i].tweenGroup == 0)
            {
                // Group 0 scale tweens are snapped to zero size, not to their from value, before
                // playing.
                tws1[i].gameObject.transform.localScale = Vector3.zero;
            }
            tws1[i].PlayForward();
        }
    }
}
