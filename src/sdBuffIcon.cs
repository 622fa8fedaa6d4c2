using UnityEngine;

/// <summary>
/// The icon of a buff on a window; the icon itself only shows.
/// </summary>
public class sdBuffIcon : MonoBehaviour
{
	public int m_iBuffID = 0;

	public buffIconType m_eType = buffIconType.buffIcon_Common;

	public void SetBuffId(int iBuffID, buffIconType eType)
	{
		m_iBuffID = iBuffID;
		m_eType = eType;
	}
}
