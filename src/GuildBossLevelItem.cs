// 公会Boss关卡
public class GuildBossLevelItem
{
    public int iTID;
    /// <summary>
    /// These strings start empty rather than null, so reading them before they are set is harmless.
    /// </summary>
    public string strName = string.Empty;
    public string strBossTex = string.Empty;
    public string strIcon = string.Empty;

    /// <summary>
    /// Integer fields default to zero until assigned.
    /// </summary>
    public int iLevelID;
    public int iMonsterTemplateID;
    public int iExistSeconds;
    public int iNeedGuildLevel;
    public int iCostGuildActivity;
    public int iMaxHP;
    public int iAttackCount;
    public int iSummonCount;
    public int iPlayerLevel;
}
