/*
 * Four buttons numbered 0 to 3, with Character as the default value.
 */
using UnityEngine;

public enum eSubMenuBtn 
{
	Character,
	Community,
	Shop,
	Award,
}
