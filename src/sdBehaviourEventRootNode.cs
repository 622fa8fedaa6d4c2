/*
 * A root event node that adds a name to the base event node and can copy itself. Clone builds a
 * new root node and fills it by cloning each trigger, action, state, event and child node, adding
 * the copies in their original order through the base class's Add methods. It then copies ID, the
 * advanced state and the name.
 */
using UnityEngine;
public class sdBehaviourEventRootNode : sdBehaviourEventNode
{
	protected string mName;
	public sdBehaviourEventRootNode()
	{
		
	}
	
	//Include Get,Set method
	public string Name
	{
		get
		{
			return mName;	
		}
		set
		{
			mName = value;	
		}
	}
	
	//Member Function
public override object Clone ()
	{
		
	   sdBehaviourEventRootNode myEventRootNode = new sdBehaviourEventRootNode();
	   
	   for (int Index = 0; Index < mBehaviourTriggerList.Count; Index++)
	   {
	        	// The "as" cast gives null if an element's Clone returns another type or null, and
	        	// that null is still added.
	        	myEventRootNode.AddBehaviourTrigger(mBehaviourTriggerList[Index].Clone() as sdBehaviourTrigger);
	   }
		
	   for (int Index = 0; Index < mBehaviourActionList.Count; Index++)
	   {
	        	myEventRootNode.AddBehaviourAction(mBehaviourActionList[Index].Clone() as sdBehaviourAction);
	   }	
		
	   for (int Index = 0; Index < mBehaviourStateList.Count; Index++)
	   {
	        	myEventRootNode.AddBehaviourState(mBehaviourStateList[Index].Clone() as sdBehaviourState);
	   }	
		
	   for (int Index = 0; Index < mBehaviourEventList.Count; Index++)
	   {
	        	myEventRootNode.AddBehaviourEvent(mBehaviourEventList[Index].Clone() as sdBehaviourEvent);
	   }		
		
	   for (int Index = 0; Index < mChildBehaviourEventNodeList.Count; Index++)
	   {
	        	myEventRootNode.AddChildBehaviourEventNode(mChildBehaviourEventNodeList[Index].Clone() as sdBehaviourEventNode);
	   }			
		
		// These are copied after the lists. The advanced state is assigned directly rather than
		// cloned.
		myEventRootNode.ID = ID;
		myEventRootNode.mBehaviourAdvancedState = mBehaviourAdvancedState;
		myEventRootNode.Name = Name;
		

		return myEventRootNode;
	}		
}
