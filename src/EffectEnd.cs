/*
 * Destroys this GameObject once no NcCurveAnimation components remain in its hierarchy.
 */
using UnityEngine;

class EffectEnd : MonoBehaviour 
{
	void Update () 
	{
		if (GetComponentsInChildren<NcCurveAnimation> () == null || GetComponentsInChildren<NcCurveAnimation> ().Length == 0) 
		{
			Destroy (gameObject);		
		}
	}
}
