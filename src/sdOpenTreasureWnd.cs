/*
 * Drives the window for opening chests with keys. Awake finds the window root by its clone name,
 * caches the key icon and both open buttons, and wires their clicks. Init fills the chest and key
 * display from item templates and bag counts, and works out how many chests can be opened.
 * OpenTreasure then sends a use-item request for one chest or up to ten and disables the buttons.
 * With no chest openable it offers to buy keys instead, and a purchase calls back into
 * ShowOpenTreasureWnd with the stored chest UID.
 */
using UnityEngine;

public class sdOpenTreasureWnd : MonoBehaviour {

    Transform root = null;

    public uint m_usecostitemID = 0;		//所需道具
    int m_usecostitemNum = 0;               //单次所需道具数
    int m_usecostitemTotal = 0;				//背包里的道具====显示用
    public ulong m_treasureUID;             //宝箱唯一ID
    int m_MaxUseCount = 0;					//最大可开宝箱数
    int m_count = 0;						//宝箱总数====显示用

    GameObject m_keyobj = null;				//钥匙控件的ICON
    GameObject btn_openone = null;
    GameObject btn_openten = null;

    void Awake()
    {
        // The window clone must already be in the scene; otherwise root stays null and the
        // FindChild calls below throw.
        var go = GameObject.Find("OpenTreasureWnd(Clone)");
        if (null != go)
        {
            root = go.transform;
        }

        m_keyobj = root.FindChild("Sprite_top/Sprite_key").gameObject;

        btn_openone = root.FindChild("open_one").gameObject;
        UIEventListener.Get(btn_openone).onClick = OpenOne_Click;

        btn_openten = root.FindChild("open_ten").gameObject;
        UIEventListener.Get(btn_openten).onClick = OpenTen_Click;

    }


    void OpenOne_Click(GameObject obj)
    {
        OpenTreasure(true);
    }
    void OpenTen_Click(GameObject obj)
    {
        OpenTreasure(false);
    }

    public void SetBtnActive(bool bActive)
    {
        BoxCollider boxCollider = btn_openone.GetComponent<BoxCollider>();
        if (null != boxCollider)
        {
            boxCollider.enabled = bActive;
        }

        boxCollider = btn_openten.GetComponent<BoxCollider>();
        if (null != boxCollider)
        {
            boxCollider.enabled = bActive;
        }
    }

    public void Init(ulong treasureID)
    {
        SetBtnActive(true);

        sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(treasureID);
        if (item == null)
        {
            Singleton<sdUICharacter>.Instance.ShowOpenTreasureWnd(false, 0);
            return;
        }

        root.localPosition = new Vector3(0, 0, -701);

        var templet = sdConfDataMgr.Instance().GetItemById(item.templateID);
        // While m_treasureUID holds ulong.MaxValue nothing is filled and OpenTreasure returns at
        // once; the field is only overwritten inside this block, so that value stays until it is
        // set from outside.
        if ((null != templet) && (ulong.MaxValue != m_treasureUID))
        {
            m_treasureUID = treasureID;
            m_count = Singleton<sdGameItemMgr>.Instance.GetItemCount(item.templateID);

            //宝箱ID
            sdItemIcon box = root.FindChild("Sprite_top").FindChild("$item").GetComponent<sdItemIcon>();
            box.SetInfo(treasureID, m_count);

            //宝箱名称
            UILabel namelabel = root.FindChild("Sprite_top").FindChild("Label_name").GetComponent<UILabel>();
            namelabel.text = templet.ShowName;
            namelabel.color = sdConfDataMgr.Instance().GetItemQuilityColor(templet.Quility);

            //从data中获取钥匙id、每次所需钥匙数量、钥匙总数
            m_usecostitemID = (uint)templet.UseCostItemID;
            m_usecostitemNum = templet.UseCostItemNum;
            m_usecostitemTotal = Singleton<sdGameItemMgr>.Instance.GetItemCount((int)m_usecostitemID);

            var keytemplet = sdConfDataMgr.Instance().GetItemById((int)m_usecostitemID);
            //钥匙
            if (null != keytemplet)
            {
                //设置钥匙物体的信息
                m_keyobj.GetComponent<UISprite>().spriteName = keytemplet.IconPath;

                //钥匙名称+数量
                UILabel keylabel = root.FindChild("Sprite_top").FindChild("Label_num").GetComponent<UILabel>();
                // Shows the key name followed by x and the bag total, so a total of 7 ends in x7.
                keylabel.text = keytemplet.ShowName + "x" + m_usecostitemTotal.ToString();
                keylabel.color = sdConfDataMgr.Instance().GetItemQuilityColor(keytemplet.Quility);
            }
            EyeUtil.Log("cnt/total =" + m_count.ToString() + "/" + m_usecostitemTotal.ToString());


            //描述
            UILabel desc = root.FindChild("Sprite_top/Label_desc").GetComponent<UILabel>();
            desc.text = templet.Description;

            // Takes the smaller of the whole opens the keys allow and the chests held: 7 keys at 2
            // each give 3, capped to 2 if only 2 chests exist. A cost of zero throws
            // DivideByZeroException.
            m_MaxUseCount = (m_usecostitemTotal / m_usecostitemNum) > m_count ? m_count : (m_usecostitemTotal / m_usecostitemNum);
        }
    }

    public void OpenTreasure(bool bOne)
    {
        if (ulong.MaxValue == m_treasureUID)
        {
            return;
        }

        if (0 == m_MaxUseCount)
        {
            Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(sdConfDataMgr.Instance().GetShowStr("OpenTreasurebuykeys"),
                Buykey, null, 0, -710f);
            return;
        }

        // The buttons stay disabled while the request is out; SetBtnActive(true), which Init also
        // calls, turns them back on.
        SetBtnActive(false);
        // The ten button sends min(m_MaxUseCount, 10): with 3 openable it sends 3, and with 14 it
        // sends 10.
        sdItemMsg.notifyUseItem(m_treasureUID,
            bOne ? 1 : ((m_MaxUseCount >= 10) ? 10 : m_MaxUseCount),
            eUseType.eUT_OpenTreasure);
    }

    public void Buykey()
    {
        Singleton<sdMallManager>.Instance.ActiveBatchPanel(true, (int)m_usecostitemID, 1, BuykeySuccess);
    }

    void BuykeySuccess()
    {
        Singleton<sdUICharacter>.Instance.ShowOpenTreasureWnd(true, m_treasureUID);
    }
}
