/*
 * Supplies Run, the time-stepping helper the engine tests use, and tests two timed effect
 * components by stepping frames and checking object state between steps.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class UnityTests
{
	/// <summary>
	/// Steps fixed 0.05 s frames. The 0.001 margin stops float drift from adding a frame: Run(0.3f)
	/// gives 6 frames, Run(0.05f) gives 1 and Run(0) gives none.
	/// </summary>
	internal static void Run(float seconds)
	{
		for (float t = 0f; t < seconds - 0.001f; t += 0.05f)
		{
			PlayerLoop.Frame(0.05f);
		}
	}

	[Fact]
	public void ParticleRandomShowsSubEffectsOneByOneFromItsCoroutine()
	{
		GameObject go = new GameObject("rain");
		// The object stays inactive while the fields are set, so the effect starts only once it is
		// activated with them in place.
		go.SetActive(false);
		particleRandom effect = go.AddComponent<particleRandom>();
		effect.particleList = new GameObject[] { new GameObject("drop0"), new GameObject("drop1") };
		effect.startDelayTime = 1;
		effect.EveryDelayTime = 0.5f;
		go.SetActive(true);
		Assert.False(effect.particleList[0].activeSelf);
		// With a 1 s start delay nothing shows at 0.9 s. The first drop shows by 1.1 s and the
		// second 0.5 s later.
		Run(0.9f);
		Assert.False(effect.particleList[0].activeSelf);
		Run(0.2f);
		Assert.True(effect.particleList[0].activeSelf);
		Assert.False(effect.particleList[1].activeSelf);
		Run(0.5f);
		Assert.True(effect.particleList[1].activeSelf);
		Object.Destroy(go);
	}

	[Fact]
	public void SelfDestroyRemovesItsTreeAfterTimer()
	{
		GameObject go = new GameObject("effect");
		GameObject child = new GameObject("spark");
		child.transform.parent = go.transform;
		SelfDestroy self = go.AddComponent<SelfDestroy>();
		self.timer = 0.5f;
		// The 0.5 s timer leaves both objects alive at 0.3 s. By 0.6 s the whole tree is gone, and
		// destroyed objects compare equal to null.
		self.DestroyObject();
		Run(0.3f);
		Assert.True(go != null && child != null);
		Run(0.3f);
		Assert.True(go == null);
		Assert.True(child == null);
		Assert.Null(GameObject.Find("effect"));
	}
}
