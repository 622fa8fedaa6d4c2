using UnityEngine;

/// <summary>
/// A pet card in a battle slot of the pet deck: the pet it holds (0 when empty) and its selection
/// mark.
/// </summary>
public class sdUIPetWarCard : MonoBehaviour
{
	public ulong m_uuDBID;

	public void Refresh_data(ulong uuDBID)
	{
		m_uuDBID = uuDBID;
	}

	public void SetSelect(bool bSelect)
	{
	}
}
