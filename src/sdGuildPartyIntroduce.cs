/*
 * Fills the party-introduction window with one text row per entry of the guildpartyintroduce
 * table, and closes it through sdUICharacter when its close sprite is clicked.
 */
using UnityEngine;

public class sdGuildPartyIntroduce : MonoBehaviour
{
    private UnityEngine.Transform scrollView;

    private void Awake()
    {
        GameObject go = GameObject.Find("GuildPartyIntroduce(Clone)");
        scrollView = go.transform.FindChild("Scroll View");
        GameObject go_btnclose = go.transform.FindChild("FullscreenFrame").FindChild("Sprite_close").gameObject;
        UIEventListener.Get(go_btnclose).onClick = Close_Click;
    }

    private void Close_Click(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowGuildPartyIntroduce(false);
    }

	// Use this for initialization
	void Start ()
    {
        // Start runs once per component, so the list is built only on the window's first
        // activation.
        GameObject introduceItem = scrollView.FindChild("item0").gameObject;
        sdHashtable guildPartyIntroduce = sdConfDataMgr.Instance().GetTable("guildpartyintroduce");

        for (int i = 0; i < guildPartyIntroduce.Count; i++)
        {
            // Entries are read by position through ValueByIndex, so row order follows the table's
            // stored order. Each row's Label_name gets the entry's "info" value.
            sdHashtable introduceInfo = guildPartyIntroduce.ValueByIndex(i) as sdHashtable;
            GameObject go_help = null;
            UnityEngine.Transform t_help = scrollView.FindChild("item" + i.ToString());
            if (t_help != null)
            {
                go_help = t_help.gameObject;
            }
            else
            {
                // Missing rows are cloned from item0 and stacked 45 units apart. For example, row
                // 3 sits at item0.y - 135.
                go_help = GameObject.Instantiate(introduceItem) as GameObject;
                go_help.transform.parent = scrollView;
                go_help.transform.localPosition = new Vector3(introduceItem.transform.localPosition.x,
                    introduceItem.transform.localPosition.y - 45 * i, introduceItem.transform.localPosition.z);
                go_help.transform.localScale = Vector3.one;
                go_help.transform.localRotation = Quaternion.identity;
            }
            go_help.name = "item" + i.ToString();
            UILabel ll_name = go_help.transform.FindChild("Label_name").GetComponent<UILabel>();
            ll_name.text = introduceInfo["info"].ToString();
        }
	}
	
}
