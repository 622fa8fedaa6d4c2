/*
 * Keeps the small, middle and big chat panels in static fields and creates each one from a loaded
 * object. It also switches which panel is visible. The small and middle panels come from load
 * callbacks that create an instance only if none exists yet. The big panel is made in two passes:
 * CreateChatBigPanel requests the prefab, and its callback LoadChatBigPanel creates the panel and
 * calls CreateChatBigPanel again. That second pass parents, resets, refreshes and hides the panel.
 * ShowChatPanel activates one panel, deactivates the other two and refreshes the one it shows.
 */
using UnityEngine;

public class sdChatControl : Singleton<sdChatControl> {


	//--------------------------------------- begin chat plane info ---------------------------------
	//聊天框相关
    public static GameObject m_ChatSmallPanel = null;
    public static GameObject m_ChatMiddlePanel = null;
    /// <summary>
    /// Static so that click handlers such as sdChatBtnClick and sdChatHeadClick can reach the big
    /// panel directly.
    /// </summary>
    public static GameObject m_ChatBigPanel = null;

    public void CreateChatSmallPanel(GameObject PreWnd = null)
    {
    }

    public void LoadChatSmallPanel(ResLoadParams param, Object obj)
    {
        // The loading indicator is turned off first, so it is cleared even when an instance
        // already exists and the loaded object goes unused.
        sdUILoading.ActiveSmallLoadingUI(false, 10);

        // Only the first load creates the panel; later loads keep the existing instance.
        if (m_ChatSmallPanel != null)
        {
            return;
        }

        // If the loaded object is not a GameObject, the cast gives null and the create step is
        // skipped.
        m_ChatSmallPanel = Instantiate(obj) as GameObject;

        if (m_ChatSmallPanel)
        {
            // userdata0 is passed on as the previous window, or null if it is not a GameObject.
            CreateChatSmallPanel(param.userdata0 as GameObject);
        }
    }

    /// <summary>
    /// Closing only deactivates the panel, so the instance stays in the field for ShowChatPanel to
    /// reactivate and for later loads to keep.
    /// </summary>
    public void CloseChatSmallPanel()
    {
        if (m_ChatSmallPanel != null)
        {
            m_ChatSmallPanel.SetActive(false);
        }
    }


    public void CreateChatMiddlePanel(GameObject PreWnd = null)
    {
 
    }

    public void LoadChatMiddlePanel(ResLoadParams param, Object obj)
    {
        sdUILoading.ActiveSmallLoadingUI(false, 10);

        if (m_ChatMiddlePanel != null)
        {
            return;
        }

        m_ChatMiddlePanel = Instantiate(obj) as GameObject;
        
        if (m_ChatMiddlePanel)
        {
            CreateChatMiddlePanel(param.userdata0 as GameObject);
        }
    }

    public void CloseChatMiddlePanel()
    {
        if (m_ChatMiddlePanel != null)
        {
            m_ChatMiddlePanel.SetActive(false);
        }
    }
   /// <summary>
   /// The first call, with no instance, shows the loading indicator and requests the prefab. The
   /// callback then creates the panel and calls back in, and the else branch sets it up.
   /// </summary>
   public void CreateChatBigPanel()
    {
        if ( m_ChatBigPanel == null )
        {
            sdUILoading.ActiveSmallLoadingUI(true, 10);

            ResLoadParams param = new ResLoadParams();

            Singleton<sdResourceMgr>.Instance.LoadResource(
                "UI/UIPrefab/$Home/chatBigPanel2RE.prefab",
                LoadChatBigPanel,
                param,
                typeof(GameObject));
            // Returns right after the request; setup happens only when LoadChatBigPanel runs.
            return;

        }
        else
        {
            sdUILoading.ActiveSmallLoadingUI(false, 10);

            GameObject obj = Singleton<sdUICharacter>.Instance.GetTownUI();

            if(obj != null)
            {
                // The panel goes under the town UI when there is one, otherwise under the UI
                // camera.
                m_ChatBigPanel.transform.parent = obj.transform;
            }
            else
            {
                m_ChatBigPanel.transform.parent =  Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
            }

            

            // Setting transform.parent keeps the world transform, so scale and position are reset
            // to place the panel at its new parent's origin.
            m_ChatBigPanel.transform.localScale = new Vector3(1, 1, 1);
            m_ChatBigPanel.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

            sdChatBigPanel bigChatPanel = m_ChatBigPanel.GetComponent<sdChatBigPanel>();

            if(bigChatPanel != null)
            {
                bigChatPanel.RefreshAllChatUI();
            }

            // Creating the panel does not show it; ShowChatPanel with chatBigPanel does.
            m_ChatBigPanel.SetActive(false);

        }
    }

   public void LoadChatBigPanel(ResLoadParams param, Object obj)
   {
       m_ChatBigPanel = Instantiate(obj) as GameObject;

       if (m_ChatBigPanel != null)
       {
           CreateChatBigPanel();
       }
   }

   public void CloseChatBigPanel()
   {
       if (m_ChatBigPanel != null)
       {
           m_ChatBigPanel.SetActive(false);
       }
   }

   public void ShowChatBigPanel()
   {
       // Goes through the singleton instance, so the big panel is shown and the other two are
       // hidden.
       Singleton<sdChatControl>.Instance.ShowChatPanel(EChatPanelType.chatBigPanel);
   }

   public void ActiveTweenPositionOfChatBigPanel(Vector3 from , Vector3 to , EventDelegate.Callback callback )
   {
       if(m_ChatBigPanel)
       {
           TweenPosition tp = m_ChatBigPanel.GetComponent<TweenPosition>();
           if(tp != null)
           {
               tp.from = from;
               tp.to = to;

               // Clearing first means callbacks from an earlier tween do not fire again when this
               // one finishes.
               tp.onFinished.Clear();

               if(callback != null)
               {
                   tp.onFinished.Add(new EventDelegate(callback));
               }



               // Rewinding to from before enabling makes the tween play from the start, even after
               // a finished run.
               tp.ResetToBeginning();
               tp.enabled = true;
           }
       }
   }

	/// <summary>
	/// Panels that do not exist are skipped. The big panel gets ShowPanel, while the others get
	/// RefreshChat.
	/// </summary>
	public void ShowChatPanel(EChatPanelType type)
	{
		if(type == EChatPanelType.chatSmallPanel)
		{
            if (m_ChatSmallPanel != null)
            {
                m_ChatSmallPanel.SetActive(true);

                sdChatSmallPanel smallChatPanel = m_ChatSmallPanel.GetComponent<sdChatSmallPanel>();
                if(smallChatPanel != null)
                {
                    smallChatPanel.RefreshChat();
                }
            }

            if (m_ChatMiddlePanel != null)
            {
                m_ChatMiddlePanel.SetActive(false);
            }

            if (m_ChatBigPanel != null)
            {
                m_ChatBigPanel.SetActive(false);
            }
		}
        else if (type == EChatPanelType.chatMiddlePanel)
        {
            if (m_ChatSmallPanel != null)
            {
                m_ChatSmallPanel.SetActive(false);
            }

            if (m_ChatMiddlePanel != null)
            {
                m_ChatMiddlePanel.SetActive(true);

                sdChatMiddlePanel middleChatPanel = m_ChatMiddlePanel.GetComponent<sdChatMiddlePanel>();
                if (middleChatPanel != null)
                {
                    middleChatPanel.RefreshChat();
                }
            }

            if (m_ChatBigPanel != null)
            {
                m_ChatBigPanel.SetActive(false);
            }
        }
        else if (type == EChatPanelType.chatBigPanel)
        {
            if (m_ChatSmallPanel != null)
            {
                m_ChatSmallPanel.SetActive(false);
            }

            if (m_ChatMiddlePanel != null)
            {
                m_ChatMiddlePanel.SetActive(false);
            }

            if (m_ChatBigPanel != null)
            {
                m_ChatBigPanel.SetActive(true);

                sdChatBigPanel bigChatPanel = m_ChatBigPanel.GetComponent<sdChatBigPanel>();
                if (bigChatPanel != null)
                {
                    bigChatPanel.ShowPanel();
                }
            }
        }
	}
}
