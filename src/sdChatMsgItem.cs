/*
 * Fills one chat bubble from an sdChatInfo and works out how tall it is. Awake caches components
 * of msgBg and msg. SetChatMsgInfo then sets the head picture and click data, the channel icon and
 * tint, the VIP badge, the sender name, and either an emoticon sprite or a text bubble. Finally it
 * resizes the item's own UIWidget and BoxCollider to m_iItemHeight. sdChatMsgPanel reads
 * m_iItemHeight right after calling SetChatMsgInfo to stack items, so the height is settled before
 * that method returns. Passing null hides the item and zeroes its height.
 */
using UnityEngine;

public class sdChatMsgItem : MonoBehaviour
{
    /// <summary>
    /// Padding in pixels: WRAP_WIDTH and WRAP_HEIGHT grow the background sprite beyond the message
    /// label, and WRAP_WIGDET adds a gap below each item.
    /// </summary>
    const int WRAP_HEIGHT = 20;
    const int WRAP_WIDTH = 40;
    const int WRAP_WIGDET = 10;

    public sdChatInfo m_ChatInfo;
    /// <summary>
    /// Height of this item as laid out by the last SetChatMsgInfo call. It is 0 when the item is
    /// hidden, and stays 0 when msg or msgBg is unassigned.
    /// </summary>
    public int m_iItemHeight;

    public GameObject msgTest;

    //  Head Icon  
    public GameObject headBg;
    public GameObject head;

    //  Type of chat
    public GameObject chatType;

    //  VIP
    public GameObject vipType;
    //  user name
    public UILabel m_lb_user_name;

    //  chat message bg
    public GameObject msgBg;    
    /// <summary>
    /// Cached in Awake and used by SetChatMsgInfo without null checks, so msgBg must carry a
    /// UISprite, a BoxCollider and an sdLinkItem.
    /// </summary>
    private UISprite SPR_msgBg;
    private BoxCollider BCollider_msgBg;
    private sdLinkItem msgBg_LinkItem;

    //  chat message text
    public GameObject msg;
    public UILabel LB_msg;

    public UISprite colorIcon;

    public UISprite SPR_stamp;	//表情图片


    void Awake()
    {
        // Awake has to run before SetChatMsgInfo, otherwise these cached references are still null
        // when the bubble is laid out.
        SPR_msgBg = msgBg.GetComponent<UISprite>();
        BCollider_msgBg = msgBg.GetComponent<BoxCollider>();
        msgBg_LinkItem = msgBg.GetComponent<sdLinkItem>();
        LB_msg = msg.GetComponent<UILabel>();
    }

    void Update()
    {
    }

    void OnClick()
    {
    }

    //  获取实际字体显示颜色
    Color GetColor(float r, float g, float b)
    {
        // Converts 0–255 channel values to Unity's 0–1 range with alpha 1; GetColor(229, 113, 0)
        // gives roughly (0.898, 0.443, 0).
        return new Color(r / 255.0f, g / 255.0f, b / 255.0f);
    }

    public void SetChatMsgInfo(sdChatInfo chatInfo)
    {
        // A null entry parks the item: it is deactivated with height 0 so the panel can keep it
        // pooled for later reuse.
        if (chatInfo == null)
        {
            m_ChatInfo = null;
            m_iItemHeight = 0;
            this.gameObject.SetActive(false);
            return;
        }

        m_ChatInfo = chatInfo;
        m_iItemHeight = 0;
        // Height is reset here and recomputed further down once the content is known.
        this.gameObject.SetActive(true);

        //  设置头像
        sdChatHeadClick tChatHead = null;
        // System, guild-system and busy-text messages get a fixed sprite from the tip atlas and
        // cleared click data (iHeadType 0). Every other channel gets a head picture built from
        // sex, hair style and skin colour, plus the sender's id, name, level, guild, job and
        // military level (iHeadType 1).
        switch ((HeaderProto.EChatType)m_ChatInfo.channelType)
        {
            case HeaderProto.EChatType.CHAT_TYPE_BUSYTEXT:
            case HeaderProto.EChatType.CHAT_TYPE_GUILD_SYS:
            case HeaderProto.EChatType.CHAT_TYPE_SYSTEM:
                {
                    if( head != null )
                    {
                        UISprite tChatHeadSprit = head.GetComponent<UISprite>();
                        if (tChatHeadSprit != null)
                        {
                            UIAtlas atlas = sdConfDataMgr.Instance().tipimgAtlas;
                            if (atlas != null)
                            {
                                tChatHeadSprit.atlas = atlas;
                                tChatHeadSprit.spriteName = "bg_c11";
                            }
                            else
                            {
                                // When the tip atlas is not loaded yet, the sprite is handed to
                                // LoadTipimgAtlas instead of being set here.
                                sdConfDataMgr.Instance().LoadTipimgAtlas(tChatHeadSprit);
                            }
                        }                        
                    }
                    if (headBg != null)
                    {
                        headBg.GetComponent<sdChatHeadClick>().iHeadType = 0;
                        headBg.GetComponent<sdChatHeadClick>().charinfo.Reset();
                    }
                    // colorIcon must be assigned; it is used here and in the channel tint below
                    // without a null check.
                    tChatHead = colorIcon.transform.GetComponent<sdChatHeadClick>();
                    if (tChatHead != null)
                    {
                        tChatHead.iHeadType = 0;
                        tChatHead.charinfo.Reset();
                    }
                }
                break;
            default:
                {
                    if( head != null )
                    {
                        UISprite tHeadSprite = head.GetComponent<UISprite>();
                        if (tHeadSprite != null)
                        {
                            sdConfDataMgr.Instance().SetHeadPic(m_ChatInfo.m_WhoSex, m_ChatInfo.m_WhoHairStyle, m_ChatInfo.m_WhoSkinColor, tHeadSprite);
                        }
                    }                    
                    if (headBg != null)
                    {
                        headBg.GetComponent<sdChatHeadClick>().iHeadType = 1;
                        headBg.GetComponent<sdChatHeadClick>().charinfo.DBID = m_ChatInfo.m_WhoRoleDBID;
                        headBg.GetComponent<sdChatHeadClick>().charinfo.name = m_ChatInfo.from;
                        headBg.GetComponent<sdChatHeadClick>().charinfo.level = m_ChatInfo.m_WhoLevel.ToString();
                        headBg.GetComponent<sdChatHeadClick>().charinfo.guildID = m_ChatInfo.m_WhoGuildDBID;
                        headBg.GetComponent<sdChatHeadClick>().charinfo.job = m_ChatInfo.m_WhoBaseJob;
                        headBg.GetComponent<sdChatHeadClick>().charinfo.militaryLevel = m_ChatInfo.m_WhoMilitaryLevel;
                    }
                    tChatHead = colorIcon.transform.GetComponent<sdChatHeadClick>();
                    if (tChatHead != null)
                    {
                        tChatHead.iHeadType = 1;
                        tChatHead.charinfo.DBID = m_ChatInfo.m_WhoRoleDBID;
                        tChatHead.charinfo.name = m_ChatInfo.from;
                        tChatHead.charinfo.level = m_ChatInfo.m_WhoLevel.ToString();
                        tChatHead.charinfo.guildID = m_ChatInfo.m_WhoGuildDBID;
                        tChatHead.charinfo.job = m_ChatInfo.m_WhoBaseJob;
                        tChatHead.charinfo.militaryLevel = m_ChatInfo.m_WhoMilitaryLevel;
                    }
                }
                break;
        };

        //  设置聊天类型
        if (chatType != null)
        {
            string sChatBg = null;
            Color iChatMsgColor = GetColor(255, 255, 255);

            // Each channel maps to a type sprite and a tint. A channel not listed here leaves
            // sChatBg null and the tint white.
            switch ((HeaderProto.EChatType)m_ChatInfo.channelType)
            {
                case HeaderProto.EChatType.CHAT_TYPE_SYSTEM:
                case HeaderProto.EChatType.CHAT_TYPE_BUSYTEXT:
                    sChatBg = "Cxtb";
                    iChatMsgColor = GetColor(255, 18, 18);
                    break;
                case HeaderProto.EChatType.CHAT_TYPE_WORLD:
                    sChatBg = "Csjb";
                    iChatMsgColor = GetColor(229, 113, 0);
                    break;
                case HeaderProto.EChatType.CHAT_TYPE_SCENE:
                    sChatBg = "Cdqb";
                    iChatMsgColor = GetColor(255, 255, 255);
                    break;
                case HeaderProto.EChatType.CHAT_TYPE_GUILD:
                case HeaderProto.EChatType.CHAT_TYPE_GUILD_SYS:
                    sChatBg = "Cghb";
                    iChatMsgColor = GetColor(88, 197, 0);
                    break;
                case HeaderProto.EChatType.CHAT_TYPE_GROUP:
                    sChatBg = "Cdwb";
                    iChatMsgColor = GetColor(0, 195, 230);
                    break;
                case HeaderProto.EChatType.CHAT_TYPE_PRIVATE:
                    sChatBg = "Cslb";
                    iChatMsgColor = GetColor(255, 69, 192);
                    break;
            }
            
            chatType.GetComponent<UISprite>().spriteName = sChatBg;
            // Only the player's own messages get the bubble tinted with the channel colour;
            // ownership is decided by comparing the sender name with the main character's name.
            colorIcon.color = iChatMsgColor;
            if (m_ChatInfo.from == Singleton<sdGlobalDatabase>.Instance.mainChar.Name)
            {
                msgBg.GetComponent<UISprite>().color = iChatMsgColor;
            }
        }

        bool bIsVipVisable = false ;
        if( vipType != null )
        {
            if (m_ChatInfo.channelType == (int)HeaderProto.EChatType.CHAT_TYPE_BUSYTEXT || m_ChatInfo.channelType == (int)HeaderProto.EChatType.CHAT_TYPE_SYSTEM) 
            {
                vipType.SetActive(false);
            }
            else
            {
                if (m_ChatInfo.m_SpeakerVIPLevel > 0)
                {
                    // The VIP level selects the badge sprite by name, so level 3 uses "vs3"; a
                    // level of 0 or below hides the badge.
                    vipType.GetComponent<UISprite>().spriteName = "vs" + m_ChatInfo.m_SpeakerVIPLevel.ToString();
                    vipType.SetActive(true);
                    bIsVipVisable = true;
                }
                else
                {
                    vipType.SetActive(false);
                }
            }
        }

        //  设置名字
        if (m_lb_user_name != null)
        {
            // System and busy-text messages show no sender name.
            if (m_ChatInfo.channelType == (int)HeaderProto.EChatType.CHAT_TYPE_BUSYTEXT || m_ChatInfo.channelType == (int)HeaderProto.EChatType.CHAT_TYPE_SYSTEM) 
            {
                m_lb_user_name.gameObject.SetActive(false);
            }
            else
            {
                // The square brackets around the hex value form an NGUI colour tag, so the name is
                // drawn in the colour of the sender's military level. The guild channel shows the
                // name without this tag.
                string strWhoColor = "[" + sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetMilitaryColor(m_ChatInfo.m_WhoMilitaryLevel)) + "]";
                if (m_ChatInfo.channelType == (int)HeaderProto.EChatType.CHAT_TYPE_GUILD)
                {
                    string str = m_ChatInfo.from;
                    m_lb_user_name.text = str;
                }
                else
                {
                    m_lb_user_name.text = strWhoColor + m_ChatInfo.from;
                }
                if (m_ChatInfo.from == Singleton<sdGlobalDatabase>.Instance.mainChar.Name)
                {
                    //  自己发言不显示名字.
                    m_lb_user_name.gameObject.SetActive(false);
                }
                else
                {
                    // The name label must carry sdChatHeadClick. It receives the same sender data
                    // as the head, so a click on the name refers to the same player.
                    sdChatHeadClick charClick = m_lb_user_name.GetComponent<sdChatHeadClick>();

                    charClick.iHeadType = 1;
                    charClick.charinfo.DBID = m_ChatInfo.m_WhoRoleDBID;
                    charClick.charinfo.name = m_ChatInfo.from;
                    charClick.charinfo.level = m_ChatInfo.m_WhoLevel.ToString();
                    charClick.charinfo.guildID = m_ChatInfo.m_WhoGuildDBID;
                    charClick.charinfo.job = m_ChatInfo.m_WhoBaseJob;
                    charClick.charinfo.militaryLevel = m_ChatInfo.m_WhoMilitaryLevel;

                    m_lb_user_name.gameObject.SetActive(true);
                }

            }
        }


        //  设置聊天信息背景图片
        if (msg != null && msgBg != null)
        {
            // The text and emoticon parts both start hidden, and only the branch taken below shows
            // its own.
            LB_msg.gameObject.SetActive(false);
            SPR_msgBg.gameObject.SetActive(false);

            SPR_stamp.gameObject.SetActive(false);	//隐藏表情UISprite

            if (sdChatBigPanel.ThisComponent().IsEmotiMsg(m_ChatInfo.txt))	//是否是表情
            {
                SPR_stamp.gameObject.SetActive(true);
                msgBg_LinkItem.SetInfo(sdLinkType.Disabled, string.Empty);
                // An emoticon item is as tall as the stamp sprite plus WRAP_WIGDET, and its
                // background link is disabled.
                m_iItemHeight = SPR_stamp.height + WRAP_WIGDET;

                // The sprite name is the message text with its first and last characters dropped;
                // a six-character txt yields its middle four characters.
                SPR_stamp.spriteName = m_ChatInfo.txt.Substring(1, m_ChatInfo.txt.Length - 2);
            }
            else
            {
                LB_msg.gameObject.SetActive(true);
                SPR_msgBg.gameObject.SetActive(true);

                // Each data type sets the label text and gives the background link the matching
                // sdLinkType together with the raw m_ChatUserData, so the bubble carries the
                // linked payload. A leading [000000] tag draws the text black.
                switch ((HeaderProto.EChatDataType)m_ChatInfo.m_ChatDataType)
                {
                    case HeaderProto.EChatDataType.CHAT_DATA_TYPE_TEAM:
                        {
                            LB_msg.text = "[000000]" + m_ChatInfo.txt;
                            // MakePixelPerfect lets the label take the size of its content; that
                            // width and height are read back below to size the background.
                            LB_msg.MakePixelPerfect();
                            msgBg_LinkItem.SetInfo(sdLinkType.Group, m_ChatInfo.m_ChatUserData);
                            break;
                        }

                    case HeaderProto.EChatDataType.CHAT_DATA_TYPE_GUILDPARTY:
                        {
                            LB_msg.text = "[000000]" + m_ChatInfo.txt;
                            LB_msg.MakePixelPerfect();
                            msgBg_LinkItem.SetInfo(sdLinkType.GuildParty, m_ChatInfo.m_ChatUserData);
                            break;
                        }

                    case HeaderProto.EChatDataType.CHAT_DATA_TYPE_EQUIP:
                        {
                            // User data is comma separated. Only when it has more than 8 fields
                            // and field 8 parses as an integer is field 0 treated as the item
                            // name. That name is wrapped in the colour for that ability value,
                            // underlined, then followed by [000000] to return to black. Replace
                            // highlights every occurrence of the name in txt. Otherwise the text
                            // is shown as it is, without the leading black tag.
                            string[] equip = m_ChatInfo.m_ChatUserData.Split(',');
                            string equipName = string.Empty;
                            string txt = m_ChatInfo.txt;
                            int iAb;

                            if (equip.Length > 8 && int.TryParse(equip[8], out iAb))
                            {
                                equipName = equip[0];
                                string s = sdConfDataMgr.Instance().GetChatLinkColorTxtByAbility(iAb) + "[u]" + equipName + "[/u][000000]";
                                txt = txt.Replace(equipName, s);

                                txt = "[000000]" + txt;
                            }

                            LB_msg.text = txt;
                            LB_msg.MakePixelPerfect();
                            msgBg_LinkItem.SetInfo(sdLinkType.Equip, m_ChatInfo.m_ChatUserData);
                            break;
                        }

                    // The rune branch uses the same field layout as the equip branch and differs
                    // only in the link type it sets.
                    case HeaderProto.EChatDataType.CHAT_DATA_TYPE_RUNE:
                        {
                            string[] equip = m_ChatInfo.m_ChatUserData.Split(',');
                            string equipName = string.Empty;
                            string txt = m_ChatInfo.txt;
                            int iAb;

                            if (equip.Length > 8 && int.TryParse(equip[8], out iAb))
                            {
                                equipName = equip[0];
                                string s = sdConfDataMgr.Instance().GetChatLinkColorTxtByAbility(iAb) + "[u]" + equipName + "[/u][000000]";
                                txt = txt.Replace(equipName, s);

                                txt = "[000000]" + txt;
                            }

                            LB_msg.text = txt;
                            LB_msg.MakePixelPerfect();
                            msgBg_LinkItem.SetInfo(sdLinkType.Rune, m_ChatInfo.m_ChatUserData);
                            break;
                        }

                    case HeaderProto.EChatDataType.CHAT_DATA_TYPE_PET:
                        {
                            string[] pet = m_ChatInfo.m_ChatUserData.Split(',');
                            string petName = string.Empty;
                            string txt = m_ChatInfo.txt;

                            int iAb;
                            // Pet data needs only more than 2 fields, with the ability value in
                            // field 2 and the name in field 0.
                            if (pet.Length > 2 && int.TryParse(pet[2], out iAb))
                            {
                                petName = pet[0];
                                string s = sdConfDataMgr.Instance().GetChatLinkColorTxtByAbility(iAb) + "[u]" + petName + "[/u][000000]";
                                txt = txt.Replace(petName, s);

                                txt = "[000000]" + txt;
                            }

                            LB_msg.text = txt;
                            LB_msg.MakePixelPerfect();
                            msgBg_LinkItem.SetInfo(sdLinkType.Pet, m_ChatInfo.m_ChatUserData);
                            break;
                        }

                    default:
                        {
                            LB_msg.text = "[000000]" + m_ChatInfo.txt;
                            LB_msg.MakePixelPerfect();
                            // Plain text carries no link.
                            msgBg_LinkItem.SetInfo(sdLinkType.Disabled, string.Empty);
                            break;
                        }
                }

                // The background is the label size plus padding, and the item adds a gap below it.
                // A 200×30 label gives a 240×50 background and an m_iItemHeight of 60.
                int iWidth = LB_msg.width;
                int iHeight = LB_msg.height;
                SPR_msgBg.width = iWidth + WRAP_WIDTH;
                SPR_msgBg.height = iHeight + WRAP_HEIGHT;

                SetBoxColliderSize(false);

                m_iItemHeight = SPR_msgBg.height + WRAP_WIGDET;
            }
            
            // The item's own widget and collider follow the computed height. The collider keeps
            // its x size and centre, and its centre moves down by half the height so it spans
            // downward from the item's origin.
            this.gameObject.GetComponent<UIWidget>().height = m_iItemHeight;
            BoxCollider selfBoxCollider = this.gameObject.GetComponent<BoxCollider>();
            selfBoxCollider.size = new Vector3(selfBoxCollider.size.x, m_iItemHeight, 0);
            selfBoxCollider.center = new Vector3(selfBoxCollider.center.x, m_iItemHeight / -2f, 0);
        }
    }

    /// <summary>
    /// Fits the background collider to the sprite. With bAnchorRight false, the centre sits half
    /// the width to the right and half the height down, covering a sprite that grows right and down
    /// from its origin; true mirrors this to the left. For a 240×50 background the centre is (120,
    /// -25).
    /// </summary>
    private void SetBoxColliderSize(bool bAnchorRight)
    {
        BCollider_msgBg.size = new Vector3(SPR_msgBg.width, SPR_msgBg.height, 0);
        float posX = bAnchorRight ? (SPR_msgBg.width / -2f) : (SPR_msgBg.width / 2f);
        float posY = SPR_msgBg.height / -2f;
        BCollider_msgBg.center = new Vector3(posX, posY, 0);
    }
}
