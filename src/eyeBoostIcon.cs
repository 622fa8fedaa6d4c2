/*
 * Shows a booster icon's percent and countdown. IsActive picks a booster from BoosterMgr by
 * boostType, writes its percent to percentLabel, and stores its end time and remaining time. The
 * coroutine started on enable recomputes LEFTTIME once per second and writes it to timeLabel. The
 * loop only runs while LEFTTIME is positive, so IsActive must have set it before the object is
 * enabled for a countdown to appear.
 */
using UnityEngine;
using System.Collections;

public class eyeBoostIcon : MonoBehaviour {

	[SerializeField]
	public BoosterMgr.BoostIconType	boostType;

	private System.DateTime				m_EndTime = System.DateTime.MinValue;
	private System.TimeSpan			m_LeftTime = System.TimeSpan.Zero;

	[SerializeField]
	public UILabel			percentLabel;

	[SerializeField]
	public UILabel			timeLabel;

	public System.DateTime ENDTIME
	{
		get { return m_EndTime; }
		set { m_EndTime = value; }
	}

	public System.TimeSpan LEFTTIME
	{
		get { return m_LeftTime; }
		set { m_LeftTime = value; }
	}

	void OnEnable()
	{
		if( null != timeLabel ) {
			StartCoroutine( UpdateBoostTime_Corutine() );
		}
	}

	void OnDisable()
	{
		if( null != timeLabel ) {
			StopCoroutine( UpdateBoostTime_Corutine() );
		}
	}

	public bool IsActive()
	{
		// Reset first so that an inactive result leaves zero remaining time, which keeps the
		// countdown loop from running.
		LEFTTIME = System.TimeSpan.Zero;
		ENDTIME = System.DateTime.MinValue;
		
		BoosterMgr.STRUCT_BOOST booster_Gold = Singleton<BoosterMgr>.Instance.GetBooster( BoosterMgr.BoostType.Gold );
		BoosterMgr.STRUCT_BOOST booster_Exp = Singleton<BoosterMgr>.Instance.GetBooster( BoosterMgr.BoostType.Exp );
		
		BoosterMgr.STRUCT_BOOST booster_DailyGold = Singleton<BoosterMgr>.Instance.GetBooster( BoosterMgr.BoostType.DailyGold );
		BoosterMgr.STRUCT_BOOST booster_DailyExp = Singleton<BoosterMgr>.Instance.GetBooster( BoosterMgr.BoostType.DailyExp );

		BoosterMgr.STRUCT_BOOST booster_HotTime = Singleton<BoosterMgr>.Instance.GetBooster( BoosterMgr.BoostType.HotTime );

		BoosterMgr.STRUCT_BOOST? nullable_Booster = new BoosterMgr.STRUCT_BOOST?();
		// Gold and Exp choose between the timed and daily booster through CompareBoost, while
		// HotTime uses its single booster directly.
		switch( boostType ) {
		case BoosterMgr.BoostIconType.Gold:
			nullable_Booster = CompareBoost( booster_Gold, booster_DailyGold );
			break;
		case BoosterMgr.BoostIconType.Exp:
			nullable_Booster = CompareBoost( booster_Exp, booster_DailyExp );
			break;
		case BoosterMgr.BoostIconType.HotTime:
			nullable_Booster = booster_HotTime;
			break;
		}
		
		if( null != percentLabel ) {
			percentLabel.text = nullable_Booster.Value.Percent.ToString() + "%";	
		}
		
		ENDTIME = nullable_Booster.Value.EndTime;
			
		// MinValue means no end time was set, and an end time already in the past also counts as
		// inactive.
		if ( ENDTIME == System.DateTime.MinValue || ENDTIME < EyeGlobal.GetCurrentClientTime() )
			return false;
		LEFTTIME = ENDTIME - EyeGlobal.GetCurrentClientTime();
		return true;
	}

	IEnumerator UpdateBoostTime_Corutine()
	{	
		UnityEngine.WaitForSeconds waitTime = new UnityEngine.WaitForSeconds( 1f );
		
		while( LEFTTIME > System.TimeSpan.Zero ) {
			LEFTTIME = ENDTIME - EyeGlobal.GetCurrentClientTime();
			if( null != timeLabel ) {
				// Only the Minutes and Seconds components are shown, so 1h 5m 3s left displays as
				// "05:03".
				timeLabel.text = string.Format( "{0:00}:{1:00}", LEFTTIME.Minutes, LEFTTIME.Seconds );
			}
			yield return waitTime;
		}
	}

	/// <summary>
	/// Picks the active booster that ends first. If neither is active, or both end at the same
	/// time, source is returned; if only one is active, that one is returned.
	/// </summary>
	public BoosterMgr.STRUCT_BOOST CompareBoost( BoosterMgr.STRUCT_BOOST source, BoosterMgr.STRUCT_BOOST dest )
	{
		if( !source.isActive ) {
			if( !dest.isActive ) {
				return source;
			} else {
				return dest;
			}
		} else {
			if( !dest.isActive ) {
				return source;
			} else {
				if( source.EndTime < dest.EndTime ) {
					return source;
				} else if( source.EndTime > dest.EndTime ) {
					return dest;	
				} else {
					return source;
				}
			}
		}
	}

}
