using UnityEngine;

/// <summary>
/// The scrolling notice text; it stops while a level loads.
/// </summary>
public class sdScrollTextWnd : MonoBehaviour
{
	public bool m_bStop = false;

	public void SetStop(bool bStop)
	{
		m_bStop = bStop;
	}
}
