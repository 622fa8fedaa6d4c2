using UnityEngine;

public class MallPanel : MonoBehaviour
{
	public enum TabName
	{
		TAB_NAME_NONE,
		TAB_NAME_CHARGE,
		TAB_NAME_MALL,
		TAB_NAME_VIP,
		Tab_NAME_MONTH,
	}
}
