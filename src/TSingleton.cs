/// <summary>
/// Creates a T on the first GetSingleton call, then returns that one.
/// </summary>
public class TSingleton<T> where T : new()
{
	private static T m_Instance;

	public static T GetSingleton()
	{
		if (m_Instance == null)
		{
			m_Instance = new T();
		}
		return m_Instance;
	}
}
