/*
 * Each time the object is enabled, waits half a second and then until the main, branch and
 * breakout mission panels all exist, and refreshes them. It then opens or closes the town quest
 * panel by running the show or hide button's click handlers and tweens. The panel is shown if the
 * first condition check of any of the three panels passes, tested in that order; otherwise it is
 * hidden. Both button fields are hidden in the Inspector, so they must be assigned from code.
 */
using UnityEngine;
using System.Collections;

public class eyeTownTaskChecker : MonoBehaviour
{
    [HideInInspector]
    public GameObject m_Show_Quest;
    [HideInInspector]
    public GameObject m_Hide_Quest;
    
	// Use this for initialization
	void Start () 
	{
	}
	
    void OnEnable() 
    {
        // Every enable starts a fresh check; deactivating the GameObject stops the running
        // coroutine.
        StartCoroutine(MissionPanelCheck());
    }

	// Update is called once per frame
	void Update () 
    {
	}

    System.Collections.IEnumerator MissionPanelCheck() {
        // A slide the town has started (the panel put away before a level, or the buttons' first
        // placing) ends before a button is clicked.
        yield return new WaitForSeconds(0.5f);
        // Polls once per frame with no time limit until all three singletons exist.
        while( null == Singleton<MissionPanel>.Instance || null == Singleton<BranchMissionPanel>.Instance || null == Singleton<BreakoutMissionPanel>.Instance)
        {
            yield return null;
        }

        Singleton<MissionPanel>.Instance.Refresh();
        Singleton<BranchMissionPanel>.Instance.Refresh();
        Singleton<BreakoutMissionPanel>.Instance.Refresh();
        // Only the first entry of each list counts, and a null or empty list counts as not
        // passing.
        if( null != Singleton<MissionPanel>.Instance._conditionCheckInfos && Singleton<MissionPanel>.Instance._conditionCheckInfos.Count >= 1 && Singleton<MissionPanel>.Instance._conditionCheckInfos[0].pass )
        {
            Show_Task();
        }
        else if( null != Singleton<BranchMissionPanel>.Instance._conditionCheckInfos && Singleton<BranchMissionPanel>.Instance._conditionCheckInfos.Count >= 1 && Singleton<BranchMissionPanel>.Instance._conditionCheckInfos[0].pass )
        {
            Show_Task();
        }
        else if( null != Singleton<BreakoutMissionPanel>.Instance._conditionCheckInfos && Singleton<BreakoutMissionPanel>.Instance._conditionCheckInfos.Count >= 1 && Singleton<BreakoutMissionPanel>.Instance._conditionCheckInfos[0].pass )
        {
            Show_Task();
        }
        else
        {
            Hide_Task();
        }
    }

    void Hide_Task()
    {
        // Does nothing when the hide button is unset or inactive.
        if( null == m_Hide_Quest || m_Hide_Quest.activeSelf == false )
        {
            return;
        }

        UIButton hide_btn = m_Hide_Quest.GetComponent<UIButton>();
        UIPlayTween[] hide_tween = m_Hide_Quest.GetComponents<UIPlayTween>();
        if( null != hide_btn )
        {
            // Runs the button's onClick handlers and then plays its tweens, doing what a click
            // would do without user input.
            EventDelegate.Execute( hide_btn.onClick );
        }

        for( int i = 0; i < hide_tween.Length; i++ )
        {
            hide_tween[i].Play(true);
        }
    }

    void Show_Task()
    {
        if( null == m_Show_Quest || m_Show_Quest.activeSelf == false )
        {
            return;
        }

        UIButton show_btn = m_Show_Quest.GetComponent<UIButton>();
        UIPlayTween[] show_tween = m_Show_Quest.GetComponents<UIPlayTween>();
        if( null != show_btn )
        {
            EventDelegate.Execute( show_btn.onClick );
        }
        
        for( int i = 0; i < show_tween.Length; i++ )
        {
            show_tween[i].Play(true);
        }
    }
    
	
}
