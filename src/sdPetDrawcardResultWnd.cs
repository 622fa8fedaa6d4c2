/*
 * Declares a MonoBehaviour window whose constructor and Awake do nothing.
 */
using UnityEngine;

public class sdPetDrawcardResultWnd : MonoBehaviour
{
	public sdPetDrawcardResultWnd()
	{
	}

	private void Awake()
	{
	}
}
