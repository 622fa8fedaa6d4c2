/*
 * Drives one activity button in a Unity UI: it fills in a description label from the activity id
 * and, on click, sends the player to that activity's window or prompt. Clicks do nothing until the
 * forced guide is finished. The solo entry is different from the others: Update polls the global
 * database each frame, and both Update and Pvp hide the button and ask eyeActBtnMgr to rearrange
 * the remaining buttons.
 */
using static HeaderProto;
using UnityEngine;


public class sdUIActHintIcon : MonoBehaviour
{
    public int m_iBeginTime     { get; set; }
    public int m_iEndTime       { get; set; }
    public float m_iBeginSecond { get; set; }
    public ulong m_iTime        { get; set; }  
    public GameObject background;

    /// <summary>
    /// Unity serializes this public field, so each instance can carry its own id. new enumActID()
    /// gives the enum's default value.
    /// </summary>
    public enumActID m_eActID = new enumActID();

    void Start()
    {
        // This only refreshes the description label. Nothing else reads the id here.
        SetActIdAndReflashUI((int)m_eActID);
    }

    void Update()
    {
        if(m_eActID == enumActID.Act_ID_SOLO)
        {
            // Once the invite is cleared, the button hides itself and the manager rearranges the
            // buttons. Because the object is then inactive, Update stops running on later frames.
            if(Singleton<sdGlobalDatabase>.Instance.HasSoloInvite == false)
            {
                gameObject.SetActive(false);
                Singleton<eyeActBtnMgr>.Instance.Arrange();
            }
            // The child lookup runs every frame and truncates SOLO_TIME to whole seconds, so 12.7
            // shows as "12s".
            transform.FindChild("time").GetComponent<UILabel>().text = ((int)Singleton<sdGlobalDatabase>.Instance.SOLO_TIME).ToString() + "s";
        }
        
    }

    private void On_SOLO_APPLY_Confirm()
    {
        // SOLO_DBID is read when the dialog button fires, not when the dialog was opened.
        sdActorMsg.send_SOLO_REPLY_REQ(true, Singleton<sdGlobalDatabase>.Instance.SOLO_DBID);
    }

    private void On_SOLO_APPLY_Cancel()
    {
        sdActorMsg.send_SOLO_REPLY_REQ(false, Singleton<sdGlobalDatabase>.Instance.SOLO_DBID);
    }

    void OnClick()
    {
        bool finish = Singleton<sdGuideMgr>.Instance.IsForceGuideFinish();
		if (!finish)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
			Debug.LogWarning("Guide is not finish - actbutton can't work");
			return;
		}

        // Ids without their own case fall through to sdUIActCard.OnClickActCard.
        switch (m_eActID)
        {
            case enumActID.Act_ID_Team:
                InvitePartyDungeon();
                break;
            case enumActID.Act_ID_SOLO:
                Pvp();
                break;
            case enumActID.Act_ID_Special:
            {
                ShowSpecialStage();
                break;
            }
            case enumActID.Act_ID_SpecialParty:
            {
                ShowSpecialPartyDungeon();
                break;
            }
            default:
                sdUIActCard.OnClickActCard((int)m_eActID);
                break;
        }
    }

    /// <summary>
    /// Does nothing if the background, its named child, or the UILabel is missing. Ids outside the
    /// listed cases clear the text. m_eActID is not changed.
    /// </summary>
    public void SetActIdAndReflashUI(int iActID)
    {
        if (background)
        {
            Transform tf_description = background.transform.FindChild("LB_town_Tmwcb");

            if(tf_description)
            {
                UILabel l_description = tf_description.GetComponent<UILabel>();

                if(l_description)
                {
                    switch (iActID)
                    {
                        case (int)enumActID.Act_ID_EScape:
                            l_description.text = EyeLocale.GetLocalText("176"); 
                            break;
                        case (int)enumActID.Act_ID_Gundan:
                            l_description.text = EyeLocale.GetLocalText("151"); 
                            break;
                        case (int)enumActID.Act_ID_Arena:
                            l_description.text = EyeLocale.GetLocalText("583"); 
                            break;
                        case (int)enumActID.Act_ID_Double_DropItem:
                            l_description.text = EyeLocale.GetLocalText("571"); 
                            break;
                        case (int)enumActID.Act_ID_Snipe:
                            l_description.text = EyeLocale.GetLocalText("6353");
                            break;
                        case (int)enumActID.Act_ID_MonopolizeStarTower:
                            l_description.text = EyeLocale.GetLocalText("6368");
                            break;
                        default:
                            l_description.text = string.Empty; 
                            break;
                    }
                }
            }
        }
    }

    void InvitePartyDungeon()
    {
        Singleton<sdUICharacter>.Instance.ShowTeamInviteWnd();
    }
    void Pvp()
    {
        // The dialog's countdown is SOLO_TIME truncated to an int. The invite flag is cleared at
        // once, so Update will not hide the button a second time.
        string str = Singleton<sdGlobalDatabase>.Instance.SOLO_NAME + EyeLocale.GetLocalText("5737");
        Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(str, On_SOLO_APPLY_Confirm, On_SOLO_APPLY_Cancel, (int)Singleton<sdGlobalDatabase>.Instance.SOLO_TIME, -710f);
        Singleton<sdGlobalDatabase>.Instance.HasSoloInvite = false;
        gameObject.SetActive(false);
        Singleton<eyeActBtnMgr>.Instance.Arrange();
    }

    private void ShowSpecialStage()
    {
        //检查是否关闭
        System.TimeSpan timeSpan = new System.TimeSpan();
        bool _b = Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(HeaderProto.ESeasonEventType.ESeasonEventType_Stage, out timeSpan);
        if(_b == false)
        {
            string s = "6771";
            Singleton<sdUICharacter>.Instance.ShowMsgLine(s);
            Debug.LogWarning("Special stage is not open");
            return;
        }

        //等级是否满足
        int iMainCharLevel = 0;
        // With no main character the level stays 0, so any positive limit blocks entry.
        if(null != Singleton<sdGlobalDatabase>.Instance.mainChar)
        {
            iMainCharLevel = Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty().Level;
        }

        int iIndex = sdLevelInfo.BattleInfoID(41);
        int curSelDifficulty = Singleton<sdUICharacter>.Instance.iCampaignDifficulty;

        int iLevelLimit = 0;
        // A difficulty other than 1, 2 or 3 leaves the limit at 0, and the level check then always
        // passes.
        if (curSelDifficulty == 1)
        {
            iLevelLimit = sdLevelInfo.battleInfos[iIndex].levelLimit;
        }
        else if (curSelDifficulty == 2)
        {
            iLevelLimit = sdLevelInfo.battleInfos[iIndex].levelLimit2;
        }
        else if (curSelDifficulty == 3)
        {
            iLevelLimit = sdLevelInfo.battleInfos[iIndex].levelLimit3;
        }

        //等级未满足？
        if (iMainCharLevel < iLevelLimit)
        {
            // This test reads levelLimit, the difficulty-1 field, whatever difficulty is selected.
            // Example: level 30 at difficulty 2 with levelLimit2 = 35 and levelLimit = 20 shows
            // "35" plus the CampaignLevelLimit text.
            if (sdLevelInfo.battleInfos[iIndex].levelLimit > 200)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("CampaignUnopen"), MSGCOLOR.Yellow);
            }
            else
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(iLevelLimit.ToString() + sdConfDataMgr.Instance().GetShowStr("CampaignLevelLimit"), MSGCOLOR.Yellow);
            }
            return;
        }

        //进入地下城
        Singleton<sdUICharacter>.Instance.ShowLevelPrepare(41011);
    }

    private void ShowSpecialPartyDungeon()
    {
        //检查是否关闭
        System.TimeSpan timeSpan = new System.TimeSpan();
        bool _b = Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(HeaderProto.ESeasonEventType.ESeasonEventType_Team, out timeSpan);
        if (_b == false)
        {
            // Unlike the stage path, an inactive event here returns without any message.
            return;
        }

        //进入地下城
        UIMgr.Show(eUI.PARTY_DUNGEON, null);
    }
}
