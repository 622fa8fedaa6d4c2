/*
 * Keeps a set of activity hint buttons, shows or hides them by activity ID, and lays out the
 * visible ones in one horizontal row. Initialize must run first: it registers each button's
 * sdUIActHintIcon under its activity ID. Add and Delete then switch a single button on or off and
 * call Arrange, which sorts the active buttons and positions them from left to right. Release
 * empties both collections, so Add does nothing until Initialize runs again.
 */
using UnityEngine;
using System.Collections.Generic;

public class eyeActBtnMgr : Singleton<eyeActBtnMgr>
{

    /// <summary>
    /// When true, Add ignores every request, while Delete, Arrange and DeactivateAll still run.
    /// Initialize resets it to false.
    /// </summary>
    public bool m_isLock;

    /// <summary>
    /// Buttons keyed by their m_eActID cast to int. Add and Delete look buttons up only here.
    /// </summary>
    Dictionary<int, sdUIActHintIcon> m_dicActBtn = new Dictionary<int, sdUIActHintIcon>();

    /// <summary>
    /// Scratch list that Arrange rebuilds on every call, holding only the currently active buttons.
    /// </summary>
    List<sdUIActHintIcon> m_ArrangeList = new List<sdUIActHintIcon>();

    public void Initialize(GameObject[] BtnArray)
    {
        m_dicActBtn.Clear();
        m_isLock = false;

        foreach (GameObject go in BtnArray)
        {
            if (null == go)
                continue;

            sdUIActHintIcon pHintIcon = go.GetComponent<sdUIActHintIcon>();
            if (null != pHintIcon)
            {
                // Dictionary.Add throws an ArgumentException if two buttons carry the same
                // m_eActID.
                m_dicActBtn.Add((int)pHintIcon.m_eActID, pHintIcon);
            }
        }
    }

    public void Release()
    {
        m_ArrangeList.Clear();
        m_dicActBtn.Clear();
    }

    public void Add(int iId)
    {
        if (m_isLock || m_dicActBtn.Count == 0)
            return;

        if (!m_dicActBtn.ContainsKey(iId))
            return;

        sdUIActHintIcon pHintIcon = m_dicActBtn[iId];
        if (null == pHintIcon || null == pHintIcon.gameObject)
            return;

        // A button that is already visible is left alone. Its m_iTime keeps the time of its first
        // activation, so its place in the order does not shift.
        if (pHintIcon.gameObject.activeSelf)
            return;

        // Current server time in seconds. It is stored on the icon and used as the sort key for
        // buttons that are not one of the two Open IDs.
        ulong sec = Singleton<sdGlobalDatabase>.Instance.ServerBeginTime + Singleton<sdGlobalDatabase>.Instance.TimeFromServerBeginTime;
        System.DateTime t = sdConfDataMgr.Instance().ConvertServerTimeToClientTime((double)sec);
        int iTime = t.Hour * 60 + t.Minute;

        pHintIcon.gameObject.SetActive(true);
        pHintIcon.m_iTime = sec;

        Arrange();
    }

    public void Delete(int iId)
    {
        if (!m_dicActBtn.ContainsKey(iId))
            return;

        sdUIActHintIcon pHintIcon = m_dicActBtn[iId];
        if (null == pHintIcon || null == pHintIcon.gameObject)
            return;

        if (!pHintIcon.gameObject.activeSelf)
            return;

        pHintIcon.gameObject.SetActive(false);
        Arrange();
    }

    public void Arrange()
    {
        m_ArrangeList.Clear();

        foreach (KeyValuePair<int, sdUIActHintIcon> kvp in m_dicActBtn)
        {
            if (null != kvp.Value && null != kvp.Value.gameObject && kvp.Value.gameObject.activeSelf)
            {
                m_ArrangeList.Add(kvp.Value);
            }
        }
        // Act_ID_Open comes first and Act_ID_Open2 second. All other buttons follow by m_iTime,
        // with the earliest activation on the left.
        m_ArrangeList.Sort(delegate(sdUIActHintIcon left, sdUIActHintIcon right)
        {
            if (left.m_eActID == right.m_eActID)
            {
                return 0;
            }
            else if (left.m_eActID == enumActID.Act_ID_Open)
            {
                return -1;
            }
            else if (right.m_eActID == enumActID.Act_ID_Open)
            {
                return 1;
            }
            else if (left.m_eActID == enumActID.Act_ID_Open2)
            {
                return -1;
            }
            else if (right.m_eActID == enumActID.Act_ID_Open2)
            {
                return 1;
            }
            else
            {
                if (left.m_iTime < right.m_iTime)
                {
                    return -1;
                }
                else if (left.m_iTime == right.m_iTime)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
        });

        // Running x cursor that starts at -62. Each icon is centered half its background width
        // past the cursor, and then the cursor moves on by the other half plus 5. With two icons
        // 64 wide, the first is centered at -30 and the cursor ends at 7. The second is centered
        // at 39 and the cursor ends at 76.
        int Gap = -(64 - 2);
        int iPosY = 0;
        for (int i = 0; i < m_ArrangeList.Count; i++)
        {
            sdUIActHintIcon pHintIcon = m_ArrangeList[i];
            UISprite pSprite = pHintIcon.background.GetComponent<UISprite>();
            GameObject go = m_ArrangeList[i].gameObject;

            int w = pSprite.width;
            int h = pSprite.height;

            w >>= 1;
            Gap += w;
            go.transform.localPosition = new Vector3(Gap, iPosY, 0f);
            Gap += w + 5;
        }
    }

    public void DeactivateAll()
    {
        // Hides every registered button without calling Arrange, so positions stay as they are
        // until the next Add or Delete.
        foreach (KeyValuePair<int, sdUIActHintIcon> kvp in m_dicActBtn)
        {
            if (null != kvp.Value && null != kvp.Value.gameObject)
            {
                kvp.Value.gameObject.SetActive(false);
            }
        }
    }
}
