/*
 * Bundles a load request's name, index, placement values, spare user data slots and resulting
 * object for a ResLoadDelegate callback.
 */
using UnityEngine;

public class ResLoadParams
{
	public string _name;
	public uint _reqIndex;
	public string info;
	public Vector3 pos;
	public Quaternion rot;
	public Vector3 scale;
	public GameObject result;
	public object userdata0;
	public object userdata1;
	public object userdata2;
	public object userdata3;
	public object userdata4;
	public sdMainChar mainChar;
}
