/*
 * Every fRepeatTime seconds, adds HP and SP to the sdGameActor on the same object, if one is
 * present.
 */
using UnityEngine;

// Actor의 HP, SP를 채워준다.
public class Thereisnospoon : MonoBehaviour 
{
	public 	float	fRepeatTime = 1.0f;
	public  int		SP = 100;
	public  int		HP = 100;

	private sdGameActor	actor		= null;
	private float		fcurrent	= 0;

	void Start()
	{
		actor	= GetComponent<sdGameActor>();
	}

	void Update()
	{
		fcurrent += Time.deltaTime;
		if( fcurrent > fRepeatTime )
		{
			if( actor != null )
			{
				actor.AddHP(HP);
				actor.AddSP(SP);
			}

			// Subtracting one period rather than resetting to zero keeps the leftover time, so
			// long frames do not drift the schedule.
			fcurrent -= fRepeatTime;
		}
	}
}
