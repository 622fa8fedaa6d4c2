/*
 * Shows a random speech bubble over a pet actor when an event such as low HP, start, a skill use
 * or death happens. Initialize must run first: it binds the actor and the pet's per-case script
 * table from sdConfDataMgr. ShowScirpt filters by actor type, group and the pet-talk setting, then
 * rolls against cumulative rates. Update only advances the low-HP cooldown timer that ShowScirpt
 * reads and resets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class eyePetScript : MonoBehaviour
{
    /// <summary>
    /// Each member name, turned into a string by ToString, is the key looked up in the pet's script
    /// table, so renaming a member changes which entry is found.
    /// </summary>
    public enum ENUM_SCRIPT_CASE
    {
        LOW_HP = 0,
        START,
        USE_SKILL02,
        USE_SKILL05,
        DIE,

        MAX
    };

    public struct STR_SCRIPT_RATE
    {
        public float                fRate;
        public string               strScript;
    };

    public struct STR_SCIRPT_DATA
    {
        public float                fHeight;
        public STR_SCRIPT_RATE[]    scriptRateArray;
    };

    /// <summary>
    /// Seconds that must pass between two LOW_HP bubbles.
    /// </summary>
    const float                     CONST_TERM_TIME = 10.0f;

    Dictionary<string, STR_SCIRPT_DATA>         m_dicScript;
    int                             m_iPetID;
    sdGameActor                     m_Actor;

    ENUM_SCRIPT_CASE                m_eCurCase;
    /// <summary>
    /// Starts at the full term so the first LOW_HP bubble can show at once.
    /// </summary>
    float                           m_fLowHp_Time = CONST_TERM_TIME;


	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        m_fLowHp_Time += Time.deltaTime;
	}

    //Actor + GameObject가 SetActive(false) 살태에서 호출되기때문에 Update에서 Init할수 없다..
    public void Initialize(int iPetID, sdGameActor actor)
    {
        m_iPetID    = iPetID;
        m_Actor     = actor;

        // When any check fails, m_dicScript stays null, so every later ShowScirpt call logs an
        // error and returns.
        if (false == sdConfDataMgr.Instance().m_dicPetScript.ContainsKey(iPetID))
        {
            Debug.LogError("id\t<b>" + m_iPetID + "</b>\tScript is null");
            return;
        }

        if (null == actor)
        {
            Debug.LogError("id\t<b>" + m_iPetID + "</b>\tActor is null");
            return;
        }

        Dictionary<string, STR_SCIRPT_DATA> dicScript = sdConfDataMgr.Instance().m_dicPetScript[m_iPetID];
        if (null == dicScript)
        {
            Debug.LogError("id\t<b>" + m_iPetID + "</b>\tScript is null");
            return;
        }

        m_dicScript = dicScript;
    }

    public void ShowScirpt(ENUM_SCRIPT_CASE eCase)
    {
        if ((null == m_Actor) || (null == m_dicScript))
        {
            Debug.LogError("id\t<b>" + m_iPetID + "</b>\tScript is null");
            return;
        }

        if (ActorType.AT_Pet != m_Actor.GetActorType())
        {
            return;
        }

        if (GroupIDType.GIT_PlayerA != m_Actor.GetGroupID())
        {
            return;
        }

        if ("0" == sdConfDataMgr.Instance().GetSetting("tg_PetTalk"))
        {
            return;
        }

        m_eCurCase = eCase;

        // START and DIE refill the cooldown so the next LOW_HP bubble can show at once. LOW_HP is
        // refused within 10 seconds of the last one. It restarts the timer before the roll, so the
        // cooldown is spent even if no line is picked.
        if ((eCase == ENUM_SCRIPT_CASE.START) ||
            (eCase == ENUM_SCRIPT_CASE.DIE))
        {
            m_fLowHp_Time = CONST_TERM_TIME;
        }
        else if (eCase == ENUM_SCRIPT_CASE.LOW_HP)
        {
            if (m_fLowHp_Time < CONST_TERM_TIME)
            {
                return;
            }

            m_fLowHp_Time = 0;
        }

        // The integer overload gives a whole number from 0 to 9999. Example: with rates 3000, 2000
        // and 5000 and a roll of 4200, the running sums are 3000 and then 5000, so the second line
        // is chosen. If the rates sum to less than the roll, nothing shows.
        float		        fRandom = UnityEngine.Random.Range(0, 10000);
		float               fRateSub_Value = 0.0f;

        if (false == m_dicScript.ContainsKey(eCase.ToString()))
        {
            Debug.LogError("id\t" + m_iPetID + "\tCase is null");
            return;
        }

        STR_SCIRPT_DATA     sScriptDat = m_dicScript[eCase.ToString()];
        STR_SCRIPT_RATE[]   scriptRateArray = sScriptDat.scriptRateArray;

        sdChatBubble        chatBubble = m_Actor.gameObject.GetComponent<sdChatBubble>();

        for (int i = 0; i < scriptRateArray.Length; ++i)
        {
            fRateSub_Value += scriptRateArray[i].fRate;

            if (10000 < fRateSub_Value)
            {
                Debug.LogError("id\t<b>" + m_iPetID + "</b>\tRate is must lower than 10000");
            }

            // A matched entry with an empty script falls through to the next entry, whose running
            // sum also covers the roll. While the actor's current bubble still has duration left,
            // every later entry is skipped as well, so no new bubble appears.
            if ((fRandom <= fRateSub_Value) && (string.Empty != scriptRateArray[i].strScript))
            {
                if ((null != chatBubble) && (0 < chatBubble.m_DurationTime))
                {
                    continue;
                }

                Singleton<ChatBubbleMgr>.Instance.Show_bubble
                (
                        m_Actor
                    ,   sScriptDat.scriptRateArray[i].strScript
                    ,   "bubbleM"
                    ,   null
                    ,   5.0f
                    ,   sScriptDat.fHeight
                );
                break;
            }
        }
    }
}
