/*
 * SetInfo hides the button for id 0, stores the id and shows the pet template's icon when a
 * template is found; a click asks the character UI to show that pet.
 */
using UnityEngine;

public class sdFriPetBtn : MonoBehaviour {
    public ulong tid;
    public GameObject bg;
    public void SetInfo(ulong id)
    {
        if (0 == id)
            gameObject.SetActive(false);
        else
            gameObject.SetActive(true);

        tid = id;

        sdPetProperty tmpPro = sdConfDataMgr.Instance().GetPetTemplate((uint)id);

        if (null != bg && null != tmpPro)
        {
            bg.GetComponent<UISprite>().spriteName = tmpPro.Icon;
        }
    }

    void OnClick()
    {
        Singleton<sdUICharacter>.Instance.ShowFriPetAvatar(tid);
    }
}
