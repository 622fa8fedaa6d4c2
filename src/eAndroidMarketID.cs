/*
 * Store ids numbered from 0, with Google as the default value.
 */
using UnityEngine;

public enum eAndroidMarketID
{
	Google = 0,
	OneStore,
	NaverStore,
}
