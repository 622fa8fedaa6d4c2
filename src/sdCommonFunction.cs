/// <summary>
/// Declares an empty class that has only a parameterless constructor.
/// </summary>
public class sdCommonFunction {
	public sdCommonFunction(){}
}
