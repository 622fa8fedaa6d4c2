// Replaces NGUI's UIScrollView: moves its panel's content and clip together and resets it to where it started.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public UIScrollBar verticalScrollBar;
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public Vector3 currentMomentum = Vector3.zero;
	UIPanel mPanel;
	Vector3 mStartPos;
	Vector2 mStartOffset;

	public UIPanel panel
	{
		get
		{
			return mPanel;
		}
	}

	public bool isDragging
	{
		get
		{
			// This is always false here, while NGUI's is true while the content is being dragged.
			return false;
		}
	}

	void Awake()
	{
		mPanel = GetComponent<UIPanel>();
		mStartPos = transform.localPosition;
		if (mPanel != null)
		{
			mStartOffset = mPanel.clipOffset;
		}
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		if (mPanel != null)
		{
			mPanel.clipOffset -= new Vector2(relative.x, relative.y);
		}
	}

	public void ResetPosition()
	{
		currentMomentum = Vector3.zero;
		MoveRelative(mStartPos - transform.localPosition);
		if (mPanel != null)
		{
			mPanel.clipOffset = mStartOffset;
		}
	}

	public bool RestrictWithinBounds(bool instant)
	{
		// This never moves the content, while NGUI's springs it back inside the clip.
		return false;
	}

	public void UpdatePosition()
	{
	}

	public void UpdateScrollbars(bool recalculateBounds)
	{
	}
}
