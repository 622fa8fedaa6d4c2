/*
 * Turns presses on an item-count button into increase or decrease steps on the item list window. A
 * click gives one step, and holding for about 0.6 seconds starts repeated steps that come faster
 * as they accumulate. OnPress and OnEnable reset all hold state, and Update drives the hold timer
 * using unscaled time so pausing does not stop it.
 */
using UnityEngine;

public class sdMysteryShopBtnEvent : MonoBehaviour
{
    private float m_fPressTime;
    [SerializeField]
    private sdItemIcon itemIcon;
    [SerializeField]
    private Wnd_MyItemlist_Mgr myItemListWnd;

    private bool isPressDown;
    private bool bBeginPress;
    private int itemCount;
    [SerializeField]
    private bool increaseCount;
    /// <summary>
    /// Current gap in seconds between repeated steps; Update sets it from the step count.
    /// </summary>
    private float fValTime = 0.1f;


    void OnEnable()
    {
        isPressDown = false;
        bBeginPress = false;
        itemCount = 0;
        fValTime = 0.1f;
    }

    void OnPress(bool isDown)
    {
        // State is reset only on a real transition, so a duplicate down or up event leaves an
        // ongoing hold unchanged.
        if (isDown)
        {
            if (!isPressDown)
            {
                m_fPressTime = 0f;
                isPressDown = true;
                bBeginPress = false;
                itemCount = 0;
                fValTime = 0.1f;
                return;
            }
        }
        else
        {
            if (isPressDown)
            {
                m_fPressTime = 0f;
                isPressDown = false;
                bBeginPress = false;
                itemCount = 0;
                fValTime = 0.1f;
                return;
            }
        }
        return;
    }
    void OnClick()
    {
        if (myItemListWnd != null && itemIcon != null)
        {
            if (increaseCount)
                myItemListWnd.onClick_ItemIncrease(itemIcon.itemId);
            else
                myItemListWnd.onClick_ItemDecrease(itemIcon.itemId);
        }
        itemCount++;
    }
    void Update()
    {
        if (isPressDown)
        {
            if (!bBeginPress)
            {
                // The threshold is checked before this frame's time is added, so earlier frames
                // must already sum to 0.6 seconds. On crossing, the timer restarts from this
                // frame's delta, which delays the first repeated step by a frame or two.
                if (m_fPressTime >= 0.6f)
                {
                    bBeginPress = true;
                    m_fPressTime = 0f;
                }
                m_fPressTime += Time.unscaledDeltaTime;
            }
            else
            {
                // Comparing against exactly zero works because the countdown below clamps to 0.
                // Steps 1–10 wait 0.2 s, steps 11–20 wait 0.1 s, steps 21–50 wait 0.05 s, and
                // later steps wait 0.01 s.
                if (m_fPressTime == 0f)
                {
                    if (myItemListWnd != null)
                    {
                        if (increaseCount)
                            myItemListWnd.onClick_ItemIncrease(itemIcon.itemId);
                        else
                            myItemListWnd.onClick_ItemDecrease(itemIcon.itemId);
                    }
                    itemCount++;
                    if (itemCount > 0 && itemCount <= 10)
                    {
                        fValTime = 0.2f;
                    }
                    else if (itemCount > 10 && itemCount <= 20)
                    {
                        fValTime = 0.1f;
                    }
                    else if (itemCount > 20 && itemCount <= 50)
                    {
                        fValTime = 0.05f;
                    }
                    else
                    {
                        fValTime = 0.01f;
                    }
                    m_fPressTime += fValTime;
                }
                if (m_fPressTime > 0)
                {
                    m_fPressTime -= Time.unscaledDeltaTime;
                    if (m_fPressTime < 0f)
                    {
                        m_fPressTime = 0f;
                    }
                }
            }
        }
    }
}
