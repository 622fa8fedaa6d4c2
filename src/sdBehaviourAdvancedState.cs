/*
 * Holds one monster's behaviour graph and fans state changes out to it. A change of target or HP
 * is written into the shared state block and tagged with its event type. The block is then pushed
 * to every top-level node, which passes it to its triggers and child nodes. Update works
 * differently: it lets each node's states run their per-tick work. Every node reads the same block
 * object, so it carries only the latest change.
 */
using System.Collections.Generic;

/// <summary>
/// A monster's behaviour graph: its event nodes, the state block they read and the monster's
/// auto-fight. The monster reports each event here; every node then checks its triggers.
/// </summary>
public class sdBehaviourAdvancedState
{
	/// <summary>
	/// One block is shared by every node, and each event overwrites the fields it carries.
	/// </summary>
	protected sdBehaviourStateBlock mBehaviourStateBlock = new sdBehaviourStateBlock();
	protected MonsterAutoFight mMonsterAutoFightComponent = null;
	protected List<sdBehaviourEventNode> mBehaviourEventNodeList = new List<sdBehaviourEventNode>();

	public sdBehaviourAdvancedState(MonsterAutoFight kMonsterAutoFight)
	{
		mMonsterAutoFightComponent = kMonsterAutoFight;
	}

	public sdBehaviourStateBlock BehaviourStateBlock
	{
		get { return mBehaviourStateBlock; }
	}

	public MonsterAutoFight MonsterAutoFightComponent
	{
		get { return mMonsterAutoFightComponent; }
	}

	public void AddBehaviourEventNode(sdBehaviourEventNode kBehaviourEventNode)
	{
		// Setting the back reference first hands it down to the node's states and child nodes.
		kBehaviourEventNode.BehaviourAdvancedState = this;
		mBehaviourEventNodeList.Add(kBehaviourEventNode);
	}

	public void OnChangeTarget(sdActorInterface kPreviousTarget, sdActorInterface kTarget)
	{
		mBehaviourStateBlock.PreviousTarget = kPreviousTarget;
		mBehaviourStateBlock.Target = kTarget;
		SyncUpdate(EBehaviourStateEventType.enBSET_Target);
	}

	public void OnChangeHP(int iChangeHP, int iMaxHP)
	{
		mBehaviourStateBlock.ChangeHP = iChangeHP;
		mBehaviourStateBlock.MaxHP = iMaxHP;
		SyncUpdate(EBehaviourStateEventType.enBSET_HP);
	}

	public void Update()
	{
		for (int i = 0; i < mBehaviourEventNodeList.Count; i++)
		{
			mBehaviourEventNodeList[i].UpdateState();
		}
	}

	/// <summary>
	/// The event type is set only for the length of the dispatch and reset to unknown afterwards. A
	/// trigger that reads it outside SyncUpdate sees enBSET_Unknown.
	/// </summary>
	protected void SyncUpdate(EBehaviourStateEventType eEventType)
	{
		mBehaviourStateBlock.BehaviourStateEventType = eEventType;
		for (int i = 0; i < mBehaviourEventNodeList.Count; i++)
		{
			mBehaviourEventNodeList[i].SyncUpdate(mBehaviourStateBlock);
		}
		mBehaviourStateBlock.BehaviourStateEventType = EBehaviourStateEventType.enBSET_Unknown;
	}
}
