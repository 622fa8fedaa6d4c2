/*
 * Forwards drag input on a looped item to its parent CLoopScroll. OnDrag moves the item along the
 * parent's axis by the delta, then lets the parent place the neighbour. OnDragEnd asks the parent
 * to decide whether to change item. The parent is found in Start, so input that arrives before
 * Start does not move anything.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class CLoopScrollItem : MonoBehaviour
{

	public CLoopScroll scrollRoot
	{
		get;
		set;
	}
	
	public int Index
	{
		get;
		set;
	}

	Vector2 m_vDelta = Vector2.zero;
	Vector3 m_vLocal = Vector3.zero;

	protected virtual void Start()
	{
		scrollRoot = transform.GetComponentInParent<CLoopScroll>();
	}

	protected virtual void Move()
	{
		// A zero delta leaves the position untouched. Only the component on the parent's axis is
		// applied, so a delta of (12, 5) on a horizontal loop moves x by 12.
		if(Vector2.zero == m_vDelta)
		{
			return;
		}
		m_vLocal = Vector3.zero;
	    if(null != scrollRoot)
	    {
	        if(scrollRoot.m_Type == CLoopScroll.ENUM_DIRECTION.horizontal)
	        {
	            m_vLocal.x = m_vDelta.x;
	            this.gameObject.transform.localPosition +=  m_vLocal;
	        }
	        else
	        {
	            m_vLocal.y = m_vDelta.y;
	            this.gameObject.transform.localPosition +=  m_vLocal;
	        }
	    }
	}
	
	public virtual void OnDragStart()
	{
	}
	
	public virtual void OnDrag(Vector2 eventData)
	{
	    m_vDelta = eventData;
		Move ();
	    if(null != scrollRoot)
	    {
	        scrollRoot.Drag();
	    }
	}
	
	public virtual void OnDragEnd()
	{
	    if(null != scrollRoot)
	    {
	        scrollRoot.Change();
	    }
	}
}
