/// <summary>
/// A helper's retreat from danger.
/// </summary>
public class RetreatState : BehaviourState
{
}
