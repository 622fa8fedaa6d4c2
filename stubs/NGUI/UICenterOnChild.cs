// Replaces NGUI's UICenterOnChild: springs its scroll view's panel so that a child stands at the clip centre.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;

	public void CenterOn(Transform target)
	{
		UIScrollView view = NGUITools.FindInParents<UIScrollView>(gameObject);
		UIPanel panel = (view != null) ? view.GetComponent<UIPanel>() : null;
		if (panel == null || target == null)
		{
			return;
		}
		Transform panelTrans = panel.transform;
		Vector3 local = panelTrans.InverseTransformPoint(target.position);
		Vector4 clip = panel.clipRange;
		Vector3 offset = new Vector3(local.x - clip.x, local.y - clip.y, 0f);
		SpringPanel.Begin(panel.gameObject, panelTrans.localPosition - offset, springStrength);
	}
}
