using UnityEngine;
using Xunit;

[Collection("engine")]
public class LevelTests
{
	static void Run(float seconds)
	{
		for (float t = 0f; t < seconds - 0.001f; t += 0.05f)
		{
			PlayerLoop.Frame(0.05f);
		}
	}

	[Fact]
	public void CountdownFiresItsLeaveReceiverWhenTimeRunsOut()
	{
		GameObject door = new GameObject("door");
		door.SetActive(false);
		eyeObjectTrigger open = new GameObject("open").AddComponent<eyeObjectTrigger>();
		open.m_ActiveObj = door;
		sdLevelCountDown countdown = new GameObject("countdown").AddComponent<sdLevelCountDown>();
		countdown.leaveReceivers = new sdTriggerReceiver[] { open };
		countdown.iLeaveParams = new TriggerParam[] { new TriggerParam() };
		countdown.OnTriggerHitted(null, new int[] { 0, 0, 1000, 1 });
		countdown.OnTriggerHitted(null, new int[] { 0, 0, 500, 2 });
		Run(1.4f);
		Assert.False(door.activeSelf);
		Run(0.2f);
		Assert.True(door.activeSelf);
		Object.Destroy(countdown.gameObject);
		Object.Destroy(open.gameObject);
		Object.Destroy(door);
	}
}
