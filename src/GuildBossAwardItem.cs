// 公会Boss奖励
public class GuildBossAwardItem
{
    public int iUID;
    public int iBlood;
    /// <summary>
    /// Rewards are stored as two separate template ID and count pairs, not as a collection.
    /// </summary>
    public int iAddItemTID1;
    public int iAddItemNum1;
    public int iAddItemTID2;
    public int iAddItemNum2;
}
