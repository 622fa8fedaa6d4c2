/*
 * Holds guild boss state: the list of SGuildBoss entries, the current boss TID and UID, and the
 * win and battle-end flags, all of which ClearData resets. The lookups scan the list linearly.
 * GetBattleAllDmg adds up damage taken by high-ability monsters, and SetGuildBossCardInfo passes a
 * settlement message with every field zeroed to the character UI. StopPK freezes the main
 * character, its retainers and nearby enemies, then sets m_bBattleEnd.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static CliProto;

using static HeaderProto;

public class sdGuildBossMgr : Singleton<sdGuildBossMgr> {

	public List<SGuildBoss> m_GuildBossList = new List<SGuildBoss>();

	public int m_iCurBossTID = 0;
	public int m_iCurBossUID = 0;

	public bool m_bWin = false;
	public bool m_bBattleEnd = false;

	public void ClearData()
	{
		m_GuildBossList.Clear();
		m_iCurBossTID = 0;
		m_iCurBossUID = 0;
		m_bWin = false;
		m_bBattleEnd = false;
	}

	/// <summary>
	/// Returns the first entry whose m_TID matches, or null when the id is not positive, the list
	/// is empty or nothing matches.
	/// </summary>
	public SGuildBoss GetGuildBossByTID(int iTID)
	{
		if (iTID <= 0)
		{
			return null;
		}
		
		if (m_GuildBossList.Count <= 0)
		{
			return null;
		}
		
		for (int i =0; i < m_GuildBossList.Count; ++i)
		{
			if (m_GuildBossList[i].m_TID == iTID)
			{
				return m_GuildBossList[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Same search as GetGuildBossByTID, but it matches on m_UID.
	/// </summary>
	public SGuildBoss GetGuildBossByUID(int iUID)
	{
		if (iUID <= 0)
		{
			return null;
		}
		
		if (m_GuildBossList.Count <= 0)
		{
			return null;
		}
		
		for (int i =0; i < m_GuildBossList.Count; ++i)
		{
			if (m_GuildBossList[i].m_UID == iUID)
			{
				return m_GuildBossList[i];
			}
		}
		
		return null;
	}

	public int GetBattleAllDmg()
	{
		List<sdActorInterface> enemies = sdGameLevel.instance.actorMgr.GetTargetActor(Singleton<sdGlobalDatabase>.Instance.mainChar, ESkillObjType.SKILL_OBJ_ENEMY,false);
		int iAllDmg = 0;
		if (null != enemies)
		{
			for (int i = 0; i < enemies.Count; ++i)
			{
				// Non-monster actors are skipped. Among monsters, only those with Ability 3 or
				// higher count: for example, monsters with Ability 1 and 3 that took 500 and 2000
				// damage give a total of 2000.
				if (enemies[i].actorType != ActorType.AT_Monster)
				{
					continue;
				}
				// The cast assumes that every monster's Property is an sdMonsterProperty.
				sdMonsterProperty pro = (sdMonsterProperty)enemies[i].Property;

				if (pro.Ability >= 3)
				{
					iAllDmg += enemies[i].receiveDamage;
				}
			}
		}

		return iAllDmg;
	}

	public void SetGuildBossCardInfo()
	{
		// The message is built locally with fixed-size arrays and every count and value set to
		// zero, then handed to SetJiesuanMsg.
		SC_TREASURE_CHEST_NTF end = new SC_TREASURE_CHEST_NTF ();
		end.m_PetAbout = new uint[60];
		end.m_CardInfos = new SLevelSelectCardInfo[5];
		end.m_TempCardInfos = new SLevelSelectCardInfo[5];
		
		end.m_LevelID = 0;
		end.m_CurGetStar = 0;
		end.m_QuickEnd = 0;
		end.m_Money = 0;
		end.m_Experience = 0;
		end.m_PetAboutCount = 0;
		end.m_GetCount = 0;
		end.m_TempCount = 0;
		
		Singleton<sdUICharacter>.Instance.SetJiesuanMsg(end);
	}

	public void StopPK()
	{
		//debuff 52
		sdMainChar mainActor = Singleton<sdGlobalDatabase>.Instance.mainChar;
		// On this early return the buff and states are not applied and m_bBattleEnd stays
		// unchanged.
		if (null == mainActor)
		{
			Debug.LogError("(NIGHTOWL)sdGuildBossMgr:StopPK.kMainChar is null");
			return;
		}
		mainActor.AddBuff(52, 0, mainActor);
		// The outer loop runs over the two states, applying each one to every non-null retainer
		// and then to the main character.
		ECreatureActionState[] actionState = new ECreatureActionState[2]{ECreatureActionState.CREATURE_ACTION_STATE_STAY, ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL};
		for (int j = 0; j < actionState.Length; ++j)
		{
			for (int i = 0; i < mainActor.Retainer.Count; ++i)
			{
				if(mainActor.Retainer[i]!=null)
				{
					mainActor.Retainer[i].AddDebuffState(actionState[j]);
				}
			}
			mainActor.AddDebuffState(actionState[j]);
		}

		// Each enemy returned by FindActor around the main character's position receives the same
		// two states.
		List<sdActorInterface> enemy = sdGameLevel.instance.actorMgr.FindActor(mainActor, ESkillObjType.SKILL_OBJ_ENEMY, mainActor.gameObject.transform.position, Vector3.zero, 1, 0, 10000.0f, true);
		if (null != enemy)
		{
			for (int i = 0; i < enemy.Count; ++i)
			{
				sdActorInterface character = enemy[i];
				character.AddDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_STAY);
				character.AddDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL);
			}
		}
		
		m_bBattleEnd = true;
	}
}
