/*
 * Floating panel for acting on other players picked in town. ShowCharacter takes a list of
 * charInfo and shows either one player's detail view with action buttons or, for several players,
 * up to three selectable slots. Choosing a slot switches to that player's detail view. m_charIndex
 * is shared by every action handler and picks the list entry they act on. Each frame the panel
 * follows the first listed player's actor on screen, reading the list stored by ShowCharacter, so
 * ShowCharacter has to run before the panel updates.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using System.Linq;
using static CliProto;
using static HeaderProto;

public class sdTownInteraction : MonoBehaviour
{
    private GameObject[] character = new GameObject[3];
    private GameObject characterOne = null;
    private GameObject[] btn = new GameObject[6];
    private GameObject lb_title = null;
    private List<charInfo> actorlst = null;

    private GameObject SPR_BG_one;
    private GameObject SPR_BG_multi;

    private int m_charIndex;

    /// <summary>
    /// Children are looked up by exact name, so renaming btn_*, bg, BG_one, BG_multi, characterOne,
    /// lb_title or character0 to character2 in the prefab breaks these lookups; the order here
    /// fixes the btn indices used by ShowOneCharcter.
    /// </summary>
    void Awake()
    {
        btn[0] = transform.FindChild("btn_addfriend").gameObject;
        btn[1] = transform.FindChild("btn_equip").gameObject;
        btn[2] = transform.FindChild("btn_inviteguild").gameObject;
        btn[3] = transform.FindChild("btn_applyguild").gameObject;
        btn[4] = transform.FindChild("btn_chat").gameObject;
        btn[5] = transform.FindChild("btn_pk").gameObject;

        UIEventListener.Get(btn[0]).onClick = AddFriend;
        UIEventListener.Get(btn[1]).onClick = Equip;
        UIEventListener.Get(btn[2]).onClick = InviteGuild;
        UIEventListener.Get(btn[3]).onClick = ApplyGuild;
        UIEventListener.Get(btn[4]).onClick = ChatPrivate;
        UIEventListener.Get(btn[5]).onClick = PK;

        GameObject bgObj = transform.FindChild("bg").gameObject;

        // Clicking the background closes the whole panel.
        UIEventListener.Get(bgObj).onClick = Close;
      
        SPR_BG_one = transform.FindChild("BG_one").gameObject;
        characterOne = transform.FindChild("characterOne").gameObject;
        lb_title = transform.FindChild("lb_title").gameObject;
        for (int i = 0; i < character.Length; i++)
        {
            // Slot names must be "character" followed by the index, because ChooseChar reads the
            // index back from the name.
            character[i] = transform.FindChild("character"+i).gameObject;
            UIEventListener.Get(character[i]).onClick = ChooseChar;
        }
        SPR_BG_multi = transform.FindChild("BG_multi").gameObject;
    }

    void Start()
    {
    }

    void Update()
    {
        UpdateUIPosition();
    }

    /// <summary>
    /// Projects the first listed player's actor from the main camera into UI space and moves the
    /// panel there, 0.1 world units lower and at z 0. An empty list or a null first entry hides the
    /// panel, which also stops Update. A missing actor or main camera leaves the panel where it
    /// was. The anchor is entry 0 even when another entry was chosen.
    /// </summary>
    private void UpdateUIPosition()
    {
        if (actorlst.Count == 0 || actorlst[0] == null)
        {
            gameObject.SetActive(false);
            return;
        }
        // The actor is found by DBID, so a player no longer in the level gives null and the panel
        // stops following.
        sdGameActor character = sdGameLevel.instance.actorMgr.FindActorbyDBID(actorlst[0].DBID);
        if (character == null)
        {
            return;
        }
        if (Camera.main == null)
        {
            //非调试的手机，如果触发了输赢判定并置sdTown.State = S_N_R，那么Camera.main会不起作用
            return;
        }
        // Viewport coordinates are shared by both cameras, which turns the scene position into a
        // point the UI camera can place.
        Vector3 viewportPosition = Camera.main.WorldToViewportPoint(character.transform.position);
        Vector3 wordlPosition = UICamera.mainCamera.ViewportToWorldPoint(viewportPosition);
        Vector3 v = new Vector3(wordlPosition.x, wordlPosition.y - 0.1f, 0);
        gameObject.transform.position = v;
    }

    /// <summary>
    /// Strips the 9-character "character" prefix from the slot name to get the index, e.g.
    /// "character2" gives 2, then rebuilds the panel as that player's detail view.
    /// </summary>
    private void ChooseChar(GameObject obj)
    {
        SetActiveAllOff();

        string sName = obj.name;
        sName = sName.Substring(9);
        m_charIndex = int.Parse(sName);

        ShowOneCharcter(m_charIndex);
    }

    /// <summary>
    /// Acts only when m_charIndex points into the list; the friend request goes out by name.
    /// </summary>
    void AddFriend(GameObject obj)
    {
        if (m_charIndex >= 0 && m_charIndex < actorlst.Count)
        {
            sdFriendMsg.notifyAddFri(actorlst[m_charIndex].name);
        }
    }
    /// <summary>
    /// Indexes the list without a range check, so m_charIndex must be valid; the panel closes after
    /// chat switches to private with that name.
    /// </summary>
    void ChatPrivate(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ChangeChatToPrivate(actorlst[m_charIndex].name);

        Close(null);
    }
    /// <summary>
    /// Duels can only be requested on the world map; elsewhere a message line is shown and nothing
    /// is sent.
    /// </summary>
    void PK(GameObject obj)
    {
        if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.WorldMap)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5863"), MSGCOLOR.Yellow);
            return;
        }

        if (m_charIndex >= 0 && m_charIndex < actorlst.Count)
        {
            // Trim('\0') removes NUL characters from both ends of the name before it is stored;
            // the request itself goes out by DBID.
            Singleton<sdGlobalDatabase>.Instance.SOLO_NAME = actorlst[m_charIndex].name.Trim('\0');

            sdActorMsg.sendSOLO_APPLY_REQ(actorlst[m_charIndex].DBID);
        }
    }
    void Equip(GameObject obj)
    {
        // Requests the chosen player's role information by DBID, with two fixed numeric arguments.
        sdGuildMsg.Send_CS_ROLE_INF_REQ(actorlst[m_charIndex].DBID, 104, -400);
    }
    /// <summary>
    /// The level text must be a plain integer, or int.Parse throws. A level of 15 or lower shows a
    /// message and stops, so "15" is refused and "16" sends the invite with the target's DBID and
    /// name and the own guild's DBID and name.
    /// </summary>
    void InviteGuild(GameObject obj)
    {
        charInfo ci = actorlst[m_charIndex];
        int iLevel = int.Parse(ci.level);
        if (iLevel <= 15)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5551"));
            return;
        }
        sdGuildMsg.Send_CS_GUILD_QUICKADD_REQ(1, actorlst[m_charIndex].DBID, actorlst[m_charIndex].name, Singleton<sdGuildManager>.Instance.m_DBID, Singleton<sdGuildManager>.Instance.m_name);
    }
    void ApplyGuild(GameObject obj)
    {
        // Sends a join request for the target's guild; ShowOneCharcter shows this button only when
        // the target has a guild and the local player has none.
        sdGuildMsg.Send_CSID_GUILD_ENTER_REQ(actorlst[m_charIndex].guildID);
    }
    public void Close(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowTownInteraction(false, null);
    }

    /// <summary>
    /// Hides both layouts (detail view with its buttons, and the slot view) so the next view starts
    /// with nothing visible.
    /// </summary>
    private void SetActiveAllOff()
    {
        characterOne.SetActive(false);
        for (int i = 0; i < btn.Length; i++)
        {
            btn[i].SetActive(false);
        }

        SPR_BG_one.SetActive(false);
        lb_title.SetActive(false);
        for (int i = 0; i < character.Length; i++)
        {
            character[i].SetActive(false);
        }

        SPR_BG_multi.SetActive(false);
    }

    /// <summary>
    /// Fills one slot from a list entry: name coloured by military level, "Lv." plus the level
    /// text, and the job icon loaded into Sprite_head_bg/sprite_head.
    /// </summary>
    private void SetCharacterInfo(GameObject charObj, int index)
    {
        charObj.SetActive(true);
        UILabel lb_name = charObj.transform.FindChild("lb_name").GetComponent<UILabel>();
        lb_name.text = actorlst[index].name;
        lb_name.color = sdConfDataMgr.Instance().GetMilitaryColor(actorlst[index].militaryLevel);
        UILabel lb_level = charObj.transform.FindChild("lb_level").GetComponent<UILabel>();
        lb_level.text = "Lv." + actorlst[index].level;
        UISprite job_icon = charObj.transform.FindChild("Sprite_head_bg").FindChild("sprite_head").GetComponent<UISprite>();
        sdConfDataMgr.Instance().LoadJobAtlas(actorlst[index].job, job_icon);
    }
    /// <summary>
    /// 显示单个人的界面。
    /// </summary>
    /// <param name="charIndex">当前角色。</param>
    private void ShowOneCharcter(int charIndex)
    {
        // Add friend shows only when the target is not yet a friend; equip, chat and duel always
        // show; the guild buttons follow the rule below.
        SPR_BG_one.SetActive(true);
        SetCharacterInfo(characterOne, charIndex);
        int show_btn_cnt = 0;
        //只有未加好友时才显示添加好友按钮
        if (!Singleton<sdFriendMgr>.Instance.IsFriend(actorlst[charIndex].name))
        {
            btn[0].SetActive(true);
            show_btn_cnt++;
        }
        else
        {
            btn[0].SetActive(false);
        }
        
        btn[1].SetActive(true);//查看装备按钮
        show_btn_cnt++;
        btn[4].SetActive(true); //私聊按钮
        show_btn_cnt++;
        btn[5].SetActive(true); //切磋按钮
        show_btn_cnt++;

        // Invite shows only when the target has no guild (guildID 0) and the local player is
        // president or vice president of a guild. Apply shows only when the target has a guild and
        // the local player has none (m_DBID 0). Every other combination hides both.
        if (actorlst[charIndex].guildID == 0)
        {
            // 1 目标没有公会
            if (Singleton<sdGuildManager>.Instance.m_DBID == 0)
            {
                //自己没有公会
                btn[2].SetActive(false);//邀请公会按钮
                btn[3].SetActive(false);//申请加入公会按钮
            }
            else
            {
                //自己有公会

                if (Singleton<sdGuildManager>.Instance.m_position == HeaderProto.EGuildPosition.EGuildPosition_President ||
                    Singleton<sdGuildManager>.Instance.m_position == HeaderProto.EGuildPosition.EGuildPosition_VicePresident)
                {
                    //会长或副会长
                    btn[2].SetActive(true);//邀请公会按钮
                    btn[3].SetActive(false);//申请加入公会按钮
                }
                else
                {
                    btn[2].SetActive(false);//邀请公会按钮
                    btn[3].SetActive(false);//申请加入公会按钮
                }
            }
        }
        else
        {
            // 1 目标有公会
            if (Singleton<sdGuildManager>.Instance.m_DBID == 0)
            {
                //自己没有公会
                btn[2].SetActive(false);//邀请公会按钮
                btn[3].SetActive(true);//申请加入公会按钮
            }
            else
            {
                //自己有公会
                btn[2].SetActive(false);//邀请公会按钮
                btn[3].SetActive(false);//申请加入公会按钮
            }

        }

        // Places the panel at the actor at once instead of waiting for the next Update.
        UpdateUIPosition();
    }

    /// <summary>
    /// Stores a reference to the caller's list, not a copy, so later changes to that list reach the
    /// handlers and UpdateUIPosition.
    /// </summary>
    public void ShowCharacter(List<charInfo> lst)
    {
        SetActiveAllOff();

        m_charIndex = 0;

        actorlst = lst;
        // Exactly one entry opens the detail view directly; any other count uses the slot view.
        if (actorlst.Count == 1)
        {
            ShowOneCharcter(m_charIndex);
        }
        else
        {
            // The slot view has character.Length (3) slots, so the list must hold at most three
            // entries. An empty list fills no slot, and UpdateUIPosition then hides the panel.
            SPR_BG_multi.SetActive(true);
            lb_title.SetActive(true);
            int i = 0;
            for (; i < actorlst.Count; i++ )
            {
                SetCharacterInfo(character[i], i);
            }
            
            // Slots past the list length stay hidden, e.g. two entries fill character0 and
            // character1 and hide character2.
            for (; i < character.Length;i++ )
            {
                character[i].SetActive(false);                
            }

            UpdateUIPosition();
        }
    }
}
