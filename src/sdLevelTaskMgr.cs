/*
 * Singleton that scores the level's goals (TaskNum, 3) and drives their labels. Init binds the
 * panel, zeros the score, clears recorded results and resets every goal icon. AddResult keeps the
 * first result reported for each goal index, while AddNoDieResult reports the goal set by
 * AddNoDie. Each success adds one point. Both recolor the label green or red, swap its icon and
 * start its scale tweens. RefreshInfoByIndex rewrites a label with a progress suffix.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdLevelTaskMgr : Singleton<sdLevelTaskMgr> {

    private sdLevelTaskPanel uiPanel = null;

    private int score = 0;

    /// <summary>
    /// Keyed by goal index; a key's presence means the goal is decided, and later reports for it
    /// are ignored.
    /// </summary>
    private Dictionary<int,bool> taskResult = new Dictionary<int, bool>();

    /// <summary>
    /// -1 means no goal was registered, and AddNoDieResult then does nothing.
    /// </summary>
    private int noDieIndex = -1;

    public static int TaskNum()
    {
        return 3;
    }

    public void Init(sdLevelTaskPanel panel)
    {
        score = 0;
        uiPanel = panel;
        taskResult.Clear();

        //reset the result icon
        for (int i = 0; i < TaskNum(); i++)
        {
            // A label's first child is its status icon: "tg5" while unmet, "tg6" once met.
            uiPanel.taskLbl[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = "tg5";
        }
    }

    public void AddNoDie(int index)
    {
        noDieIndex = index;
    }

    public void AddNoDieResult(bool flag)
    {
        // This result is not stored in taskResult, so each successful call adds another point.
        if (noDieIndex != -1)
        {
            if (flag)
            {
                // The score rises before the panel check, so it counts even with no panel bound.
                score++;

                if (uiPanel == null) return;

                // The bracketed hex value is label color markup put before the goal text.
                uiPanel.taskLbl[noDieIndex].text = "[" + sdConfDataMgr.Instance().GetColorHex(Color.green) + "]" + sdConfDataMgr.Instance().GetScoreResult(Singleton<sdUICharacter>.Instance.iCurrentLevelID,noDieIndex);
                uiPanel.taskLbl[noDieIndex].transform.GetChild(0).GetComponent<UISprite>().spriteName = "tg6";
				
				TweenScale[] tweens = uiPanel.taskLbl[noDieIndex].GetComponents<TweenScale>();
				
				// Starts the first two TweenScale components, so the label must carry at least
				// two.
				for(int i = 0; i < 2; i++)
				{
					tweens[i].enabled = true;
				}				
            }
            else
            {
                if (uiPanel == null) return;

                uiPanel.taskLbl[noDieIndex].text = "[" + sdConfDataMgr.Instance().GetColorHex(Color.red) + "]" + sdConfDataMgr.Instance().GetScoreResult(Singleton<sdUICharacter>.Instance.iCurrentLevelID, noDieIndex) + "( X )";
                uiPanel.taskLbl[noDieIndex].transform.GetChild(0).GetComponent<UISprite>().spriteName = "tg5";
				
				TweenScale[] tweens = uiPanel.taskLbl[noDieIndex].GetComponents<TweenScale>();
				
				for(int i = 0; i < 2; i++)
				{
					tweens[i].enabled = true;
				}				
            }
        }
    }

    public int TaskScore
    {
        get {return score;}
        set {score = value;}
    }

    public void AddResult(int index, bool bSuc)
    {
        // Only the first report for an index is kept.
        if (!taskResult.ContainsKey(index))
        {
            taskResult.Add(index, bSuc);
            if (bSuc)
            {
                 // Counted even when no panel is bound.
                 score++;

                 if (uiPanel == null) return;

                 uiPanel.taskLbl[index].text = "[" + sdConfDataMgr.Instance().GetColorHex(Color.green) + "]" + sdConfDataMgr.Instance().GetScoreResult(Singleton<sdUICharacter>.Instance.iCurrentLevelID, index);
                 uiPanel.taskLbl[index].transform.GetChild(0).GetComponent<UISprite>().spriteName = "tg6";
				
				 TweenScale[] tweens = uiPanel.taskLbl[index].GetComponents<TweenScale>();
				
				 for(int i = 0; i < 2; i++)
				 {
					tweens[i].enabled = true;
				 }				
            }
            else
            {
                if (uiPanel == null) return;

                // A failed goal keeps its text in red with "( X )" appended.
                uiPanel.taskLbl[index].text = "[" + sdConfDataMgr.Instance().GetColorHex(Color.red) + "]" + sdConfDataMgr.Instance().GetScoreResult(Singleton<sdUICharacter>.Instance.iCurrentLevelID, index) + "( X )";
                uiPanel.taskLbl[index].transform.GetChild(0).GetComponent<UISprite>().spriteName = "tg5";
				
				TweenScale[] tweens = uiPanel.taskLbl[index].GetComponents<TweenScale>();
				
				for(int i = 0; i < 2; i++)
				{
					tweens[i].enabled = true;
				}				
            }
        }
    }

    public void RefreshInfoByIndex(int index, string strEnd)
    {
        if (uiPanel == null) return;
        // Replaces any color markup; for example, strEnd "2/5" gives the goal text followed by
        // "(2/5)".
        uiPanel.taskLbl[index].text = sdConfDataMgr.Instance().GetScoreResult(Singleton<sdUICharacter>.Instance.iCurrentLevelID, index) + "(" + strEnd + ")";
    }
}
