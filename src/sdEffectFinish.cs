/*
 * Destroys its effect object once no Animator or Animation remains under it, first running the
 * onFinish delegates a single time. Disabling the object also destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

class sdEffectFinish : MonoBehaviour
{
	public List<EventDelegate> onFinish = new List<EventDelegate>();

	void OnDisable()
	{
		Object.Destroy(gameObject);
	}

	void Update()
	{
		if (this.GetComponentsInChildren<Animator>() == null || this.GetComponentsInChildren<Animator>().Length == 0)
		{
			if (this.GetComponentsInChildren<Animation>() == null || this.GetComponentsInChildren<Animation>().Length == 0)
			{
				if(onFinish.Count > 0)
				{
					EventDelegate.Execute(onFinish);
					onFinish.Clear();
					Object.Destroy(gameObject);
				}
			}
		}
	}
}
