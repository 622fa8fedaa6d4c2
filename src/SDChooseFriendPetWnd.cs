/*
 * Fills the partner/pet choice list from the friend manager's fight list once, when the window
 * starts. Child buttons that already exist are reused, and extra ones are cloned from copyItem
 * into dragPanel and stacked downward. Each non-null friend is then paired with the next button in
 * list order, and any buttons left over are given null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 游戏开始 选择伙伴 选择宠物乱斗对手弹出层
class sdChooseFriendPetWnd : MonoBehaviour
{
    public GameObject copyItem;
    public GameObject dragPanel;


    void Refresh()
    {

        Hashtable pets = Singleton<sdFriendMgr>.Instance.GetFightList();
        int count = pets.Count;
        List<sdFriPetChooseBtn> btnPet = new List<sdFriPetChooseBtn>();
        sdFriPetChooseBtn[] btns = this.GetComponentsInChildren<sdFriPetChooseBtn>();
        foreach (sdFriPetChooseBtn test in btns)
        {
            btnPet.Add(test);
        }

        // Clones are made only while fewer than 15 buttons already exist; from 15 on, no new ones
        // are created and friends beyond the button count get no button.
        if (btns.Length < 15)
        {
            for (int i = btns.Length; i < count; i++)
            {
                GameObject go = Instantiate(copyItem) as GameObject;
                go.transform.parent = dragPanel.transform;
                go.transform.localPosition = copyItem.transform.localPosition;
                go.transform.localScale = copyItem.transform.localScale;
                Vector3 pos = go.transform.localPosition;

                // The offset uses the absolute index, so with 3 existing buttons the first clone
                // (i = 3) sits 360 units below copyItem's position.
                pos.y = pos.y - (120 * i);
                go.transform.localPosition = pos;
                btnPet.Add(go.GetComponent<sdFriPetChooseBtn>());
            }
        }

        IEnumerator it = btnPet.GetEnumerator();
        // Hashtable enumeration order is not defined, so which friend lands on which button
        // follows the table's internal order.
        foreach (DictionaryEntry entry in pets)
        {
            sdFriend pet = entry.Value as sdFriend;

            // A null entry is skipped without advancing the button enumerator, so filled buttons
            // stay contiguous.
            if (pet == null)
            {
                continue;
            }
            if (it.MoveNext())
            {
                sdFriPetChooseBtn btn = it.Current as sdFriPetChooseBtn;
                btn.SetInfo(pet);
                btn.gameObject.SetActive(true);
            }
        }
        // Buttons left after all friends are handed null but are not deactivated here.
        while (it.MoveNext())
        {
            sdFriPetChooseBtn btn = it.Current as sdFriPetChooseBtn;
            btn.SetInfo(null);
        }

    }

    void Start()
    {
        Refresh();
    }
    
}
