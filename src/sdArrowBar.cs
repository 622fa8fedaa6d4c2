using UnityEngine;

/// <summary>
/// The scroll arrows beside a list: they follow the rows handed over by the list.
/// </summary>
public class sdArrowBar : MonoBehaviour
{
	public GameObject[] m_Items = new GameObject[0];

	public void SetItems(GameObject[] items)
	{
		m_Items = items;
	}
}
