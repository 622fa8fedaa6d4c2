/*
 * A base behaviour state that holds an active flag and a timestamp, with virtual hooks for enter,
 * leave, update, reset and clone that subclasses override. The base Clone returns null, so only
 * subclasses that override it produce a copy.
 */
using UnityEngine;

public class sdBehaviourState : System.ICloneable 
{
	public sdBehaviourState()
	{
		
	}
	
	protected EBehaviourStateType mBSType = EBehaviourStateType.E_BST_NONE;
	protected float mTimeStamp = 0f;	
	protected bool mIsInState = false;
	protected sdBehaviourAdvancedState mBehaviourAdvancedState = null;
	
	//Get, Set function
	public EBehaviourStateType BSType
	{
		get
		{
			return mBSType;	
		}
	}	
	
	public float TimeStamp
	{
		get
		{
			return mTimeStamp;	
		}
		set
		{
			mTimeStamp = value;	
		}			
	}
	
	public bool IsInState
	{
		get
		{
			return mIsInState;
		}
	}
	
	/// <summary>
	/// This property is write-only, so only subclasses can read the stored value.
	/// </summary>
	public sdBehaviourAdvancedState BehaviourAdvancedState
	{
		set
		{
			mBehaviourAdvancedState = value;	
		}
	}
	
	//Member function
	public virtual object Clone()
	{
		return null;
	}
		
	public virtual void DoEnterState()
	{
		// Enter and leave only flip the flag, so calling either twice in a row has no further
		// effect.
		if(mIsInState == false)
		{
			mIsInState = true;
		}		
	}
	
	public virtual void DoLeaveState()
	{
		if(mIsInState == true)
		{
			mIsInState = false;	
		}
	}
	
	public virtual void UpdateState()
	{
		if(mIsInState == true)
		{
		}
	}
	
	public virtual void ForceReset()
	{
		// This clears both fields directly, without going through DoLeaveState.
		mTimeStamp = 0f;
        mIsInState = false;
	}
}
