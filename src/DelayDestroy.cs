/*
 * Init destroys this component's GameObject after delay seconds, using Unity's Destroy.
 */
using UnityEngine;

public class DelayDestroy : MonoBehaviour
{
	public void Init(float delay)
	{
		Destroy(gameObject, delay);
	}
}
