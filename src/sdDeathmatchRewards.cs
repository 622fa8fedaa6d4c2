/*
 * Reward list popup: Awake finds the list panel, the template row and the close button by child
 * path. Refresh builds one row per rank entry in the config table, reusing a row whose name
 * already matches or cloning the template, and fills a rank sprite or label and two reward icons
 * per row.
 */
using UnityEngine;

public class sdDeathmatchRewards : MonoBehaviour
{
    private GameObject pvpRewards;
    private GameObject pvpRewardsItem;

    private void Awake()
    {
        GameObject self = gameObject;
        pvpRewards = self.transform.FindChild("Sprite/panel_pvpreward").gameObject;
        pvpRewardsItem = self.transform.FindChild("Sprite/panel_pvpreward/pvprewarditem00").gameObject;
        // The template starts hidden; only rows filled by Refresh are shown.
        pvpRewardsItem.SetActive(false);

        GameObject btn_close = self.transform.FindChild("Sprite/btn_close").gameObject;
        UIEventListener.Get(btn_close).onClick = Close_click;
    }

    void Close_click(GameObject obj)
    {
		Singleton<ChaosEnterPanel>.Instance.ShowReward(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnClick()
    {
    }

    public void Refresh()
    {
        if (pvpRewardsItem == null)
            return;

        pvpRewardsItem.SetActive(false);

        sdHashtable rankInfo = sdConfDataMgr.Instance().GetChaosRankData();
        if (rankInfo == null)
        {
            Debug.LogError("(VALLELIA)sdDeathmatchRewards:Refresh.rankInfo is null");
            return;
        }

        for (int i = 0; i < rankInfo.Count; ++i)
        {
            sdHashtable rankData = rankInfo.ValueByIndex(i) as sdHashtable;

            // Row 0 matches the template's own name, so the template is reused in place as the
            // first row and only later rows are cloned.
            Transform ts = pvpRewards.transform.FindChild(string.Format("pvprewarditem{0:D2}", i));
            if (ts == null)
            {
                GameObject newObj = GameObject.Instantiate(pvpRewardsItem) as GameObject;
                ts = newObj.transform;
                ts.transform.parent = pvpRewards.transform;
                // Clones stack 140 units apart, e.g. row 3 sits at y = -420.
                ts.transform.localPosition = new Vector3(0, 0 - 140 * i, 0);
                ts.transform.localScale = Vector3.one;
                ts.transform.localRotation = Quaternion.identity;
                ts.name = string.Format("pvprewarditem{0:D2}", i);
            }

            ts.gameObject.SetActive(true);

            int rank = (int)rankData["Index"];
            int item1 = (int)rankData["RewardItems.i1.ItemID"];
            int itemCount1 = (int)rankData["RewardItems.i1.Count"];
            int item2 = (int)rankData["RewardItems.i2.ItemID"];
            int itemCount2 = (int)rankData["RewardItems.i2.Count"];

            Debug.Log("rank : " + rank + " - item1 : " + item1 + " - itemCount1 : " + itemCount1 + " - item2 : " + item2 + " - itemCount2 : " + itemCount2);

            // The first three rows use numbered rank sprites ("if-n1" to "if-n3") and hide the
            // text; later rows use "if-n5" plus a localized label formatted with the rank value.
            if (i <= 2)
            {
                ts.transform.FindChild("Sprite_rank").gameObject.SetActive(true);

                UISprite sprite = ts.transform.FindChild("Sprite_rank").GetComponent<UISprite>();
                sprite.spriteName = "if-n" + (i + 1).ToString();

                ts.transform.FindChild("Label_reward1").gameObject.SetActive(false);
            }
            else
            {
                ts.transform.FindChild("Label_reward1").gameObject.SetActive(true);

                UISprite sprite = ts.transform.FindChild("Sprite_rank").GetComponent<UISprite>();
                sprite.spriteName = "if-n5";

                ts.transform.FindChild("Label_reward1").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5233"), rank);
            }

            // Each row has two icons, named with suffix 1 and 2, fed from the i1 and i2 reward
            // fields.
            for (int j = 1; j <= 2; j++)
            {
                sdItemIcon icon = ts.transform.FindChild("Sprite_rewardicon1_" + j).GetComponent<sdItemIcon>();
                icon.panelType = PanelType.Panel_PVPRankReward;

                int Itemcount = ((j == 1) ? itemCount1 : itemCount2);
                icon.SetInfo((ulong)((j == 1) ? item1 : item2), Itemcount);
            }
        }
    }
}
