/*
 * A quest menu window hosts three tabbed panels: main, sub and random quests. Awake gives each
 * panel singleton this window's GameObject as its root. Show sets the town top bar's caption and
 * opens the tab stored in EyeGlobal.m_LastOpenQuestType. Refresh switches tabs only when it is
 * given a different type. Each tab method records its type back into that shared field, so the
 * window reopens on the tab last shown.
 */
using UnityEngine;

#pragma warning disable 109

public class MissionPanelWnd : CBaseUI
{
    void Awake()
    {
        // All three panels share this one root, so they are handed it here, before Show can ask
        // any of them to open.
        Singleton<MissionPanel>.Instance.SetGoWndRoot(this.gameObject);
        Singleton<BranchMissionPanel>.Instance.SetGoWndRoot(this.gameObject);
        Singleton<BreakoutMissionPanel>.Instance.SetGoWndRoot(this.gameObject);
    }

    void OnDestroy()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override eUI Get_ui_type()
    {
        return eUI.QUEST_MENU;
    }

    public override void Show()
    {
        base.Show();

        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("6517"));

        // If the remembered type is none of the three tab types, ShowQuestWnd does nothing and no
        // panel is opened.
        ShowQuestWnd(EyeGlobal.m_LastOpenQuestType);
    }

    public override void Refresh(ResLoadParams _param)
    {
        base.Refresh(_param);

        //显示选中类型
        QUEST_TYPE nShowType = EyeGlobal.m_LastOpenQuestType;
        // A null userdata0 keeps the current tab. Open stores the same type it passes, so a call
        // from Open finds the two equal and skips this branch.
        if (_param.userdata0 != null && EyeGlobal.m_LastOpenQuestType != (QUEST_TYPE)_param.userdata0)
        {
            nShowType = (QUEST_TYPE)_param.userdata0;
            ShowQuestWnd(nShowType);
        }
    }

    public override void Hide()
    {
        base.Hide();
        // Clears the caption that Show set on the top bar.
        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
    }

    /// <summary>
    /// 返回事件, 每个ShowPopup都要重写
    /// </summary>
    public override bool Back()
    {
        return true;
    }

    /// <summary>
    /// Shows the window on the given tab, as the town's quest bars do. The tab is remembered first,
    /// so that Show opens it alone and no other tab fills the window after it.
    /// </summary>
    public static void Open(QUEST_TYPE _questType)
    {
        EyeGlobal.m_LastOpenQuestType = _questType;
        ResLoadParams param = new ResLoadParams();
        param.userdata0 = _questType;
        UIMgr.Show(eUI.QUEST_MENU, param);
    }

    public void ShowQuestWnd(QUEST_TYPE _questTYpe)
    {
        // Types other than main, sub and random fall through with no effect.
        if (_questTYpe == QUEST_TYPE.QUEST_MAIN)
            ShowQuestMain();
        else if (_questTYpe == QUEST_TYPE.QUEST_SUB)
            ShowQuestSub();
        else if (_questTYpe == QUEST_TYPE.QUEST_RANDOM)
            ShowQuestRandom();
    }

    public void ShowQuestMain()
    {
        Transform trans = this.transform.FindChild("MainFrame/MissionTab/tab_mainQuest");
        // If the tab is missing from the hierarchy, nothing opens and the remembered type stays as
        // it was.
        if (trans != null)
        {
            trans.GetComponent<sdRadioButton>().Active(true);
            Singleton<sdUICharacter>.Instance.ActiceRadioBtn(trans.GetComponent<sdRadioButton>());
            Singleton<MissionPanel>.Instance.OpenPanel();
            // Recorded only after the panel opens, so Show reopens this tab next time.
            EyeGlobal.m_LastOpenQuestType = QUEST_TYPE.QUEST_MAIN;
        }
    }

    public void ShowQuestSub()
    {
        Transform tran = this.transform.FindChild("MainFrame/MissionTab/tab_subQuest");
        if (tran != null)
        {
            tran.GetComponent<sdRadioButton>().Active(true);
            Singleton<sdUICharacter>.Instance.ActiceRadioBtn(tran.GetComponent<sdRadioButton>());
            Singleton<BranchMissionPanel>.Instance.OpenPanel();
            EyeGlobal.m_LastOpenQuestType = QUEST_TYPE.QUEST_SUB;
        }
    }

    public void ShowQuestRandom()
    {
        Transform tran = this.transform.FindChild("MainFrame/MissionTab/tab_randomQuest");
        if (tran != null)
        {
            tran.GetComponent<sdRadioButton>().Active(true);
            Singleton<sdUICharacter>.Instance.ActiceRadioBtn(tran.GetComponent<sdRadioButton>());
            Singleton<BreakoutMissionPanel>.Instance.OpenPanel();
            EyeGlobal.m_LastOpenQuestType = QUEST_TYPE.QUEST_RANDOM;
        }
    }

}
