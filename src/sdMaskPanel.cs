using UnityEngine;

/// <summary>
/// The mask laid over the screen that keeps touches to the shape it leaves open: over the target
/// that the guide waits for, or nowhere without one. Its skip button offers to skip the guide.
/// </summary>
public class sdMaskPanel : MonoBehaviour
{
	public enum SHOW_SHAPE
	{
		None,
	}

	public GameObject mask;

	public GameObject target;

	public void Show(SHOW_SHAPE shape, GameObject obj)
	{
		target = obj;
		mask.SetActive(true);
		if (target != null)
		{
			Debug.Log("Guide mask on " + target.name);
		}
	}

	public void OnClickSkip()
	{
		Singleton<sdGuideMgr>.Instance.onClickSkipTutorialBtn();
	}
}
