/*
 * Ends a stage when triggered: every hostile monster found around the main character is killed,
 * the main character is kept in place and barred from skills, and the victory camera starts. In a
 * tutorial scene the tutorial is then skipped. Otherwise the battle type selects either an
 * immediate result window or a result request sent to the server after half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sdTuiTuEnd : sdTriggerReceiver
{
	// Use this for initialization
	void Awake() 
	{
	}
	
	void Start() 
	{
	}
	
	// Update is called once per frame
	void Update() 
	{
	}
		
	public void OnClick()
	{			
		// 这里是为了兼容老的机关
		int[] param = new int[4];
		// Passes this object as the trigger source with four zeroed parameters, so GetComponent
		// below looks for a sdGameMonster on this object.
		OnTriggerHitted(gameObject, param);
	}
	
	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		base.OnTriggerHitted(obj, param);
		
		sdMainChar attacker = sdGlobalDatabase.Instance.mainChar;
		List<sdActorInterface> actors = sdGameLevel.instance.actorMgr.FindActor(attacker, HeaderProto.ESkillObjType.SKILL_OBJ_ENEMY, attacker.transform.position, Vector3.zero, 1, 0, 10000, true);

        if(actors != null){
            for(int i = 0; i < actors.Count; i++){
                sdActorInterface target = actors[i];
                if (target.actorType == ActorType.AT_Monster && sdActorManager.IsActorEnemy(attacker, target))
			    {
                    sdGameMonster monster = (sdGameMonster)target;
				    // Subtracting exactly the current HP, for example 350 from a monster at 350,
				    // leaves it at zero; its NotifyKilled is cleared first.
				    monster.NotifyKilled = null;
				    int HpToDeduct = target.Property.HP;
				    target.AddHP(-HpToDeduct);
			    }
            }
        }

		attacker.AddBuff(52, 0, attacker);
		Singleton<sdGlobalDatabase>.Instance.mainChar.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_STAY);
		Singleton<sdGlobalDatabase>.Instance.mainChar.AddDebuffState(HeaderProto.ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL);

        if (sdGameLevel.instance.levelType != sdGameLevel.LevelType.Async_PVE)
        {
		    Singleton<sdUICharacter>.Instance.VibrateWin(500);
        }

        sdGameMonster victoryMonster = obj.GetComponent<sdGameMonster>();
        // victoryMonster is null when obj has no sdGameMonster, as on the OnClick path unless this
        // object carries one.
        sdGameLevel.instance.mainCamera.InitVictory(victoryMonster);
        if (Application.loadedLevelName == "$Tutorial_1")
        {
            EyeSDK.SendEventOfAdjust(eAdjustName.Tutorial_End);
            Singleton<sdGuideMgr>.Instance.SkipTutorial();
        }
        else
        {
            byte battleType = Singleton<sdUICharacter>.Instance.GetBattleType();
            // Battle type is tested before level type, so an async PVE level with battle type 1, 2
            // or 17 takes that boss branch instead.
            if (battleType == 1) // 捞点Boss战斗
            {
                sdTime.timeScale = 1f;
                Debug.Log("lap boss and Request Jiesuan!");
                Singleton<sdActGameMgr>.Instance.m_bIsKilledBoss = true;
                Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType = EBossJiesuanType.EBJ_LAP_MAN_KILLBOSS;
                Singleton<sdActGameMgr>.Instance.m_uuLapBossNowBlood = 0;

                sdGameLevel.instance.tuiTuLogic.ShowFightResult(obj);
            }
            else if (battleType == 2) // 世界Boss战斗
            {
                // Boss and async results go through coroutines that wait half a second, reset
                // sdTime.timeScale to 1 and then send the result request; no result window is
                // opened here.
                StartCoroutine(DelaySendCS_WB_RESULT_REQ());
            }
            else if (battleType == 17) // 公会Boss战斗
            {
                StartCoroutine(DelaySendCS_GuildBoss_RESULT_REQ());
            }
            else if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.Async_PVE) // 异步PVE战斗
            {
                StartCoroutine(DelaySendCS_AsyncPve_RESULT_REQ());
            }
            else
            {
                EyeUtil.Log("Request Result Window!");
                sdGameLevel.instance.tuiTuLogic.ShowFightResult(obj);                    
            }
        
            Debug.Log("TuiTuEnd");
        }
	}

    /// <summary>
    /// Marks the boss as killed with the world boss settlement type before sending the request with
    /// argument 0.
    /// </summary>
    IEnumerator DelaySendCS_WB_RESULT_REQ()
    {
        yield return new WaitForSeconds(0.5f);
        sdTime.timeScale = 1f;
        Debug.Log("world boss and Request Jiesuan!");
        Singleton<sdActGameMgr>.Instance.m_bIsKilledBoss = true;
        Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType = EBossJiesuanType.EBJ_WB_MAN_KILLBOSS;
        sdActGameMsg.Send_CS_WB_RESULT_REQ(0);
    }

    IEnumerator DelaySendCS_GuildBoss_RESULT_REQ()
    {
        yield return new WaitForSeconds(0.5f);
        sdTime.timeScale = 1f;
        Debug.Log("guild boss:Boss dead! And Request Jiesuan!");
        sdGuildBossMsg.Send_CS_GUILD_BOSS_RESULT_REQ(Singleton<sdGuildBossMgr>.Instance.m_iCurBossUID, true);
    }

    IEnumerator DelaySendCS_AsyncPve_RESULT_REQ()
    {
        yield return new WaitForSeconds(0.5f);
        sdTime.timeScale = 1f;
        Debug.Log("Async Pve End!");

        sdTeamMsg.msg_SCID_ASSIST_RESULT_REQ(eyeAsyncPveMgr.RESULT.RESULT_WIN);
    }
}
