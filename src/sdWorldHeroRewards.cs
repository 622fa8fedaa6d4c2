/*
 * Fills the world-hero rewards panel from the sky-rank config table. Awake finds the panel by its
 * clone name, hides the template row and wires the close button. Refresh then gives each config
 * entry one row, reusing a row found by its index name or cloning the template. It fills in the
 * rank span and the two reward icons for each row.
 */
using UnityEngine;

public class sdWorldHeroRewards : MonoBehaviour {

    private GameObject m_go_root_items;
    private GameObject m_go_t_item;

	// Use this for initialization
	void Awake () {
        // Looks the panel up by name across the scene, so an object named exactly
        // WorldHeroRewards(Clone) must already exist when Awake runs.
        GameObject go =GameObject.Find("WorldHeroRewards(Clone)");

        m_go_root_items = go.transform.FindChild("Sprite/panel_pvpreward/grid").gameObject;
        m_go_t_item = go.transform.FindChild("Sprite/panel_pvpreward/grid/pvprewarditem00").gameObject;

        // The template is itself named pvprewarditem00, so in Refresh row 0 finds and re-activates
        // the template rather than a clone.
        m_go_t_item.SetActive(false);

        GameObject btn_close = go.transform.FindChild("Sprite/btn_close").gameObject;
        UIEventListener.Get(btn_close).onClick = Close_click;
	}

    void Close_click(GameObject obj)
    {        
        Singleton<sdUICharacter>.Instance.ShowWorldHeroRewards(false);
    }
	
	void Start () {
	
	}

    void OnClick()
    {
    }

    public void Refresh()
    {
        if (m_go_t_item == null)
        {
            return;
        }

        m_go_t_item.SetActive(false);

        sdHashtable items = sdConfDataMgr.Instance().GetTable("dmdsskyrankconfig.skyranks");
        for (int i = 0; i < items.Count; ++i)
        {
            sdHashtable skyrankconfig = items.ValueByIndex(i) as sdHashtable;

            // Names use two digits, e.g. i = 3 gives pvprewarditem03; a missing name means a clone
            // of the template is attached under the grid with a neutral transform.
            Transform t = m_go_root_items.transform.FindChild(string.Format("pvprewarditem{0:D2}",i));
            if(t == null)
            {
                GameObject go = Instantiate(m_go_t_item) as GameObject;
                t = go.transform;
                t.transform.parent = m_go_root_items.transform;
                t.transform.localPosition = Vector3.zero;
                t.transform.localScale = Vector3.one;
                t.transform.localRotation = Quaternion.identity;
                t.name = string.Format("pvprewarditem{0:D2}", i);
            }

            t.gameObject.SetActive(true);


            // Config ranks are zero-based and the displayed ranks add 1, e.g. StartRank 3 and
            // EndRank 9 show as 4 to 10.
            int start = (int)skyrankconfig["StartRank"] + 1;
            int end = (int)skyrankconfig["EndRank"] + 1;
            //前三名
            if(i <= 2)
            {
                // The first three rows, by table index rather than by rank values, show sprites
                // if-n1 to if-n3 and hide the text label.
                t.transform.FindChild("Sprite_rank").gameObject.SetActive(true);
                UISprite _sprite = t.transform.FindChild("Sprite_rank").GetComponent<UISprite>();
                _sprite.spriteName = "if-n" + (i + 1).ToString();

                //hide 
                t.transform.FindChild("Label_reward1").gameObject.SetActive(false);
            }
            //一个名次
            else if (start == end)
            {
                // A one-rank span uses the generic if-n5 sprite and formats localized text 5233
                // with that single rank.
                t.transform.FindChild("Label_reward1").gameObject.SetActive(true);

                UISprite _sprite = t.transform.FindChild("Sprite_rank").GetComponent<UISprite>();
                _sprite.spriteName = "if-n5";
                t.transform.FindChild("Label_reward1").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5233"), start);
            }
            //多个名次
            else
            {
                // A wider span formats localized text 6218 with both the start and the end rank.
                t.transform.FindChild("Label_reward1").gameObject.SetActive(true);

                UISprite _sprite = t.transform.FindChild("Sprite_rank").GetComponent<UISprite>();
                _sprite.spriteName = "if-n5";
                t.transform.FindChild("Label_reward1").GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6218"), start, end);
            }

            //奖励物品 
            for (int j = 1; j <= 2; j++)
            {
                // Each row needs children Sprite_rewardicon1_1 and Sprite_rewardicon1_2. Icon 1
                // shows the cash amount as item 101 and icon 2 shows the honour amount as item 98.
                sdItemIcon itemicon = t.transform.FindChild("Sprite_rewardicon1_" + j).GetComponent<sdItemIcon>();
                itemicon.panelType = PanelType.Panel_PVPRankReward;
                int num = j == 1 ? (int)skyrankconfig["cash"] : (int)skyrankconfig["honour"];
                itemicon.SetInfo((ulong)(j == 1 ?101u : 98u), num);
            }
        }
    }
}
