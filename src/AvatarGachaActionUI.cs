/*
 * Runs the avatar gacha screen's UI. PlayUI sets a state field, and FixedUpdate acts on it each
 * physics step. In ShowSwipe, FixedUpdate enables the spin collider and calls OpenCloset once the
 * swipe reports message index 1 or 2. OpenCloset moves the panel from Take_003 to Take_003_1, but
 * only when the panel is in Take_003. The button handlers fetch the AvatarGachaActionPanel again
 * on every call and pass Next, Skip and Result on to it. Disabling the component sends a shop
 * gacha provide request.
 */
using UnityEngine;

public class AvatarGachaActionUI : MonoBehaviour {
    /// <summary>
    /// Of these states, only ShowSwipe changes what FixedUpdate does. PlayUI stores ShowSwipe, Hide
    /// and AllHide, Start stores Init and OpenCloset stores WaitSkip.
    /// </summary>
    public enum AvatarGachaUIState
    {
        Init,
        ShowSwipe,
        WaitSkip,
        ShowNext,
        Hide,
        ShowResult,
        AllHide
    }

    /// <summary>
    /// ShowObj casts these values to indices into m_Objects, so Slider is 0, SliderHelper 1 and
    /// SkipButton 2, and the array must be filled in that order.
    /// </summary>
    public enum GachaUI
    {
        Slider,
        SliderHelper,
        SkipButton,
    }

    public enum ButtonObject
    {
        Close,
        Skip,
        Next,
        Result,
        Continue
    }

    public  EyeSwipe m_swipe = null;
    public GameObject[] m_Objects = null;
	public GameObject[] m_ButtonObjects = null;
	public sdItemIcon[] m_Icons = null;

    public AvatarGachaUIState m_GachaState;

	/// <summary>
	/// This is the rotation per unit of horizontal drag. For example, a drag with x = 10 rotates
	/// the target by 10 * -0.4 = -4 degrees about Y.
	/// </summary>
	public float m_Speed = -0.4f;

	public bool bChange;

	public UILabel m_avatarName;
	public UILabel m_avatarSetName;
    public GameObject m_Target = null;

    public UILabel onecost;
    public UILabel tencost;
    public UISprite oneIcon;
    public UISprite tenIcon;

    public AnimationClip[] m_avatarAniClips;
	
	public TweenScale m_tweenTitleScale = null;

    public Shader m_manikinShader;

    //放開drag限制
    public BoxCollider m_spinCollider = null;
    public AvatarGachaActionPanel panel = null;


	/// <summary>
	/// Turns m_Target only about its Y axis, and does nothing when no target is set.
	/// </summary>
	private void OnDrag(Vector2 kDelta)
    {
        if (m_Target != null)
        {
            m_Target.transform.Rotate(new Vector3(0, kDelta.x, 0) * m_Speed);
        }
    }
	
	// Use this for initialization
	void Start () {
		// PlayUI(AllHide) calls this again, so it also serves as the reset to the initial state:
		// Init, swipe index 0, bChange cleared, every button hidden, and the level's AudioSource
		// muted.
		m_GachaState = AvatarGachaUIState.Init;
		m_swipe.mMessageIndex = 0;
		bChange = false;
		for(int i = 0; i < m_ButtonObjects.Length; i ++){
			m_ButtonObjects[i].SetActive(false);
		}

        sdGameLevel.instance.gameObject.GetComponent<AudioSource>().volume = 0;
	}
	
	void FixedUpdate () {
		switch(m_GachaState)
		{
		// While swiping, the spin collider stays enabled so the model can be dragged.
		case AvatarGachaUIState.ShowSwipe:
            if (m_spinCollider != null)
            {
                m_spinCollider.enabled = true;
            }
			if(m_swipe.mMessageIndex == 2 || m_swipe.mMessageIndex == 1)
			{
				// bChange makes OpenCloset run once per swipe. OpenCloset clears it, and drops a
				// swipe made while the panel is not in Take_003 so the next swipe is handled.
				if (bChange == false) 
				{
					bChange = true;
					OpenCloset();
				}
			}
			break;
		}

        // These cost labels and icons refresh on every physics step in every state. A cost type of
        // 2 picks one sprite name, and any other value picks the other.
        if (onecost != null)
        {
            onecost.text = Singleton<sdMallManager>.Instance.GetPrice(true).ToString();
        }
        if (tencost != null)
        {
            tencost.text = Singleton<sdMallManager>.Instance.GetPrice(false).ToString();
        }
        if (oneIcon != null)
        {
            oneIcon.spriteName = (EyeGlobal.m_avatarCostType == 2) ? "icon_jinb" : "icon_xz";
        }
        if (tenIcon != null)
        {
            tenIcon.spriteName = (EyeGlobal.m_avatarCostType == 2) ? "icon_jinb" : "icon_xz";
        }
	}

    /// <summary>
    /// Init, ShowNext and ShowResult leave the state and objects unchanged. Hide turns off only
    /// m_Objects, while AllHide also turns off the buttons and runs Start again.
    /// </summary>
    public void PlayUI(AvatarGachaUIState state)
    {
        switch (state) {
            case AvatarGachaUIState.Init:
                break;
            case AvatarGachaUIState.ShowNext:
                break;
            case AvatarGachaUIState.ShowResult:
                break;
            case AvatarGachaUIState.ShowSwipe:
                m_GachaState = AvatarGachaUIState.ShowSwipe;
                ShowObj(GachaUI.Slider, true);
                break;
            case AvatarGachaUIState.Hide:
                m_GachaState = AvatarGachaUIState.Hide;
                for (int i = 0; i < m_Objects.Length; i++) {
                    m_Objects[i].SetActive(false);
                }
                break;
            case AvatarGachaUIState.AllHide:
                m_GachaState = AvatarGachaUIState.AllHide;
                for (int i = 0; i < m_Objects.Length; i++) {
                    m_Objects[i].SetActive(false);
                }
                for (int i = 0; i < m_ButtonObjects.Length; i++) {
                    m_ButtonObjects[i].SetActive(false);
                }
                Start();
                break;
        }
    }

    public void ShowObj(GachaUI objName, bool show)
    {
		m_Objects[(int)objName].SetActive(show);
    }

	public void ShowAvaterName(string name, string setItemName){
		m_avatarName.text = name;
		m_avatarSetName.text = setItemName;
		
		if (m_tweenTitleScale!=null)
		{
			m_tweenTitleScale.enabled=true;
			m_tweenTitleScale.ResetToBeginning();
		}
	}
	
	public void OnNext(){
		// The panel is looked up again on each call from sequence object index 2, so a component
		// there must exist before any button is pressed.
		panel = (AvatarGachaActionPanel)sdGameLevel.instance.m_seqObj[2].GetComponent<AvatarGachaActionPanel>();
        panel.Next();
	}
	
	public void OnSkip(){
		panel = (AvatarGachaActionPanel)sdGameLevel.instance.m_seqObj[2].GetComponent<AvatarGachaActionPanel>();
		panel.Skip();
	}
	
	public void OnResult(){
		panel = (AvatarGachaActionPanel)sdGameLevel.instance.m_seqObj[2].GetComponent<AvatarGachaActionPanel>();
		panel.Result();
	}
	
	//打開衣櫃
	private void OpenCloset(){
        panel = (AvatarGachaActionPanel)sdGameLevel.instance.m_seqObj[2].GetComponent<AvatarGachaActionPanel>();
        // Only Take_003 accepts the swipe. The panel state is set to Take_003_1 before Take_0003_1
        // runs, and the slider is hidden. Both branches reset the swipe index and bChange, so the
        // next swipe is read fresh.
        if (panel.m_state == AvatarGachaState.Take_003)
        {
            m_swipe.mMessageIndex = 0;
            m_GachaState = AvatarGachaUIState.WaitSkip;
            ShowObj(GachaUI.Slider, false);
            panel.m_state = AvatarGachaState.Take_003_1;
            panel.Take_0003_1();
            bChange = false;
        }
        else
        {
            m_swipe.mMessageIndex = 0;
            bChange = false;
        }
    }

    /// <summary>
    /// Fills icons in the same order as items, so items must not outnumber m_Icons. The name is
    /// prefixed with the quality colour in square brackets, which is NGUI's colour markup. An item
    /// with no config keeps the label that SetInfo gave it.
    /// </summary>
    public void SetResultIcon(System.Collections.Generic.List<stItem> items) {
        for (int i = 0; i < items.Count; i++) {
            uint count = items[i].count;
            m_Icons[i].panelType = PanelType.Panel_PVPRankReward;
            m_Icons[i].SetInfo((ulong)items[i].templateID, (int)count);
            sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById((int)items[i].templateID);
            if (itemProperty != null)
            {
                m_Icons[i].name.text =
                            string.Format
                                (
                                    "[{0}]{1}",
                                    sdConfDataMgr.Instance().GetColorHex
                                        (
                                            sdConfDataMgr.Instance().GetItemQuilityColor(itemProperty.Quility)
                                        ),
                                    itemProperty.ShowName
                                );
            }
            m_Icons[i].SetServerIndex(items[i].serverIndex, i);
        }

	}
	
	public void ShowResultUI() {
        // Index 5 lies beyond the GachaUI values, so the result object must be the sixth entry in
        // m_Objects.
        m_Objects[5].SetActive(true);
	}

    private void OnDisable() {
        // The request carries the server index stored in EyeGlobal, and it is sent each time this
        // component is disabled.
        sdMallMsg.Send_CS_SHOP_GATCHA_PROVIDE_REQ(EyeGlobal.m_avatarServerIdex);
    }

}
