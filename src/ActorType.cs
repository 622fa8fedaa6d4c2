/// <summary>
/// Values run 0 to 6 in declared order; reordering renumbers them.
/// </summary>
public enum ActorType
{
    AT_None = 0,		//无类型

    AT_Player,			//主角
    AT_Monster,			//怪物
    AT_Pet,				//宠物

    AT_NPC,				//普通NPC
    AT_Static,			//静态物件 例如：路灯，宝箱，广告牌等 

    AT_NetMonster,		//联网的怪物 服务器挂上去的
}
