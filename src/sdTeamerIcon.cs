/*
 * Fills one team member card with name, job icon, score, level, a 3D avatar, pet icons and ready
 * status. SetInfo draws it from a server team role message, and SetInfo_UnSync draws it from the
 * locally selected character or blanks it. Both rebuild the avatar hidden and show it again
 * through ShowAvatarVisible once loading finishes. m_DBID holds the shown character's ID, and
 * OnClick uses it to request that role's details.
 */
using System.Text;
using UnityEngine;

public class sdTeamerIcon : MonoBehaviour {

    public sdFriAvatar avatar;
    public GameObject m_InfoRoot;
    public UILabel m_NameLabel;
    public UISprite m_JobSprite;
    public UISprite bg;
    public GameObject btn;
    public UILabel m_ScoreLabel;
    public UILabel m_LevelLabel;
    public GameObject title;

    public UIButton petInfoBtn;
    public GameObject m_PetRoot;

    public GameObject m_btnPetEdit;
    public sdTeamUIPetIconControll[] petetIconControlls;

    public GameObject m_CharStatus;
	
    /// <summary>
    /// 0 means no character is shown, which makes OnClick do nothing.
    /// </summary>
    ulong m_DBID = 0;

    /// <summary>
    /// Hides the info panel first, so any early return below leaves the card hidden.
    /// </summary>
    public void SetInfo_UnSync(bool First_SelfCreate = false)
    {
        if (null != m_InfoRoot)
        {
            m_InfoRoot.SetActive(false);
            if(m_CharStatus != null)
            {
                m_CharStatus.SetActive(false);
            }
        }

		// When true, the card is blanked. When false, it is filled from local data for the
		// character chosen at role select.
		if (First_SelfCreate) {
			
	        if (null != btn)
	        {
	            btn.SetActive(false);
	        }
	        m_NameLabel.text = string.Empty;
	        m_JobSprite.spriteName = string.Empty;
	        m_ScoreLabel.text = string.Empty;
	        title.SetActive(false);

            if (null != petInfoBtn)
            {
                petInfoBtn.gameObject.SetActive(false);
            }

	        avatar.Clear();
	        if (avatar.transform.childCount > 0)
	        {
	            Destroy(avatar.transform.GetChild(0).gameObject);
	        }
	        m_DBID = 0;
		} else {
	        sdPlayerProperty pro = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;

	        sdPlayerInfo info = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];

	        // Returning here keeps the panel hidden from the first step and leaves m_DBID as it
	        // was.
	        if (pro == null || info == null)
	        {
	            return;
	        }

	        if (null != m_InfoRoot)
	        {
	            m_InfoRoot.SetActive(true);
	        }

	        title.SetActive(true);

            ShowPetInfo();

	        m_NameLabel.color = sdConfDataMgr.Instance().GetMilitaryColor(Singleton<sdPVPManager>.Instance.nMilitaryLevel);

	        m_NameLabel.text = info.mRoleName;

	        int job = info.mJob;
	        sdConfDataMgr.Instance().LoadJobAtlas(job, this.m_JobSprite);
	        m_JobSprite.spriteName = sdConfDataMgr.Instance().GetJobIcon(job);
	        bg.gameObject.SetActive(true);

	        
	        btn.SetActive(true);
	        m_ScoreLabel.text = pro.TotalAttack.ToString();

	        if (null != m_LevelLabel)
	        {
	            m_LevelLabel.text = pro.Level.ToString();
	        }

	        avatar.Clear();
	        if (avatar.transform.childCount > 0)
	        {
	            // Only children named "@RenderNode" are removed, so other children under the
	            // avatar stay.
	            for (int i=0; i<avatar.transform.childCount; i++)
	            {
	                if ((avatar.transform.GetChild(i)).name == "@RenderNode")
	                {
	                    Destroy((avatar.transform.GetChild(i)).gameObject);
	                }
	            }
	        }

	        // The avatar stays inactive while its parts load, and ShowAvatarVisible turns it back
	        // on.
	        avatar.m_Index = 0;
	        avatar.gameObject.SetActive(false);
	        avatar.NotifyOnAllLoadFinished += ShowAvatarVisible;
	        sdGameActorCreateInfo actorInfo = new sdGameActorCreateInfo(pro, false);
	        avatar.init(actorInfo);
	        // Copies the first mEquipCount IDs into an array sized to that count, which
	        // updateAvatar takes along with its length.
	        uint[] equipitemID = new uint[info.mEquipCount];
	        for (int i = 0; i < info.mEquipCount; i++)
	        {
	            equipitemID[i] = info.mEquipID[i];
	        }
	        avatar.updateAvatar(equipitemID, (uint)equipitemID.Length);
	        avatar.RequestEnd();

	        avatar.RefreshAvatar();

	        m_DBID = info.mDBID;
		}
    }

    /// <summary>
    /// A null message, or one with no m_Role, clears the card. A member entry fills name, job,
    /// score, level, avatar, pets, ready status and the edit buttons.
    /// </summary>
    public void SetInfo(HeaderProto.STeamRoleInfo _tinfo)
    {   
        HeaderProto.SRoleRsServerInfo info = null;

        if (_tinfo != null)
            info = _tinfo.m_Role;

        // All three pet icons are reset first, so slots the message leaves empty show as empty.
        for (int i = 0; i < 3; ++i)
        {
            if (petetIconControlls[i] != null)
                petetIconControlls[i].InitPetIcon((uint)0,
                   0,
                   0,
                   0);
        }
		    
        // If m_InfoRoot is unassigned this branch is skipped, and the null-info branch below
        // clears the card fields instead.
        if (info == null && null != m_InfoRoot)
        { 
            m_InfoRoot.SetActive(false);
            if (m_CharStatus != null)
            {
                m_CharStatus.SetActive(false);
            }
			return;
        }

        if (info != null && null != m_InfoRoot)
        { 
            m_InfoRoot.SetActive(true);
        }
		collider.enabled = true;
        if (info == null)
            {
            if (null != btn)
            {
                btn.SetActive(false);
            }
            m_NameLabel.text = string.Empty;
            m_JobSprite.spriteName = string.Empty;
            m_ScoreLabel.text = string.Empty;
            title.SetActive(false);
            if (null != petInfoBtn)
            {
                petInfoBtn.gameObject.SetActive(false);
            }

            avatar.Clear();
            if (avatar.transform.childCount > 0)
            {
                Destroy(avatar.transform.GetChild(0).gameObject);
            }
            m_DBID = 0;

            return;
        }

        title.SetActive(true);


        // The name arrives as UTF-8 bytes padded with zero bytes, and the padding is trimmed away.
        m_NameLabel.color = sdConfDataMgr.Instance().GetMilitaryColor(info.m_BaseInfo.m_MilitaryLevel);
        m_NameLabel.text = Encoding.UTF8.GetString(info.m_BaseInfo.m_Name).Trim('\0');

        int job = info.m_BaseInfo.m_Job;
        sdConfDataMgr.Instance().LoadJobAtlas(job, this.m_JobSprite);
        m_JobSprite.spriteName = sdConfDataMgr.Instance().GetJobIcon(job);

        bg.gameObject.SetActive(true);
		
        // btn is shown only when this member's DBID matches the first entry of
        // sdTeamMgr.teamerInfo.
        if (Singleton<sdTeamMgr>.Instance.teamerInfo[0].m_Role.m_BaseInfo.m_DBID ==
            info.m_BaseInfo.m_DBID)
        {
            if (null != btn)
            {
                btn.SetActive(true);
            }
        }
        else
        {
            if (null != btn)
            {
                btn.SetActive(false);
            }
        }
        // For the local player, score and level come from local data rather than from the message.
        if (info.m_BaseInfo.m_DBID ==
            Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
        {
            if (null != m_ScoreLabel)
            {
                m_ScoreLabel.text = sdConfDataMgr.Instance().PlayerScore().ToString();
            }

            if (null != m_LevelLabel)
            {
                m_LevelLabel.text = Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level.ToString();
            }
        }
        else
        {
            if (null != m_ScoreLabel)
            {
                m_ScoreLabel.text = info.m_BaseInfo.m_Attack.ToString();
            }

            if (null != m_LevelLabel)
            {
                m_LevelLabel.text = info.m_BaseInfo.m_Level.ToString();
            }
        }
        avatar.Clear();
        if (avatar.transform.childCount > 0)
        {
            for (int i = 0; i < avatar.transform.childCount; i++)
            {
                if ((avatar.transform.GetChild(i)).name == "@RenderNode")
                {
                    Destroy((avatar.transform.GetChild(i)).gameObject);
                }
            }
        }

        avatar.m_Index = 0;
        avatar.gameObject.SetActive(false);
        // Every call that reaches here subscribes again, and ShowAvatarVisible unsubscribes after
        // its first run.
        avatar.NotifyOnAllLoadFinished += ShowAvatarVisible;
        sdGameActorCreateInfo actorInfo = new sdGameActorCreateInfo(info.m_BaseInfo);
        avatar.init(actorInfo);
        if (avatar.CommonHPBar == null)
        {
            avatar.ActiveCommonHPBar(true, Color.green, true, true, true);
        }
        else
        {
            avatar.ShowHPBar(true);
        }
        
        uint[] equipitemID = new uint[info.m_Equip.m_Count];
        for (int i = 0; i < info.m_Equip.m_Count; i++)
        {
            equipitemID[i] = (uint)info.m_Equip.m_EquipInfo[i].m_TID;
        }
        avatar.updateAvatar(equipitemID, (uint)equipitemID.Length);
        avatar.RefreshAvatar();
        avatar.RequestEnd();

        m_DBID = info.m_BaseInfo.m_DBID;

        // Gathers the six pet UIDs from book 0 into battlepets by slot. Slots stay null when the
        // UID is 0 or no pet in m_Pets matches.
        HeaderProto.SDBPET[] battlepets = new HeaderProto.SDBPET[6];
        for (int i = 0; i < 6; ++i)
        {

            battlepets[i] = null;

            // The same book is read on every pass, so a null book stops the loop at i = 0 and
            // leaves all six slots null.
            HeaderProto.SRSBPetBook book = info.m_BattlePets.m_BPetBooks[0];
            if (book == null)
                break;

            ulong uid = book.m_PetUID[i];

            if (uid == 0)
                continue;

            // Searches linearly through the first m_PetCnt pets. The first pet whose m_UID matches
            // fills the slot.
            for (int j = 0; j < info.m_BattlePets.m_PetCnt; j++)
            {
                HeaderProto.SDBPET p_pro = info.m_BattlePets.m_Pets[j];

                if (uid == p_pro.m_UID)
                {
                    battlepets[i] = p_pro;
                    break;
                }
            }
        }

        for (int i = 0; i < 3; ++i)
        {
            // The three icons show slots 0, 2 and 4. For example, icon 1 shows battlepets[2], and
            // slots 1, 3 and 5 are never shown.
            HeaderProto.SDBPET p_pro = battlepets[i * 2];
            if (p_pro == null)
            {
                if (petetIconControlls[i] != null)
                    petetIconControlls[i].InitPetIcon((uint)0,
                        0,
                        0,
                        0);

                continue;
            }

            uint templateID = p_pro.m_TID;
            int level = p_pro.m_LV;
            int up = p_pro.m_UP;
            int tupo = p_pro.m_Br;

            if (petetIconControlls[i] != null)
                petetIconControlls[i].InitPetIcon(templateID,
                    up,
                    level,
                    tupo);
        }

        // Status is only set when a message was given, but info is non-null here, so _tinfo is
        // too.
        if (_tinfo != null)
        {
            SetStatus(_tinfo.m_ReadyStatus);
        }
        // The pet edit button shows only on the local player's own card.
        if (info.m_BaseInfo.m_DBID ==
            Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
        {
            if (m_btnPetEdit != null)
            {
                m_btnPetEdit.SetActive(true);
            }
        }
        else
        {
            if (m_btnPetEdit != null)
            {
                m_btnPetEdit.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Refills the icons from sdNewPetMgr's in-use pets. Slot i goes straight to icon i for all six
    /// slots, with no null check on the icon entries. This differs from the 0/2/4 mapping in
    /// SetInfo.
    /// </summary>
    public void Refresh_pet_data()
    {
        for (int i = 0; i < 6; ++i)
        {

            ulong uid = Singleton<sdNewPetMgr>.Instance.Get_using_dbid(i);

            sdPetProperty p_pro = Singleton<sdNewPetMgr>.Instance.GetPetInfo(uid);
            // A UID with no pet info clears that icon.
            if (p_pro == null)
            {
                petetIconControlls[i].InitPetIcon((uint)0,
                    0,
                    0,
                    0);
				continue;
            }

            uint templateID = p_pro.TemplateID;
            int level = p_pro.Level;
            int up = p_pro.Up;
            int tupo = p_pro.Tupo;

            petetIconControlls[i].InitPetIcon(templateID,
                up,
                level,
                tupo);
        }
    }

    void ShowAvatarVisible(int index)
    {
        // Unity's overloaded null check is true once this component has been destroyed, so a load
        // callback that fires late does nothing.
        if (this == null)
        {
            return;
        }
        avatar.gameObject.SetActive(true);
        // Unsubscribing makes each subscription run once, and later loads will not reshow the
        // avatar unless SetInfo subscribes again.
        avatar.NotifyOnAllLoadFinished -= ShowAvatarVisible;
    }

    public void OnClick()
	{
        // Clicking your own card or an empty one does nothing. Any other card requests that role's
        // info by DBID.
        if (m_DBID 
			== Singleton<sdGlobalDatabase>.Instance.mainChar.DBID ||
			m_DBID == 0)
        {
            return;
        }

        sdGuildMsg.Send_CS_ROLE_INF_REQ(m_DBID, 104, -400);
	}

    public void ShowPetInfo()
    {
        // The card's collider, and so its clicks, is enabled only while the info panel is active.
        if (null != collider && null != m_InfoRoot)
        {
            collider.enabled = m_InfoRoot.activeSelf;
        }

        if (null != m_PetRoot)
        {
            m_PetRoot.SetActive(true);
        }
    }

    /// <summary>
    /// Ready and Operating show m_CharStatus with their localized label. Any other value hides it.
    /// </summary>
    public void SetStatus(int _status)
    {
        switch (_status)
        {
            case (int)EStatus_TeamMemberStatus.ETeamMemberStatus_Ready:
                {
                    m_CharStatus.SetActive(true);
                    m_CharStatus.transform.GetComponentInChildren<UILabel>().text = EyeLocale.GetLocalText("6604");
                }
                break;
            case (int)EStatus_TeamMemberStatus.ETeamMemberStatus_Operating:
                {
                    m_CharStatus.SetActive(true);
                    m_CharStatus.transform.GetComponentInChildren<UILabel>().text = EyeLocale.GetLocalText("6603");
                }
                break;
            default:
                {
                    m_CharStatus.SetActive(false);
                }
                break;
        }
    }
}
