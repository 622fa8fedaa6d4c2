using UnityEngine;
using System.Collections;

/// <summary>
/// Fades m_FadeSprite's alpha from the start to the destination value over m_fWorkTime, then fires
/// leave receivers after m_fEndDelayTime.
/// </summary>
public class eyeScreenFadeTrigger : sdBaseTrigger
{
	//======================================
	// Member Variable Definition
	//======================================
	public	UISprite 	m_FadeSprite;
	public	BoxCollider m_boxCollider;
	

	public float m_fStartNormalValue;				// 시작 fade Color 값
	public float m_fDestNormalValue;				// 목표 fade Color 값
	private float m_fDeltaNormalValue;			// 색 차이 값

	public float m_fStartDelayTime;				// 활성화 딜레이 시간
	public float m_fWorkTime;						// 작업 시간
	public float m_fEndDelayTime;					// 비활성화 딜레이 시간

	private float m_fTime;						// Update 시간
	
	private GameObject m_UIRoot;
	
	public bool m_isLeft = false;				// 눈 튜토리얼과 겹치는 현상으로 막음

	private	Color	m_deltaColor = new Color();
	
	//======================================
	// Monobehavior Implementation Codes
	//======================================
	protected override void Start()
	{
		if (null == m_UIRoot)
			m_UIRoot = GameObject.Find("NGUIRoot/UICamera");			
		
		if (null == m_UIRoot) return;	
		// Moves the sprite under the NGUI camera so it covers the screen, and hides it until a
		// fade starts.
		m_FadeSprite.gameObject.transform.parent = m_UIRoot.transform;
		m_FadeSprite.gameObject.transform.localPosition = Vector3.zero;
		m_FadeSprite.gameObject.transform.localScale = Vector3.one;

		m_FadeSprite.gameObject.SetActive(false);
	}
	
	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		if (null == m_FadeSprite)		
			return;
		
		if (!live) return;

		base.OnTriggerHitted(obj, param);	

		WhenEnterTrigger(obj, new int[] {0, 0, 0, 0});
	}
	
	//======================================
	// Member Function Definition
	//======================================	
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		if (OnceLife)
		{
			live = false;
		}
		StartCoroutine(StartTrigger());
	}
	
	
	IEnumerator StartTrigger()
	{
		yield return new WaitForSeconds(m_fStartDelayTime);
		
		if (enterReceivers != null)
		{
			for (int a=0; a<enterReceivers.Length; a++)
			{
				if (enterReceivers[a] != null)
				{
					enterReceivers[a].OnTriggerHitted(gameObject, iEnterParams[a].v);
				}
			}
		}
		
		m_FadeSprite.gameObject.SetActive(true);		
		Color aColor		= m_FadeSprite.color;
		m_deltaColor.r		= aColor.r;
		m_deltaColor.g		= aColor.g;
		m_deltaColor.b		= aColor.b;
		m_deltaColor.a		= m_fStartNormalValue;
		m_FadeSprite.color	= m_deltaColor;
		// Alpha change per second, e.g. from 0 to 1 over 0.5 s gives 2 per second;
		// a zero work time divides by zero.
		m_fDeltaNormalValue = (m_fDestNormalValue-m_fStartNormalValue) / m_fWorkTime;

		StartCoroutine(UpdateTrigger());
	}

	IEnumerator UpdateTrigger()
	{
		// m_fTime is reset here so each fade on the same component runs for the full work time.
		m_fTime = 0f;
		while(m_fTime < m_fWorkTime)
		{
			m_fTime += Time.deltaTime;
			m_deltaColor.a = m_deltaColor.a + m_fDeltaNormalValue * Time.deltaTime;
			
			// 목표 값 보다 크면 목표 값으로 셋팅하고 갱신을 멈춘다.
			if(m_fStartNormalValue >= m_fDestNormalValue && m_deltaColor.a <= m_fDestNormalValue)
			{
				m_deltaColor.a	= m_fDestNormalValue;
				m_fTime			= m_fWorkTime;
			}
			else if(m_fStartNormalValue <= m_fDestNormalValue && m_deltaColor.a >= m_fDestNormalValue)
			{
				m_deltaColor.a	= m_fDestNormalValue;
				m_fTime			= m_fWorkTime;
			}
			m_FadeSprite.color = m_deltaColor;
			yield return null;
		}
		
		// 차이를 줄인다.
		m_deltaColor.a		= m_fDestNormalValue;
		m_FadeSprite.color	= m_deltaColor;

		if( null != m_boxCollider )
		{
			// The collider is only switched on once the fade has completed; UnableCollider turns
			// it back off.
			m_boxCollider.enabled	= true;
		}
		
		StartCoroutine(EndTrigger());
	}
	
	IEnumerator EndTrigger()
	{
		// With m_isLeft set the sprite stays visible after the fade.
		if (m_isLeft == false)
		{
				m_FadeSprite.gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(m_fEndDelayTime);
		WhenLeaveTrigger(gameObject, new int[] {0, 0, 0, 0});
	}

	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		base.WhenLeaveTrigger( obj, param );
		if (leaveReceivers != null)
		{
			for (int a=0; a<leaveReceivers.Length; a++)
			{
				if (leaveReceivers[a] != null)
				{
					leaveReceivers[a].OnTriggerHitted(obj, iLeaveParams[a].v);
				}
			}
		}	
	}
	
	//Button 통해서 Trigger Fade 동작 시키기
	public void OnClick()
	{
		if (null == m_FadeSprite)		
			return;			
		
		Color aColor = m_FadeSprite.color;
		m_deltaColor.r= aColor.r;
		m_deltaColor.g= aColor.g;
		m_deltaColor.b= aColor.b;
		// The click path first sets alpha to the destination value, so the following fade starts
		// from the start value and runs again.
		m_deltaColor.a	= m_fDestNormalValue;
		m_FadeSprite.color = m_deltaColor;
		
		base.OnTriggerHitted(this.gameObject, new int[] {0, 0, 0, 0});
		WhenEnterTrigger(this.gameObject, new int[] {0, 0, 0, 0});
	}

	public void UnableCollider()
	{
		if( null != m_boxCollider )
		{
			m_boxCollider.enabled	= false;
		}
	}	
}
