/// <summary>
/// A helper's walk to a fixed point.
/// </summary>
public class AssistMovePoint : MovePointState
{
}
