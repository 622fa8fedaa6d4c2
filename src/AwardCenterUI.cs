/*
 * A reward-centre window that, on each Show, finds five buttons under PanelFrame, stores them in
 * the AwardCenterWnd singleton and points their clicks at that singleton's handlers. It then plays
 * an entry animation and sets the top bar's text. Hide plays the closing animation and closes the
 * home window.
 */
using UnityEngine;


public class AwardCenterUI : CBaseUI
{
    void Start()
    {
    }

    void Update()
    {
    }

    #region CBaseUI

    public override eUI Get_ui_type()
    {
        return eUI.AWARD_CENTER;
    }

    public override void Show()
    {
        // The lookups and click bindings run on every Show rather than once, so the singleton's
        // button fields always refer to this window's current children.
        Singleton<AwardCenterWnd>.Instance._everydayAwardBtn = transform.FindChild("PanelFrame/btn_EverydayAward").GetComponent<UIButton>();
        UIEventListener.Get(Singleton<AwardCenterWnd>.Instance._everydayAwardBtn.gameObject).onClick = Singleton<AwardCenterWnd>.Instance.OnEverydayAwardBtn;
        Singleton<AwardCenterWnd>.Instance._missionAwardBtn = transform.FindChild("PanelFrame/btn_Mission").GetComponent<UIButton>();
        UIEventListener.Get(Singleton<AwardCenterWnd>.Instance._missionAwardBtn.gameObject).onClick = Singleton<AwardCenterWnd>.Instance.OnMissionAwardBtn;
        Singleton<AwardCenterWnd>.Instance._everydayFoodsBtn = transform.FindChild("PanelFrame/btn_EverydayFoods").GetComponent<UIButton>();
        UIEventListener.Get(Singleton<AwardCenterWnd>.Instance._everydayFoodsBtn.gameObject).onClick = Singleton<AwardCenterWnd>.Instance.OnEverydayFoodsBtn;
        Singleton<AwardCenterWnd>.Instance._levelAwardBtn = transform.FindChild("PanelFrame/btn_LevelAward").GetComponent<UIButton>();
        UIEventListener.Get(Singleton<AwardCenterWnd>.Instance._levelAwardBtn.gameObject).onClick = Singleton<AwardCenterWnd>.Instance.OnLevelAwardBtn;
        Singleton<AwardCenterWnd>.Instance._eventAwardBtn = transform.FindChild("PanelFrame/btn_Event").GetComponent<UIButton>();
        UIEventListener.Get(Singleton<AwardCenterWnd>.Instance._eventAwardBtn.gameObject).onClick = Singleton<AwardCenterWnd>.Instance.OnEventAwardBtn;

        // The animation list has six paths: the five wired buttons plus
        // AwardFrame/btn_EverydayQuest, which gets no click handler here.
        string[] animName = new string[]
        {
            "AwardFrame/btn_EverydayQuest",
            "PanelFrame/btn_EverydayAward",
            "PanelFrame/btn_Mission",
            "PanelFrame/btn_EverydayFoods",
            "PanelFrame/btn_LevelAward",
            "PanelFrame/btn_Event",
        };
        WndAni.ShowWndAni2(gameObject, animName, null);
        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("203"));
    }

    public override void Hide()
    {
        // Hide does not clear the top-bar text that Show set.
        WndAni.HideWndAni2(gameObject, null);
        HomeUI.CloseWindow();
    }
    public override bool Back()
    {
        return true;
    }
    #endregion

}
