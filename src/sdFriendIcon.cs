/*
 * Fills one invite-list row from either a friend record or an unsynchronized-friend record: name
 * tinted by military rank, head picture, job, level and score. The invite button's state comes
 * from shared cooldown lists on sdTeamCopyWnd. The current help tab picks the list, and entries
 * are matched by the row's formatted name text. OnSendInvite sends the invite, adds a 30-second
 * entry and disables the button. While hasSend is set, Update shows the entry's time each frame
 * and enables the button again once that time is zero or less. Offline friends get a disabled
 * button with a status text instead.
 */
using UnityEngine;

public class sdFriendIcon : MonoBehaviour
{
    public UISprite icon;
    public UILabel name;
    public UISprite job;
    public UILabel lv;
    public UILabel score;
    public UIButton btn;
    public UISprite btnBg;
    public GameObject btnWord;
    public UILabel btnLbl;

    public string strName = string.Empty;

    //Unsync
    public UILabel Job_Text;

    /// <summary>
    /// True while the button is in its cooldown state; only then does Update poll getTime.
    /// </summary>
    private bool hasSend;

    public UISprite Job_sprite;

    public GameObject Pet_info0;
    public GameObject Pet_info1;

    private int level;

    public void SetSelectFri(sdFriend select)
    {
        hasSend = false;

        strName = select.name;

        // The bracketed colour hex is the markup prefix that OnSelectFriend strips off, and the
        // full formatted text is the key getTime matches.
        name.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetMilitaryColor(select.militaryLevel)), select.name);

        sdConfDataMgr.Instance().SetHeadPic(select.gender, select.hairStyle, select.color, icon);

        lv.text = "Lv." + select.level;

        // int.Parse throws if the level string is not a whole number.
        level = int.Parse(select.level);

        sdConfDataMgr.Instance().LoadJobAtlas(select.job, job);

        job.spriteName = sdConfDataMgr.Instance().GetJobIcon(select.job, false);

        score.text = sdConfDataMgr.Instance().GetShowStr("Score") + " " + select.power;

        btnLbl.text = string.Empty;
        
        // A positive time means an invite to this name is still cooling down, so the button starts
        // disabled and shows that time.
        float tmp = getTime();
        if ( tmp <= 0.0f)
        {
            SetActiveSendingButton(true, -1.0f);
        }
        else
        {
            SetActiveSendingButton(false, tmp);
        }
		
    }

    //SelectFriName
    public void OnSelectFriend()
    {
        string tmp_name = name.text;
        // Removes everything up to and including the first ']', so "[ff0000]Name" becomes "Name".
        // Without a ']', IndexOf returns -1 and nothing is removed.
        int first_end_Text = tmp_name.IndexOf("]");
        string SelectFriName = tmp_name.Remove(0, first_end_Text + 1);
        Singleton<sdTeamMgr>.Instance.send_UnSync_Name = SelectFriName;
    }

    //Unsync
    public void Set_UnSyncFriend(FriendList_Info info)
    {
        strName = info.Name;
        name.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetMilitaryColor(info.Military_Level)), info.Name);

        Input_JobText(info.Job_ID);

        sdConfDataMgr.Instance().SetHeadPic(info.Sex_ID, info.HairStyle_ID, info.SkinColor_ID, icon);
        sdConfDataMgr.Instance().LoadJobAtlas(info.Job_ID, Job_sprite);
		Job_sprite.spriteName = sdConfDataMgr.Instance().GetJobIcon(info.Job_ID, false);

        lv.text = "Lv." + info.Level;

        level = info.Level;

        score.text = sdConfDataMgr.Instance().GetShowStr("Score") + " " + info.Attack;

        //Setting
        sdUIPetHead Pet_01 = Pet_info0.GetComponent<sdUIPetHead>();
        sdUIPetHead Pet_02 = Pet_info1.GetComponent<sdUIPetHead>();

        // PetInfo must hold at least two entries, one for each pet head slot.
        Pet_01.UnSync_TeamFight_PetSetting(info.PetInfo[0]);
        Pet_02.UnSync_TeamFight_PetSetting(info.PetInfo[1]);
    }

   private void Input_JobText(int job_id)
    {
        // Only ids 1, 4, 7 and 10 have their own text; any other id falls back to the Warrior
        // text.
        switch (job_id)
        {
            case 1:
                Job_Text.text = sdConfDataMgr.Instance().GetShowStr("Warrior");
                break;
            case 4:
                Job_Text.text = sdConfDataMgr.Instance().GetShowStr("Wizard");
                break;
            case 7:
                Job_Text.text = sdConfDataMgr.Instance().GetShowStr("Rogue");
                break;
            case 10:
                Job_Text.text = sdConfDataMgr.Instance().GetShowStr("Magic");
                break;
            default:
                Job_Text.text = sdConfDataMgr.Instance().GetShowStr("Warrior");
                break;
        }
    }

    public void SetInfo(sdFriend fri)
    {
        hasSend = false;

        strName = fri.name;

        name.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetMilitaryColor(fri.militaryLevel)), fri.name);

        sdConfDataMgr.Instance().SetHeadPic(fri.gender, fri.hairStyle, fri.color, icon);

        lv.text = "Lv."+fri.level;

        level = int.Parse(fri.level);
        
        sdConfDataMgr.Instance().LoadJobAtlas(fri.job, job);
        
        job.spriteName = sdConfDataMgr.Instance().GetJobIcon(fri.job, false);
        score.text = sdConfDataMgr.Instance().GetShowStr("Score") + " " + fri.power;

        btnLbl.text = string.Empty;
        
        // Offline friends never reach the cooldown check, and the button stays disabled until
        // SetInfo runs again.
        if (false == fri.isOnline)
        {
            btn.enabled = false;
            btnWord.gameObject.SetActive(false);
            btnBg.spriteName = "btn_2d";
            btnLbl.text = EyeLocale.GetLocalText("5723");
        }
        else
        {
            float tmpTime = getTime();
            if ( tmpTime<= 0.0f)
            {
                SetActiveSendingButton(true, -1.0f);
            }
            else
            {
                SetActiveSendingButton(false, tmpTime);
            }
        }
    }

    void SetActiveSendingButton(bool value, float time)
    {
        if (true == value)
        {
            hasSend = false;
            btnLbl.text = string.Empty;
            btn.enabled = true;
            btnBg.spriteName = "btn_3";
            string tmpText = string.Empty;
            // The button text depends on whether the dungeon connection is unsynchronized.
            if (sdTeamCopyWnd.ConnectType == PartyDungenConnectType.PD_UnSync)
            {
                tmpText = EyeLocale.GetLocalText("440");
                btnWord.transform.FindChild("LB_ActGame3Atlas_a9").GetComponent<UILabel>().text = tmpText.ToString();
            }
            else
            {
                tmpText = EyeLocale.GetLocalText("364");
                btnWord.transform.FindChild("LB_ActGame3Atlas_a9").GetComponent<UILabel>().text = tmpText.ToString();
            }
            btnWord.gameObject.SetActive(true);
        }
        else
        {
            hasSend = true;
            btnLbl.text = time.ToString();
            btn.enabled = false;
            btnBg.spriteName = "btn_2d";
            btnWord.gameObject.SetActive(false);
        }
    }

    public void OnSendInvite()
    {


        sdTeamMsg.notifySendInvite(Singleton<sdTeamMgr>.Instance.CurSenceId, Singleton<sdTeamMgr>.Instance.CurTeamId, strName);
        // The entry records 30 seconds and the row's name text. Its list is chosen by the same
        // help tab that getTime reads, so both must agree for the cooldown to be found.
        float time = 30;
        SetActiveSendingButton(false, time);
        inviteSendedTime it = new inviteSendedTime();
        it.time = time;
        it.name = name.text;

        if (sdTeamCopyWnd.helpTap == PartyDungenHelpTap.Friend)
        {
            sdTeamCopyWnd.inviteTimeList.Add(it);
        }
        else
        {
            sdTeamCopyWnd.guildTimeList.Add(it);
        }

    }

    void Update()
    {
        if (hasSend == true)
        {
            float time = getTime();
            // Cuts the time to whole seconds, so 12.7 shows 12.
            btnLbl.text = ((int)time).ToString();

            if (time <= 0.0f)
            {
                SetActiveSendingButton(true, -1.0f);
            }
        }
    }

    float getTime()
    {
        System.Collections.Generic.List<inviteSendedTime> timeList = null;
        if (sdTeamCopyWnd.helpTap == PartyDungenHelpTap.Friend)
        {
            timeList = sdTeamCopyWnd.inviteTimeList;
        }
        else
        {
            timeList = sdTeamCopyWnd.guildTimeList;
        }

        // The first entry with a matching name wins; no match returns 0, which callers treat as
        // ready to send.
        for (int i = 0; i < timeList.Count; ++i)
        {
            inviteSendedTime it = timeList[i];
            if (it.name == name.text)
            {
                return it.time;
            }
        }

        return 0.0f;
    }

    public void OnClick()
    { }
}
