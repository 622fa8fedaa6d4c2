/// <summary>
/// 副本图标，用来显示开启的副本的相关信息
/// </summary>
using UnityEngine;

public class sdCopyIcon : MonoBehaviour
{
    #region Reference
    /// <summary>
    /// 通关条件
    /// </summary>
    public UILabel limitNum; 
    public UISprite bg;
    public UISprite select;
    
    public UILabel lbName;
    #endregion

    #region 变量

    private bool bSelect = false;

    // 副本配置表信息
    private int curGroup_ID = 0;
    private int curScene_ID = 0;

    private int levelId = 0;
	private int limitLv = 0;
    private bool isSpecialDungeoun = false;

    /// <summary>
    /// 用来标记当前副本是否被开启
    /// </summary>
    private bool hasOpened = false;
    #endregion

    #region epublic method
    public int Get_CurGroupID()
    {
        return curGroup_ID;
    }
    public int Get_CurSceneID()
    {
        return curScene_ID;
    }
    public bool Get_IsSpecialDungeoun()
    {
        return isSpecialDungeoun;
    }

    public void OnClick()
    {
        // When the attached sdRoleWndButton reports a system lock, the click is ignored before any
        // selection or team state changes.
        sdRoleWndButton _btn = gameObject.GetComponent<sdRoleWndButton>();
        // System 잠김
        if (_btn.mSystemLock == true)
            return;

        Singleton<sdUICharacter>.Instance.SelectCopy(this);

        // The team manager receives the group ID only for an opened copy; a locked one sets -1.
        Singleton<sdTeamMgr>.Instance.CurSenceId = hasOpened ? curGroup_ID : -1; // 开启信息

        Singleton<sdTeamMgr>.Instance.CurLevelId = levelId; // 等级信息
        Singleton<sdTeamMgr>.Instance.CurLimitLv = limitLv;// 限制等级信息
    }

    #region epublic method
    public void SetInfo(int Scene_id, int Group_id)
    {

        sdHashtable tableInfo = sdConfDataMgr.Instance().GetCopyInfo(Scene_id);
        // LevelID and RoleLevel are read from the copy table row for Scene_id and cast to int.
        levelId = (int)tableInfo["LevelID"];

        // The opened flag is reset on each call so a previous scene's state does not carry over.
        hasOpened = false;

        limitLv = (int)tableInfo["RoleLevel"];

        // For the level whose ID matches, the limit label is cleared and the copy counts as opened
        // when the main character's level is at least RoleLevel; with RoleLevel 20, level 20 opens
        // it and level 19 leaves it closed. The localized group name and the background sprite are
        // set as well. With no match, the labels stay unchanged and the copy stays closed.
        for (int i = 0; i < sdLevelInfo.levelInfos.Length; i++)
        {
            if (sdLevelInfo.levelInfos[i].ID == levelId)
            {
                limitNum.text = "";
                if (limitLv > Singleton<sdGlobalDatabase>.Instance.mainChar.Level)
                {

                }
                else
                {
                    hasOpened = true;
                }                
                string nam = string.Empty;
                nam = tableInfo["GroupName"].ToString();
                lbName.text = EyeLocale.GetLocalText(nam);
                bg.spriteName = tableInfo["Back"].ToString();
            }
        }

        // The IDs are stored whether or not a matching level was found.
        curGroup_ID = Group_id;
        curScene_ID = Scene_id;
    }

    public void SetSelected(bool flag)
    {
        bSelect = flag;
    }

    #endregion
    #endregion

    #region Value

    public UILabel tip;
    #endregion
}
