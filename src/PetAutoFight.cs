using UnityEngine;

/// <summary>
/// Auto-fight of a pet. A sidestep out of an enemy's way lasts RetreatElapseTime seconds.
/// </summary>
public class PetAutoFight : AutoFight
{
	protected float mRetreatElapseTime = 0.6f;

	public PetAutoFight()
	{
		mAutoState = new AutoState();
	}

	public float RetreatElapseTime
	{
		get { return mRetreatElapseTime; }
		set { mRetreatElapseTime = value; }
	}
}
