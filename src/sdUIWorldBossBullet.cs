/*
 * Runs the world-boss scrolling and pop-up damage messages while the boss is open and the static
 * switch is on. Each frame Update polls the server every 20 s while the shared queue holds fewer
 * than 10 entries. It counts down six slot cooldowns: four horizontal lanes and an up and a down
 * pop slot. It then hands the queue's first entry to the least-busy lane and its last entry to a
 * free pop slot. SelectLineItem and SelectUpOrDownItem store iLineIndex and iUpDown, which
 * CreateLineMoveItem and CreateUpDownItem then read, so each select must run before its create.
 * Every clone is named "txtWorldBossBulletItem", and DestoryAllBulletItem removes clones by that
 * name.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Cooldown state for one display slot: iMTime is the remaining busy time in milliseconds and iType
/// is the slot's BulletType.
/// </summary>
public class SWBBulletTxtItem
{
    public int iMTime = 0;
    public int iType = (int)BulletType.emBule_Line1;
}

public class sdUIWorldBossBullet : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share the switch and it outlives this object. Update shows messages
    /// only while it is true, and SetBulletOpenUI mirrors it on the button.
    /// </summary>
    public static bool m_bBulletOpen = true;

    public SWBBulletTxtItem m_LineItem0 = new SWBBulletTxtItem();
    public SWBBulletTxtItem m_LineItem1 = new SWBBulletTxtItem();
    public SWBBulletTxtItem m_LineItem2 = new SWBBulletTxtItem();
    public SWBBulletTxtItem m_LineItem3 = new SWBBulletTxtItem();
    public SWBBulletTxtItem m_UpItem = new SWBBulletTxtItem();
    public SWBBulletTxtItem m_DownItem = new SWBBulletTxtItem();

    public GameObject BulletPnl;
    public GameObject lbMessageMove;
    public GameObject lbMessageUp;
    public GameObject lbMessageDown;

    /// <summary>
    /// Per-lane thresholds in ms, indexed by iLineIndex. A lane accepts a new message once its
    /// remaining time is at or below its value, so consecutive messages on a lane overlap. Four
    /// entries match the four lanes.
    /// </summary>
    public int[] m_iLeftTime = new int[] { 2500, 3000, 2250, 2750 };

    /// <summary>
    /// Vertical pixel spacing: between scrolling lanes, and between stacked pop-up rows.
    /// </summary>
    public int m_iLineHeightVal = 38;
    public int m_iUpHeightVal = 45;

    public GameObject btnBullet;

    /// <summary>
    /// Lane chosen by the last SelectLineItem; it is also the index into m_iLeftTime and the offset
    /// for the barrage type and vertical position.
    /// </summary>
    private int iLineIndex = 0;
    private int iUpDown = 0;

    /// <summary>
    /// Pop-up clones made by the latest CreateUpDownItem. The list is rebuilt on every call and is
    /// not an owner list; the clones are never destroyed from it.
    /// </summary>
    private List<GameObject> m_txtListItem = new List<GameObject>();

    /// <summary>
    /// Starts at 20 so the first open frame with a short queue sends a request immediately.
    /// </summary>
    private float fTime = 20.0f;


    void Awake()
    {
    }

	// Use this for initialization
	void Start () 
    {
	
	}

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.activeSelf)
        {
            int iStatus = Singleton<sdActGameMgr>.Instance.BossInfo.m_Status;

            // *1 show mgr 
            if (m_bBulletOpen && iStatus == (int)BossState.emBossState_Open)
            {
                // The timer advances only while the queue is below 10, so a full queue pauses
                // polling without resetting the 20 s count.
                if (Singleton<sdActGameMgr>.Instance.m_listWBBullet.Count < 10)
                {
                    if (fTime >= 20.0f)
                    {
                        fTime = 0.0f;
                        sdActGameMsg.Send_CS_WB_BULLET_SCREEN_REQ();
                    }

                    fTime += Time.unscaledDeltaTime;
                }

                // When the panel is reopened, cooldowns and leftover clones are cleared first, so
                // no stale slot state or label carries over.
                if (BulletPnl != null && !BulletPnl.activeSelf)
                {
                    InitTxtItem();
                    DestoryAllBulletItem();

                    BulletPnl.SetActive(true);
                }

                // change item begin;
                int iTmepMtime = (int)(Time.unscaledDeltaTime * 1000);

                // Clamping at 0 matters because SelectUpOrDownItem treats a slot as free only when
                // its time is exactly 0.
                if (m_LineItem0.iMTime > 0)
                {
                    m_LineItem0.iMTime -= iTmepMtime;

                    if (m_LineItem0.iMTime < 0)
                    {
                        m_LineItem0.iMTime = 0;
                    }
                }

                if (m_LineItem1.iMTime > 0)
                {
                    m_LineItem1.iMTime -= iTmepMtime;

                    if (m_LineItem1.iMTime < 0)
                    {
                        m_LineItem1.iMTime = 0;
                    }
                }

                if (m_LineItem2.iMTime > 0)
                {
                    m_LineItem2.iMTime -= iTmepMtime;

                    if (m_LineItem2.iMTime < 0)
                    {
                        m_LineItem2.iMTime = 0;
                    }
                }

                if (m_LineItem3.iMTime > 0)
                {
                    m_LineItem3.iMTime -= iTmepMtime;

                    if (m_LineItem3.iMTime < 0)
                    {
                        m_LineItem3.iMTime = 0;
                    }
                }

                if (m_UpItem.iMTime > 0)
                {
                    m_UpItem.iMTime -= iTmepMtime;

                    if (m_UpItem.iMTime < 0)
                    {
                        m_UpItem.iMTime = 0;
                    }
                }

                if (m_DownItem.iMTime > 0)
                {
                    m_DownItem.iMTime -= iTmepMtime;

                    if (m_DownItem.iMTime < 0)
                    {
                        m_DownItem.iMTime = 0;
                    }
                }

                // * 2 create linemove item;
                SWBBulletTxtItem pLineItem = SelectLineItem();
                // Example: a lane set to iSpeedTime 6000 with threshold 3000 accepts its next
                // message after about 3000 ms, while the first is still scrolling.
                if (pLineItem != null && pLineItem.iMTime <= m_iLeftTime[iLineIndex])
                {
                    int iBulletCount = Singleton<sdActGameMgr>.Instance.m_listWBBullet.Count;

                    if (iBulletCount > 0)
                    {
                        // Lanes consume the front of the queue. The entry is removed only when a
                        // barrage config is found, so otherwise it stays for a later frame.
                        SWBBulletScreenItem lieItem = Singleton<sdActGameMgr>.Instance.m_listWBBullet[0];

                        GameObject pLineMoveItem = CreateLineMoveItem();

                        if (lieItem != null && pLineMoveItem != null)
                        {
                            // Config type is emBule_Line1 plus the lane index, so lane n uses the
                            // row for type emBule_Line1 + n.
                            WorldBossBarrage wBB = sdConfDataMgr.Instance().GetWorldBossBarrageByType((int)BulletType.emBule_Line1 + iLineIndex);

                            if (wBB != null)
                            {
                                // set txt
                                string strShowText = string.Format(EyeLocale.GetLocalText("5299"), lieItem.strName, wBB.strFontColor, lieItem.iDamage.ToString());

                                // add tip txt;
                                int iMin = 0;
                                int iMax = wBB.listTxt.Count;
                                // Integer Random.Range excludes its maximum, so the index falls in
                                // [0, listTxt.Count).
                                int iRandTxtIndex = Random.Range(iMin, iMax);
                                
                                strShowText = strShowText + " " + wBB.listTxt[iRandTxtIndex];

                                pLineMoveItem.GetComponent<UILabel>().text = strShowText;
                                pLineMoveItem.GetComponent<UILabel>().fontSize = wBB.iFontSize;

                                // The end point is the label's width past x = −640, so the text
                                // fully leaves before stopping; e.g. a width of 300 gives −940.
                                int iToItemPosX = -640 - pLineMoveItem.GetComponent<UILabel>().width;

                                TweenPosition TPos = pLineMoveItem.GetComponent<TweenPosition>();
                                TPos.from = new Vector3(pLineMoveItem.transform.localPosition.x, pLineMoveItem.transform.localPosition.y, 0.0f);
                                TPos.to = new Vector3(iToItemPosX, pLineMoveItem.transform.localPosition.y, 0.0f);
                                TPos.duration = wBB.iSpeedTime / 1000.0f;

                                // The clone lives 0.5 s longer than its tween, so it is destroyed
                                // only after it has stopped moving.
                                pLineMoveItem.GetComponent<sdAutoDestory>().Life = wBB.iSpeedTime / 1000.0f + 0.5f;

                                // active game object, try to show it ;
                                pLineMoveItem.SetActive(true);

                                // The lane is busy for the full scroll time, and m_iLeftTime then
                                // decides how soon it can be reused.
                                pLineItem.iMTime = wBB.iSpeedTime;

                                // remove item
                                Singleton<sdActGameMgr>.Instance.m_listWBBullet.RemoveAt(0);
                            }
                        }
                    }
                }


                 // * 3 create up or down item;
                SWBBulletTxtItem pUpOrDownItem = SelectUpOrDownItem();
                if (pUpOrDownItem != null)
                {
                    int iBulletCount = Singleton<sdActGameMgr>.Instance.m_listWBBullet.Count;

                    if (iBulletCount > 0)
                    {
                        // Pop-ups take the newest entry from the back of the queue, while lanes
                        // take the oldest from the front.
                        SWBBulletScreenItem lieItem = Singleton<sdActGameMgr>.Instance.m_listWBBullet[iBulletCount - 1];

                        // The upper bound is exclusive, hence the + 1; the result is any value
                        // from emBule_UpLine through emBule_DownLine.
                        int iRandType = Random.Range((int)BulletType.emBule_UpLine, (int)BulletType.emBule_DownLine + 1);
						
                        WorldBossBarrage wBB = sdConfDataMgr.Instance().GetWorldBossBarrageByType(iRandType);
                        if( wBB != null )
						{
						    // The template (up or down) follows iUpDown from SelectUpOrDownItem,
						    // while the tweens below follow iRandType, so the two are chosen
						    // independently.
						    CreateUpDownItem(wBB.iFontLine);
						}

                        // it's time to up or down emit!
                        if (lieItem != null && wBB != null && m_txtListItem.Count > 0)
                        {
                            // set txt
                            string strShowText = string.Format( EyeLocale.GetLocalText( "5299" ), lieItem.strName, wBB.strFontColor, lieItem.iDamage.ToString());

                            // add tip txt;
                            int iMin = 0;
                            int iMax = wBB.listTxt.Count;
                            int iRandTxtIndex = Random.Range(iMin, iMax);
                            
                            strShowText = strShowText + " " + wBB.listTxt[iRandTxtIndex];

                            for (int i = 0; i < m_txtListItem.Count; i++)
                            {
                                m_txtListItem[i].GetComponent<UILabel>().text = strShowText;
                                m_txtListItem[i].GetComponent<UILabel>().fontSize = wBB.iFontSize;

                                float fTimeVal = wBB.iFontTime / 1000.0f;
                                // The fade starts 1 s before the display time ends; e.g. iFontTime
                                // 3000 gives a delay of 2.0 s and a Life of 3.5 s.
                                m_txtListItem[i].GetComponent<TweenAlpha>().delay = fTimeVal - 1.0f;

                                m_txtListItem[i].GetComponent<sdAutoDestory>().Life = fTimeVal + 0.5f;

                                // active game object, try to show it ;
                                m_txtListItem[i].SetActive(true);

                                // reset tween scale ;
                                TweenScale[] TS = m_txtListItem[i].GetComponents<TweenScale>();

                                // The prefab is expected to carry exactly three TweenScale
                                // components: the first plays for up, the second and third for
                                // down. With any other count, no scale tween is restarted.
                                if (iRandType == (int)BulletType.emBule_UpLine
                                    && TS.Length == 3)
                                {
                                    TS[0].tweenFactor = 0.0f;
                                    TS[0].PlayForward();
                                }
                                else if (iRandType == (int)BulletType.emBule_DownLine
                                    && TS.Length == 3)
                                {
                                    TS[1].tweenFactor = 0.0f;
                                    TS[1].PlayForward();

                                    TS[2].tweenFactor = 0.0f;
                                    TS[2].PlayForward();
                                }
                            }

                            // random time ;
                            int iMin2 = 200;
                            int iMax2 = 1000;
                            // Adds a random 200–999 ms gap (max exclusive) before this pop slot
                            // may fire again.
                            int iRandNomoVal = Random.Range( iMin2, iMax2 );

                            // Only the chosen slot gets the cooldown; the other pop slot stays
                            // free if it was.
                            pUpOrDownItem.iMTime = wBB.iFontTime + iRandNomoVal;

                            // remove item
                            Singleton<sdActGameMgr>.Instance.m_listWBBullet.RemoveAt(iBulletCount - 1);
                        }
                    }
                }
            }
            else
            {
                // If the boss is not open or the switch is off, the panel is reset and hidden
                // once, and stays hidden until the open branch reactivates it.
                if (BulletPnl != null && BulletPnl.activeSelf)
                {
                    InitTxtItem();
                    DestoryAllBulletItem();

                    BulletPnl.SetActive(false);
                }
            }
        }
    }

    void OnClick()
    {

    }

    /// <summary>
    /// Entry point for showing the feature: it syncs the switch's button state and zeroes all slot
    /// cooldowns.
    /// </summary>
    public void ActiveWorldBossBullet()
    {
        SetBulletOpenUI();
        InitTxtItem();
    }

    public void SetBulletOpenUI()
    {
        if(btnBullet != null)
        {
			// The "btnWord" child is shown exactly when m_bBulletOpen is true.
			btnBullet.transform.FindChild("btnWord").gameObject.SetActive( m_bBulletOpen );
        }
    }

    /// <summary>
    /// Resets the type and zeroes the cooldown of every slot, so all six are immediately free.
    /// </summary>
    public void InitTxtItem()
    {
        if( m_LineItem0 != null )
        {
            m_LineItem0.iType = (int)BulletType.emBule_Line1;
            m_LineItem0.iMTime = 0;
        }

        if (m_LineItem1 != null)
        {
            m_LineItem1.iType = (int)BulletType.emBule_Line2;
            m_LineItem1.iMTime = 0;
        }

        if (m_LineItem2 != null)
        {
            m_LineItem2.iType = (int)BulletType.emBule_Line3;
            m_LineItem2.iMTime = 0;
        }

        if (m_LineItem3 != null)
        {
            m_LineItem3.iType = (int)BulletType.emBule_Line4;
            m_LineItem3.iMTime = 0;
        }

        if (m_UpItem != null)
        {
            m_UpItem.iType = (int)BulletType.emBule_UpLine;
            m_UpItem.iMTime = 0;
        }

        if (m_DownItem != null)
        {
            m_DownItem.iType = (int)BulletType.emBule_DownLine;
            m_DownItem.iMTime = 0;
        }
    }

    /// <summary>
    /// Returns the lane with the smallest remaining time and records it in iLineIndex; it never
    /// returns null. Ties keep the lower lane; e.g. times {0, 0, 500, 0} select lane 0.
    /// </summary>
    public SWBBulletTxtItem SelectLineItem()
    {
        SWBBulletTxtItem bulletTxtItem = m_LineItem0;
        iLineIndex = 0;

        // select the item with the least remaining time;
        if (m_LineItem1.iMTime < bulletTxtItem.iMTime)
        {
            bulletTxtItem = m_LineItem1;
            iLineIndex = 1;
        }

        if (m_LineItem2.iMTime < bulletTxtItem.iMTime)
        {
            bulletTxtItem = m_LineItem2;
            iLineIndex = 2;
        }

        if (m_LineItem3.iMTime < bulletTxtItem.iMTime)
        {
            bulletTxtItem = m_LineItem3;
            iLineIndex = 3;
        }

        return bulletTxtItem;
    }

    /// <summary>
    /// Returns null when both slots are busy. When both are free, the down slot wins because it is
    /// checked second, so iUpDown becomes 1.
    /// </summary>
    public SWBBulletTxtItem SelectUpOrDownItem()
    {
        SWBBulletTxtItem bulletTxtItem = null;
        iUpDown = 0;

        if (m_UpItem.iMTime == 0)
        {
            bulletTxtItem = m_UpItem;
            iUpDown = 0;
        }

        if (m_DownItem.iMTime == 0)
        {
            bulletTxtItem = m_DownItem;
            iUpDown = 1;
        }

        return bulletTxtItem;
    }
	
	/// <summary>
	/// Clones the scrolling template under the same parent, lowered by m_iLineHeightVal per lane;
	/// e.g. lane 2 with 38 sits 76 px below it. Returns null without a template.
	/// </summary>
	public GameObject CreateLineMoveItem()
	{
        GameObject obj = null;

        if (lbMessageMove)
        {
            // clone object;
            obj = Instantiate(lbMessageMove) as GameObject;

            // set clone object name and parent;
            obj.name = "txtWorldBossBulletItem";
            obj.transform.parent = lbMessageMove.transform.parent;

            // set clone object position and scale;
            obj.transform.localPosition = new Vector3(lbMessageMove.transform.localPosition.x, lbMessageMove.transform.localPosition.y - m_iLineHeightVal * iLineIndex, 0.0f);
            obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        return obj;
	}

    /// <summary>
    /// Clones iLine rows of the up or down template, chosen by iUpDown, each m_iUpHeightVal lower
    /// than the last, starting at scale 5. Clones from earlier calls leave the list but are not
    /// destroyed here.
    /// </summary>
    public void CreateUpDownItem(int iLine)
    {
        // clear obj list first;
        m_txtListItem.Clear();

        GameObject obj = null;

        if (iUpDown == 0)
        {
            if (lbMessageUp)
            {
                for (int i = 0; i < iLine; i++)
                {
                    // clone object;
                    obj = Instantiate(lbMessageUp) as GameObject;

                    // set clone object name and parent;
                    obj.name = "txtWorldBossBulletItem";
                    obj.transform.parent = lbMessageUp.transform.parent;

                    // set clone object position and scale;
                    obj.transform.localPosition = new Vector3(0.0f, lbMessageUp.transform.localPosition.y - m_iUpHeightVal * i, 0.0f);
                    obj.transform.localScale = new Vector3(5.0f, 5.0f, 5.0f);

                    // add txt item to list;
                    m_txtListItem.Add(obj);
                }
            }
        }
        else
        {
            if (lbMessageDown)
            {
                for (int i = 0; i < iLine; i++)
                {
                    // clone object;
                    obj = Instantiate(lbMessageDown) as GameObject;

                    // set clone object name and parent;
                    obj.name = "txtWorldBossBulletItem";
                    obj.transform.parent = lbMessageDown.transform.parent;

                    // set clone object position and scale;
                    obj.transform.localPosition = new Vector3(0.0f, lbMessageDown.transform.localPosition.y - m_iUpHeightVal * i, 0.0f);
                    obj.transform.localScale = new Vector3(5.0f, 5.0f, 5.0f);

                    m_txtListItem.Add(obj);
                }
            }
        }
    }

    /// <summary>
    /// Matches labels by clone name, so the templates themselves are kept. GetComponentsInChildren
    /// without arguments returns only active objects, so inactive clones are not matched.
    /// </summary>
    public void DestoryAllBulletItem()
    {
        if (BulletPnl)
        {
            UILabel[] uiLabel = BulletPnl.GetComponentsInChildren<UILabel>();

            for (int i = 0; i < uiLabel.Length; i++)
            {
                if (uiLabel[i].gameObject.name == "txtWorldBossBulletItem")
                {
                    Destroy(uiLabel[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Fills the shared queue with 50 entries: the same locale name and random damage from 50 to
    /// 3999 (max exclusive). It then sorts the queue with wBBulletSort.
    /// </summary>
    public void ForTest()
    {
        for (int i = 0; i < 50; i++)
        {
            SWBBulletScreenItem tTmpItem = new SWBBulletScreenItem();

            tTmpItem.strName = EyeLocale.GetLocalText("5301");
            tTmpItem.iDamage = Random.Range(50, 4000);

            Singleton<sdActGameMgr>.Instance.m_listWBBullet.Add(tTmpItem);
        }

        Singleton<sdActGameMgr>.Instance.m_listWBBullet.Sort(SWBBulletScreenItem.wBBulletSort);
    }
}
