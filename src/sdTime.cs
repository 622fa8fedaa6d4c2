/*
 * Keeps a user time scale and writes it, multiplied by BundleGlobal's OrginTimeScale, into
 * Time.timeScale. The setter is ignored while onGuideMode is set. SetGuideTimeScale always applies
 * its value and sets the mode, so guide mode can lock the scale and later release it.
 */
using UnityEngine;

public class sdTime 
{
	public static float UserScale = 1.0f;
	public static bool onGuideMode = false;
	
	public static float timeScale
	{
		set { if (!onGuideMode) { UserScale = value; Time.timeScale = Singleton<BundleGlobal>.Instance.OrginTimeScale * UserScale; } }
		get{ return UserScale * Singleton<BundleGlobal>.Instance.OrginTimeScale; }
	}
	
	public static void SetGuideTimeScale(float ts, bool guideMode)
	{
		// The scale is applied before the mode changes, so it takes effect both when entering and
		// when leaving guide mode.
		UserScale = ts;
		Time.timeScale = Singleton<BundleGlobal>.Instance.OrginTimeScale * UserScale;
		onGuideMode = guideMode;
	}
}
