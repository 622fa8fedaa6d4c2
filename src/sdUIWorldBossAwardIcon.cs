/*
 * Shows one world-boss rank reward row. It takes an index into the world-boss rank table and reads
 * the row's start rank, end rank and two reward items. From the rank range it picks a badge sprite
 * and an optional label, then fills the two item icons. Index 0 resets every field to its default
 * and hides the object.
 */
using UnityEngine;

public class sdUIWorldBossAwardIcon : MonoBehaviour
{
    public GameObject bg;
    public GameObject awardbg;

    public GameObject picRank;

    public GameObject lbRank;

    public GameObject item0;
    public GameObject item1;

    int m_iStart = 1;
    int m_iEnd = 1;

    /// <summary>
    /// Row index last passed to SetIdAndReflashUI; 0 means an empty, hidden slot.
    /// </summary>
    int m_iIndex;

    int m_iItem0;
    int m_iItemCount0;
    int m_iItem1;
    int m_iItemCount1;

	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {

    }

    public void SetIdAndReflashUI(int iIndex)
    {
        // Index 0 marks an unused slot. Fields return to their initial values (range 1..1, no
        // items) so the next call starts from a known state.
        if (iIndex == 0)
        {
            m_iIndex = 0;
            m_iStart = 1;
            m_iEnd = 1;

            m_iItem0 = 0;
            m_iItemCount0 = 0;
            m_iItem1 = 0;
            m_iItemCount1 = 0;

            this.gameObject.SetActive(false);

            return;
        }

        // The object is activated before the table lookup, so a missing row leaves it visible with
        // its previous sprite, label and icons.
        this.gameObject.SetActive(true);

        m_iIndex = iIndex;

        //读表
        sdHashtable RankItem = sdConfDataMgr.Instance().GetWorldBossRankItem(m_iIndex);

        if (RankItem == null)
        {
            return;
        }

        // Every value is read through ToString and then Int32.Parse, so a missing key or
        // non-numeric value throws here and the icons are not updated.
        m_iStart = System.Int32.Parse(RankItem["Start"].ToString());
        m_iEnd = System.Int32.Parse(RankItem["End"].ToString());

        m_iItem0 = System.Int32.Parse(RankItem["RewardItems.i1.ItemID"].ToString());
        m_iItemCount0 = System.Int32.Parse(RankItem["RewardItems.i1.Count"].ToString());

        m_iItem1 = System.Int32.Parse(RankItem["RewardItems.i2.ItemID"].ToString());
        m_iItemCount1 = System.Int32.Parse(RankItem["RewardItems.i2.Count"].ToString());

        // try to set rand pic ans text by start&End;
        if (m_iStart == m_iEnd)
        {
            if (lbRank)
            {
                lbRank.SetActive(false);
            }

            if (m_iStart == 1)
            {
                if (picRank)
                {
                    picRank.GetComponent<UISprite>().spriteName = "if-n1";
                }
            }
            else if (m_iStart == 2)
            {
                if (picRank)
                {
                    picRank.GetComponent<UISprite>().spriteName = "if-n2";
                }
            }
            else if (m_iStart == 3)
            {
                if (picRank)
                {
                    picRank.GetComponent<UISprite>().spriteName = "if-n3";
                }
            }
            else
            {
                if (picRank)
                {
                    picRank.GetComponent<UISprite>().spriteName = "if-n4";
                }

                if (lbRank)
                {
                    lbRank.SetActive(true);
                    lbRank.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6139"), m_iStart.ToString());
                }
            }
        }
        else
        {
            if (picRank)
            {
                picRank.GetComponent<UISprite>().spriteName = "if-n5";
            }

            if (lbRank)
            {
                // An End of 999999 formats the label with Start − 1 alone, e.g. Start 101 gives
                // 100. Any other range formats both bounds, e.g. 11 and 20.
                if (m_iEnd == 999999)
                {
                    lbRank.SetActive(true);
                    lbRank.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("5298"), (m_iStart - 1).ToString());
                }
                else
                {
                    lbRank.SetActive(true);
                    lbRank.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6140"), m_iStart.ToString(), m_iEnd.ToString());
                }
            }
        }

        // set awards
        if (item0)
        {
            // Item IDs are parsed as int and cast to ulong for sdItemIcon; a zero ID and count are
            // passed through unchanged.
            item0.GetComponent<sdItemIcon>().SetInfo((ulong)m_iItem0, m_iItemCount0);
        }

        if (item1)
        {
            item1.GetComponent<sdItemIcon>().SetInfo((ulong)m_iItem1, m_iItemCount1);
        }
    }
}
