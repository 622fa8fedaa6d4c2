/*
 * Shows or hides scene objects according to a season event. UpdateEvent runs on Awake and then
 * about once a second. With m_EventType set to ESeasonEventType_MAX it shows the objects when any
 * event flag is open; otherwise it asks eyeSeasonEventMgr about the one type and also fills m_Time
 * with a countdown.
 */
using UnityEngine;

public class eyeSpecialEventObj : MonoBehaviour
{
    public GameObject[] m_Render;
    public GameObject[] m_AnimationRender;
    public GameObject[] m_Collider;
    public UILabel m_Time;
    
    /// <summary>
    /// ESeasonEventType_MAX selects the any-event mode instead of a single type.
    /// </summary>
    public HeaderProto.ESeasonEventType m_EventType = HeaderProto.ESeasonEventType.ESeasonEventType_Stage;
    private System.TimeSpan m_LeftTime;
    private float m_fTime = 0.0f;
    private bool m_isOpenAll = false;

    void Awake()
    {
        UpdateEvent();
    }


	void Start()
	{
	}

    void Update()
    {
        m_fTime += Time.deltaTime;

        // The timer resets to zero rather than subtracting a second, so an overshoot such as 1.02
        // s is dropped.
        if (m_fTime > 1.0f)
        {
            m_fTime = 0.0f;
            UpdateEvent();
        }
    }

    void UpdateEvent()
    {
        if (null == Singleton<eyeSeasonEventMgr>.Instance)
            return;


        if (HeaderProto.ESeasonEventType.ESeasonEventType_MAX == m_EventType)
        {
            IsAnySeasonEvent();
        }
        else
        {
            IsSeasonEvent();
        }
    }

    void IsAnySeasonEvent()
    {
        m_isOpenAll = false;

        // Checks flags 0 to 5; the first open one is enough.
        for(int ii=0; ii<6; ++ii)
        {
            if (null != Singleton<eyeSeasonEventMgr>.Instance.isEventOpen 
                && Singleton<eyeSeasonEventMgr>.Instance.isEventOpen[ii])
            {
                m_isOpenAll = true;
                break;
            }
        }


        // This script only ever switches m_AnimationRender objects off, never on.
        if (m_isOpenAll)
        {
            for (int ii = 0; ii < m_Render.Length; ++ii)
            {
                m_Render[ii].SetActive(true);
            }
            for (int ii = 0; ii < m_Collider.Length; ++ii)
            {
                m_Collider[ii].SetActive(true);
            }
        }
        else
        {
            for (int ii = 0; ii < m_Render.Length; ++ii)
            {
                m_Render[ii].SetActive(false);
            }
            for (int ii = 0; ii < m_AnimationRender.Length; ++ii)
            {
                m_AnimationRender[ii].SetActive(false);
            }
            for (int ii = 0; ii < m_Collider.Length; ++ii)
            {
                m_Collider[ii].SetActive(false);
            }
        }
    }

    void IsSeasonEvent()
    {
        // Three cases. An active event shows the objects with text key "5896". An inactive one
        // with zero time left, either after close or with no usable config, hides them and clears
        // the text. An inactive one before its open time shows them with key "6356".
        if (Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(m_EventType, out m_LeftTime))
        {
            for (int ii = 0; ii < m_Render.Length; ++ii)
            {
                m_Render[ii].SetActive(true);
            }
            for (int ii = 0; ii < m_Collider.Length; ++ii)
            {
                m_Collider[ii].SetActive(true);
            }
            
            if (null != m_Time)
            {
                // Only the Hours, Minutes and Seconds components are formatted, so whole days are
                // not shown: 1 day 2 h 5 min gives 2, 5, 0.
                m_Time.text = string.Format(EyeLocale.GetLocalText("5896"), m_LeftTime.Hours, m_LeftTime.Minutes, m_LeftTime.Seconds);
            }
        }
        else if (m_LeftTime == System.TimeSpan.Zero)
        {
            for (int ii = 0; ii < m_Render.Length; ++ii)
            {
                m_Render[ii].SetActive(false);
            }
            for (int ii = 0; ii < m_AnimationRender.Length; ++ii)
            {
                m_AnimationRender[ii].SetActive(false);
            }
            for (int ii = 0; ii < m_Collider.Length; ++ii)
            {
                m_Collider[ii].SetActive(false);
            }

            if (null != m_Time)
            {
                m_Time.text = string.Empty;
            }
        }
        else
        {
            for (int ii = 0; ii < m_Render.Length; ++ii)
            {
                m_Render[ii].SetActive(true);
            }
            for (int ii = 0; ii < m_Collider.Length; ++ii)
            {
                m_Collider[ii].SetActive(true);
            }

            if (null != m_Time)
            {
                m_Time.text = string.Format(EyeLocale.GetLocalText("6356"), m_LeftTime.Hours, m_LeftTime.Minutes, m_LeftTime.Seconds);
            }
        }
    }
}
