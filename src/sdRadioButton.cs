/*
 * A tab-style toggle. A click asks sdUICharacter to activate this button among its siblings and
 * then runs onClick. Active swaps the on and off graphics, and fires onUnActive only when the
 * button goes from active to inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class sdRadioButton : MonoBehaviour
{
	public bool isActive;

	public GameObject m_goActive;

	public GameObject m_goUnActive;

	public GameObject m_goRedTip;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	public List<EventDelegate> onUnActive = new List<EventDelegate>();

	public void OnClick()
	{
		Singleton<sdUICharacter>.Instance.ActiceRadioBtn(this);
		EventDelegate.Execute(onClick);
	}

	/// <summary>
	/// Runs onUnActive only on a change from true to false, so deactivating a button that is
	/// already inactive calls nothing.
	/// </summary>
	public void Active(bool bActive)
	{
		bool bWasActive = isActive;
		isActive = bActive;
		SetTextureStatus(bActive);
		if (bWasActive && !bActive)
		{
			EventDelegate.Execute(onUnActive);
		}
	}

	public void SetTextureStatus(bool bActive)
	{
		if (m_goActive != null)
		{
			m_goActive.SetActive(bActive);
		}
		if (m_goUnActive != null)
		{
			m_goUnActive.SetActive(!bActive);
		}
	}

	public void ShowRedTip()
	{
		if (m_goRedTip != null)
		{
			m_goRedTip.SetActive(true);
		}
	}

	public void HideRedTip()
	{
		if (m_goRedTip != null)
		{
			m_goRedTip.SetActive(false);
		}
	}
}
