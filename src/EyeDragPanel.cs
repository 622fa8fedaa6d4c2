/*
 * Scrolls a panel smoothly to a requested clip offset. SetMove stores the target clip y. Update
 * then steps the UIPanel clip region and the transform 10 units per frame in opposite directions.
 * Once within one step it snaps to the target, clears the draggable panel's momentum and raises
 * onDragFinished. Awake records the starting position and clip region that Reset puts back.
 */
using UnityEngine;
using System;


public class EyeDragPanel : MonoBehaviour {

    const float moveGap = 10.0f;
    float startPos = 0.0f;
    Vector3 startLocalPos = Vector3.one;
    Vector4 startClipRegion = Vector4.one;

    bool isMove = false;
    float movePoint = 0.0f;

    public Action onDragFinished;

    void Awake()
    {
        startPos = this.transform.localPosition.y;
        startLocalPos = this.transform.localPosition;
        startClipRegion = GetComponent<UIPanel>().baseClipRegion;
    }

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Each step changes clip.y and localPosition.y by opposite amounts, so their sum stays
        // fixed, and the final snap sets that sum to startPos. Example: clip.y 35 moving toward 0
        // goes to 25, 15 and 5, then snaps to 0 because 5 - 10 < 0.
        if(isMove)
        {
            Vector3 localpos = this.transform.localPosition;
            Vector4 clip = GetComponent<UIPanel>().baseClipRegion;

            if(clip.y > movePoint)
            {
                if(clip.y - moveGap < movePoint)
                {
                    clip.y = movePoint;
                    localpos.y = -movePoint + startPos;
                    isMove = false;
                    movePoint = 0.0f;
                }
                else
                {
                    clip.y -= moveGap;
                    localpos.y += moveGap;
                }
            }
            else if(clip.y < movePoint)
            {
                if(clip.y + moveGap > movePoint)
                {
                    clip.y = movePoint;
                    localpos.y = -movePoint + startPos;
                    isMove = false;
                    movePoint = 0.0f;
                }
                else
                {
                    clip.y += moveGap;
                    localpos.y -= moveGap;
                }
            }
            else
            {
                movePoint = 0.0f;
                isMove = false;
            }

            this.transform.localPosition = localpos;
            GetComponent<UIPanel>().baseClipRegion = clip;

            if (!isMove)
            {
                GetComponent<UIDraggablePanel>().currentMomentum = new Vector3(0.0f, 0.0f, 0.0f);

                if (onDragFinished != null)
                {
                    onDragFinished();
                }
            }
        }
	}

    /// <summary>
    /// A target equal to the current clip y is ignored, so no move starts and onDragFinished is not
    /// raised.
    /// </summary>
    public void SetMove(float point)
    {
        if(GetComponent<UIPanel>().baseClipRegion.y == point)
        {
            return;
        }

        movePoint = point;
        isMove = true;
    }

    public void Reset()
    {
        this.transform.localPosition = startLocalPos;
        GetComponent<UIPanel>().baseClipRegion = startClipRegion;
    }
}
