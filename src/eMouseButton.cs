/*
 * Left, right and middle are 0 to 2; eNum, Max and eMaxNum all equal 3, the button count.
 */
using UnityEngine;

public enum eMouseButton
{
	eLeft = 0,
	eRight,
	eMiddle,
	eNum,
	Max = eNum,
	eMaxNum = eNum,
}
