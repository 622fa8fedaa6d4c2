/*
 * Shows and hides the world map screen. Show swaps the main camera for the world map camera and
 * restores the saved world camera position. It also hides town interaction and chat bubbles, locks
 * the eye action buttons and sets the top bar to world chat. Hide saves the camera position,
 * returns to the main city and clears the top bar. The Unity lifecycle methods are empty.
 */
using UnityEngine;

class sdWoldMapUI : CBaseUI
{
    void Awake()
    {

    }

    void OnDestroy()
    {

    }

    void Start()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }



    void Update()
    {

    }

    public override eUI Get_ui_type()
    {
        return eUI.WORLDMAP;
    }

    /// <summary>
    /// UI 보여주기
    /// </summary>
    public override void Show()
    {
        base.Show();
        // Queues popups tied to the explore period, keyed by the main character's level.
        UIPopupWWWSingleton<UIPopupWWWManager>.Instance.AddShowPopupByPeriodType(eWWWShowPeriodType.EXPLORE, Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level, null, 0);
        sdWorldMapPath.SetWorldCameraPos();
        sdGameLevel.instance.worldmapCamera.SetActive(true);
        sdGameLevel.instance.mainCamera.gameObject.SetActive(false);
        if (Singleton<sdUICharacter>.Instance.townInteraction != null)
            Singleton<sdUICharacter>.Instance.townInteraction.SetActive(false);
        sdTown.ThisComponent().ShowWorldMapUI();
        sdTown.ThisComponent().ShowCameraEffect(false);
        sdTown.ThisComponent().bWorldmapMode = true;

        // The difficulty button is found by name, e.g. difficulty 2 looks up "bt_difficulty2"; if
        // no such object exists the step is skipped.
        GameObject go = GameObject.Find("bt_difficulty" + Singleton<sdUICharacter>.Instance.iCampaignDifficulty);
        if (go != null)
        {
            go.GetComponent<ChooseDifficulty>().ActiveDifficulty();
        }
        Singleton<sdMailMgr>.Instance.ResetMailNeedFlash();
        Singleton<sdGameItemMgr>.Instance.ShowOrClearSpellRedPoint();
        Singleton<eyeActBtnMgr>.Instance.DeactivateAll();       // 타운 활성화 버튼
        Singleton<eyeActBtnMgr>.Instance.m_isLock = true;
        if (sdGameLevel.instance.chatBubble_root != null)
        {
            sdGameLevel.instance.chatBubble_root.SetActive(false);
            // Each child bubble is deactivated as well as the root.
            for (int i = 0; i < sdGameLevel.instance.chatBubble_root.transform.childCount; ++i)
            {
                Transform child = sdGameLevel.instance.chatBubble_root.transform.GetChild(i);
                if (child != null)
                    child.gameObject.SetActive(false);
            }
        }

		sdTownTopUI.ThisComponent().SetInfo( true,EyeLocale.GetLocalText("ChatWorld") );
	}

    /// <summary>
    /// UI 숨기기
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        // Saved here so the next Show can restore it through SetWorldCameraPos.
        sdWorldMapPath.SaveWorldCameraPos();
        sdTown.ThisComponent().ShowMaincity();

		sdTownTopUI.ThisComponent().SetInfo( false,string.Empty );
	}

    public override bool Back()
    {
        return true;
    }
}
