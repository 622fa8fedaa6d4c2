using UnityEngine;

public abstract class TabBase
{
	protected GameObject _goTabRoot;

	protected bool _isActive;

	public TabBase(GameObject goTabRoot)
	{
		_goTabRoot = goTabRoot;
	}

	public abstract void Init();

	public abstract void RefreshUserInterface(bool resetPos);

	public virtual void OnActive()
	{
		_isActive = true;
		if (_goTabRoot != null)
		{
			_goTabRoot.SetActive(true);
		}
	}

	public virtual void OnDeactive()
	{
		_isActive = false;
		if (_goTabRoot != null)
		{
			_goTabRoot.SetActive(false);
		}
	}
}
