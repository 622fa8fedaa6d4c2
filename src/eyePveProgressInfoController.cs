/*
 * Shows one teammate's job icon, name and level in a list slot, then spins a loading icon every
 * frame until the team manager reports that teammate as loaded from the server. After that the
 * label switches to yellow finished text and the spinner hides. SetInfo must be called first: it
 * stores the id and clears the completion flag, so Update starts polling again.
 */
using System.Text;
using UnityEngine;

public class eyePveProgressInfoController : MonoBehaviour {
    /// <summary>
    /// An id of zero means no teammate is assigned, and Update does nothing while it stays zero.
    /// </summary>
    private ulong id;
    private bool isLoadComplete = false;

    public UISprite imgChar;
    public UILabel lbInfo;
    public UILabel lbProgress;
    public UISprite imgSpin;

    /// <summary>
    /// set the view info , reset the load status to uncomplete 
    /// </summary>
    public void SetInfo(ulong dbID)
    {
        id = dbID;
        isLoadComplete = false;

        // Linear search for the matching DBID. If nothing matches, the labels keep their old
        // contents, but polling still starts because id is already set.
        HeaderProto.STeamRoleInfo[] infoArray = Singleton<sdTeamMgr>.Instance.teamerInfo;
        if (infoArray == null) return;
        for (int i = 0; i < infoArray.Length; i++)
        {
            if (infoArray[i] == null) continue;
            if (infoArray[i].m_Role.m_BaseInfo.m_DBID == dbID)
            {
                HeaderProto.SRoleBaseInfo baseinfo = infoArray[i].m_Role.m_BaseInfo;
                if (baseinfo != null)
                {
                    int job = baseinfo.m_Job;
                    if (null != imgChar)
                    {
                        imgChar.spriteName = "job" + job.ToString();
                    }
                }
                // The name bytes are UTF-8 padded with NUL characters, which are trimmed off
                // before display.
                string name = Encoding.UTF8.GetString(baseinfo.m_Name).Trim(new char[] { '\0' });
                lbInfo.text = string.Format("{0} Lv.{1}",name, baseinfo.m_Level);
                lbProgress.text = EyeLocale.GetLocalText("6482");
                lbProgress.color = Color.white;
                imgSpin.gameObject.SetActive(true);
                break;
            }
        }

    }

    void Update()
    {
        if (id == 0)
            return;
        if (isLoadComplete)
            return;
        if (null == Singleton<sdTeamMgr>.Instance)
            return;

        // Turns -360 degrees per second of unscaled time, so the spinner keeps turning even when
        // Time.timeScale is zero.
        imgSpin.transform.Rotate(0, 0, -360 * Time.unscaledDeltaTime);
        // Once this is true, isLoadComplete stops all polling and spinning until SetInfo is called
        // again.
        if (Singleton<sdTeamMgr>.Instance.IsTeamerLoadFromServer(id))
        {
            isLoadComplete = true;
            lbProgress.text = EyeLocale.GetLocalText("6483");
            lbProgress.color = Color.yellow;
            imgSpin.gameObject.SetActive(false);
        }
    }
}
