/*
 * Closes assigned UI windows while a guide runs on the world map. Each frame, Update reads the
 * GuideClass role setting; when it is below 5, windows are closed according to the guide
 * dialogue's position, the mask object and the current guide id. Every close method deactivates
 * its object, logs it and clears the field, so each window is closed at most once and later calls
 * do nothing.
 */
using UnityEngine;

public class EyeTutorialChecker : MonoBehaviour {

    //extern
    public GameObject guidedialogue, maskEvent;
    public GameObject MissionPanel2;
    public GameObject msgBoxPrefab;
    public GameObject ActivityOnline;
    public GameObject AwardCenterWnd;
    public GameObject PetListPanel;
    public GameObject ConfigWnd;
    public GameObject ranklist;
    public GameObject FriendWnd;
    public GameObject SkillWnd;
    public GameObject RoleWnd;
    
    public bool isCloseEtcUI = false;
    public float posX;
    /// <summary>
    /// Starts at -1, so it passes the below-5 check until a GuideClass value is saved; an empty
    /// setting keeps the last parsed value.
    /// </summary>
    public int curClass = -1;
    void Start()
    {
        
    }
    /// <summary>
    /// Nothing runs outside the world map, and the class check skips all closing once GuideClass is
    /// 5 or more.
    /// </summary>
    void Update()
    {
        //set scene
        if (EyeGlobal.IsWorldMap("now"))
        {
            // Checked each frame, so a changed setting takes effect on the next Update.
            if(sdConfDataMgr.Instance().GetRoleSetting("GuideClass")!=string.Empty)
                curClass = int.Parse(sdConfDataMgr.Instance().GetRoleSetting("GuideClass"));
            if (curClass < 5)
            {
                   
                if (guidedialogue != null)
                {
                    // Windows close whenever the dialogue's local x differs from 90000f, compared
                    // exactly.
                    if (guidedialogue.transform.localPosition.x != 90000f)
                    {
                        CloseWnd_MissionPanel2();
                        CloseWnd_msgBoxPrefab();
                        CloseWnd_ActivityOnline();
                        CloseWnd_AwardCenter();
                    }
                }
                // Only the assignment matters here: a non-null mask closes the four windows
                // regardless of its active state.
                if (maskEvent != null)
                {
                    CloseWnd_MissionPanel2();
                    CloseWnd_msgBoxPrefab();
                    CloseWnd_ActivityOnline();
                    CloseWnd_AwardCenter();
                }
                // Both ranges are inclusive, e.g. ids 10130 and 10150 match and 10151 does not; a
                // match closes nine windows.
                if (
                    
                    (EyeGlobal.m_current_guide_id >= 10130 && EyeGlobal.m_current_guide_id <= 10150) || //합성,장착, 해제
                    (EyeGlobal.m_current_guide_id >= 13050 && EyeGlobal.m_current_guide_id <= 13080) //스킬 레벨업
                   )
                {
                    CloseWnd_PetListPanel();
                    CloseWnd_ranklist();
                    CloseWnd_FriendWnd();
                    CloseWnd_SkillWnd();
                    CloseWnd_RoleWnd();
                    CloseWnd_MissionPanel2();
                    CloseWnd_msgBoxPrefab();
                    CloseWnd_ActivityOnline();
                    CloseWnd_AwardCenter();
                }
                // This range closes the same nine windows as the block above.
                if(EyeGlobal.m_current_guide_id >= 10160 && EyeGlobal.m_current_guide_id <= 10180)
                    {
                        CloseWnd_PetListPanel();
                        CloseWnd_ranklist();
                        CloseWnd_FriendWnd();
                        CloseWnd_SkillWnd();
                        CloseWnd_RoleWnd();
                        CloseWnd_MissionPanel2();
                        CloseWnd_msgBoxPrefab();
                        CloseWnd_ActivityOnline();
                        CloseWnd_AwardCenter();
                    }
                    
                
            }
        }
    }
    
    /// <summary>
    /// Clearing the field drops the reference, so a window reopened afterwards is not closed again
    /// by this component.
    /// </summary>
    void CloseWnd_ranklist()
    {
        if (ranklist != null)
        {

            ranklist.SetActive(false);
            Debug.Log("ranklist Off");
            ranklist = null;
        }
    }
    void CloseWnd_FriendWnd()
    {
        if (FriendWnd != null)
        {
            FriendWnd.SetActive(false);
            Debug.Log("FriendWnd Off");
            FriendWnd = null;
        }
    }
    void CloseWnd_SkillWnd()
    {
        if (SkillWnd != null)
        {
            SkillWnd.SetActive(false);
            Debug.Log("SkillWnd Off");
            SkillWnd = null;
        }
    }
    void CloseWnd_RoleWnd()
    {
        if (RoleWnd != null)
        {
            RoleWnd.SetActive(false);
            Debug.Log("RoleWnd Off");
            RoleWnd = null;
        }
    }
    void CloseWnd_ConfigWnd()
    {
        if (ConfigWnd != null)
        {
            ConfigWnd.SetActive(false);
            Debug.Log("ConfigWnd Off");
            ConfigWnd = null;
        }
    }
    void CloseWnd_PetListPanel()
    {
        if (PetListPanel != null)
        {
            PetListPanel.SetActive(false);
            Debug.Log("PetListPanel Off");
            PetListPanel = null;
        }
    }
    /// <summary>
    /// Called from three conditions; after the first success the null field makes later calls
    /// no-ops.
    /// </summary>
    void CloseWnd_MissionPanel2()
    {
        if (MissionPanel2 != null)
        {
            MissionPanel2.SetActive(false);
            Debug.Log("MissionPanel2 Off");
            MissionPanel2 = null;
        }
    }
    void CloseWnd_msgBoxPrefab()
    {
        if (msgBoxPrefab != null)
        {
            msgBoxPrefab.SetActive(false);
            Debug.Log("msgBoxPrefab Off");
            msgBoxPrefab = null;
        }
    }

    void CloseWnd_ActivityOnline()
    {
        if (ActivityOnline != null)
        {
            ActivityOnline.SetActive(false);
            Debug.Log("ActivityOnline Off");
            ActivityOnline = null;
        }
    }
    void CloseWnd_AwardCenter()
    {
        if (AwardCenterWnd != null)
        {
            AwardCenterWnd.SetActive(false);
            Debug.Log("AwardCenterWnd Off");
            AwardCenterWnd = null;
        }
    }

    void OnGUI()
    {
      
    }
}
