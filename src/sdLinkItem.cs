/*
 * Handles a clickable chat link. SetInfo stores the link type and payload, resolving equip and
 * rune links to a game item and pet links to pet properties up front. OnClick acts by type: a
 * Group link parses the payload as a team id, asks to join and hides the big chat panel. Equip,
 * Rune and Pet links open the matching tip when their data resolved. GuildParty opens the guild
 * party window, or shows a message when the player has no guild.
 */
using UnityEngine;

public class sdLinkItem : MonoBehaviour {

    sdLinkType linkType = sdLinkType.Null;

    sdGameItem gameItem = null;
    sdPetProperty petProp = null;

    string linkInfo = string.Empty;

    public void SetInfo(sdLinkType type, string info)
    {
        linkType = type;
        linkInfo = info;
        // Group and GuildParty links leave gameItem and petProp unchanged; OnClick does not use
        // them for those types.
        switch (linkType)
        {
            case sdLinkType.Equip:
                gameItem = sdChatLinkItem.GetEquipLinkGameItem(linkInfo);
                petProp = null;
                break;
            case sdLinkType.Rune:
                // Rune payloads are resolved with the same equip lookup.
                gameItem = sdChatLinkItem.GetEquipLinkGameItem(linkInfo);
                petProp = null;
                break;
            case sdLinkType.Pet:
                petProp = sdChatLinkItem.GetPetLinkProperty(linkInfo);
                gameItem = null;
                break;
        }
    }


    void OnClick()
    {
        if (linkType == sdLinkType.Null) return;

        switch (linkType)
        {
            case sdLinkType.Group:
                {
                    // ulong.Parse throws on an empty or non-numeric payload; an id of 0 is
                    // ignored.
                    ulong gid = ulong.Parse(linkInfo);
                    if (gid == 0)
                        return;
                    sdTeamMsg.notifyAddTeam(gid, 0);
                    sdChatControl.m_ChatBigPanel.GetComponent<sdChatBigPanel>().OnHideBigChatPanel();
                    break;
                }
            case sdLinkType.Equip:
                {
                    if (gameItem != null)
                    {
                        // The item is passed to the tip window through a static field, not as an
                        // argument.
                        sdTipWnd.chatLinkGameItem = gameItem;
                        Singleton<sdUICharacter>.Instance.ShowTip(TipType.TempItem, ulong.MaxValue, false);
                    }
                    break;
                }
            case sdLinkType.Rune:
                {
                    if (gameItem != null)
                    {
                        sdTipWnd.chatLinkGameItem = gameItem;
                        Singleton<sdUICharacter>.Instance.ShowTip(TipType.ChatLinkFuwen, 0);
                    }
                    break;
                }
            case sdLinkType.Pet:
                {
                    if (petProp != null)
                    {
                        Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl(null, petProp.TemplateID, petProp.Up, petProp.Level, petProp.Tupo);
                    }
                    break;
                }
            case sdLinkType.GuildParty:
                // A guild id of 0 means the player has no guild.
                if (Singleton<sdGuildManager>.Instance.m_DBID != 0)
                {
                    Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(true, false);
                    Singleton<sdUICharacter>.Instance.ShowGuildParty(true);
                }
                else
                {
                    Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5861"), MSGCOLOR.Yellow);
                }
                break;
        }
    }
}
