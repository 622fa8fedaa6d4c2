/*
 * Slides moveobj up with a TweenPosition when an input is selected and back when it is deselected.
 * OnSelect is empty, so movement happens only through OnMove. The first OnMove records the resting
 * position once, so repeated selections never stack the offset. Move saves the tween's own from
 * and to values the first time, and MoveComplete puts them back afterwards.
 */
using UnityEngine;

public class UIInputOffest : MonoBehaviour {
    /// <summary>
    /// 被移动可能的物体
    /// </summary>
    public GameObject moveobj=null;
    bool _select=false;
    /// <summary>
    /// Default shift of 320 units upward, reduced to 250 for one aspect ratio in Start.
    /// </summary>
    Vector2 offest = new Vector2(0,320);
    Vector3 oldPosition = Vector3.zero;
    Vector3 newposition = Vector3.zero; 

    /// <summary>
    /// 变量-复制原始位置
    /// </summary>
    bool _position=true;
    Vector3 _fromPosition = Vector3.zero;
    Vector3 _toposition = Vector3.zero;  
	// Use this for initialization

	void Start () {
        if (moveobj == null) {
            moveobj = gameObject;
        }
        float ratio = (float)Screen.width / (float)Screen.height;
        // Matches only when the computed ratio equals this float exactly. Every other screen keeps
        // 320.
        if (ratio == 1.3372396f)
        {
            offest = new Vector2(0, 250);
        }
	}
    /// <summary>
    /// 选择输入控件 转换
    /// </summary>
    protected void OnSelect(bool isSelected)
    {
    }
    void OnMove(bool isSelected)
    {
        // Example: a resting position of (0,-100,0) gives a raised target of (0,220,0). Both stay
        // fixed after the first call.
        if (_position)
        {
            oldPosition = moveobj.transform.localPosition;
            newposition = oldPosition + (Vector3)offest;
            _position = false;
        }
        if (isSelected)
        {
            Move(newposition);
        }
        else {
            Move(oldPosition);
        }
    }
    void Move(Vector3 pos) {
        TweenPosition tw = moveobj.GetComponent<TweenPosition>();
        if (tw == null) {
            tw = moveobj.AddComponent<TweenPosition>(); 
        }
        // The tween calls MoveComplete by name when it finishes, which restores its saved
        // endpoints.
        tw.callWhenFinished = "MoveComplete";
        // A zero from and zero to together serve as the sign that nothing has been saved yet.
        if (_fromPosition == Vector3.zero && _toposition == Vector3.zero)
        { 
            _fromPosition = tw.from; 
            _toposition = tw.to;
        }   
        // The tween starts from the current position, so a reversal halfway through continues
        // smoothly from where the object is.
        tw.from = moveobj.transform.localPosition;
        tw.to = pos;
        tw.enabled = true;
    }
    void MoveComplete() {
        Debug.Log("MoveComplete");
        TweenPosition tw = moveobj.GetComponent<TweenPosition>();
        tw.from = _fromPosition; 
        tw.to = _toposition;
    }


}
