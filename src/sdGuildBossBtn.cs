/*
 * Routes clicks for several guild boss UI buttons by the name of the object this component sits
 * on. The buttons close the boss list or the boss detail window, enter from a boss card, switch
 * the detail window's right-hand tab, or start a challenge. Window state is reached through static
 * fields on sdGuildBossControl. The tab and challenge handlers act only when the detail window
 * exists and is active. The challenge path checks the boss state, the player's remaining attacks
 * and the player's level before sending the enter request.
 */
using System;
using UnityEngine;
using static HeaderProto;

public class sdGuildBossBtn : MonoBehaviour
{
    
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
    /// An object whose name matches none of the branches does nothing on click.
    /// </summary>
    void OnClick()
    {
        //resource:ui/guild/$guild3/Guild3/guildbossWnd
        
        if(gameObject.name == "gbListClose")//关闭公会BOSS列表
        {
            if(sdGuildBossControl.m_GuildBossListWnd != null)
            {
                sdGuildBossControl.CloseGuildBossListWnd();
            }
        }
        else if(gameObject.name == "btnEnter")//点击公会Boss列表的Boss卡片
        {
            // The enter button must be a direct child of the card object. The card's iCanClick,
            // set by its ReflashCardUI, decides what happens.
            sdGuildBossCard cd = gameObject.transform.parent.gameObject.GetComponent<sdGuildBossCard>();
            if(cd != null)
            {
                if(cd.iCanClick == 0)
                {
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6151"), MSGCOLOR.Red);
                }
                else if(cd.iCanClick == 1)//召唤
                {
                    string sss = string.Format(EyeLocale.GetLocalText("5756"),cd.iCost.ToString());
                    // Summoning goes through an OK/Cancel prompt showing the cost. Confirming
                    // calls the card's CallBoss, which runs its own checks before sending the open
                    // request.
                    Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(sss, cd.CallBoss, null, 0, -710f);
                }
                else if(cd.iCanClick == 2 || cd.iCanClick == 3)//进入
                {
                    // Codes 2 and 3 both open the detail window for this boss.
                    Singleton<sdGuildBossControl>.Instance.ActiveGuildBossWnd(null, cd.m_iBossTID);
                }
            }
        }
        else if(gameObject.name == "guildbossWndClose")//关闭公会BOSS详情
        {
            //如果在主城
            if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.MainCity || sdGameLevel.instance.levelType == sdGameLevel.LevelType.WorldMap)
            {
                // Inside the main city or on the world map the detail window is only closed. The
                // other branch also sends the player to the world map.
                if(sdGuildBossControl.m_GuildBossWnd != null)
                {
                    sdGuildBossControl.CloseGuildBossWnd();
                }
            }else{
                //不在主城
                if(sdGuildBossControl.m_GuildBossWnd != null)
                {
                    sdGuildBossControl.CloseGuildBossWnd();
                }
                Singleton<sdUICharacter>.Instance.TuiTu_To_WorldMap();
            }

        }
        else if(gameObject.name == "TabAward")//点击奖励页签
        {
            if(sdGuildBossControl.m_GuildBossWnd != null && sdGuildBossControl.m_GuildBossWnd.activeSelf == true)
            {
                sdGuildBossWnd bw = sdGuildBossControl.m_GuildBossWnd.GetComponent<sdGuildBossWnd>();
                if(bw)
                {
                    // m_iPanShow selects the right-hand panel before ShowRightUIPanel redraws it:
                    // 1 for this tab, 2 for TabRank and 3 for TabDesc.
                    bw.m_iPanShow = 1;
                    bw.ShowRightUIPanel();
                }
            }
        }
        else if(gameObject.name == "TabRank")//点击伤害页签
        {
            if(sdGuildBossControl.m_GuildBossWnd != null && sdGuildBossControl.m_GuildBossWnd.activeSelf == true)
            {
                sdGuildBossWnd bw = sdGuildBossControl.m_GuildBossWnd.GetComponent<sdGuildBossWnd>();
                if(bw)
                {
                    bw.m_iPanShow = 2;
                    bw.ShowRightUIPanel();
                }
            }
        }
        else if(gameObject.name == "TabDesc")//点击描述页签
        {
            if(sdGuildBossControl.m_GuildBossWnd != null && sdGuildBossControl.m_GuildBossWnd.activeSelf == true)
            {
                sdGuildBossWnd bw = sdGuildBossControl.m_GuildBossWnd.GetComponent<sdGuildBossWnd>();
                if(bw)
                {
                    bw.m_iPanShow = 3;
                    bw.ShowRightUIPanel();
                }
            }
        }
        else if(gameObject.name == "btnBegin")//点击左下角按钮-挑战
        {
            if(sdGuildBossControl.m_GuildBossWnd != null && sdGuildBossControl.m_GuildBossWnd.activeSelf == true)
            {
                sdGuildBossWnd bw = sdGuildBossControl.m_GuildBossWnd.GetComponent<sdGuildBossWnd>();
                if(bw)
                {
                    // Only boss states 1 and 3 allow a challenge. Any other state shows a message
                    // and stops.
                    if(bw.bossServerItem.m_State != 1 && bw.bossServerItem.m_State != 3)//不是正在攻击
                    {
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5758"), MSGCOLOR.Red);
                        return;
                    }
                    
                    UInt64 guid = Singleton<sdGlobalDatabase>.Instance.mainChar.DBID;
                    
                    // Looked up among the first m_Count participants. It stays 0 if the player is
                    // not listed.
                    int iAtkCount = 0;
                    for(int i = 0; i < bw.bossServerItem.m_Count; ++i)
                    {
                        if(bw.bossServerItem.m_Participants[i].m_RoleDBID == guid)
                        {
                            iAtkCount = bw.bossServerItem.m_Participants[i].m_AttackCount;
                            break;
                        }
                    }
                    
                    //是否已使用全部挑战次数
                    if(bw.bossLevelItem.iAttackCount <= iAtkCount)//玩家挑战次数已用完
                    {
                        // Reached when the configured attack limit is at most the count already
                        // used, e.g. a limit of 3 with 3 attacks used.
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5757"), MSGCOLOR.Red);
                    }
                    else// 挑战次数还有剩余
                    {
                        //检查玩家等级
                        if(Singleton<sdGlobalDatabase>.Instance.mainChar.Level >= bw.bossLevelItem.iPlayerLevel)//玩家等级足够
                        {
                            // The enter request carries the boss's server-side UID, not its
                            // template id.
                            sdGuildBossMsg.Send_CS_GUILD_BOSS_ENTER_REQ(bw.bossServerItem.m_UID);
                        }
                        else
                        {
                                            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5893"), MSGCOLOR.Yellow);
                        }
                    }
                }
            }
        }
        
    }
}
