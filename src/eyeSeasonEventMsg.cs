/*
 * Registers network handlers for three season-event notifications and applies each one to the
 * eyeSeasonEventMgr singleton. init must run before these messages arrive, so that SDNetGlobal
 * routes them to the private handlers. Each handler stores its payload on the manager and calls
 * RefreshSeasonEventOpen, so the manager recomputes open state from the new data. Each handler
 * then refreshes the UI that depends on it. The list refreshes the special dungeon window, and
 * team events refresh the party dungeon tab menu. A team-event close may also dismiss the party
 * lobby.
 */
using System;
using UnityEngine;

public class eyeSeasonEventMsg
{
    /// <summary>
    /// Returns true unconditionally after binding the three message IDs to their handlers.
    /// </summary>
    public static bool init()
    {
        SDNetGlobal.setCallBackFunc((int)CliProto.MessageID.ID_SC_SEASONEVENT_LIST_NTF, msg_SC_SEASONEVENT_LIST_NTF);
        SDNetGlobal.setCallBackFunc((int)CliProto.MessageID.ID_SC_SEASONEVENT_OPEN_NTF, msg_SC_SEASONEVENT_OPEN_NTF);
        SDNetGlobal.setCallBackFunc((int)CliProto.MessageID.ID_SC_SEASONEVENT_CLOSE_NTF, msg_SC_SEASONEVENT_CLOSE_NTF);
        return true;
    }

    private static void msg_SC_SEASONEVENT_LIST_NTF(int iMsgID, ref CMessage msg)
    {
        // An explicit cast throws on a mismatched type rather than yielding null, so the null
        // check below only catches a null message.
        CliProto.SC_SEASONEVENT_LIST_NTF ntf = (CliProto.SC_SEASONEVENT_LIST_NTF)msg;
        if (ntf == null)
            return;

        // The list replaces the manager's events before the refresh, so the refresh works on the
        // server's full set.
        Singleton<eyeSeasonEventMgr>.Instance.SeasonEvents = ntf.m_SeasonEventConfig; 
        Debug.Log("msg_SC_SEASONEVENT_LIST_NTF");
        Singleton<eyeSeasonEventMgr>.Instance.RefreshSeasonEventOpen();
       
        GameObject ngguiroot = GameObject.Find("NGUIRoot/UICamera");
        if (null != ngguiroot)
        {
            // Only a special dungeon window that is already open, found as a clone under the UI
            // camera, is rearranged. Otherwise nothing else happens.
            Transform t = ngguiroot.transform.FindChild("SpecialDungeonWnd(Clone)");
            if (null != t)
            {
                t.GetComponent<eyeSpecialDungeonWnd>().Arrange();
            }
        }
    }

    private static void msg_SC_SEASONEVENT_OPEN_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_SEASONEVENT_OPEN_NTF ntf = (CliProto.SC_SEASONEVENT_OPEN_NTF)msg;
        if (ntf == null)
            return;

        Singleton<eyeSeasonEventMgr>.Instance.OpenEvent = ntf.m_SeasonEventConfig;
        Singleton<eyeSeasonEventMgr>.Instance.RefreshSeasonEventOpen();

        // Only team events affect the party dungeon window.
        if (ntf.m_SeasonEventConfig.m_EventType == (int)HeaderProto.ESeasonEventType.ESeasonEventType_Team)
        {
            CBaseUI partyDungeon = UIMgr.Get(eUI.PARTY_DUNGEON);
            if (null != partyDungeon)
            {
                sdTeamCopyWnd teamCopyWnd = partyDungeon as sdTeamCopyWnd;
                // The tab menu is resynced only when the window exists, its create panel is shown
                // and it is in the dungeon-selection state. Hidden windows are left alone.
                if (null != teamCopyWnd
                    && null != teamCopyWnd.createPanel
                    && teamCopyWnd.createPanel.activeSelf
                    && teamCopyWnd.m_uiState == eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTDUNGEON)
                {
                    Debug.Log("Update Party list");
                    teamCopyWnd.SyncTab_Menu();
                }
            } 
        }        
    }

    private static void msg_SC_SEASONEVENT_CLOSE_NTF(int iMsgID, ref CMessage msg)
    {
        bool bPartyExit = true;

        CliProto.SC_SEASONEVENT_CLOSE_NTF ntf = (CliProto.SC_SEASONEVENT_CLOSE_NTF)msg;
        if (ntf == null)
            return;

        // The whole close message is kept on the manager, not just its config.
        Singleton<eyeSeasonEventMgr>.Instance.CloseNtf = ntf;
        Singleton<eyeSeasonEventMgr>.Instance.RefreshSeasonEventOpen();

        if (ntf.m_SeasonEventConfigClose.m_EventType == (int)HeaderProto.ESeasonEventType.ESeasonEventType_Team)
        {
            TimeSpan outTimeSpan;
            // This is queried after the refresh, so bIsOpen reflects whether a team event is still
            // active once this close is applied.
            bool bIsOpen = Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(HeaderProto.ESeasonEventType.ESeasonEventType_Team, out outTimeSpan);
            HeaderProto.SSeasonEventConfig sec = Singleton<eyeSeasonEventMgr>.Instance.GetSeasonEventInfo(HeaderProto.ESeasonEventType.ESeasonEventType_Team);
       
            CBaseUI partyDungeon = UIMgr.Get(eUI.PARTY_DUNGEON);
            if (null != partyDungeon)
            {
                sdTeamCopyWnd teamCopyWnd = partyDungeon as sdTeamCopyWnd;
                if (null != teamCopyWnd
                    && null != teamCopyWnd.createPanel
                    && teamCopyWnd.createPanel.activeSelf
                    && teamCopyWnd.m_uiState == eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTDUNGEON)
                {
                    Debug.Log("Update Party list");
                    teamCopyWnd.SyncTab_Menu();
                }
            }

            // bPartyExit is true, so this holds only when the party lobby window exists and its
            // GameObject is active.
            bool bPartyActive = null != Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd
                                && bPartyExit == Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd.gameObject.activeSelf;
            if (bPartyActive)
            {
                // Dismissal is considered only when the party's current level is a special level.
                bool bIsEventLevel = Singleton<eyeLevelMgr>.Instance.IsSpecialLevel(Singleton<sdTeamMgr>.Instance.CurLevelId);
                if (bIsEventLevel)
                {
                    eyeSyncPartyLobbyWnd wnd = Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd;
                    bool isHost = false;
                    if (null != wnd)
                    {
                        isHost = wnd.isPlayerHost();      
                    }

                    // Only the host dismisses, and only when no team event is reported open. For
                    // example, if IsActiveSeasonEvent still returns true, the party is kept.
                    if (!bIsOpen && isHost
                        && null != wnd)
                    {
                        wnd.DismissionParty();
                    }
                }
            }              
        }
    }
}
