/*
 * Plain data holder pairing a name with a float time that starts at zero.
 */
using UnityEngine;


public class inviteSendedTime{
	public float time=0.0f;
	public string name;
}
