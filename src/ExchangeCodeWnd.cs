/// <summary>
/// The gift code exchange window; m_dirt marks a code reward not yet looked at.
/// </summary>
public class ExchangeCodeWnd : Singleton<ExchangeCodeWnd>
{
	public bool m_dirt = false;
}
