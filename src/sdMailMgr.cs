/// <summary>
/// Whether the mail button should flash for mail not yet looked at.
/// </summary>
public class sdMailMgr : Singleton<sdMailMgr>
{
	public bool m_bMailNeedFlash = false;

	public void ResetMailNeedFlash()
	{
		m_bMailNeedFlash = false;
	}
}
