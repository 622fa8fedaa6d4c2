/*
 * Shows the experience gained by the player's character or by one pet, with its level, an
 * experience bar and a level-up marker. Call SetRole or SetPet first to choose the target, then
 * SetLevel with the starting level and experience, then ChangeLevel for the gained amount.
 * ChangeLevel rolls overflowing experience into later levels using the job or pet experience
 * tables, and updates the bar and level label. It also reports whether the top level was reached.
 * SetMaxExp marks a pet as unable to gain more, which ChangeLevel respects.
 */
using UnityEngine;

public class sdjiesuanIcon : MonoBehaviour {

    /// <summary>
    /// Chooses the branch in ChangeLevel and is set true only by SetRole.
    /// </summary>
    public bool isRole = false;

    private ulong m_pet_dbid;
    int curLv;
    public int curExp;
    public UILabel m_lb_exp;
    public GameObject lvUp;

    /// <summary>
    /// Cleared by SetMaxExp and checked only in ChangeLevel's pet branch.
    /// </summary>
    private bool bGetExp = true;
    public void SetMaxExp()
    {
        bGetExp = false;
        m_lb_exp.text = "MAX";

        Set_extra_exp(0);
    }
    public bool CanGetExp()
    {
        return bGetExp;
    }
    void Set_exp(int _exp)
    {
        string text = "EXP+" + _exp.ToString();
        m_lb_exp.text = text;
    }
    void Set_extra_exp(int _extra_exp)
    {
        string str = string.Empty;

        // Only a positive bonus is shown, and zero or a negative value empties the label.
        if (_extra_exp > 0)
        {
            str = "(+ " + _extra_exp.ToString() + ")";
        }

        this.transform.FindChild("value2").GetComponent<UILabel>().text = str;
    }
    public UITexture testPortrait;

    public UISprite background;

    public void SetPet(ulong _dbid,int _exp, int _extra_exp)
    {
        sdPetProperty info = Singleton<sdNewPetMgr>.Instance.GetPetInfo(_dbid);

        // With no pet info nothing is changed, and m_pet_dbid keeps its previous value.
        if (info == null)
        {
            Debug.LogError("(DEVUSER)sdjiesuanIcon:SetPet.info is null");
            return;
        }

        m_pet_dbid = _dbid;


        this.transform.FindChild("color").GetComponent<UISprite>().gameObject.SetActive(false);
        this.transform.FindChild("icon").GetComponent<UISprite>().spriteName = info.Icon;
        Set_exp(_exp);
        Set_extra_exp(_extra_exp);
    }

    void LoadAvatarHeadAtlas(int iGender, int iHairStyle, int iHairColor)
    {
        sdConfDataMgr.Instance().SetHeadPic(iGender, iHairStyle, iHairColor, this.transform.FindChild("icon").GetComponent<UISprite>());
    }

    public void SetRole(int _exp, int _extra_exp)
    {
        isRole = true;

        // The character is looked up by lastSelectRole, and a null entry skips only the head
        // picture.
        sdPlayerInfo role_info = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
        if (role_info != null)
        {
            LoadAvatarHeadAtlas((int)role_info.mGender, (int)role_info.mHairStyle, (int)role_info.mSkinColor);
        }

        Set_exp(_exp);
        Set_extra_exp(_extra_exp);
        this.transform.FindChild("color").GetComponent<UISprite>().spriteName = sdConfDataMgr.Instance().GetRoleQuilityBorder(Singleton<sdGlobalDatabase>.Instance.mainChar.MilitaryLevel);

        if (EyeGlobal.m_portraitTexture != null && testPortrait != null)
        {
            testPortrait.mainTexture = EyeGlobal.m_portraitTexture;
        }
    }

    public void SetLevel(int level, int exp)
    {
        curLv = level;
        curExp = exp;
    }

    /// <summary>
    /// 是否达到满级
    /// </summary>
    public bool ChangeLevel(int exp ,ref bool hasUp)
    {
        //升级
        bool flagUp = false;
        bool flagLvMax = false;
        int maxExp;
        if (isRole)
        {
            // Role experience is added before the table lookup, so curExp grows even when the
            // lookup returns 0.
            curExp += exp;
            maxExp = sdConfDataMgr.Instance().GetLevelExp(Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Job, curLv);

            if (0 < maxExp)
            {
                if (maxExp > curExp)///----------------------------------------------exp满足当前级别经验值
                {
                    this.transform.FindChild("bar").GetComponent<UISprite>().fillAmount = (float)curExp / (float)maxExp;
                }
                else
                {
                    // Example: level 5 with 80 experience, a need of 100 and a gain of 150 gives
                    // 230, then 130 at level 6. If level 6 needs 120, that leaves 10 at level 7.
                    // If level 7 needs 140, the loop stops and the bar shows 10/140. A lookup that
                    // returns 0 ends the loop.
                    while (curExp >= maxExp && 0 != maxExp)
                    {
                        curExp -= maxExp;
                        curLv++;
                        maxExp = sdConfDataMgr.Instance().GetLevelExp(Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Job, curLv);
                        flagUp = true;
                    }

                    // A need of 0 means there is no next level, so the bar is filled and the
                    // method returns true.
                    if (0 == maxExp)//--------------------------------------------------达到最大级别
                    {
                        this.transform.FindChild("bar").GetComponent<UISprite>().fillAmount = 1;
                        flagLvMax = true;
                    }
                    else//-------------------------------------------------------------经验溢出
                    {
                        this.transform.FindChild("bar").GetComponent<UISprite>().fillAmount = (float)curExp / (float)maxExp;
                    }
                }
            }
        }
        else
        {
            sdPetProperty petInfo = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_pet_dbid);

            if (petInfo != null)
            {
                maxExp = (int)Singleton<sdNewPetMgr>.Instance.GetPetCurLevelNeedExp(petInfo.TemplateID, curLv);
                if (0 < maxExp)
                {
                    // After SetMaxExp, the bar and label are redrawn without adding experience,
                    // and false is returned without touching lvUp.
                    if (!bGetExp)
                    {
                        //这个宠物已经是最大的了 不再计算经验
                        this.transform.FindChild("bar").GetComponent<UISprite>().fillAmount = (float)curExp / (float)maxExp;
                        this.transform.FindChild("lv").GetComponent<UILabel>().text = "Lv." + curLv.ToString();
                        return false;
                    }

                    curExp += exp;
                    if (maxExp > curExp)///----------------------------------------------exp满足当前级别经验值
                    {
                        this.transform.FindChild("bar").GetComponent<UISprite>().fillAmount = (float)curExp / (float)maxExp;
                    }
                    else
                    {
                        while (curExp >= maxExp && 0 != maxExp)
                        {
                            curExp -= maxExp;
                            curLv++;
                            maxExp = (int)Singleton<sdNewPetMgr>.Instance.GetPetCurLevelNeedExp(petInfo.TemplateID, curLv);
                            flagUp = true;
                        }

                        if (0 == maxExp)//--------------------------------------------------达到最大级别
                        {
                            flagLvMax = true;
                            this.transform.FindChild("bar").GetComponent<UISprite>().fillAmount = 1;
                        }
                        else//-------------------------------------------------------------经验溢出
                        {
                            this.transform.FindChild("bar").GetComponent<UISprite>().fillAmount = (float)curExp / (float)maxExp;
                        }
                    }
                }
            }
        }

        // hasUp is reset on each call and becomes true only on the call that first shows lvUp.
        // Later level-ups leave it false because lvUp is already active.
        hasUp = false;
        if (flagUp && !lvUp.activeSelf)
        {
            lvUp.SetActive(true);
            hasUp = true;
        }

        this.transform.FindChild("lv").GetComponent<UILabel>().text = "Lv." + curLv.ToString();
        return flagLvMax;
    }

}
