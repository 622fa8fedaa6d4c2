using UnityEngine;

/// <summary>
/// Who is whose enemy. Players of any player group stand together, NPCs are nobody's enemy, and
/// every other pair of groups fights.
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
}
