using UnityEngine;

/// <summary>
/// One area of a level: the parent of the monsters placed in it. A boss entrance holds them all
/// in action states and frees them afterwards.
/// </summary>
public class sdLevelArea : MonoBehaviour
{
	public void SetMonsterStatus(HeaderProto.ECreatureActionState[] status, bool bAdd)
	{
		sdGameMonster[] monsters = GetComponentsInChildren<sdGameMonster>();
		for (int i = 0; i < monsters.Length; i++)
		{
			for (int j = 0; j < status.Length; j++)
			{
				if (bAdd)
				{
					monsters[i].AddDebuffState(status[j]);
				}
				else
				{
					monsters[i].RemoveDebuffState(status[j]);
				}
			}
		}
	}
}
