/*
 * Base for tab pages built around one root GameObject: OnActive and OnDeactive set _isActive and
 * show or hide that root, skipping a null root.
 */
using UnityEngine;

public abstract class TabBase
{
	protected GameObject m_goTabRoot;

	protected bool _isActive;

	public TabBase(GameObject goTabRoot)
	{
		m_goTabRoot = goTabRoot;
	}

	public abstract void Init();

	public abstract void RefreshUserInterface(bool resetPos);

	public virtual void OnActive()
	{
		_isActive = true;
		if (m_goTabRoot != null)
		{
			m_goTabRoot.SetActive(true);
		}
	}

	public virtual void OnDeactive()
	{
		_isActive = false;
		if (m_goTabRoot != null)
		{
			m_goTabRoot.SetActive(false);
		}
	}
}
