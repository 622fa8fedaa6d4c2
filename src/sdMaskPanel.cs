using UnityEngine;

/// <summary>
/// The mask laid over the screen that keeps touches to the shape it leaves open.
/// </summary>
public class sdMaskPanel : MonoBehaviour
{
	public enum SHOW_SHAPE
	{
		None,
	}
}
