/*
 * Routes attack and hit callbacks from the battle system to a summoned skill object. The summon
 * field must be set before either callback runs. OnAttack sends the summon's action data, position
 * and id to DoSDAttack. OnHit hands the hit list to the summon.
 */
using System.Collections.Generic;
using UnityEngine;

public class sdSummonAttackCB : sdAttackCB
{
    public sdSkillSummon summon = null;
    public sdSummonAttackCB()
    {
    }
    public override void OnAttack(sdActorInterface _gameActor,int index)
    {

        sdBattleSystem bsystem = sdGameLevel.instance.battleSystem ;

        int dotal = bsystem.DoSDAttack(_gameActor , (sdBaseAction)summon.info ,  summon.transform.position, index,this,summon.id,AttackType.SkillSummon) ;
        // The combo window only opens for summons cast by the main character, using the positive
        // count that DoSDAttack returned.
        if(summon.castActor == Singleton<sdGlobalDatabase>.Instance.mainChar && dotal > 0)
            Singleton<sdUICharacter>.Instance.ShowComboWnd(true, dotal);
    }
    public override int OnHit(sdActorInterface _gameActor, List<sdActorInterface> lstMonster, int iHitPointIndex, object userdata, HeaderProto.ESkillEffect eSkilleffect)
    {
         return summon.OnHit(lstMonster, eSkilleffect);
    }
}
