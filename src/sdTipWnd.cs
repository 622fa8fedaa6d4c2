using UnityEngine;

/// <summary>
/// The item tip window; an item linked in chat is not in the bag, so it is handed over here.
/// </summary>
public class sdTipWnd : MonoBehaviour
{
	public static sdGameItem chatLinkGameItem = null;

	public void Clear()
	{
		chatLinkGameItem = null;
	}
}
