/*
 * Top bar of the town screens, reached through a static reference set in Awake and cleared in
 * OnDestroy. Screens call one of the SetInfo overloads to choose between the town layout and a
 * back/home layout, set the title and size the title label against the coin menu. A collapsible
 * quick-move list opens and closes either instantly or through a position tween, with its state
 * kept in quickOpened. The static m_isPreOpen decides that state for the next enable only.
 * ModeAccessor hides the quest and adventure buttons in guild mode.
 */
using UnityEngine;
using static CliProto;
using AssemblyCSharp;

internal class sdTownTopUI : MonoBehaviour
{
    const string OpenedSpriteName = "Gbtn_menu2close";
    const string ClosedSpriteName = "Gbtn_menu1open";
    /// <summary>
    /// Read in OnEnable and cleared in OnDisable, so setting it affects only the next time the bar
    /// is enabled.
    /// </summary>
    public static bool m_isPreOpen = false;

    public enum ENUM_MODE
    {
        World = 0,
        Guild = 1
    }
    ENUM_MODE Mode = ENUM_MODE.World;

    /// <summary>
    /// Most recently awakened instance; null before any Awake and after that instance is destroyed.
    /// </summary>
    static sdTownTopUI s_this = null;

    /// <summary>
    /// Returns the live instance or null, so callers such as sdTownAdventureUI need the bar to
    /// exist.
    /// </summary>
    public static sdTownTopUI ThisComponent()
    {
        if (s_this == null)
            return null;
        return s_this;
    }

    public ENUM_MODE ModeAccessor
    {
        get
        {
            return Mode;
        }
        // World shows and Guild hides the quest and adventure buttons; any other value is only
        // stored.
        set
        {
            switch (value)
            {
                case ENUM_MODE.World:
                    {
                        m_objQuest.gameObject.SetActive(true);
                        m_objAdventure.gameObject.SetActive(true);
                    }
                    break;
                case ENUM_MODE.Guild:
                    {
                        m_objQuest.gameObject.SetActive(false);
                        m_objAdventure.gameObject.SetActive(false);
                    }
                    break;
            }
            Mode = value;
        }
    }

    /// <summary>
    /// Cash info window, switched only by Show_CashInfoWnd and Hide_CashInfoWnd.
    /// </summary>
    [SerializeField]
    private GameObject m_GO_CashInfoWnd = null;

    //퀵무브
    public TweenPosition m_tweenPosList_quick;
    public UISprite m_sprBTN_quick;
    public UIAnchor m_TownAnchor;
    
    /// <summary>
    /// True while the quick-move list is open; OpenListQuick and CloseListQuick use it to ignore a
    /// request for the state already in place.
    /// </summary>
    private bool quickOpened = false;

    public GameObject m_objBack;
    public GameObject m_objHome;
    public GameObject m_objBGTown;
    public GameObject m_objBGDefault;
    public GameObject m_objBtnQuick;
    public GameObject m_objListQuick;
    public GameObject m_objCoinMenu;

    public UILabel m_LB_title;

    public GameObject m_objAdventure;
    public GameObject m_objQuest;
    public GameObject m_objHousing;
    public GameObject m_objBannerWnd;
    public GameObject m_questEffect;

    void Awake()
    {
        s_this = this;
    }

    void OnDestroy()
    {
        s_this = null;
    }
  
    /// <summary>
    /// Applies the pre-open request instantly, without the tween, hides the housing object each
    /// time the bar is shown and tells sdUICharacter the town UI is active.
    /// </summary>
    void OnEnable()
    {
        if (m_isPreOpen == true)
        {
            Debug.Log("sdTownTopUI - OnEnable - Open QuickList");
            OpenListQuick(true);
        }
        else
        {
            Debug.Log("sdTownTopUI - OnEnable - Close QuickList");
            CloseListQuick(true);
        }


        if (m_objHousing) m_objHousing.SetActive(false);


        Singleton<sdUICharacter>.Instance.IsTown = true;
    }

    /// <summary>
    /// Clears the pre-open request and the town marker in sdUICharacter when the bar goes away.
    /// </summary>
    void OnDisable()
    {
        Debug.Log("sdTownTopUI - OnDisable - Init PreOpen Flag");
        m_isPreOpen = false;
        Singleton<sdUICharacter>.Instance.IsTown = false;
    }

    public void Show_CashInfoWnd()
    {
        m_GO_CashInfoWnd.SetActive(true);
    }

    public void Hide_CashInfoWnd()
    {
        m_GO_CashInfoWnd.SetActive(false);
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    #region 퀵무브 리스트 On/Off 버튼 설정
    //퀵무브 버튼으로 버튼Sprite 변경, 리스트 On/Off 설정
    public void OnClickListQuick()
    {
        // The button toggles the list with animation (isQuick false).
        if (quickOpened)
        {
            CloseListQuick(false);
        }
        else
        {
            OpenListQuick(false);
        }
    }

    //퀵무브 버튼 클로즈
    public void CloseListQuick(bool isQuick = true)
    {
        //닫혀있으면 종료
        if (!quickOpened)
            return;

        //퀵무브 버튼상태를 닫은상태로 변경
        quickOpened = false;

        //퀵무브 버튼 Sprite 닫힘아이콘으로 변경
        m_sprBTN_quick.spriteName = ClosedSpriteName;

        // The closed position is the tween's end: an animated close restarts from the start and
        // plays forward, while an instant close jumps straight to the end.
        if (!isQuick)
        {
            //PlayForward = 열리는 모션이 재생됨
            m_tweenPosList_quick.ResetToFirst();
            m_tweenPosList_quick.PlayForward();
        }
        else
        {
            m_tweenPosList_quick.ResetToEnd();
        }
    }

    //퀵무브 버튼 오픈
    public void OpenListQuick(bool isQuick = true)
    {
        //열려있으면 종료
        if (quickOpened )
            return;

        //퀵무브 버튼상태를 연상태로 변경
        quickOpened = true;

        //퀵무브 버튼 Sprite 열린아이콘으로 변경
        m_sprBTN_quick.spriteName = OpenedSpriteName;

        // The open position is the tween's start: an animated open restarts from the end and plays
        // in reverse, while an instant open jumps straight to the start.
        if (!isQuick)
        {
            //PlayReverse = 닫히는 모션이 재생됨
            m_tweenPosList_quick.ResetToEnd();
            m_tweenPosList_quick.PlayReverse();
        }
        else
        {
            m_tweenPosList_quick.ResetToFirst();
        }
    }
    #endregion

    /// <summary>
    /// Back button, home button and default background share one flag; the town background shows
    /// only while they are hidden.
    /// </summary>
    private void SetActiveBackHome(bool bActive)
    {
        m_objBack.SetActive(bActive);
        m_objHome.SetActive(bActive);
        m_objBGDefault.SetActive(bActive);
        m_objBGTown.SetActive(!bActive);
    }

    private void SetTitle(string title)
    {
        m_LB_title.text = title;
    }

    public void SetInfo(bool bActive, string title)
    {
        SetActiveBackHome(bActive);

        // fLeft is the x of the coin menu's ShowMoney background, or 0 when any of those pieces is
        // missing. The title width becomes fLeft minus the label's x minus 20, e.g. label x -300
        // and fLeft 100 give -300 - 100 + 20 = -380, set as 380.
        float fLeft = 0f;
        if ((m_objCoinMenu != null) && (m_objCoinMenu.GetComponent<ShowMoney>() != null) && (m_objCoinMenu.GetComponent<ShowMoney>().m_epbg != null))
        {
            fLeft = m_objCoinMenu.GetComponent<ShowMoney>().m_epbg.localPosition.x;
        }

        //최대 넓이(최소 X)
        float width = (m_LB_title.transform).localPosition.x - fLeft + 20;

        ((UIWidget)m_LB_title.GetComponent<UIWidget>()).width = (int)-width;

        SetTitle(title);
        // This layout always shows the coin menu, the quick button and the quick list.
        m_objCoinMenu.SetActive(true);
        m_objBtnQuick.SetActive(true);
        m_objListQuick.SetActive(true);
        // The back/home layout starts with the quick list closed and the town layout with it open,
        // both without animation.
        if (bActive)
        {
            CloseListQuick(true);
        }
        else
        {
            OpenListQuick(true);
        }
    }

    //maincity에서는 이걸 사용
    public void SetInfo(bool bActiveBack, string title, bool bActiveHome, bool bUseCoinMenu, bool bUseQuickMenu)
    {
        // Unlike the two-argument overload, back and home are set separately, the coin and quick
        // menus can be turned off, and the quick list's open state is left as it is.
        m_objBGDefault.SetActive(bActiveBack);
        m_objBack.SetActive(bActiveBack);

        m_objHome.SetActive(bActiveHome);
        m_objBGTown.SetActive(!bActiveHome);

        // Same width rule as the other overload, but here the coin menu's ShowMoney and its
        // background must exist; without the coin menu the title gets a fixed width of 420.
        if (bUseCoinMenu)
        {
            //최대 넓이(최소 X)
            float width = (m_LB_title.transform).localPosition.x - m_objCoinMenu.GetComponent<ShowMoney>().m_epbg.localPosition.x + 20;

            ((UIWidget)m_LB_title.GetComponent<UIWidget>()).width = (int)-width;
            
            m_objCoinMenu.SetActive(true);
        }
        else
        {
            ((UIWidget)m_LB_title.GetComponent<UIWidget>()).width = 420;
            m_objCoinMenu.SetActive(false);
        }

        SetTitle(title);

        // The quick button and list are null-checked, so a bar without them is allowed.
        if (bUseQuickMenu)
        {
            if (m_objBtnQuick != null)
            {
                m_objBtnQuick.SetActive(true);
            }

            if (m_objListQuick != null)
            {
                m_objListQuick.SetActive(true);
            }
        }
        else
        {
            if (m_objBtnQuick != null)
            {
                m_objBtnQuick.SetActive(false);
            }

            if (m_objListQuick != null)
            {
                m_objListQuick.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns the bar to the town layout with an empty title, leaving the coin and quick menus as
    /// they are.
    /// </summary>
    public void InitSetInfo()
    {
        SetActiveBackHome(false);

        SetTitle(string.Empty);
    }

    /// <summary>
    /// One flag drives the adventure button, quest button and banner window together.
    /// </summary>
    public void SetActiveScrollBanner(bool bActive)
    {
        m_objAdventure.SetActive(bActive);
        m_objQuest.SetActive(bActive);
        m_objBannerWnd.SetActive(bActive);
    }
}
