/*
 * Holds the stage ID that MapWnd.SetStageID writes into each stage button; MapWnd reads it back to
 * select and highlight stages.
 */
using UnityEngine;

public class StageInfo : MonoBehaviour 
{
    private int		m_StageID			= 0;

    public int STAGE_ID
    {
        get
        {
            return m_StageID;
        }
        set
        {
            m_StageID = value;
        }
    }
}
