/*
 * Shows one child at a time from a looped set of items and moves to its neighbour when a drag ends
 * far enough from the center. Initialize builds the item list, either from a UIGrid child or from
 * direct children, derives the change threshold and shows the first item. During a drag,
 * CLoopScrollItem moves the current item and calls Drag, which places the wrapping neighbour one
 * m_vOffset away and shows it. On release, Change either steps the index or calls Arrange to snap
 * back. m_iCurIdx and m_iNextIdx are shared across these calls, so Initialize must run before Drag
 * or Change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
public class CLoopScroll : MonoBehaviour
{
	
	
	const int m_iItemCnt = 2;

	public enum ENUM_DIRECTION
	{
	    horizontal   = 0,
	    vectical     = 1
	}

	/// <summary>
	/// Axis of the loop; Drag and Change only act when it is horizontal, and the vertical setting
	/// only decides which offset component Initialize keeps.
	/// </summary>
	public ENUM_DIRECTION m_Type;
	
	public float m_fSpeed = 1.0f;
	
	public List< Transform > m_trsList;
	protected int m_iCurIdx;
	/// <summary>
	/// Neighbour chosen by the last GetNextIdx call; Drag hides it again when the current item
	/// returns to exactly zero.
	/// </summary>
	protected int m_iNextIdx;
	/// <summary>
	/// Distance from the center past which a release changes item; a smaller m_fSensitive makes the
	/// switch happen sooner.
	/// </summary>
	protected float m_fChangeOffest;
	protected float m_fHalfOffest;
	public bool m_isContainHide;
	List< GameObject > m_objList = new List<GameObject>();
	/// <summary>
	/// Spacing between the current item and its neighbour; Initialize zeroes the component off the
	/// loop's axis.
	/// </summary>
	protected Vector3 m_vOffset = Vector3.zero;
	public float m_fSensitive = 0.5f;
	
	// Use this for initialization
	void Start () 
	{
	    Initialize();
	}
	
	// Update is called once per frame
	void Update () 
	{
	    
	}
	
	public virtual void Initialize()
	{
		// With a grid child, the grid's own child list is used, and every item is hidden before
		// the grid repositions.
		UIGrid grid = GetComponentInChildren<UIGrid>();
		if(null != grid)
		{
			m_trsList = grid.GetChildList();
			for(int i=0;i<m_trsList.Count;i++)
			{
				m_trsList[i].gameObject.SetActive(false);
			}
			grid.repositionNow = true;
			grid.Reposition();
		}
		else
		{
			if(null == m_trsList)
			{
				m_trsList = new List<Transform>();
			}
			else
			{
				m_trsList.Clear();
			}
			
			int iCount = gameObject.transform.childCount;

			for(int i =0; i< iCount; ++i)
		    {
		        Transform trs = gameObject.transform.GetChild(i);
				//scan all active child, other wise not loop.
				if(m_isContainHide == false)
				{
					if(trs.gameObject.activeSelf == true)
					m_trsList.Add(trs);
				}
				else
				{
					m_trsList.Add(trs);
				}
		    }
		}

		if(m_Type == ENUM_DIRECTION.horizontal)
	    {
	        m_vOffset.y = 0;
	    
	        // Example: an m_vOffset.x of 400 gives a half offset of 200, and with m_fSensitive at
	        // 0.5 a change threshold of 100.
	        m_fHalfOffest = m_vOffset.x /2;
		    m_fChangeOffest = m_fHalfOffest*m_fSensitive;
	    }
	    else
	    {
	        m_vOffset.x = 0;
	    
	        m_fHalfOffest = m_vOffset.y /2;
		    m_fChangeOffest = m_fHalfOffest*m_fSensitive;
	    }

		m_iCurIdx = 0;
		// Guards an empty list; with no items nothing is shown.
		if(m_trsList.Count >m_iCurIdx)
		m_trsList[m_iCurIdx].gameObject.SetActive(true);
		Arrange();	   
	}

	public void Drag()
	{
	    if(m_Type == ENUM_DIRECTION.horizontal)
	    {
	        // Dragged right shows the previous item on the left; dragged left shows the next item
	        // on the right.
	        if(m_trsList[m_iCurIdx].transform.localPosition.x > 0)
	        {
	            GetNextIdx(-1);
	            m_trsList [m_iNextIdx].transform.localPosition = m_trsList [m_iCurIdx].transform.localPosition - m_vOffset;
	            m_trsList [m_iNextIdx].gameObject.SetActive(true);
	        }
	        else if(m_trsList[m_iCurIdx].transform.localPosition.x < 0)
	        {
	            GetNextIdx(1);
	            m_trsList [m_iNextIdx].transform.localPosition = m_trsList [m_iCurIdx].transform.localPosition + m_vOffset;
	            m_trsList [m_iNextIdx].gameObject.SetActive(true);
	        }
	        else
	        {
	            // With a single item the neighbour wraps to the current index, so it must not be
	            // hidden.
	            if(m_iNextIdx != m_iCurIdx)
	            m_trsList[m_iNextIdx].gameObject.SetActive(false);
	        }
	    }
	}

	public void Change()
	{
	   if(m_Type == ENUM_DIRECTION.horizontal)
	    {
	        // Past the threshold to the right steps back, past it to the left steps forward, and
	        // otherwise the current item snaps back to the origin.
	        if(m_trsList[m_iCurIdx].gameObject.transform.localPosition.x > m_fChangeOffest)
	        {
	            onChangePre();
	        }
	        else if(m_trsList[m_iCurIdx].gameObject.transform.localPosition.x < -m_fChangeOffest)
	        {
	            onChangeNext();
	        }
	        else
	        {
	            Arrange();
	        }
	    }
	}
	
	public virtual void Arrange()
	{
	    // Hides everything, then shows only the current item at the origin, which discards any
	    // drag offset.
	    for(int i =0; i< m_trsList.Count; ++i)
	    {
	        m_trsList[i].gameObject.SetActive(false);
	    }
	    if(m_trsList.Count >m_iCurIdx)
	    {
	        m_trsList[m_iCurIdx].gameObject.SetActive(true);
	        m_trsList[m_iCurIdx].gameObject.transform.localPosition = Vector3.zero;
	    }
	}
	
	/// <summary>
	/// Sets m_iNextIdx with wrap-around; with three items, 0 and -1 gives 2, and 2 and +1 gives 0.
	/// With a null list m_iNextIdx keeps its old value.
	/// </summary>
	void GetNextIdx(int iOffeset)
	{
		if(null == m_trsList)
		{
			return;
		}
	    m_iNextIdx = m_iCurIdx + iOffeset;
	    if(m_iNextIdx < 0)
	    {
	        m_iNextIdx = m_trsList.Count-1;
	    }
	    else if(m_iNextIdx > m_trsList.Count-1)
	    {
	        m_iNextIdx = 0;
	    }
	}
	
	public void onChangePre()
	{
	    GetNextIdx(-1);
	    // Commits the neighbour as current before Arrange redraws.
	    m_iCurIdx = m_iNextIdx;
	    Arrange();
	}
	
	public void onChangeNext()
	{
	    GetNextIdx(1);
	    m_iCurIdx = m_iNextIdx;
	    Arrange();
	}
}
