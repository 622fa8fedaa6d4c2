using UnityEngine;
using static HeaderProto;

/// <summary>
/// Carries out one skill effect operation (EOpreationType) on its target: adding a buff (data,
/// for data1 milliseconds), dispelling one, breaking off the target's skill or ending its
/// cooldowns.
/// </summary>
public class sdEffectOperation
{
	public class OpParameter
	{
		public int id;
		public int data;
		public int data1;
		public int data2;
		public int data3;
		public int layer;
		public int doType;
		public bool frombuff;
		public sdActorInterface attackActor;
		public sdActorInterface targetActor;
		public Transform trans;
	}

	/// <summary>
	/// False when there is no target or the operation is not one of these.
	/// </summary>
	public static bool Do(sdActorInterface target, OpParameter para)
	{
		if (target == null)
		{
			return false;
		}
		sdGameActor kActor = target as sdGameActor;
		switch ((EOpreationType)para.id)
		{
		case EOpreationType.OPREATION_TYPE_ADD_BUFF:
			return target.AddBuff(para.data, para.data1, para.attackActor);
		case EOpreationType.OPREATION_TYPE_DISPEL:
			return target.RemoveBuff(para.data);
		case EOpreationType.OPREATION_TYPE_INTERUPT_SKILL:
			if (kActor == null)
			{
				return false;
			}
			kActor.logicTSM.nextState = null;
			kActor.logicTSM.ForceStop();
			return true;
		case EOpreationType.OPREATION_TYPE_CLEAR_SKILL_COOLDOWN:
			if (kActor == null)
			{
				return false;
			}
			for (int i = 0; i < kActor.skillTree.skillCount; i++)
			{
				kActor.skillTree.AllSkill[i].skillState = (int)sdSkill.SkillState.Prepare;
			}
			return true;
		default:
			return false;
		}
	}
}
