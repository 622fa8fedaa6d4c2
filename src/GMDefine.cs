/// <summary>
/// Nested enum pet_element_info with one member, ELEMENT_INFO_2, valued 2.
/// </summary>
public class GMDefine
{
	public enum pet_element_info
	{
		ELEMENT_INFO_2 = 2,
	}
}
