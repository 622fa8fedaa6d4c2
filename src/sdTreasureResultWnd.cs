/*
 * Shows the rewards from opening chests in 20 prebuilt slots and reveals them one by one.
 * stTreasureTween groups the three scale tweens of one slot, and Awake builds lstTween in the same
 * order as itemArray so equal indices match. Refresh places each reward, gives it a quality
 * effect, hides every slot and shows the first. Update then reveals the rest over time and finally
 * shows the confirm button, plus the arrow when there are more rewards than slots.
 */
using UnityEngine;
using System.Collections.Generic;
public class stTreasureTween
{
    public TweenScale itemscale;
    public TweenScale effectscale;
    public TweenScale effect2scale;
}
public class sdTreasureResultWnd : MonoBehaviour {

    static int ms_onelineY = 0;
    static int ms_twolineY1 = 150;
    static int ms_twolineY2 = -85;
    private bool m_bStart = false;
    private float m_fTime = 0;
    public GameObject m_rainbowEffect;
    public GameObject m_blueEffect;
    public GameObject m_purpleEffect;
    public GameObject m_smallEffect;
    public GameObject m_greenEffect;
    public GameObject m_normalEffect;
    public GameObject m_boomEffect;

    int m_itemCount = 0;

    GameObject root = null;
    GameObject btn = null;      //领取
    GameObject labeltitle = null;//恭喜获得
    GameObject arrow = null;    //箭头======20条以上显示
    UIScrollView m_scrollView = null;
    GameObject[] itemArray = new GameObject[20];
    int m_itemIndex = 10;
    float ms_showtime = 0.3f;    //每个物品出现的时间
    List<stTreasureTween> lstTween = new List<stTreasureTween>();

    void Awake()
    {
        root = GameObject.Find("TreasureResultWnd(Clone)");
        root.transform.localPosition = new Vector3(0, 703, 0);
        Transform sv = root.transform.FindChild("Scroll View");
        for (int i = 0; i < itemArray.Length; i++)
        {
            // Requires children item0 to item19 under Scroll View, each with an item_Y child
            // holding item, effect and effect2 objects that carry TweenScale components.
            itemArray[i] = sv.FindChild("item" + i.ToString()).gameObject;

            Transform t = itemArray[i].transform.FindChild("item_Y");
            stTreasureTween tstTween = new stTreasureTween();
            tstTween.itemscale = t.FindChild("item").GetComponent<TweenScale>();
            tstTween.effectscale = t.FindChild("effect").GetComponent<TweenScale>();
            tstTween.effect2scale = t.FindChild("effect2").GetComponent<TweenScale>();
            lstTween.Add(tstTween);
        }
        btn = root.transform.FindChild("treasureresult_confirm").gameObject;
        labeltitle = root.transform.FindChild("Sprite_title").gameObject;


        m_scrollView = root.transform.FindChild("Scroll View").GetComponent<UIScrollView>();
        arrow = root.transform.FindChild("ArrowBar").gameObject;
    }

    void Update()
    {
        // Runs every frame, even while idle, so the position set in Awake is replaced from the
        // first frame on.
        root.transform.localPosition = new Vector3(0, 0, -703);
        if (false == m_bStart)
        {
            return;
        }

        // Unscaled time keeps the reveal going when Time.timeScale is zero.
        m_fTime += Time.unscaledDeltaTime;
        // Slots up to index 10 each wait 0.3 seconds; once the index reaches 10 the second test
        // holds, and slots from 11 onward appear one per frame. With 3 rewards, slots 0, 1 and 2
        // show at 0, 0.3 and 0.6 seconds and the button at about 0.9.
        if ((m_fTime > ms_showtime) || (m_itemIndex >= 10))
        {
            m_itemIndex++;
            if (m_itemIndex >= m_itemCount)
            {
                //停止
                m_bStart = false;
                btn.SetActive(true);
                // The arrow appears only when the reward count is above the 20 slots.
                arrow.SetActive((m_itemCount > 20) ? true : false);
            }
            else
            {
                m_fTime = 0;
                ShowItem(m_itemIndex);
            }
        }
    }


    public void Refresh(ref List<stTreasure> lsttreasure)
    {
        int groupCount = lsttreasure.Count;
        int startx = 0;
        if (groupCount <= 5)
        {
            // Up to five rewards sit in one centred row: 3 rewards give a startx of -240 and x
            // positions of -240, 0 and 240; more than five start at -480.
            startx = (groupCount - 1) * (-120);
        }
        else
        {
            startx = -480;
        }
        int incontY = 0;
        int i = 0;

        var scollview = root.transform.FindChild("Scroll View").GetComponent<UIScrollView>();
        // Scroll position, panel position and clip offset are reset so each Refresh starts from
        // the same view, whatever was scrolled before.
        scollview.ResetPosition();

        root.transform.FindChild("Scroll View").localPosition = new Vector3(0, -50, 0);

        UIPanel uiPanel = root.transform.FindChild("Scroll View").GetComponent<UIPanel>();
        uiPanel.clipOffset = new Vector2(0, 20);

        for (; i < lsttreasure.Count; i++)
        {
            var templet = sdConfDataMgr.Instance().GetItemById(lsttreasure[i].tid);
            if ((null != templet) && (i < itemArray.Length))
            {
                itemArray[i].GetComponent<BoxCollider>().enabled = lsttreasure.Count > 10? true : false;
                // More than five rewards use two rows: indices 0 to 4 at y 150, the rest at -85.
                // From index 10 on, each further row of five sits a further 220 lower, starting at -305.
                incontY = (groupCount <= 5) ? 0 : ((i < 5) ? ms_twolineY1 : ms_twolineY2);
                if (i >= 10)
                {
                    incontY -= 220 * (i / 5 - 1);
                }

                sdItemIcon item = itemArray[i].transform.FindChild("item_Y").FindChild("item").GetComponent<sdItemIcon>();
                item.SetInfo((ulong)lsttreasure[i].tid, lsttreasure[i].count);

                UILabel namelabel = itemArray[i].transform.FindChild("item_Y").FindChild("item").FindChild("Label_name").GetComponent<UILabel>();
                namelabel.text = templet.ShowName;
                namelabel.color = sdConfDataMgr.Instance().GetItemQuilityColor(templet.Quility);

                itemArray[i].transform.localPosition = new Vector3(startx + i % 5 * 240, incontY, 0);

                // Slots start hidden, with the icon at zero scale and the item and effect tweens
                // rewound, so ShowItem's PlayForward runs from the beginning.
                itemArray[i].SetActive(false);
                item.gameObject.transform.localScale = Vector3.zero;
                lstTween[i].itemscale.ResetToBeginning();
                lstTween[i].effectscale.ResetToBeginning();

                //开始动画======================================================
                Transform effect = itemArray[i].transform.FindChild("item_Y").FindChild("effect");
                Transform effect2 = itemArray[i].transform.FindChild("item_Y").FindChild("effect2");

                // Destroy takes effect at the end of the frame, so childCount stays stable during
                // the loop; DetachChildren then unparents the dying objects so the new effects are
                // the only children.
                for (int j = 0; j < effect.childCount; j++)
                {
                    Transform r = effect.GetChild(j);
                    if (null != r)
                    {
                        Destroy(r.gameObject);
                    }
                }
                effect.DetachChildren();
                
                for (int j = 0; j < effect2.childCount; j++)
                {
                    Transform r = effect2.GetChild(j);
                    if (null != r)
                    {
                        Destroy(r.gameObject);
                    }
                }
                effect2.DetachChildren();
                GameObject e = null;

                // The burst effect is added for every reward; quality 5 adds rainbow, 4 purple, 3
                // blue, 2 green and below 2 normal, while higher values get the burst alone.
                GameObject o = (GameObject)Instantiate(m_boomEffect);

                if (templet.Quility == 4)
                {
                    e = (GameObject)Instantiate(m_purpleEffect);
                }
                else if (templet.Quility == 5)
                {
                    e = (GameObject)Instantiate(m_rainbowEffect);
                }
                else if (templet.Quility == 3)
                {
                    e = (GameObject)Instantiate(m_blueEffect);
                }
                else if (templet.Quility == 2)
                {
                    e = (GameObject)Instantiate(m_greenEffect);
                }
                else if (templet.Quility < 2)
                {
                    e = (GameObject)Instantiate(m_normalEffect);
                }
                if (null != e)
                {
                    e.SetActive(true);
                    // Setting parent keeps the world position, so the local scale, rotation and
                    // position are reset afterwards to centre the effect on its slot.
                    e.transform.parent = effect;
                    e.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                    e.transform.localRotation = Quaternion.identity;
                    e.transform.localPosition = Vector3.zero;
                }

                if (null != o)
                {
                    o.SetActive(true);
                    o.transform.parent = effect;
                    o.transform.localScale = Vector3.one;
                    o.transform.localRotation = Quaternion.identity;
                    o.transform.localPosition = Vector3.zero;
                }
            }
        }

        // m_itemCount is the full list length, even past 20; ShowItem ignores indices beyond the
        // slots, while Update still counts through them.
        m_itemCount = i;
        // With fewer than 20 rewards, the unused slots are hidden.
        for (; i < itemArray.Length; i++)
        {
            itemArray[i].SetActive(false);
        }

        btn.SetActive(false);
        labeltitle.SetActive(true);
        arrow.SetActive(false);

        m_fTime = 0;
        m_itemIndex = 0;
        m_bStart = true;
        // Index 0 appears at once, and Update takes over from there.
        ShowItem(m_itemIndex);    //先显示第一个
    }

    void ShowItem(int index)
    {
        // Indices past the reward count, the slots or the tween list do nothing.
        if (index >= m_itemCount)
        {
            return;
        }

        if (index >= itemArray.Length)
        {
            return;
        }

        if (index >= lstTween.Count)
        {
            return;
        }

        itemArray[index].SetActive(true);
        lstTween[index].itemscale.PlayForward();
        lstTween[index].effectscale.PlayForward();

        itemArray[index].transform.FindChild("item_Y").FindChild("item").localScale = Vector3.zero;
    }
}
