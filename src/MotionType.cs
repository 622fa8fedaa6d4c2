/// <summary>
/// Flags of how an actor is moved, reported with its moves.
/// </summary>
public class MotionType
{
	public const int motionForbidControl = 1;
}
