/// <summary>
/// The dodge roll of a helper fighting beside the player.
/// </summary>
public class AssistRollState : RollState
{
}
