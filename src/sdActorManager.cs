using System.Collections.Generic;
using UnityEngine;
using static HeaderProto;

/// <summary>
/// Finds the level's actors and tells who is whose enemy. Players of any player group stand
/// together, NPCs are nobody's enemy, and every other pair of groups fights.
/// </summary>
public class sdActorManager
{
	public static bool IsGroupEnemy(GroupIDType a, GroupIDType b)
	{
		if (a == b)
		{
			return false;
		}
		if (IsNPCGroup(a) || IsNPCGroup(b))
		{
			return false;
		}
		return !(IsPlayerGroup(a) && IsPlayerGroup(b));
	}

	public static bool IsActorEnemy(sdMainChar kMainChar, sdActorInterface kActor)
	{
		if (kMainChar == null || kActor == null)
		{
			return false;
		}
		return IsGroupEnemy(kMainChar.GetGroupID(), kActor.GetGroupID());
	}

	static bool IsPlayerGroup(GroupIDType group)
	{
		return group == GroupIDType.GIT_PlayerA || group == GroupIDType.GIT_PlayerB || group == GroupIDType.GIT_PlayerC;
	}

	static bool IsNPCGroup(GroupIDType group)
	{
		return group == GroupIDType.GIT_NPCA || group == GroupIDType.GIT_NPCB;
	}

	/// <summary>
	/// Whether kTarget is of the kind eType names, seen from kActor.
	/// </summary>
	static bool IsTargetType(sdActorInterface kActor, sdActorInterface kTarget, ESkillObjType eType)
	{
		switch (eType)
		{
		case ESkillObjType.SKILL_OBJ_SELF:
			return kTarget == kActor;
		case ESkillObjType.SKILL_OBJ_ENEMY:
			return IsGroupEnemy(kActor.GetGroupID(), kTarget.GetGroupID());
		case ESkillObjType.SKILL_OBJ_TEAM_EXCLOUD_SELF:
			return kTarget != kActor && !IsGroupEnemy(kActor.GetGroupID(), kTarget.GetGroupID());
		default:
			return !IsGroupEnemy(kActor.GetGroupID(), kTarget.GetGroupID());
		}
	}

	public sdGameActor FindActorbyDBID(ulong dbid)
	{
		return sdActorMsg.GetActorByDBID(dbid);
	}

	public sdGameActor FindActorbyName(string name)
	{
		foreach (sdGameActor kActor in Object.FindObjectsOfType<sdGameActor>())
		{
			if (kActor.Name == name)
			{
				return kActor;
			}
		}
		return null;
	}

	/// <summary>
	/// Every actor of the kind eType names, seen from kActor; with bAlive only the living.
	/// </summary>
	public List<sdActorInterface> GetTargetActor(sdActorInterface kActor, ESkillObjType eType, bool bAlive)
	{
		List<sdActorInterface> lstActor = new List<sdActorInterface>();
		foreach (sdActorInterface kTarget in Object.FindObjectsOfType<sdActorInterface>())
		{
			if ((!bAlive || kTarget.GetCurrentHP() > 0) && IsTargetType(kActor, kTarget, eType))
			{
				lstActor.Add(kTarget);
			}
		}
		return lstActor;
	}

	/// <summary>
	/// The actors of the kind eType names within fRange of vCenter, for an area of type iAreaType
	/// (ESkillAreaType): a face arc keeps those within iAngle degrees either side of vDir, any other
	/// area is round.
	/// </summary>
	public List<sdActorInterface> FindActor(sdActorInterface kActor, ESkillObjType eType, Vector3 vCenter, Vector3 vDir, int iAreaType, int iAngle, float fRange, bool bAlive)
	{
		List<sdActorInterface> lstActor = GetTargetActor(kActor, eType, bAlive);
		for (int i = lstActor.Count - 1; i >= 0; i--)
		{
			Vector3 vOffset = lstActor[i].transform.position - vCenter;
			vOffset.y = 0f;
			bool bIn = vOffset.magnitude <= fRange;
			if (bIn && iAreaType == (int)ESkillAreaType.SKILL_AREA_TYPE_FACE_ARC && vOffset != Vector3.zero)
			{
				bIn = Vector3.Angle(vDir, vOffset) <= iAngle;
			}
			if (!bIn)
			{
				lstActor.RemoveAt(i);
			}
		}
		return lstActor;
	}
}
