/*
 * Every tenth of a second, tests one condition picked by m_buttonCheckType: sprite name equals
 * m_strCondition, m_valueContion is positive, or m_isActiveCondition is set. It invokes m_Event
 * when the condition holds, otherwise m_NotEvent.
 */
using UnityEngine;
using UnityEngine.Events;



public class eyeUISpriteChecker : eyeUIChecker
{
	public UISprite		m_Sprite;
	public string		m_strCondition;
	public int			m_valueContion;
	public ButtonCheckType m_buttonCheckType;
	public bool			m_isActiveCondition;


	public void ActiveCheckButtonEffect()
	{
		bool	isActive = false;

		switch (m_buttonCheckType)
		{
		case ButtonCheckType.SpriteName:
			{
				// With no sprite neither event fires.
				if (null == m_Sprite)
				{
					return;
				}
				if (m_strCondition == m_Sprite.spriteName)
					isActive = true;
			}
			break;
			
		case ButtonCheckType.Point:
			if (m_valueContion > 0)
				isActive = true;
			break;
			
		case ButtonCheckType.Boolean:
			isActive = m_isActiveCondition;
			break;
		}

		if (isActive)
		{
			m_Event.Invoke();
		}
		else
		{
			m_NotEvent.Invoke();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		m_fTime += Time.deltaTime;

		if (m_fTime > 0.1)
		{
			// Resetting to zero drops any time beyond 0.1.
			m_fTime = 0;
			ActiveCheckButtonEffect();
		}

	}
}
