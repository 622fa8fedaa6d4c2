/*
 * Holds a queue of recorded actions and replays them on one networked character, dequeuing one per
 * Update while the level is a fight and hiding the character and its parent otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ActionSync///网络对战中角色动作的同步
{
    public sdGameActor m_actor;
    public ActionType m_type;
    /// <summary>
    /// Passed unchanged to sdNetChar.DoAction together with the action type.
    /// </summary>
    public object[] m_userData;

    public ActionSync(sdGameActor actor, ActionType type, object[] userdata)
    {
        m_actor = actor;
        m_type = type;
        m_userData = userdata;
    }
}
public class ActionSyncSimulator : Singleton<ActionSyncSimulator>
{
    public sdNetChar m_netChar;
    /// <summary>
    /// First-in first-out, so actions replay in the order they were enqueued.
    /// </summary>
    public Queue<ActionSync> m_actionSyncQueue = new Queue<ActionSync>();
    float m_lastTime;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        m_lastTime = Time.time;
        // An empty queue returns early, leaving the character's visibility untouched.
        if (m_actionSyncQueue.Count <= 0)
        {
            return;
        }
        if (m_netChar == null)
        {
            return;
        }
        if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.Fight)
        {
            m_netChar.gameObject.transform.parent.gameObject.SetActive(true);
            m_netChar.gameObject.SetActive(true);
            ActionSync action = m_actionSyncQueue.Dequeue();
            m_netChar.DoAction(action.m_type, action.m_userData);
        }
        else
        {
            // Queued actions stay in the queue while outside a fight.
            m_netChar.gameObject.transform.parent.gameObject.SetActive(false);
            m_netChar.gameObject.SetActive(false);
        }
    }

    void OnDestory()
    {

    }
    public void Init()
    {

    }
}
