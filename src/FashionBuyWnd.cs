/*
 * Shows a confirmation window for buying a cart of fashion items. Awake wires the buttons and
 * caches six item slots and two price labels found by path under the window. RefreshItem fills and
 * centres the slots, totals the cost per currency from the goods-pool config, and stores in
 * bPayEnable whether the player can pay. BuyBtn_Click reads that state to pay through the fashion
 * window or show a message. RefreshItem must run before a click for the state to match the cart.
 */
using UnityEngine;
using System.Collections;

public class FashionBuyWnd : MonoBehaviour {

    UILabel lb_cash, lb_fragment;
    sdItemIcon[] itemSlot = new sdItemIcon[6];

    /// <summary>
    /// 1 means both totals are affordable, 2 means cash is short, and 3 means the second currency
    /// is short; when both are short, 3 wins because it is checked last.
    /// </summary>
    byte bPayEnable = 1;

    void Awake()
    {
        // The window is found by its instantiated clone name, so the prefab instance must already
        // exist when Awake runs.
        GameObject window = GameObject.Find("FashionBuyWnd_prefab(Clone)");

        GameObject btn_buy = window.transform.FindChild("btn_confirm").gameObject;
        UIEventListener.Get(btn_buy).onClick = BuyBtn_Click;

        GameObject bgObj = window.transform.FindChild("FullscreenFrame/bg_grey").gameObject;
        UIEventListener.Get(bgObj).onClick = Close_wnd;

        GameObject closeBtn = window.transform.FindChild("FullscreenFrame/btn_close").gameObject;
        UIEventListener.Get(closeBtn).onClick = Close_wnd;

        for (int i = 0; i < itemSlot.Length; i++)
        {
            itemSlot[i] = window.transform.FindChild("item" + i).GetComponent<sdItemIcon>();
        }

        lb_cash = window.transform.FindChild("Label_cash").GetComponent<UILabel>();
        lb_fragment = window.transform.FindChild("Label_fragment").GetComponent<UILabel>();
    }

    public void RefreshItem(Hashtable itemTable)
    {
        int count1 = 0, count2 = 0;

        /// 设置购物车商品列表
        int MinPos = -400;
        int MaxPos = 400;
        int length = 160;

        int ItemCount = itemTable.Count;
        // Centres the row on zero: with 3 items, StartPos = -400 + (800 + 160 - 480) / 2 = -160,
        // so slots sit at -160, 0 and 160; with 6 items they span -400 to 400.
        int StartPos = (MinPos + (MaxPos - MinPos + length - ItemCount * length) / 2);

        int index = 0;
        foreach (DictionaryEntry de in itemTable)
        {
            sdGameItem cell = (sdGameItem)de.Value;

            itemSlot[index].gameObject.SetActive(true);

            itemSlot[index].SetInfo((ulong)cell.templateID, 1);
            Vector3 pos = itemSlot[index].gameObject.transform.localPosition;
            itemSlot[index].gameObject.transform.localPosition = new Vector3(StartPos + (index * length), pos.y, pos.z);

            sdHashtable ht = sdConfDataMgr.Instance().GetTable("dmdsshopconfig.commonshops_goodspool");
            sdItemProperty pp = sdConfDataMgr.Instance().GetItemById(cell.templateID);

            if (pp != null)
            {
                itemSlot[index].gameObject.transform.FindChild("name").GetComponent<UILabel>().color = sdConfDataMgr.Instance().GetItemQuilityColor(pp.Quility);
                itemSlot[index].gameObject.transform.FindChild("name").GetComponent<UILabel>().text = pp.ShowName;
            }

            // The price is looked up by the cart key, not the template ID; an item whose key is
            // not in the pool adds nothing to either total.
            if (ht.ContainsKey((int)de.Key))
            {
                sdHashtable hhh = ht[(int)de.Key] as sdHashtable;

                int value = (int)hhh["CostNum"];

                HeaderProto.ECostType ctype = (HeaderProto.ECostType)(int)hhh["CostType"];

                // Cost types other than cash and avatar coin are left out of both totals.
                switch (ctype)
                {
                    case HeaderProto.ECostType.ECostType_Cash:
                        count1 += value;
                        break;
                    case HeaderProto.ECostType.ECostType_AvatarCoin:
                        count2 += value;
                        break;
                    default:
                        break;
                }
            }


            ++index;
        }

        // Hides the slots left over from an earlier, larger cart.
        while (index < itemSlot.Length)
        {
            itemSlot[index].gameObject.SetActive(false);
            index++;
        }

        // Reset on each refresh so an earlier shortfall does not stick.
        bPayEnable = 1;

        lb_cash.text = count1.ToString();
        bool r = Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_CASH, (uint)count1);
        lb_cash.color = r ? Color.white : Color.red;
        if (!r) bPayEnable = 2;

        lb_fragment.text = count2.ToString();
        r = Singleton<sdUICharacter>.Instance.CheckMoney(HeaderProto.EMoneyType.MONEYTYPE_NEWCOIN4, (uint)count2);
        lb_fragment.color = r ? Color.white : Color.red;
        if (!r) bPayEnable = 3;
    }

        void BuyBtn_Click(GameObject obj)
    {
        if (bPayEnable == 1)
        {
            GameObject wnd = Singleton<sdUICharacter>.Instance.fashionWnd;
            if (wnd != null)
            {
                wnd.GetComponent<FashionWnd>().PayShoppingCart();
            }
        }
        else if (bPayEnable == 2)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5697"), null, false);
        }
        else if (bPayEnable == 3)
        {
            Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5698"), null, false);
        }
        // The window closes after every click, whichever branch ran.
        Close_wnd(null);
    }

    public void Close_wnd(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowFashionBuyWnd(false, null);
    }
   
}
