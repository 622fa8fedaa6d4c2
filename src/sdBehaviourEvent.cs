/// <summary>
/// One event of a monster behaviour event node. A subtype that gets cloned must override Clone.
/// </summary>
public class sdBehaviourEvent : System.ICloneable
{
	public virtual object Clone()
	{
		return null;
	}
}
