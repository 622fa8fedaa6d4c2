/*
 * A tab built on TabBase with no content of its own: its overrides only call the base or do
 * nothing, and RefreshUserInterface exits while inactive.
 */
using UnityEngine;

public class DailyQuestTab : TabBase
{
	public DailyQuestTab( GameObject goTabRoot )
		:base(goTabRoot)
	{
	}

	void Start () 
	{
		
	}
	
	void Update () 
	{
	
	}
	void OnDestory()
	{
		
	}
	
	public override void	Init()
	{
	}
	
	public override void	RefreshUserInterface(bool resetPos)
	{
		if(_isActive == false)
			return;
	}
	
	public override void	OnActive()
	{
		base.OnActive();
	}

	public override void	OnDeactive()
	{
		base.OnDeactive();
	}
}
