/*
 * Grid item carrying its slot index, size and positioning offsets; sorting compares index
 * ascending.
 */
using System;
using UnityEngine;

public class sdGridChild : MonoBehaviour, IComparable
{
	public int index;
	public int width;
	public int height;
	public Vector3 firstPos = Vector3.zero;
	public Vector3 magrinPos = Vector3.zero;

	/// <summary>
	/// Returns 1 when this index is larger, -1 when smaller, 0 when equal.
	/// </summary>
	public int CompareTo(object item)
	{
		sdGridChild sdGridChild = item as sdGridChild;
		if (sdGridChild.index < this.index)
		{
			return 1;
		}
		if (sdGridChild.index > this.index)
		{
			return -1;
		}
		return 0;
	}
}
