/// <summary>
/// Auto-fight of a monster the server moves: it decides nothing itself.
/// </summary>
public class NetMonsterAutoFight : AutoFight
{
}
