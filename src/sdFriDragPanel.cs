/*
 * When a drag ends with the vertical scroll bar exactly at 1 and isReceive set, it advances the
 * page and queries the next page of roles for the current search name.
 */
using UnityEngine;

public class sdFriDragPanel : MonoBehaviour
{
    void OnFinish()
    {
        UIDraggablePanel tmp = GetComponent<UIDraggablePanel>();

        if (tmp.verticalScrollBar.value == 1.0f && Singleton<sdFriendMgr>.Instance.isReceive)
        {
            Singleton<sdFriendMgr>.Instance.curPage++;
            sdFriendMsg.notifyQueryRole(Singleton<sdUICharacter>.Instance.GetSearchFriName(), Singleton<sdFriendMgr>.Instance.curPage);
        }
    }

	void Start () {
        GetComponent<UIDraggablePanel>().onDragFinished += OnFinish;
	}	
}
