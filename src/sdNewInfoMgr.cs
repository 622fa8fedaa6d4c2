/*
 * Tracks which info types are raised and every live marker. Raising or clearing a type shows or
 * hides all markers of that type. A marker registering later takes the current state at once.
 */
using System.Collections.Generic;

public class sdNewInfoMgr : Singleton<sdNewInfoMgr>
{
	private List<sdNewInfo> m_lstItem = new List<sdNewInfo>();

	private List<NewInfoType> m_lstNewInfo = new List<NewInfoType>();

	public void Register(sdNewInfo info)
	{
		if (!m_lstItem.Contains(info))
		{
			m_lstItem.Add(info);
		}
		info.gameObject.SetActive(m_lstNewInfo.Contains(info.type));
	}

	public void RemoveItem(sdNewInfo info)
	{
		m_lstItem.Remove(info);
	}

	public void CreateNewInfo(NewInfoType type)
	{
		// The invalid type is never raised.
		if (type == NewInfoType.Type_Invalid)
		{
			return;
		}
		if (!m_lstNewInfo.Contains(type))
		{
			m_lstNewInfo.Add(type);
		}
		Refresh(type);
	}

	public void ClearNewInfo(NewInfoType type)
	{
		m_lstNewInfo.Remove(type);
		// Clearing a type that was never raised still runs a refresh, which hides its markers.
		Refresh(type);
	}

	private void Refresh(NewInfoType type)
	{
		bool bShow = m_lstNewInfo.Contains(type);
		for (int i = 0; i < m_lstItem.Count; i++)
		{
			if (m_lstItem[i].type == type)
			{
				m_lstItem[i].gameObject.SetActive(bShow);
			}
		}
	}
}
