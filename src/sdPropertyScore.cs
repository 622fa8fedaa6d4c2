/// <summary>
/// Adds nothing to sdActorProperty beyond an empty constructor.
/// </summary>
public class sdPropertyScore : sdActorProperty
{
    public sdPropertyScore()
    { }
}
