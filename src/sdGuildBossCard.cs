/*
 * Displays one guild boss card and decides what clicking it does. ReflashCardUI reads the boss's
 * level config and the guild's boss record, then fills the name, icon, cost and the guild and
 * player level requirements. It also works out the remaining summons and the player's remaining
 * attacks. From the player's guild position and the boss state it picks which counter to show and
 * stores an action code in iCanClick, which OnClick and sdGuildBossBtn read later. CallBoss checks
 * position, guild level, guild activity, boss state and remaining summons before sending the open
 * request.
 */
using System;
using UnityEngine;
using static HeaderProto;

public class sdGuildBossCard : MonoBehaviour
{
    /// <summary>
    /// Template id of the boss shown, or 0 when the card is hidden.
    /// </summary>
    public int m_iBossTID;
    /// <summary>
    /// Reset to -1 when the card is hidden, and not assigned anywhere else in this class.
    /// </summary>
    public int index = -1;
    public int iCanClick = 0; // 0->显示提示信息    1->召唤    2->进入    3->查看
    /// <summary>
    /// Guild activity cost of a summon. It is copied from config on refresh and checked by
    /// CallBoss, and stays 0 if the config or the boss record is missing.
    /// </summary>
    public int iCost = 0;

    
    public GameObject title1;
    public GameObject title2;
    
    public GameObject card;
    public GameObject bg;
    /// <summary>
    /// This field hides the inherited name property inside this class, so name below refers to this
    /// label object, not to the GameObject's name.
    /// </summary>
    public GameObject name;
    
    public GameObject lbmoney;
    public GameObject money;
    public GameObject lbCost;
    
    public GameObject lbnumber;
    public GameObject lbzhcs;
    public GameObject level;
    
    public GameObject btnEnter;
    
    
    public GameObject needLevel;
    
    void Awake()
    {
        
    }
    
    // Use this for initialization
    void Start ()
    {
        
    }
    
    // Update is called once per frame
    void Update ()
    {
        
    }
    
    /// <summary>
    /// Here code 1 only opens the detail window; the summon prompt comes from sdGuildBossBtn on the
    /// card's enter button. Code 2 checks the player's level before opening, and code 3 opens
    /// without checks.
    /// </summary>
    void OnClick()
    {
        if(gameObject.activeSelf == false)
            return;
        
        if(iCanClick == 0)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5767"), MSGCOLOR.Red);
        }
        else if(iCanClick == 1)//召唤
        {
            Singleton<sdGuildBossControl>.Instance.ActiveGuildBossWnd(null, m_iBossTID);
        }
        else if(iCanClick == 2)//进入
        {
            // If the level config is missing, the click does nothing.
            GuildBossLevelItem itemLevel = sdConfDataMgr.Instance().GetGuildBossLevelItem(m_iBossTID);
            if(itemLevel == null)
            {
                return;
            }
            //检查玩家等级是否足够
            if(Singleton<sdGlobalDatabase>.Instance.mainChar.Level >= itemLevel.iPlayerLevel)//玩家等级足够
            {
                Singleton<sdGuildBossControl>.Instance.ActiveGuildBossWnd(null, m_iBossTID);
            }else{
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5893"), MSGCOLOR.Yellow);
            }

        }
        else if(iCanClick == 3)
        {
            Singleton<sdGuildBossControl>.Instance.ActiveGuildBossWnd(null, m_iBossTID);
        }
    }
    
    /// <summary>
    /// A boss id of 0 or less resets the card and hides it. Otherwise iCanClick and iCost are reset
    /// first. If the level config or boss record is then missing, the card stays visible with
    /// action 0 and its other widgets unchanged.
    /// </summary>
    public void ReflashCardUI(int iBossTID)
    {
        if(iBossTID <= 0)
        {
            m_iBossTID = 0;
            index = -1;
            iCanClick = 0;
            iCost = 0;
            
            gameObject.SetActive(false);
            return;
        }
        
        m_iBossTID = iBossTID;
        iCanClick = 0;
        iCost = 0;
        
        gameObject.SetActive(true);
        GuildBossLevelItem itemLevel = sdConfDataMgr.Instance().GetGuildBossLevelItem(m_iBossTID);
        if(itemLevel == null)
        {
            return;
        }
        
        SGuildBoss sBoss = Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(m_iBossTID);
        if(sBoss == null)
        {
            return;
        }
        
        iCost = itemLevel.iCostGuildActivity;
        // Vice presidents count as well as presidents, and both take the branch that can offer a
        // summon below.
        bool bZT = false;//是否是公会总统
        if(Singleton<sdGuildManager>.Instance.m_position == EGuildPosition.EGuildPosition_President || 
           Singleton<sdGuildManager>.Instance.m_position == EGuildPosition.EGuildPosition_VicePresident)
        {
            bZT = true;
        }
        
        //名字
        if(name)
        {
            name.GetComponent<UILabel>().text = itemLevel.strName;
        }
        
        //Boss卡片图片资源
        if(card)
        {
            card.GetComponent<UISprite>().spriteName = itemLevel.strIcon;
        }
        
        //消耗
        if(lbCost)
        {
            lbCost.GetComponent<UILabel>().text = itemLevel.iCostGuildActivity.ToString();
        }
        
        //召唤次数
        int iSummonCount = itemLevel.iSummonCount - sBoss.m_SummonCount;//召唤剩余次数
        // Remaining summons are clamped at 0. Example: 3 allowed and 4 recorded gives 0, not -1.
        if(iSummonCount < 0){ iSummonCount = 0;}
        
        //挑战次数      
        UInt64 guid = Singleton<sdGlobalDatabase>.Instance.mainChar.DBID;
        // Stays 0 when the player is not among the first m_Count participants.
        int iAtkCount = 0;//玩家已攻击次数
        for(int i = 0; i < sBoss.m_Count; ++i)
        {
            if(sBoss.m_Participants[i].m_RoleDBID == guid)
            {
                iAtkCount = sBoss.m_Participants[i].m_AttackCount;
                break;
            }
        }
        // Example: 5 allowed attacks with 2 used gives 3, shown later as 3/5 and clamped at 0 like
        // the summon count.
        int iChallange = itemLevel.iAttackCount - iAtkCount;//玩家的挑战次数 
        if(iChallange < 0){ iChallange = 0; }
        
        //公会等级
        if (level)
        {
            level.GetComponent<UILabel>().text =  string.Format(EyeLocale.GetLocalText("5759"), itemLevel.iNeedGuildLevel);
            
            // The requirement is white when the guild level meets it and the same reddish color as
            // the player-level line when it does not.
            if (Singleton<sdGuildManager>.Instance.m_level >= itemLevel.iNeedGuildLevel)
            {
                level.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                level.GetComponent<UILabel>().color = new Color(232/255.0F, 63/255.0F, 18/255.0F, 1);
            }
        }
        
        //玩家需要等级
        if(needLevel)
        {
            // The required player level is appended as a plain number after the localized prefix.
            needLevel.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5895")+ itemLevel.iPlayerLevel;
            
            if(Singleton<sdGlobalDatabase>.Instance.mainChar.Level >= itemLevel.iPlayerLevel)
            {
                needLevel.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);//白
            }
            else
            {
                needLevel.GetComponent<UILabel>().color = new Color(232/255.0F, 63/255.0F, 18/255.0F, 1);//红
            }
        }

        
        if(bZT)//是公会总统
        {
            // In state 6 with summons left, these positions get the summon action (code 1) and see
            // summons left over the allowed total. With none left they see remaining attacks and
            // get code 3.
            if(sBoss.m_State == 6)//未开启
            {
                //召唤次数
                if(iSummonCount > 0)//召唤次数有剩余
                {
                    if(lbnumber)
                    {
                        lbnumber.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5760");
                    }
                    
                    if(lbzhcs)
                    {
                        lbzhcs.GetComponent<UILabel>().text = iSummonCount.ToString() + "/" + itemLevel.iSummonCount.ToString();
                        if(iSummonCount == 0)
                        {
                            lbzhcs.GetComponent<UILabel>().color = Color.red;
                        }
                        else
                        {
                            lbzhcs.GetComponent<UILabel>().color = Color.green;
                        }
                    }
                    SetTextToButton(EyeLocale.GetLocalText("503"));
                    iCanClick = 1;
                }
                else//召唤次数没有剩余
                {
                    if(lbnumber)
                    {
                        lbnumber.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5761");
                    }
                    
                    if(lbzhcs)
                    {
                        lbzhcs.GetComponent<UILabel>().text = iChallange.ToString() + "/" + itemLevel.iAttackCount.ToString();
                        if(iChallange == 0)
                        {
                            lbzhcs.GetComponent<UILabel>().color = Color.red;
                        }
                        else
                        {
                            lbzhcs.GetComponent<UILabel>().color = Color.green;
                        }
                    }
                    SetTextToButton(EyeLocale.GetLocalText("6303"));
                    iCanClick = 3;
                }
            }
            else if(sBoss.m_State == 1 || sBoss.m_State == 3)//召唤状态,总统也是挑战
            {
                
                // In states 1 and 3 the action is code 2 while attacks remain and code 3
                // otherwise. The button text is the same either way.
                if(itemLevel.iAttackCount > iAtkCount)
                {
                    SetTextToButton(EyeLocale.GetLocalText("6303"));
                    iCanClick = 2;
                }
                else
                {
                    SetTextToButton(EyeLocale.GetLocalText("6303"));
                    iCanClick = 3;
                }
                
                if(lbnumber)
                {
                    lbnumber.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5761");
                }
                
                if(lbzhcs)
                {
                    lbzhcs.GetComponent<UILabel>().text = iChallange.ToString() + "/" + itemLevel.iAttackCount.ToString();
                    if(iChallange == 0)
                    {
                        lbzhcs.GetComponent<UILabel>().color = Color.red;
                    }
                    else
                    {
                        lbzhcs.GetComponent<UILabel>().color = Color.green;
                    }
                }
            }
            else//不是召唤状态，显示挑战次数
            {
                // Any other state only allows viewing (code 3) and shows the remaining attacks.
                SetTextToButton(EyeLocale.GetLocalText("6303"));
                iCanClick = 3;
                
                if(lbnumber)
                {
                    lbnumber.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5761");
                }
                
                if(lbzhcs)
                {
                    lbzhcs.GetComponent<UILabel>().text = iChallange.ToString() + "/" + itemLevel.iAttackCount.ToString();
                    if(iChallange == 0)
                    {
                        lbzhcs.GetComponent<UILabel>().color = Color.red;
                    }
                    else
                    {
                        lbzhcs.GetComponent<UILabel>().color = Color.green;
                    }
                }
            }
        }
        else//非公会总统
        {
            // Other members never get the summon action. States 1 and 3 follow the same attack
            // rule as above, and every other state, including 6, gives code 3.
            if(sBoss.m_State == 1 || sBoss.m_State == 3)//召唤状态
            {
                if(itemLevel.iAttackCount > iAtkCount)
                {
                    SetTextToButton(EyeLocale.GetLocalText("6303"));
                    iCanClick = 2;
                }
                else
                {
                    SetTextToButton(EyeLocale.GetLocalText("6303"));
                    iCanClick = 3;
                }
                
                if(lbnumber)
                {
                    lbnumber.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5761");
                }
                
                if(lbzhcs)
                {
                    lbzhcs.GetComponent<UILabel>().text = iChallange.ToString() + "/" + itemLevel.iAttackCount.ToString();
                    if(iChallange == 0)
                    {
                        lbzhcs.GetComponent<UILabel>().color = Color.red;
                    }
                    else
                    {
                        lbzhcs.GetComponent<UILabel>().color = Color.green;
                    }
                }
            }
            else//不是召唤状态，显示挑战次数
            {
                SetTextToButton(EyeLocale.GetLocalText("6303"));
                iCanClick = 3;
                
                if(lbnumber)
                {
                    lbnumber.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5761");
                }
                
                if(lbzhcs)
                {
                    lbzhcs.GetComponent<UILabel>().text = iChallange.ToString() + "/" + itemLevel.iAttackCount.ToString();
                    if(iChallange == 0)
                    {
                        lbzhcs.GetComponent<UILabel>().color = Color.red;
                    }
                    else
                    {
                        lbzhcs.GetComponent<UILabel>().color = Color.green;
                    }
                }
            }
        }
        
    }
    
    /// <summary>
    /// Writes the text into the button's lb_desc child, which must exist, and makes the button
    /// visible. Does nothing if there is no button.
    /// </summary>
    private void SetTextToButton(string value)
    {
        if(btnEnter == null)
            return;
        
        EyeUtil.Log("Guild Boss Label = " + value);
        Transform textBtn = btnEnter.transform.FindChild("lb_desc");
        textBtn.gameObject.GetComponent<UILabel>().text = value;
        btnEnter.SetActive(true); 
    }
    
    /// <summary>
    /// Runs its checks in order and shows the message of the first one that fails: guild position,
    /// level config, boss record, guild level, guild activity against iCost, boss state 6, then
    /// remaining summons. Only when all pass is the open request sent, with the boss template id
    /// and the config's monster template id.
    /// </summary>
    public void CallBoss()
    {
        if(Singleton<sdGuildManager>.Instance.m_position != EGuildPosition.EGuildPosition_President &&
           Singleton<sdGuildManager>.Instance.m_position != EGuildPosition.EGuildPosition_VicePresident)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5766"), MSGCOLOR.Red);
            return;
        }
        
        GuildBossLevelItem itemLevel = sdConfDataMgr.Instance().GetGuildBossLevelItem(m_iBossTID);
        if(itemLevel == null)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5767"), MSGCOLOR.Red);
            return;
        }
        SGuildBoss sBoss = Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(m_iBossTID);
        if(sBoss == null)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5768"), MSGCOLOR.Red);
            return;
        }
        if(Singleton<sdGuildManager>.Instance.m_level < itemLevel.iNeedGuildLevel)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5769"), MSGCOLOR.Red);
            return;
        }
        // iCost comes from the last ReflashCardUI, so that refresh must have run for this check to
        // use the configured cost.
        if(Singleton<sdGuildManager>.Instance.m_activity < (uint)iCost)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5770"), MSGCOLOR.Red);
            return;
        }
        if(sBoss.m_State != 6)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5771"), MSGCOLOR.Red);
            return;
        }
        int iSurplus = itemLevel.iSummonCount - sBoss.m_SummonCount;//召唤剩余次数
        // Example: 2 allowed summons with 2 already used leaves 0, so the summon is refused.
        if(iSurplus <= 0)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5772"), MSGCOLOR.Red);
            return;
        }
        sdGuildBossMsg.Send_CS_GUILD_BOSS_OPEN_REQ(m_iBossTID,itemLevel.iMonsterTemplateID);
    }
}
