/// <summary>
/// An actor's logic state machine: the skill action it runs and the one queued after it. A queued
/// action starts once the running one has ended; ForceStop ends the running one at once.
/// </summary>
public class sdTSM
{
	public sdBaseState currentState;

	public sdBaseState nextState;

	public sdSkill _currentSkill;

	protected sdGameActor mActor;

	public sdTSM(sdGameActor actor)
	{
		mActor = actor;
	}

	public void Update()
	{
		if (currentState != null && !currentState.Update(mActor))
		{
			ForceStop();
		}
		if (currentState == null && nextState != null)
		{
			currentState = nextState;
			nextState = null;
			_currentSkill = currentState.skill;
			currentState.Enter(mActor);
		}
	}

	public void ForceStop()
	{
		if (currentState == null)
		{
			return;
		}
		sdBaseState state = currentState;
		currentState = null;
		_currentSkill = null;
		state.Leave(mActor);
	}
}
