/*
 * Lays out the current channel's messages in a scroll view with the newest at the bottom: the
 * player's own messages on the right and all others on the left. Two inactive templates are cloned
 * into pools that a refresh never shrinks. ReflashChatMsgPanel counts how many items each side
 * needs and tops up the pools. It then fills and stacks items from newest to oldest, upward from
 * BASE_BOTTOM_Y, hides the unused ones, and resets the scroll view. DestoryMsgObj drops both
 * pools, and the next refresh rebuilds them.
 */
using UnityEngine;
using System.Collections.Generic;

public class sdChatMsgPanel : MonoBehaviour
{
    //  base pos y.
    private const int BASE_BOTTOM_Y = -280;

    //   cell
    public GameObject msgItemL;
    /// <summary>
    /// Pooled clones of msgItemL. During a refresh, the index into this list is the number of
    /// left-side items placed so far.
    /// </summary>
    private List<GameObject> msgItemLList = new List<GameObject>();

    public GameObject msgItemR;
    private List<GameObject> msgItemRList = new List<GameObject>();

    void Start()
    {
        // The templates are hidden so that only their clones appear in the list.
        if (msgItemL != null)
        {
            msgItemL.SetActive(false);
        }
        if (msgItemR != null)
        {
            msgItemR.SetActive(false);
        }
    }

    public void ReflashChatMsgPanel()
    {
        if (msgItemL == null)
        {
            return;
        }

        if (msgItemR == null)
        {
            return;
        }

        List<sdChatInfo> chatList = null;

        // Busy-text and unlisted channel types have no list here, so the refresh returns without
        // changing the display.
        switch (Singleton<sdChatMgr>.Instance.curChatType)
        {
            case HeaderProto.EChatType.CHAT_TYPE_SYSTEM:
                chatList = Singleton<sdChatMgr>.Instance.chatListSys;
                break;
            case HeaderProto.EChatType.CHAT_TYPE_WORLD:
                chatList = Singleton<sdChatMgr>.Instance.chatListWorld;
                break;
            case HeaderProto.EChatType.CHAT_TYPE_SCENE:
                chatList = Singleton<sdChatMgr>.Instance.chatListScene;
                break;
            case HeaderProto.EChatType.CHAT_TYPE_GUILD:
            case HeaderProto.EChatType.CHAT_TYPE_GUILD_SYS:
                chatList = Singleton<sdChatMgr>.Instance.chatListGuild;
                break;
            case HeaderProto.EChatType.CHAT_TYPE_GROUP:
                chatList = Singleton<sdChatMgr>.Instance.chatListGroup;
                break;
            case HeaderProto.EChatType.CHAT_TYPE_PRIVATE:
                chatList = Singleton<sdChatMgr>.Instance.chatListPrivate;
                break;
        }

        if (chatList == null)
        {
            return;
        }

        //  统计左右显示列表大小
        int iLMsgCount = 0;
        int iRMsgCount = 0;
        // This counting pass classifies each message exactly as the layout pass below does, so the
        // layout never indexes past a pool. Busy text goes left, messages from the main
        // character's name go right, and the rest go left.
        for (int i = 0; i < chatList.Count; ++i)
        {
            sdChatInfo chatInfo = chatList[i];
            if (chatInfo.channelType == (int)HeaderProto.EChatType.CHAT_TYPE_BUSYTEXT)
            {
                ++iLMsgCount;
            }
            else
            {
                if (chatInfo.from == Singleton<sdGlobalDatabase>.Instance.mainChar.Name)
                {
                    ++iRMsgCount;
                }
                else
                {
                    ++iLMsgCount;
                }
            }
        }

        int iCurrentMsgLCount = msgItemLList.Count;
        int iCurrentMsgRCount = msgItemRList.Count;
        //  左显示列表是否小于当前msg列表数目? 如果小于则补充
        if (iLMsgCount > iCurrentMsgLCount)
        {
            // Only the shortfall is cloned: with 7 left messages and 5 pooled clones, 2 are added.
            // Clones start inactive and take the template's parent, position and scale.
            iLMsgCount -= iCurrentMsgLCount;
            for (int i = 0; i < iLMsgCount; ++i)
            {
                GameObject go = Instantiate(msgItemL) as GameObject;
                go.name = "msgItem";
                go.transform.parent = msgItemL.transform.parent;
                go.transform.localPosition = msgItemL.transform.localPosition;
                go.transform.localScale = msgItemL.transform.localScale;
                go.SetActive(false);
                msgItemLList.Add(go);
            }
        }

        //  右显示列表是否小于当前msg列表数目? 如果小于则补充
        if (iRMsgCount > iCurrentMsgRCount)
        {
            iRMsgCount -= iCurrentMsgRCount;
            for (int i = 0; i < iRMsgCount; ++i)
            {
                GameObject go = Instantiate(msgItemR) as GameObject;
                go.name = "msgItem";
                go.transform.parent = msgItemR.transform.parent;
                go.transform.localPosition = msgItemR.transform.localPosition;
                go.transform.localScale = msgItemR.transform.localScale;
                go.SetActive(false);
                msgItemRList.Add(go);
            }
        }

        //  循环刷新显示信息
        iLMsgCount = 0;
        iRMsgCount = 0;
        // The two counters now serve as the next free pool index on each side. iCurrentPosY and
        // bFirstLine are threaded through SetPositionY by reference.
        int iCurrentPosY = 0;
        bool bFirstLine = true;

        // Walking from the last entry, the newest, to the first stacks each older message above
        // the one before it.
        for (int i = chatList.Count - 1; i >= 0; --i)
        {
            sdChatInfo chatInfo = chatList[i];

            if (chatInfo.channelType == (int)HeaderProto.EChatType.CHAT_TYPE_BUSYTEXT)
            {
                //  系统消息全部靠左边.
                GameObject itemL = msgItemLList[iLMsgCount];
                if (itemL != null)
                {
                    SetPositionY(itemL, chatInfo, ref iCurrentPosY, ref bFirstLine);
                }
                ++iLMsgCount;
            }
            else
            {
                if (chatInfo.from == Singleton<sdGlobalDatabase>.Instance.mainChar.Name)
                {
                    //  自己发送聊天信息靠右边
                    GameObject itemR = msgItemRList[iRMsgCount];
                    if (itemR != null)
                    {
                        SetPositionY(itemR, chatInfo, ref iCurrentPosY, ref bFirstLine);
                    }
                    ++iRMsgCount;
                }
                else
                {
                    //  他人靠左边
                    GameObject itemR = msgItemLList[iLMsgCount];
                    if (itemR != null)
                    {
                        SetPositionY(itemR, chatInfo, ref iCurrentPosY, ref bFirstLine);
                    }
                    ++iLMsgCount;
                }
            }
        }

        //  隐藏剩余部分
        for (int i = iLMsgCount; i < msgItemLList.Count; ++i)
        {
            // Pooled items this refresh did not use are hidden through SetChatMsgInfo(null) and
            // stay in the pool.
            msgItemLList[i].GetComponent<sdChatMsgItem>().SetChatMsgInfo(null);
        }

        for (int i = iRMsgCount; i < msgItemRList.Count; ++i)
        {
            msgItemRList[i].GetComponent<sdChatMsgItem>().SetChatMsgInfo(null);
        }

        //  左下角
        this.gameObject.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// SetChatMsgInfo must run before m_iItemHeight is read, because that call computes it. The
    /// first item is placed at BASE_BOTTOM_Y plus its own height, and each later one at the
    /// previous y plus its own height. Heights 60 then 40 put the items at -220 and -180. Since an
    /// item's collider extends downward from its origin, each y is that item's top edge.
    /// </summary>
    private void SetPositionY(GameObject msgItem, sdChatInfo chatInfo, ref int currentPosY, ref bool bFirstLine)
    {
        if (bFirstLine)
        {
            bFirstLine = false;
        
            //  左下角
            msgItem.GetComponent<sdChatMsgItem>().SetChatMsgInfo(chatInfo);
            currentPosY = BASE_BOTTOM_Y + msgItem.GetComponent<sdChatMsgItem>().m_iItemHeight;  
        }
        else
        {
            msgItem.GetComponent<sdChatMsgItem>().SetChatMsgInfo(chatInfo);
            currentPosY = currentPosY + msgItem.GetComponent<sdChatMsgItem>().m_iItemHeight;
        }
        msgItem.transform.localPosition = new Vector3(0, currentPosY, 0);
    }

    /// <summary>
    /// Returns true whenever the scroll view panel's local y is anything other than exactly 0.
    /// </summary>
    public bool IsNeedLockChatPanel()
    {
        bool bRet = false;
        float fY = this.gameObject.GetComponent<UIScrollView>().panel.transform.localPosition.y;
        if (fY != 0)
        {
            bRet = true;
        }
        else
        {
            bRet = false;
        }

        return bRet;
    }

    /// <summary>
    /// Destroys only the clones, not the templates; entries are nulled before both lists are
    /// cleared.
    /// </summary>
    public void DestoryMsgObj()
    {
        for (int i = 0; i < msgItemLList.Count; ++i)
        {
            Destroy(msgItemLList[i]);
            msgItemLList[i] = null;
        }
        msgItemLList.Clear();

        for (int i = 0; i < msgItemRList.Count; ++i)
        {
            Destroy(msgItemRList[i]);
            msgItemRList[i] = null;
        }

        msgItemRList.Clear();
    }
}
