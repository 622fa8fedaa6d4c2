/*
 * Plays a tutorial movie dialogue each time the object is enabled. OnEnable asks the game level
 * for a dialogue, sets it to auto-advance in tutorial mode with the configured skip time, stops
 * any finger-driven movement and subscribes OnFinish to the level's guideDialogueEnd. OnFinish
 * unsubscribes, returns the dialogue to normal manual mode, clears the guide operation flag and
 * hides the mask, arrow and guide dialogue.
 */
using UnityEngine;

public class eyeUSequenceDialogue : MonoBehaviour {
    public int m_iMovieDialogue_Idx;
    public float m_fDuration = 5;
	public float m_fAutoSkipTime = 0.5f;
	sdMovieDialogue.ENUM_DIALOGUE_TYPE m_eType = sdMovieDialogue.ENUM_DIALOGUE_TYPE.Tutorial;
    private sdMovieDialogue m_dlg;

    void Start () {
	
	}
	
    void Update () {
	
	}

    void OnEnable()
    {
        // Without a loaded level there is no dialogue to create, so enabling does nothing.
        if (null == sdGameLevel.instance)
            return;

        m_dlg = sdGameLevel.instance.AddMovieDialogue();

        if (null != m_dlg)
        {
			// The particle is attached to the dialogue and hidden only if it exists in the scene.
			GameObject particle = GameObject.Find("Fx_Fuwen_Huxi_001");
			if(particle != null)
			{
				m_dlg.m_particle = particle;
            	m_dlg.m_particle.SetActive(false);
			}

			if(sdGameLevel.instance != null && Singleton<sdGlobalDatabase>.Instance.GetFingerControl() != null)
			{
				Singleton<sdGlobalDatabase>.Instance.GetFingerControl().StopMove_ClearPath();
			}

            m_dlg.Auto = true;
			m_dlg.m_eType = m_eType;
			m_dlg.SkipTime = m_fAutoSkipTime;
            m_dlg.SetMovieInfo(m_iMovieDialogue_Idx, true, true, Vector3.one, Vector3.zero);
            sdGameLevel.instance.guideDialogueEnd += OnFinish;
        }
    }

    void OnFinish()
    {
		Singleton<sdGuideMgr>.Instance.isOperation = false;
		if(Singleton<sdGlobalDatabase>.Instance.GetFingerControl() != null)
		{
			Singleton<sdGlobalDatabase>.Instance.GetFingerControl().StopMove_ClearPath();
		}
		// Unsubscribing here keeps a later dialogue end from running this handler again.
		sdGameLevel.instance.guideDialogueEnd -= OnFinish;
        m_dlg.Auto = false;
		m_dlg.m_eType = sdMovieDialogue.ENUM_DIALOGUE_TYPE.Normal;
		Singleton<sdUICharacter>.Instance.HideMask();
		Singleton<sdUICharacter>.Instance.HideArrow();
        sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>().Hide();
    }
}
