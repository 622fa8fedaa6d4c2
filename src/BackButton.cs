/*
 * Forwards a click on this object to UIMgr's back handler.
 */
using UnityEngine;

public class BackButton : MonoBehaviour
{
	public void OnClick()
	{
		UIMgr.OnClick_Back();
	}
}
