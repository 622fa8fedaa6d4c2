/*
 * Finds the parent banner scroll on Start and controls its automatic movement. Starting a drag
 * marks it as dragged and clears both the slide and pause phases, so Update stops moving banners.
 * Ending a drag runs the base drag handling first and then restarts in the pause phase, so the
 * next automatic slide waits the full breakTime.
 */
using UnityEngine;

public class eyeBannerLoopScrollItem : CLoopScrollItem
{
	// Use this for initialization
	protected override void Start () 
	{
		eyeBannerLoopScroll Root = transform.GetComponentInParent<eyeBannerLoopScroll>();
		this.scrollRoot = Root;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public override void OnDragStart()
	{
		if (null != scrollRoot)
		{
			eyeBannerLoopScroll Root = (eyeBannerLoopScroll)scrollRoot;
			Root.isDrag = true;
			Root.Move = false;
			Root.Break = false;
		}
	}
	
	public override void OnDragEnd()
	{
		base.OnDragEnd();
		
		if (null != scrollRoot)
		{
			eyeBannerLoopScroll Root = (eyeBannerLoopScroll)scrollRoot;
			Root.isDrag = false;
			Root.Move = false;
			Root.Break = true;
		}
	}
}
