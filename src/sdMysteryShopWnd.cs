using UnityEngine;
using static HeaderProto;

/// <summary>
/// The mystery shop page of the store; its goods are drawn from sdMysteryShopMgr when it refreshes.
/// </summary>
public class sdMysteryShopWnd : MonoBehaviour
{
	private static sdMysteryShopWnd s_this;

	public static sdMysteryShopWnd ThisComponent()
	{
		if (s_this == null)
		{ Debug.LogError("## >> [sdMysteryShopWnd] Component-Instance is NULL"); }
		return s_this;
	}

	void Awake()
	{
		s_this = this;
	}

	void OnDestroy()
	{
		s_this = null;
	}

	public void Refresh(ENotifyState state)
	{
	}
}
