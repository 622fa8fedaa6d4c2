/*
 * Keeps one boost record per BoostType in a list indexed by the enum value. The list is built by
 * the first SetBooster call, and GetBooster, SetDailyBoostEvent, IsIconActive and the timer index
 * it directly, so they need that call to have happened. SetBooster sets or clears a slot,
 * SetDailyBoostEvent fills the daily slots, and IsIconActive merges a timed slot and a daily slot
 * into one icon state. A coroutine checks every second for expired boosts, clears them and
 * refreshes the town benefit window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoosterMgr : Singleton<BoosterMgr>
{
  public ulong LAST_USING_ITEM_ID { get; set; } 

  public enum BoostType
  {
    Exp,
    Gold,
    HotTime,
    DailyGold,
    DailyExp,

    Max,
  }

  public enum BoostIconType
  {
    Exp,
    Gold,
    HotTime,

    Max,
  }

  /// <summary>
  /// This is a value type, so reading from boostList yields a copy, and every change must be stored
  /// back into the list by index.
  /// </summary>
  public struct STRUCT_BOOST
  {
    // helper var
    public bool isActive;

    // infomation from server message 
    public int Percent;
    public DateTime EndTime;
    public BoostIconType Icon;
  }

  /// <summary>
  /// Null until Initailize runs; after that it holds BoostType.Max entries (five), all inactive at
  /// first.
  /// </summary>
  List<STRUCT_BOOST> boostList = null; 

  /// <summary>
  /// Holds the running expiry coroutine so that StopUpdateBoostTime can stop it; null when none is
  /// running.
  /// </summary>
  IEnumerator updateBoostTimeRoutine = null;

  private void Initailize()
  {
    // Returns early once the list is built, so repeat calls keep the existing boost data.
    if( null != boostList )
      return; 

    boostList = new List<STRUCT_BOOST>(); 

    for( int i = 0; i < (int)BoostType.Max; ++i )
    {
      var boost = new STRUCT_BOOST(); 
      boost.isActive = false; 
      boostList.Add( boost ); 
    }

    Debug.Log( "Init buff icon" ); 
  }

  /// <summary>
  /// end is a server time in seconds; zero or negative clears the slot and sets EndTime to
  /// DateTime.MinValue.
  /// </summary>
  public void SetBooster( BoostType type, int percent, int end )
  {
    Initailize(); 

    if( null == boostList || (int)BoostType.Max != boostList.Count )
    {
      Debug.LogError( "Boost list is wrong" ); 
      return; 
    }

    STRUCT_BOOST booster = boostList[ (int)type ];
    booster.Percent = percent;

    if( 0 < end )
    {
      // Seconds are scaled to milliseconds before conversion, so end 1500 becomes 1500000.
      booster.EndTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime( (ulong)( end * 1000L ) ); 
      booster.isActive = true; 

      // The write-back is needed because booster is a copy of the list entry.
      boostList[ (int)type ] = booster; 
      Debug.Log("Set booster - type : " + type + "\tpercent : " + percent + "\tEnd Time : " + end);
    }
    else
    {
      booster.EndTime = DateTime.MinValue; 
      booster.isActive = false; 

      boostList[ (int)type ] = booster; 
      Debug.Log("Init booster by seconds - type : " + type);
    }
  }

  public void SetBooster( BoostType type, int percent, DateTime endTime )
  {
    Initailize(); 

    if( null == boostList || (int)BoostType.Max != boostList.Count )
    {
      Debug.LogError( "Boost list is wrong" ); 
      return; 
    }

    STRUCT_BOOST booster = boostList[ (int)type ];
    booster.Percent = percent;

    // DateTime.MinValue serves as the cleared marker, matching the value the else branch stores.
    if( DateTime.MinValue < endTime )
    {
      DateTime currentTime = EyeGlobal.GetCurrentClientTime(); 
      TimeSpan leftTime = endTime - currentTime;

      booster.EndTime = endTime; 
      booster.isActive = true;

      boostList[ (int)type ] = booster; 
      Debug.Log("Set booster - type : " + type + "\tpercent : " + percent + "\tEnd Time : " + endTime);
    }
    else
    {
      booster.EndTime = DateTime.MinValue; 
      booster.isActive = false; 

      boostList[ (int)type ] = booster; 
      Debug.Log("Init booster by date - type : " + type);
    }
  }

  /// <summary>
  /// Only Exp and Gold select a daily slot; HotTime or the default Max returns without changing
  /// anything.
  /// </summary>
  public void SetDailyBoostEvent( bool isActive, int percent, DateTime endTime, BoostIconType type = BoostIconType.Max)
  {
    STRUCT_BOOST bonusInfo; 
    switch( type )
    {
    case BoostIconType.Exp:
      bonusInfo = boostList[ (int)BoostType.DailyExp ];
      break; 
    case BoostIconType.Gold:
      bonusInfo = boostList[ (int)BoostType.DailyGold ];
      break; 
    default:
      return;
    }
    
    bonusInfo.isActive = true;
    bonusInfo.Percent = percent; 
    bonusInfo.EndTime = endTime; 

    bonusInfo.Icon = type;
    switch( type )
    {
    case BoostIconType.Exp:
      boostList[ (int)BoostType.DailyExp ] = bonusInfo; 
      break; 
    case BoostIconType.Gold:
      boostList[ (int)BoostType.DailyGold ] = bonusInfo; 
      break; 
    }
  }

  public STRUCT_BOOST GetBooster( BoostType type )
  {
    return boostList[ (int)type ]; 
  }
  
  /// <summary>
  /// An icon counts as active if either its timed slot or its daily slot is active; HotTime and Max
  /// always give false.
  /// </summary>
  public bool IsIconActive(BoostIconType type)
  {
    if( type == BoostIconType.Exp )
    {
      var receivedBoost = GetBooster( BoostType.Exp );
      var receivedDailyBoost = GetBooster( BoostType.DailyExp );
      if( true == receivedBoost.isActive )
      {
        return true;
      }

      if( true == receivedDailyBoost.isActive )
      {
        return true;
      }
    }
    else if( type == BoostIconType.Gold )
    {
      var receivedBoost = GetBooster( BoostType.Gold );
      var receivedDailyBoost = GetBooster( BoostType.DailyGold );
      if( true == receivedBoost.isActive )
      {
        return true;
      }

      if( true == receivedDailyBoost.isActive )
      {
        return true;
      }
    }
    
    return false;
  }

  public void StartUpdateBoostTime()
  {
    // Stopping first keeps at most one timer coroutine running when this is called twice.
    StopUpdateBoostTime();
    updateBoostTimeRoutine = UpdateBoostTime_Corutine();
    StartCoroutine( updateBoostTimeRoutine );
  }

  public void StopUpdateBoostTime()
  {
    if( null == updateBoostTimeRoutine )
      return;

    StopCoroutine( updateBoostTimeRoutine );
    updateBoostTimeRoutine = null;
  }

  IEnumerator UpdateBoostTime_Corutine()
  {
    WaitForSeconds waitTime = new WaitForSeconds( 1.0f );

    while( true )
    {
      for( int i = 0; i < (int)BoostType.Max; ++i )
      {
        if( false == boostList[ i ].isActive )
          continue; 

        if( boostList[ i ].EndTime <= EyeGlobal.GetCurrentClientTime() )
        {
          // Passing end 0 takes SetBooster's clearing branch, which resets percent to 0 and
          // deactivates the slot before the window is told to refresh.
          SetBooster( (BoostType)i , 0, 0 );
          Singleton<sdUICharacter>.Instance.Refresh_TownUi_BenefitWnd(); 
        }
      }

      yield return waitTime;  
    }
  }
}
