/*
 * Declares a MonoBehaviour window whose constructor and Awake do nothing.
 */
using UnityEngine;

public class sdDrawcardPetWnd : MonoBehaviour
{
	public sdDrawcardPetWnd()
	{
	}

	private void Awake()
	{
	}
}
