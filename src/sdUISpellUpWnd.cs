/*
 * Drives the upgrade window for one owned item. ActiveSpellUpWnd records the caller and the item
 * ID, snapshots the item's iRDNum2 count through GetRDNum and redraws everything through
 * ReflashSpellUpUI. OnUpSuccess spawns a floating attribute text and compares the new iRDNum2
 * count with the snapshot to report a newly added buff. OnUpSuccess and OnUpFail both replace a
 * single shared animation clone and play a sound half a second later. UpdateCoinTxt shows what the
 * player holds of two currencies against the cost of the next level.
 */
using System.Collections.Generic;
using UnityEngine;

public class sdUISpellUpWnd : MonoBehaviour {
    public GameObject m_preWnd;
    public GameObject txtMaopao;
    public GameObject SpellItem;
    public GameObject txtCost;
    public GameObject txtCost2;
    public GameObject txtName;
    public GameObject itempanel5;
    public GameObject fwzl;
    /// <summary>
    /// Last known iRDNum2 count; OnUpSuccess compares against it so the buff message appears only
    /// when the count rises.
    /// </summary>
    public int m_iRdNum = 0;
    public GameObject m_GO_vip;
    public GameObject spellUpAnm;
    public GameObject spellUpFailAnm;

    /// <summary>
    /// Holds the single live clone of either animation; each new play destroys the previous clone
    /// first.
    /// </summary>
    private GameObject spellUpAnmCopy;

    /// <summary>
    /// ulong.MaxValue means no item; every refresh method returns early on it.
    /// </summary>
    public ulong m_uuDBID = ulong.MaxValue;
    /// <summary>
    /// Static, so one flag is shared by all windows of this type; ActiveSpellUpWnd resets it to
    /// false.
    /// </summary>
    public static bool bIsSpellUp = false;

    void Awake()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnClick()
    {

    }

    public void ActiveSpellUpWnd(GameObject PreWnd, ulong uuDBID)
    {
        m_preWnd = PreWnd;
        m_uuDBID = uuDBID;
        bIsSpellUp = false;

        // The count is captured before any upgrade result arrives; OnUpSuccess needs this baseline
        // to tell that a new entry appeared.
        GetRDNum();
        ReflashSpellUpUI();
    }

    public void GetRDNum()
    {
        if (m_uuDBID == ulong.MaxValue)
        {
            return;
        }
        sdGameItem spellitem = Singleton<sdGameItemMgr>.Instance.getItem(m_uuDBID);
        if (spellitem == null)
        {
            return;
        }

        m_iRdNum = spellitem.iRDNum2;
    }

    public void ReflashSpellUpUI()
    {
        if (m_uuDBID == ulong.MaxValue)
        {
            return;
        }

        sdGameItem spellitem = Singleton<sdGameItemMgr>.Instance.getItem(m_uuDBID);
        if (spellitem == null)
        {
            return;
        }
        if (SpellItem)
        {
            SpellItem.GetComponent<sdUISpellIcon>().SetInfo(m_uuDBID, sdUISpellIcon.UI_TYPE.UI_BUILDING);
        }
        // Costs are drawn before the template check below, so they still show when the config row
        // is missing.
        UpdateCoinTxt();

        sdItemProperty sItem = null;
        sItem = sdConfDataMgr.Instance().GetItemById(spellitem.templateID);
        if (sItem == null)
        {
            return;
        }
        if (txtName)
        {
            string itemName = sdConfDataMgr.Instance().GetColorTxtByAbility(sItem.Quility);
            // Level 0 shows the name alone; level 4 appends " +4".
            if (spellitem.upLevel > 0)
            {
                txtName.GetComponent<UILabel>().text = itemName + sItem.ShowName + " +" + spellitem.upLevel.ToString();
            }
            else
            {
                txtName.GetComponent<UILabel>().text = itemName + sItem.ShowName;
            }
        }

        if (itempanel5)
        {
            itempanel5.GetComponent<sdUISpellPropPnl>().CreatePropUI(m_uuDBID, true);
            itempanel5.GetComponent<UIScrollView>().ResetPosition();
        }
        if (fwzl)
        {
            int iFWZL = Singleton<sdGameItemMgr>.Instance.GetSpellBattleValue(m_uuDBID);
            fwzl.GetComponent<sdUISpellZlPnl>().SetNumber(iFWZL);
        }

        // The floating text is filled here but kept hidden, and OnUpSuccess clones it for display.
        // It shows MainBase, the amount each level adds in the panel formula.
        if (txtMaopao)
        {
            int AttIndex = sItem.StringExtra3;
            if (AttIndex != -1)
            {
                string sIndexName = sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[AttIndex]);
                int iValNum = sItem.MainBase;
                txtMaopao.GetComponent<UILabel>().text = sIndexName + " +" + iValNum;
                txtMaopao.SetActive(false);
            }
        }

        Refresh_Vip_itemUp();
    }

    void Refresh_Vip_itemUp()
    {
        bool active = false;
        // The VIP object is shown only when a current table exists and its runeall equals
        // VipFunctionControl.ON; otherwise it is hidden.
        VipConfigTable conf = VipBMgr.GetCurrentTable();
        if (conf != null)
        {
            if (conf.runeall == (int)VipFunctionControl.ON)
            {
                active = true;
            }
        }
        m_GO_vip.SetActive(active);
    }

    public void UpdateCoinTxt()
    {
        if (m_uuDBID == ulong.MaxValue)
        {
            return;
        }

        sdGameItem spellitem = Singleton<sdGameItemMgr>.Instance.getItem(m_uuDBID);
        if (spellitem == null)
        {
            return;
        }
        sdGameLevel inst = sdGameLevel.instance;
        ulong playerNonMoney = 0;
        ulong playerMoney = 0;
        // Without a game level or main character, both holdings stay 0, so the labels read 0
        // against the cost.
        if (inst != null && inst.mainChar != null)
        {
            // NewCoin2 feeds txtCost and NonMoney feeds txtCost2.
            sdPlayerProperty sPro = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
            playerNonMoney = (ulong)sPro.NewCoin2;
            playerMoney = sPro.NonMoney;
        }

        // The cost row is looked up for the next level, upLevel + 1; an item at level 2 reads the
        // row for level 3.
        sdHashtable runeUpConf = sdConfDataMgr.Instance().GetRuneItemUp(spellitem.templateID, spellitem.upLevel + 1);
        if (runeUpConf != null)
        {

            if (txtCost)
            {
                // ulong.Parse throws if the config value is not a non-negative whole number.
                ulong needNonMoney = ulong.Parse(runeUpConf["UpRuneCost"].ToString());
                // Holdings below the cost get a different leading color markup; holding 80 against
                // a cost of 100 marks the 80.
                if (playerNonMoney < needNonMoney)
                {
                    txtCost.GetComponent<UILabel>().text = "[ff0000]" + playerNonMoney.ToString() + "[ffe2c7] / " + runeUpConf["UpRuneCost"].ToString();
                }
                else
                {
                    txtCost.GetComponent<UILabel>().text = "[ffe2c7]" + playerNonMoney.ToString() + " / " + runeUpConf["UpRuneCost"].ToString();
                }
            }
            if (txtCost2)
            {
                ulong needMoney = ulong.Parse(runeUpConf["UpMoney"].ToString());
                if (playerMoney < needMoney)
                {
                    txtCost2.GetComponent<UILabel>().text = "[ff0000]" + playerMoney.ToString() + "[ffe2c7] / " + runeUpConf["UpMoney"].ToString(); ;
                }
                else
                {
                    txtCost2.GetComponent<UILabel>().text = "[ffe2c7]" + playerMoney.ToString() + " / " + runeUpConf["UpMoney"].ToString(); ;
                }
            }
        }
        else
        {
            // With no row for the next level, each cost shows as 0.
            if (txtCost) txtCost.GetComponent<UILabel>().text = "[ffe2c7]" + playerNonMoney.ToString() + " / 0";
            if (txtCost2) txtCost2.GetComponent<UILabel>().text = "[ffe2c7]" + playerMoney.ToString() + " / 0";
        }
    }
    /// <summary>
    /// 强化成功回调
    /// </summary>
    public void OnUpSuccess(byte _isUsingVip)
    {
        if (txtMaopao)
        {
            // Clones are placed as siblings with the template's position and scale; they are not
            // tracked or removed here.
            GameObject go = (GameObject)GameObject.Instantiate(txtMaopao); //显示多个浮动文本
            go.transform.parent = txtMaopao.transform.parent;
            go.transform.localPosition = txtMaopao.transform.localPosition;
            go.transform.localScale = txtMaopao.transform.localScale;
            go.SetActive(true);
        }

        if (m_uuDBID == ulong.MaxValue)
        {
            return;
        }
        sdGameItem spellitem = Singleton<sdGameItemMgr>.Instance.getItem(m_uuDBID);
        if (spellitem == null)
        {
            return;
        }

        int iNewRD = spellitem.iRDNum2;

        // Only a rise above the snapshot counts. With a snapshot of 1 and a new count of 2, the
        // buff ID is read at iRDList2[1], the newest entry.
        if (iNewRD > m_iRdNum && iNewRD > 0)
        {
            // The snapshot is updated first so a later success at the same count does not repeat
            // the message.
            m_iRdNum = iNewRD;

            int iBuffID = spellitem.iRDList2[iNewRD - 1];

            sdHashtable Big6Buff = sdConfDataMgr.Instance().m_Buff;
            // If the buff table is missing, the method returns before the success animation plays.
            if (Big6Buff == null)
            {
                return;
            }

            // Entries from the buff that share a propIndex are summed into one line.
            List<PropertyItem> sBuffProps = new List<PropertyItem>();
            if (iBuffID > 0)
            {
                List<PropertyItem> iBuffProps = sdConfDataMgr.Instance().GetBuffProperty(iBuffID);
                for (int i = 0; i < iBuffProps.Count; i++)
                {
                    bool bIsFind = false;
                    for (int j = 0; j < sBuffProps.Count; j++)
                    {
                        if (sBuffProps[j].propIndex == iBuffProps[i].propIndex)
                        {
                            sBuffProps[j].iValue += iBuffProps[i].iValue;
                            bIsFind = true;
                            break;
                        }
                    }
                    if (bIsFind == false)
                    {
                        sBuffProps.Add(iBuffProps[i]);
                    }
                }
            }

            string curShowTxt;
            curShowTxt = EyeLocale.GetLocalText("6210"); //当前共鸣属性
            foreach (PropertyItem pi in sBuffProps)
            {
                if (pi.iIntOrPercent == 1)
                {
                    // Percent values are divided by 100 with integer division, so 250 shows as 2%
                    // and 99 as 0%.
                    int val = pi.iValue / 100;
                    curShowTxt += sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[pi.propIndex]) + " +" + val.ToString() + "%";
                }
                else
                {
                    curShowTxt += sdConfDataMgr.Instance().GetShowStr(sdActorInterface.BasePropertyName[pi.propIndex]) + " +" + pi.iValue.ToString();
                }
            }
            Singleton<sdUICharacter>.Instance.ShowMsgLine(curShowTxt);
        }

        // Plays whether or not a new buff was found, but not when the item lookup above fails.
        OnPlayUpAnm();
    }

    public void OnUpFail()
    {
        OnPlayFailAnm();
    }

    public void OnPlayUpAnm()
    {
        // Success and fail share this clone, so a fail animation replaces a running success
        // animation and the other way round.
        if (spellUpAnmCopy)
        {
            GameObject.Destroy(spellUpAnmCopy);
        }
        spellUpAnmCopy = null;
        if (spellUpAnm)
        {
            spellUpAnmCopy = GameObject.Instantiate(spellUpAnm) as GameObject;
            // The clone is parented next to its template at the same local position, with scale
            // forced to one.
            spellUpAnmCopy.transform.parent = spellUpAnm.transform.parent.transform;
            spellUpAnmCopy.transform.localPosition = spellUpAnm.transform.localPosition;
            spellUpAnmCopy.transform.localScale = Vector3.one;
            spellUpAnmCopy.SetActive(true);

            // The sound is only scheduled when the animation template exists.
            PlayItemUpSound(true);
        }
    }

    public void OnPlayFailAnm()
    {
        if (spellUpAnmCopy)
        {
            GameObject.Destroy(spellUpAnmCopy);
        }
        spellUpAnmCopy = null;
        if (spellUpFailAnm)
        {
            spellUpAnmCopy = GameObject.Instantiate(spellUpFailAnm) as GameObject;
            spellUpAnmCopy.transform.parent = spellUpFailAnm.transform.parent.transform;
            spellUpAnmCopy.transform.localPosition = spellUpFailAnm.transform.localPosition;
            spellUpAnmCopy.transform.localScale = Vector3.one;
            spellUpAnmCopy.SetActive(true);

            PlayItemUpSound(false);
        }
    }

    public void PlayItemUpSound(bool flag)
    {
        if (flag)
        {
            // Invoke finds the method by its name after 0.5 seconds, so renaming PlaySuccessSound
            // or PlayFailSound breaks the sound without a compile error.
            Invoke("PlaySuccessSound", 0.5f);
        }
        else
        {
            Invoke("PlayFailSound", 0.5f);
        }
    }

    private void PlaySuccessSound()
    {
        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_1/gem_synthetic.wav", 1f, 0);
    }

    private void PlayFailSound()
    {
        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/upFail.wav", 1f, 0);
    }
}
