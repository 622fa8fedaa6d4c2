/*
 * Shows a scrollable text window built from localized strings, loading its prefab only when it is
 * first opened. OpenPanel either fills the label and plays the show animation on an existing root,
 * or turns on a small loading indicator and requests the prefab. OnPanelLoaded instantiates the
 * prefab under the UI camera, wires the confirm button to ClosePanel, then calls OpenPanel again.
 * ClosePanel plays the hide animation but keeps the root reference, so later opens reuse it.
 */
using UnityEngine;

public class ChaosDescWnd : Singleton<ChaosDescWnd>
{
    public GameObject m_goWndRoot;
    private UIButton _confirmBtn;
    public bool _bWndOpen = false;

    void Start()
    {

    }
	
	void Update () 
    {
        if (m_goWndRoot == null)
            return;

	}

    void OnDestory()
    {

    }

    public void Init()
    {
      


    }

    void OnConfirmBtn(GameObject go)
    {
        ClosePanel();
    }

    string GetText()
    {
        string text = null;
        // The text is rebuilt on every open, with a blank line between groups of localized lines.
        text = EyeLocale.GetLocalText("6116") + "\n\n" +
               EyeLocale.GetLocalText("6117") + "\n" +
               EyeLocale.GetLocalText("6118") + "\n" +
               EyeLocale.GetLocalText("6119") + "\n" +
               EyeLocale.GetLocalText("6120") + "\n" +
               EyeLocale.GetLocalText("6121") + "\n\n" +
               EyeLocale.GetLocalText("6122") + "\n" +
               EyeLocale.GetLocalText("6123") + "\n\n" +
               EyeLocale.GetLocalText("6124") + "\n" +
               EyeLocale.GetLocalText("6125") + "\n\n" +
               EyeLocale.GetLocalText("6126") + "\n" +
               EyeLocale.GetLocalText("6127") + "\n\n" +
               EyeLocale.GetLocalText("6128") + "\n" +
               EyeLocale.GetLocalText("6129") + "\n\n" +
               EyeLocale.GetLocalText("6130") + "\n" +
               EyeLocale.GetLocalText("6131");
        return text;
        
    }
 
    public void OpenPanel()
    {
        _bWndOpen = true;
        if (m_goWndRoot != null)
        {
            // This path must match the prefab's hierarchy for the label to be found.
            m_goWndRoot.transform.Find("Sprite_bg/dragpanel/Label_info").GetComponent<UILabel>().text = GetText();

            WndAni.ShowWndAni3(m_goWndRoot);
        }
        else
        {
            sdUILoading.ActiveSmallLoadingUI(true);

            ResLoadParams param = new ResLoadParams();
            param.info = "ChaosDescWnd";
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/AwardCenter/$AwardPrefab/ChaosDescWnd.prefab", OnPanelLoaded, param);
        }
    }

    public void OnPanelLoaded(ResLoadParams param, Object obj)
    {
        // The info tag set in OpenPanel is the only link between the request and this callback, so
        // callbacks for other windows are skipped.
        if (param.info != "ChaosDescWnd")
            return;

        // The indicator is turned off before the null check, so a failed load does not leave it
        // showing.
        sdUILoading.ActiveSmallLoadingUI(false);

        if (obj == null)
            return;

        m_goWndRoot = Object.Instantiate(obj) as GameObject;
        m_goWndRoot.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        m_goWndRoot.transform.localScale = new Vector3(1, 1, 1);
        m_goWndRoot.transform.localPosition = new Vector3(0, 0, 0);

        _confirmBtn = m_goWndRoot.transform.FindChild("ButtonConfirm").GetComponent<UIButton>();

        UIEventListener.Get(_confirmBtn.gameObject).onClick = OnConfirmBtn;

        // m_goWndRoot is now set, so this call fills the text and animates instead of loading
        // again.
        OpenPanel();
    }

    void OnCloseBtn(GameObject go)
    {
        ClosePanel();
    }

    public void ClosePanel()
    {
        if (m_goWndRoot == null)
            return;      

        WndAni.HideWndAni3(m_goWndRoot);

        _bWndOpen = false;
    }
}
