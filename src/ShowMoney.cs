/*
 * A Unity component with only one public Transform field, m_epbg.
 */
using UnityEngine;

public class ShowMoney : MonoBehaviour
{
	public Transform m_epbg;
}
