/*
 * Shows one friend row in the party invite list, with a name colored by military level, head
 * picture, level, job icon, score and an invite button with a cooldown. SetInfo or SetSelectFri
 * fills the row. Start caches the invite window, and without it GetTime reports no cooldown.
 * Cooldowns live in two static lists on eyeSyncPartyLobbyWnd, one for friends and one for the
 * guild, chosen by the window's m_eType and keyed by the name label text. OnSendInvite adds a
 * 30-second entry, and Update shows the remaining time and restores the button once it reaches
 * zero.
 */
using UnityEngine;

public class eyeSyncFriIcon : MonoBehaviour
{
    public UISprite m_faceSprite;        //face sprite
    public UISprite m_jobSprite;        //job icon sprite
    public UILabel m_nameLabel;         //name Text
    public int m_iLevel;
    public UILabel m_levelLabel;        //level Text
    public int m_iScore;
    public UILabel m_scoreLabel;        //score Text
    public UIButton m_btnInvite;
    public UISprite m_btnBg;
    public UILabel m_btnLabel;
    public GameObject m_btnWord;

    public string m_strName = "";
    /// <summary>
    /// True only while the button shows a countdown; Update polls the shared list only then.
    /// </summary>
    private bool m_isSend = false;
    public eyeFriInviteWnd m_friInviteWnd;
    /// <summary>
    /// Reassigned on every GetTime call to whichever shared list matches the window's current type.
    /// </summary>
    private System.Collections.Generic.List<inviteSendedTime> m_timeList;
	
	void Start () 
	{
		// If either lookup fails, m_friInviteWnd stays null and every GetTime call returns 0, so
		// the button is always ready.
		eyeSyncPartyLobbyWnd LobbyWnd = Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd;
		if( null == LobbyWnd)
		{
			Debug.LogError("SyncPartyLobbyWnd is null");
			return;
		}
		m_friInviteWnd = LobbyWnd.m_FriInviteWnd;
		if( null == m_friInviteWnd)
		{
			Debug.LogError("FriInviteWnd is null");
			return;
		}
	}
	
	void Update () 
	{
        if (m_isSend)
	    {
	        float time = GetTime();
            // The remaining time is truncated for display: 12.7 shows as "12".
            m_btnLabel.text = ((int)time).ToString();
	        // A missing entry also reads as 0, so removing it from the shared list re-enables the
	        // button as well.
	        if (time <= 0) 
		    {
		        SetActiveSendingButton(true, -1);
		    }
	    }
	}

    public void SetInfo(sdFriend fri)
    {
        m_isSend = false;
        m_strName = fri.name;
        // The name is wrapped in an NGUI color tag as "[hex]name"; this formatted text, not the
        // bare name, is the key GetTime and OnSendInvite use.
        m_nameLabel.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetMilitaryColor(fri.militaryLevel)), fri.name);
		sdConfDataMgr.Instance().SetHeadPic(fri.gender,fri.hairStyle,fri.color,m_faceSprite);
        m_levelLabel.text = "Lv." + fri.level;
        // int.Parse throws if the level text is not a whole number; the same applies to power
        // below.
        m_iLevel = int.Parse(fri.level);
        sdConfDataMgr.Instance().LoadJobAtlas(fri.job, m_jobSprite);
        m_jobSprite.spriteName = sdConfDataMgr.Instance().GetJobIcon(fri.job, false);
        m_scoreLabel.text = sdConfDataMgr.Instance().GetShowStr("Score") + " " + fri.power;
        m_iScore = int.Parse(fri.power);
        m_btnLabel.text = "";
        // Offline friends get a disabled grey button with a localized label, and no cooldown is
        // looked up.
        if (!fri.isOnline)
        {
            m_btnInvite.enabled = false;
            m_btnWord.gameObject.SetActive(false);
            m_btnBg.spriteName = "btn_2d";
            m_btnLabel.text = EyeLocale.GetLocalText("5723");
        }
        else
        {
            float time = GetTime();
            if (time <= 0)
            {
                SetActiveSendingButton(true, -1);
            }
            else
            {
                SetActiveSendingButton(false, time);
            }
        }
    }

    /// <summary>
    /// Fills the row the same way as SetInfo but skips the online check, so the button state
    /// depends only on the cooldown.
    /// </summary>
    public void SetSelectFri(sdFriend fri)
    {
        m_isSend = false;
        m_strName = fri.name;
        m_nameLabel.text = string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetMilitaryColor(fri.militaryLevel)), fri.name);
        sdConfDataMgr.Instance().SetHeadPic(fri.gender, fri.hairStyle, fri.color, m_faceSprite);
        m_levelLabel.text = "Lv." + fri.level;
        m_iLevel = int.Parse(fri.level);
        sdConfDataMgr.Instance().LoadJobAtlas(fri.job, m_jobSprite);
        m_jobSprite.spriteName = sdConfDataMgr.Instance().GetJobIcon(fri.job, false);
        m_scoreLabel.text = sdConfDataMgr.Instance().GetShowStr("Score") + " " + fri.power;
        m_iScore = int.Parse(fri.power);
        m_btnLabel.text = "";
        {
            float time = GetTime();
            if (time <= 0)
            {
                SetActiveSendingButton(true, -1);
            }
            else
            {
                SetActiveSendingButton(false, time);
            }
        }
    }
    private float GetTime()
    {
        if (null == m_friInviteWnd)
        {
            return 0;
        }
        
        // Any type other than Friend reads the guild list.
        if( ENUM_PARTY_FRI_TYPE.Friend == m_friInviteWnd.m_eType )
        {
            m_timeList = eyeSyncPartyLobbyWnd.m_inviteTimeList;
        }
        else
        {
            m_timeList = eyeSyncPartyLobbyWnd.m_guildTimeList;
        }
        
        // The first entry with a matching name wins, so a later duplicate for the same name is
        // never read.
        for (int i = 0; i < m_timeList.Count; i++)
        {
            inviteSendedTime item = m_timeList[i];
            if (item.name == m_nameLabel.text)
                return item.time;
        }
        return 0;
    }

    /// <summary>
    /// True sets the ready state: button enabled, "btn_3" background, localized caption, and time
    /// ignored. False sets the cooldown state with the time as label text.
    /// </summary>
    private void SetActiveSendingButton(bool value, float time)
    {
        if (value)
        {
            m_isSend = false;
            m_btnLabel.text = "";
            m_btnInvite.enabled = true;
            m_btnBg.spriteName = "btn_3";
            string chs = EyeLocale.GetLocalText("364");
            // Requires a child with exactly this name under m_btnWord.
            m_btnWord.transform.FindChild("LB_ActGame3Atlas_a9").GetComponent<UILabel>().text = chs.ToString();
            m_btnWord.gameObject.SetActive(true);
        }
        else
        {
		    m_isSend = true;
            m_btnLabel.text = time.ToString();
            m_btnInvite.enabled = false;
            m_btnBg.spriteName = "btn_2d";
            m_btnWord.gameObject.SetActive(false);
        }
    }

    public void OnSendInvite()
    {
        // The server gets the bare name, while the cooldown entry below is keyed by the colored
        // label text.
        sdTeamMsg.notifySendInvite(Singleton<sdTeamMgr>.Instance.CurSenceId, Singleton<sdTeamMgr>.Instance.CurTeamId, m_strName);
		
        float time = 30;
        // The row enters cooldown before the entry is recorded. If no entry is added, GetTime
        // returns 0 and the next Update re-enables the button.
        SetActiveSendingButton(false, time);

        inviteSendedTime item = new inviteSendedTime();
        item.time = time;
        item.name = m_nameLabel.text;
        eyeSyncPartyLobbyWnd LobbyWnd = Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd;
        eyeFriInviteWnd friInviteWnd = LobbyWnd.m_FriInviteWnd;
        if (null == friInviteWnd)
        {
            Debug.LogError("friInviateWnd is null");
            return;
        }
        
        // Uses the same type check as GetTime so the entry lands in the list that GetTime reads.
        if( ENUM_PARTY_FRI_TYPE.Friend == friInviteWnd.m_eType )
        {
            eyeSyncPartyLobbyWnd.m_inviteTimeList.Add(item);
        }
        else
        {
            eyeSyncPartyLobbyWnd.m_guildTimeList.Add(item);
        }
    }
}
