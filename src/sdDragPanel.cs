/*
 * Slides a clipped panel to a target clip x at 20 units per frame and shifts the transform the
 * opposite way so the content stays in view. SetMove starts the slide, StopMove halts it, and
 * onDragFinished fires when it settles.
 */
using UnityEngine;

public class sdDragPanel : MonoBehaviour 
{
	public delegate void OnDragFinished();

	bool isMove = false;
	public OnDragFinished onDragFinished;

	float movePoint = 0f;
	float startPos;


	void Start()
	{
		startPos = this.transform.localPosition.x;
	}

	void Update()
	{
		if(isMove)
		{
			Vector3 pos = this.transform.localPosition;
			Vector4 clip = this.GetComponent<UIPanel>().clipRange;
			if(clip.x > movePoint)
			{
				// Within 20 of the target the clip snaps to it. For example, clip 100 heading to
				// 30 steps to 80, 60 and 40, then lands on 30 with x at startPos minus 30.
				if(clip.x - 20 < movePoint)
				{
					clip.x = movePoint;
					pos.x = -movePoint + startPos;
					isMove = false;
					movePoint = 0;
				}
				else
				{
					clip.x = clip.x - 20;
					pos.x = pos.x + 20;
				}
			}
			else if(clip.x < movePoint)
			{
				if(clip.x + 20 > movePoint)
				{
					clip.x = movePoint;
					pos.x = -movePoint + startPos;
					isMove = false;
					movePoint = 0;
				}
				else
				{
					clip.x = clip.x + 20;
					pos.x = pos.x - 20;
				}
			}
			else
			{
				movePoint = 0;
				isMove = false;
			}
			this.transform.localPosition = pos;
			this.GetComponent<UIPanel>().clipRange = clip;

			if(!isMove)
			{
				// Clearing the momentum stops the draggable panel from scrolling on after the
				// snap.
				this.GetComponent<UIDraggablePanel>().currentMomentum = new Vector3(0,0,0);
				if (onDragFinished != null)
				{
					onDragFinished();
				}
			}
		}
	}

	///**
	// * @brief 设置移动点
	// */
	public void SetMove(float point)
	{
		if(this.GetComponent<UIPanel>().clipRange.x == point)
		{
			return ;
		}
			movePoint = point;
			isMove = true;
	}

	/**
	 * @brief 停止滑动，移动到当前位置
	 */
	public void StopMove()
	{
		isMove = false;
	}


}
