/*
 * Shows one team invitation, naming the inviter and the dungeon, and lets the player accept or
 * refuse it. SetInfo must run first: it keeps the team ID and looks up the dungeon's energy cost
 * and name from the level table. AddTeam then refuses to join while the main character's EP is
 * below that cost; otherwise it sends the join request, drops the invite and hides the invite
 * window.
 */
using UnityEngine;

public class sdInviteIcon : MonoBehaviour {

    #region 属性
    public UILabel info;
    /// <summary>
    /// 组队ID;
    /// </summary>
    private ulong teamId;

    /// <summary>
    /// 角色等级;
    /// </summary>
    private int RoleLevel;
    #endregion 属性

    #region 函数

    int Check_Ep;
    int SceneID;
    #region 事件
    /// <summary>
    /// 加入组队;
    /// </summary>
    public void AddTeam()
    {
        sdActorProperty pro = Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty();

        // Check_Ep is the matched level's Energy, so EP 4 against cost 5 shows the red message and
        // stops.
        if (pro.EP < Check_Ep)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(string.Format(EyeLocale.GetLocalText("SweepNoEp")),
                    Color.red, 0, false);
            return;
        }

        sdTeamMsg.notifyAddTeam(teamId, 1);
        //移除邀请;
        Singleton<sdTeamMgr>.Instance.RemoveInvite(teamId, false);

        //隐藏面板;
        Singleton<sdUICharacter>.Instance.teamInviteWnd.OnHide();
    }
    
    /// <summary>
    /// 拒绝邀请;
    /// </summary>
    public void RemoveInvite()
    {
        Singleton<sdTeamMgr>.Instance.RemoveInvite(teamId, true);
    }
    
    #endregion 事件
    
    #region 成员函数
    /// <summary>
    /// 设置数据;
    /// </summary>
    /// <param name="invite"></param>
    public void SetInfo(TeamInvite invite)
    {

        sdHashtable data = sdConfDataMgr.Instance().GetCopyInfo(invite.senceId);
        teamId = invite.teamId;
        int levelID=(int)data["LevelID"];
        int roleLevel=(int)data["RoleLevel"];
        RoleLevel =roleLevel;
        string dungeonName=string.Empty;
        // If no level has this ID, Check_Ep keeps its previous value (0 on a fresh icon) and
        // dungeonName stays empty.
        for(int i=0;i<sdLevelInfo.levelInfos.Length;i++)
        {
            if(sdLevelInfo.levelInfos[i].ID==levelID)
            {
                Check_Ep=sdLevelInfo.levelInfos[i].Energy;
                 dungeonName=sdLevelInfo.levelInfos[i].ShowName;
                break;
            }
        }
        info.text = string.Format(sdConfDataMgr.Instance().GetShowStr("InvitInfo2"),
                                      invite.name,dungeonName);

    }
    #endregion 成员函数
    #endregion 函数
}
