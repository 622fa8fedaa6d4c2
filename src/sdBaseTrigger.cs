using UnityEngine;

/// <summary>
/// A level trigger: when it is hit or entered it hands its enter receivers, each with its own
/// parameters, and later its leave receivers. OnceLife triggers go dead (live false) once spent.
/// </summary>
public class sdBaseTrigger : sdTriggerReceiver
{
	public bool OnceLife = false;

	public bool live = true;

	public sdTriggerReceiver[] enterReceivers = new sdTriggerReceiver[0];

	public TriggerParam[] iEnterParams = new TriggerParam[0];

	public sdTriggerReceiver[] leaveReceivers = new sdTriggerReceiver[0];

	public TriggerParam[] iLeaveParams = new TriggerParam[0];

	protected virtual void Start()
	{
	}

	protected virtual void WhenEnterTrigger(GameObject obj, int[] param)
	{
	}

	protected virtual void WhenLeaveTrigger(GameObject obj, int[] param)
	{
	}
}
