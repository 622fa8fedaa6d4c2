/*
 * A node in a monster's behaviour graph that links triggers to states and can hold child nodes.
 * Triggers added to it call back into the node: any trigger entering enters all its states, and
 * any trigger leaving leaves them all. The owning advanced state reaches the node's states and
 * children through the BehaviourAdvancedState setter, whichever order they were added in.
 * SyncUpdate and UpdateState both handle the node itself first and then its children, depth first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A node of a monster's behaviour graph. Its triggers watch the state block; when one is entered
/// the node's states are entered, and when one is left they are left.
/// </summary>
public class sdBehaviourEventNode : System.ICloneable
{
	protected int mID = 0;
	protected sdBehaviourAdvancedState mBehaviourAdvancedState = null;
	protected List<sdBehaviourTrigger> mBehaviourTriggerList = new List<sdBehaviourTrigger>();
	protected List<sdBehaviourAction> mBehaviourActionList = new List<sdBehaviourAction>();
	protected List<sdBehaviourState> mBehaviourStateList = new List<sdBehaviourState>();
	protected List<sdBehaviourEvent> mBehaviourEventList = new List<sdBehaviourEvent>();
	protected List<sdBehaviourEventNode> mChildBehaviourEventNodeList = new List<sdBehaviourEventNode>();

	public sdBehaviourEventNode()
	{
	}

	public int ID
	{
		get { return mID; }
		set { mID = value; }
	}

	/// <summary>
	/// Setting it hands the advanced state on to the node's states and child nodes.
	/// </summary>
	public sdBehaviourAdvancedState BehaviourAdvancedState
	{
		get { return mBehaviourAdvancedState; }
		set
		{
			mBehaviourAdvancedState = value;
			for (int i = 0; i < mBehaviourStateList.Count; i++)
			{
				mBehaviourStateList[i].BehaviourAdvancedState = value;
			}
			for (int i = 0; i < mChildBehaviourEventNodeList.Count; i++)
			{
				mChildBehaviourEventNodeList[i].BehaviourAdvancedState = value;
			}
		}
	}

	public void AddBehaviourTrigger(sdBehaviourTrigger kBehaviourTrigger)
	{
		// Any trigger of the node drives all its states; the node does not track which trigger
		// fired.
		kBehaviourTrigger.NotifyEnterTrigger = OnEnterTrigger;
		kBehaviourTrigger.NotifyLeaveTrigger = OnLeaveTrigger;
		mBehaviourTriggerList.Add(kBehaviourTrigger);
	}

	public void AddBehaviourAction(sdBehaviourAction kBehaviourAction)
	{
		mBehaviourActionList.Add(kBehaviourAction);
	}

	public void AddBehaviourState(sdBehaviourState kBehaviourState)
	{
		// States added before the node is attached get the advanced state later from the setter.
		// States added after get it here.
		if (mBehaviourAdvancedState != null)
		{
			kBehaviourState.BehaviourAdvancedState = mBehaviourAdvancedState;
		}
		mBehaviourStateList.Add(kBehaviourState);
	}

	public void AddBehaviourEvent(sdBehaviourEvent kBehaviourEvent)
	{
		mBehaviourEventList.Add(kBehaviourEvent);
	}

	public void AddChildBehaviourEventNode(sdBehaviourEventNode kBehaviourEventNode)
	{
		if (mBehaviourAdvancedState != null)
		{
			kBehaviourEventNode.BehaviourAdvancedState = mBehaviourAdvancedState;
		}
		mChildBehaviourEventNodeList.Add(kBehaviourEventNode);
	}

	public virtual object Clone()
	{
		return null;
	}

	public void SyncUpdate(sdBehaviourStateBlock kBehaviourStateBlock)
	{
		// Own triggers are checked before any child's, so within one event a parent's states enter
		// or leave first.
		for (int i = 0; i < mBehaviourTriggerList.Count; i++)
		{
			mBehaviourTriggerList[i].SyncUpdate(kBehaviourStateBlock);
		}
		for (int i = 0; i < mChildBehaviourEventNodeList.Count; i++)
		{
			mChildBehaviourEventNodeList[i].SyncUpdate(kBehaviourStateBlock);
		}
	}

	public void UpdateState()
	{
		for (int i = 0; i < mBehaviourStateList.Count; i++)
		{
			mBehaviourStateList[i].UpdateState();
		}
		for (int i = 0; i < mChildBehaviourEventNodeList.Count; i++)
		{
			mChildBehaviourEventNodeList[i].UpdateState();
		}
	}

	protected void OnEnterTrigger(sdBehaviourTrigger kBehaviourTrigger)
	{
		for (int i = 0; i < mBehaviourStateList.Count; i++)
		{
			// The entry time is stamped before DoEnterState, so a state reading TimeStamp on entry
			// sees this frame's Time.time.
			mBehaviourStateList[i].TimeStamp = Time.time;
			mBehaviourStateList[i].DoEnterState();
		}
	}

	protected void OnLeaveTrigger(sdBehaviourTrigger kBehaviourTrigger)
	{
		for (int i = 0; i < mBehaviourStateList.Count; i++)
		{
			mBehaviourStateList[i].DoLeaveState();
		}
	}
}
