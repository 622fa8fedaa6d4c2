/*
 * Hides every progress slot, then turns on and fills one slot per teammate id, in order.
 */
using UnityEngine;

public class eyePveProgressWnd : MonoBehaviour {
    public eyePveProgressInfoController[] conrollers; 

    public void Init(ulong[] ids)
    {
        for (int i = 0; i < conrollers.Length; i++)
        {
            conrollers[i].gameObject.SetActive(false);
        }
        // ids must not outnumber the controllers array. Slot i shows ids[i], and slots past
        // ids.Length stay hidden.
        for (int i = 0; i < ids.Length; i++)
        {
            conrollers[i].gameObject.SetActive(true);
            conrollers[i].SetInfo(ids[i]);
        }
    }
}
