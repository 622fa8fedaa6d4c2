/// <summary>
/// The daily sign-in award: whether today's sign-in is still open.
/// </summary>
public class EverydayAwardWnd : Singleton<EverydayAwardWnd>
{
	public bool m_dirt = false;

	public bool IsThereReward()
	{
		return m_dirt;
	}
}
