/*
 * Closes a bound window when a full-screen background is clicked, picking the close call from the
 * open mode set in the inspector. The allowed modes depend on the background object's own name:
 * "bg_grey" handles the most, "w_black" fewer, and any other name only the modal, immediate and
 * HideWndAni3 modes. A mode that its branch does not list does nothing, and nothing happens when
 * parentWnd is not set.
 */
using UnityEngine;

// 全屏背景按钮，点击后按打开方式关闭绑定的窗体
public class sdBgClickCloseWnd : MonoBehaviour
{
    public GameObject parentWnd;						// 绑定哪个窗体
    public emWndAnmType emOpenType;                    // 窗体的打开方式

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs on a click message sent to this object, and reads the GameObject's name again on every
    /// click, so renaming the object changes which modes work.
    /// </summary>
    void OnClick()
    {
        if (this.gameObject.name == "bg_grey")
        {
            if (parentWnd != null)
            {
                if (emOpenType == emWndAnmType.wndModal)            // 没有动画的方式：窗口显示时的按钮事件直接关闭窗口
                {
                    parentWnd.SetActive(false);

                    // When the pet war panel closes and the pet control does not report a return
                    // to level preparation, the pet display is refreshed in the level prepare and
                    // tower windows, each found by its clone name if it is open.
                    if (parentWnd.name == "PetWarPnl(Clone)" && !Singleton<sdUIPetControl>.Instance.IsReturnLevelPrepare())
                    {
                        GameObject LevelPrepareWindow = GameObject.Find("$LevelPrepareWnd(Clone)");
                        if (LevelPrepareWindow != null)
                        {
                            LevelPrepareWindow.GetComponent<DoUpdatePet>().UpdatePet();
                        }

                        GameObject FmTowerWndWindow = GameObject.Find("FmTowerWnd(Clone)");
                        if (FmTowerWndWindow != null)
                        {
                            FmTowerWndWindow.GetComponent<DoUpdatePet>().UpdatePet();
                        }

                    }

                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAniImm)       // 直接立即关闭
                {
                    WndAni.HideWndAniImm(parentWnd, false);
                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAni)
                {
                    // The pet chat link panel, if set, is hidden at once first so it is not left
                    // behind while the parent window plays its hide animation.
                    if (sdUIPetControl.m_UIPetChatLinkPnl != null)
                    {
                        WndAni.HideWndAniImm(sdUIPetControl.m_UIPetChatLinkPnl, false);
                    }

                    // The background name and the 0.2 s time are passed with the window, so the
                    // grey background is handled by the same hide call.
                    WndAni.HideWndAni(parentWnd, true, "bg_grey", 0.2f);

                    // 主角升阶窗口
                    if (parentWnd.name.Equals("titleupgrade(Clone)"))
                    {
                        // After the character upgrade window starts hiding, the PVP main view is
                        // shown again.
                        Singleton<sdUICharacter>.Instance.ShowPVPMain(true);
                    }
                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAniP)
                {
                    // The HideWndAniP and HideWndAni2 modes are handled only for "bg_grey", and a
                    // window opened this way behind "w_black" or any other background will not
                    // close on click.
                    WndAni.HideWndAniP(parentWnd, null, "bg_grey", 0.2f);
                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAni2)
                {
                    WndAni.HideWndAni2(parentWnd, null);
                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAni3)
                {
                    WndAni.HideWndAni3(parentWnd, 0f);
                }
            }
        }

        else if (this.gameObject.name == "w_black")
        {
            if (parentWnd != null)
            {
                if (emOpenType == emWndAnmType.wndModal)            // 没有动画的方式：窗口显示时的按钮事件直接关闭窗口
                {
                    parentWnd.SetActive(false);
                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAni)
                {
                    WndAni.HideWndAni(parentWnd, true, "w_black", 0.2f);

                    // The spell window is refreshed after the spell description window starts
                    // hiding.
                    if (parentWnd.name == "SpellDescWnd(Clone)")
                    {
                        // 刷新技能窗口
                        Singleton<sdUISpellControl>.Instance.RefreshSpellWnd(true, false);
                    }
                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAni3)
                {
                    WndAni.HideWndAni3(parentWnd, 0f);
                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAniImm)
                {
                    WndAni.HideWndAniImm(parentWnd, false);
                }
            }
        }
        else              // 其他情况
        {
            if (parentWnd != null)
            {
                if (emOpenType == emWndAnmType.wndModal)            // 没有动画的方式：窗口显示时的按钮事件直接关闭窗口
                {
                    parentWnd.SetActive(false);
                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAni3)
                {
                    WndAni.HideWndAni3(parentWnd, 0f);
                }
                else if (emOpenType == emWndAnmType.wndAni_HideWndAniImm)
                {
                    WndAni.HideWndAniImm(parentWnd, false);
                }
            }
        }
    }
}
