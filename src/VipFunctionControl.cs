/// <summary>
/// A single value, ON, fixed at 1; nothing else is defined.
/// </summary>
public enum VipFunctionControl
{
	ON = 1,
}
