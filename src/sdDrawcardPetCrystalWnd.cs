/*
 * Declares a MonoBehaviour window whose constructor and Awake do nothing.
 */
using UnityEngine;

public class sdDrawcardPetCrystalWnd : MonoBehaviour
{
	public sdDrawcardPetCrystalWnd()
	{
	}

	private void Awake()
	{
	}
}
