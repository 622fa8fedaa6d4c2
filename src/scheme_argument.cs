/// <summary>
/// One launch URL-scheme argument held by EyeArguments until it has been run.
/// </summary>
public class scheme_argument
{
	public eArgument_type m_type = eArgument_type.Empty;
	public string m_param = string.Empty;
	public bool isDone = false;
}
