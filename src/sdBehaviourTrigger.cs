using UnityEngine;

/// <summary>
/// Base of the monster behaviour triggers. A subtype watches the events of the state block and
/// tells its node when it is entered or left; the usage type says which of the two it reports.
/// </summary>
public class sdBehaviourTrigger : System.ICloneable
{
	protected EBehaviourTriggerType mBTType = EBehaviourTriggerType.enBTT_Unknown;
	protected EBehaviourTriggerUsageType mBTUType = EBehaviourTriggerUsageType.enBTUT_None;
	protected bool mIsTriggered = false;

	public NotifyEnterTriggerDelegate NotifyEnterTrigger;
	public NotifyLeaveTriggerDelegate NotifyLeaveTrigger;

	public sdBehaviourTrigger()
	{
	}

	public EBehaviourTriggerType BTType
	{
		get { return mBTType; }
	}

	public EBehaviourTriggerUsageType BTUType
	{
		get { return mBTUType; }
		set { mBTUType = value; }
	}

	public bool IsTriggered
	{
		get { return mIsTriggered; }
	}

	public bool IsEnterTrigger
	{
		get { return mBTUType == EBehaviourTriggerUsageType.enBTUT_Enter || mBTUType == EBehaviourTriggerUsageType.enBTUT_Both; }
	}

	public bool IsLeaveTrigger
	{
		get { return mBTUType == EBehaviourTriggerUsageType.enBTUT_Leave || mBTUType == EBehaviourTriggerUsageType.enBTUT_Both; }
	}

	public virtual object Clone()
	{
		return null;
	}

	public virtual void SyncUpdate(sdBehaviourStateBlock kBehaviourStateBlock)
	{
	}

	public virtual void ForceRecheck(sdBehaviourStateBlock kBehaviourStateBlock, bool bTrigger)
	{
	}
}
