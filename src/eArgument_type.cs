/*
 * __MAX is 4, the count of members before it, and Empty is 0.
 */
using UnityEngine;

public enum eArgument_type
{
	Empty = 0,
	Invited_party,
	Coupon,
	Lobi,
	__MAX,
}
