/*
 * On a press, if the parent has an enabled UIAnchor, turns it off so it stops repositioning and
 * sets the parent panel's clip x to -76.5.
 */
using UnityEngine;

public class sdEndAnchor : MonoBehaviour 
{
	void OnPress(bool isDown)
	{
		if(isDown)
		{
			if(gameObject.transform.parent.GetComponent<UIAnchor>() != null && gameObject.transform.parent.GetComponent<UIAnchor>().enabled)
			{
				gameObject.transform.parent.GetComponent<UIAnchor>().enabled = false;
				Vector4 clip = gameObject.transform.parent.GetComponent<UIPanel>().clipRange;
				clip.x = -76.5f;
				gameObject.transform.parent.GetComponent<UIPanel>().clipRange = clip;
			}
		}
	}
}
