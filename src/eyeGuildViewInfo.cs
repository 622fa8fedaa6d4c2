/*
 * Holds one integer index on a game object.
 */
using UnityEngine;

public class eyeGuildViewInfo : MonoBehaviour 
{
	private int index;
	public int Index 
	{ 
		get 
		{
			return index;
		}

		set 
		{
			index = value;
		}
	}
}
