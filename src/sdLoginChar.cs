using UnityEngine;

/// <summary>
/// A role's model where no level plays it: the select and create screens and the windows that
/// show another player. It loads the body of the role's job and gender under its model node and,
/// once everything has come in, shows it and idles.
/// </summary>
public class sdLoginChar : sdGameActor_Impl
{
	public bool bLoadShadow = true;

	public bool bLoading = false;

	public bool init(sdGameActorCreateInfo kInfo)
	{
		base.init(kInfo);
		bLoading = true;
		LoadBody(kInfo);
		return true;
	}

	/// <summary>
	/// Takes the model off, so that the next init loads a new one.
	/// </summary>
	public virtual void Clear()
	{
		bLoading = false;
		if (renderNode == null)
		{
			return;
		}
		for (int i = renderNode.transform.childCount - 1; i >= 0; i--)
		{
			Object.Destroy(renderNode.transform.GetChild(i).gameObject);
		}
	}

	public void PlayIdle()
	{
		if (mAnimController != null)
		{
			mAnimController.Play("idle");
		}
	}

	public bool IsShowAnimPlaying()
	{
		return mAnimController != null && mAnimController.IsPlaying("show");
	}

	protected override void OnAllLoadFinished()
	{
		bLoading = false;
		SetVisiable_WhenLoading(true);
		PlayIdle();
	}
}
