using UnityEngine;

/// <summary>
/// An icon in a dragged panel of icons. It keeps the scale and the touch-area size it starts
/// with, which its subclasses scale from as the icon moves across the panel.
/// </summary>
public class DragPanelIcon : MonoBehaviour
{
	protected Vector3 mDefaultScale = Vector3.one;

	protected Vector3 mDefaultSize = Vector3.one;

	protected virtual void Start()
	{
		mDefaultScale = transform.localScale;
		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null)
		{
			mDefaultSize = box.size;
		}
	}

	protected virtual void Update()
	{
	}
}
