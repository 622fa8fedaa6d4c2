/*
 * Enter, leave and hit are numbered 0 to 2, so enter is the default.
 */
using UnityEngine;

public enum eStateEventType
{
	eSET_enter = 0,
	eSET_leave,
	eSET_hit,
}
