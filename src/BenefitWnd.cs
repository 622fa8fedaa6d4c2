/*
 * Shows the currently active boost icons in a grid. While the window is enabled, BoosterMgr's
 * once-a-second expiry check runs, and disabling the window stops it. Show activates the window
 * and calls Refresh. Refresh hides every icon and re-enables those whose eyeBoostIcon reports
 * active. It then sorts those icons by end time, renames them by sorted position and lays out the
 * grid again.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BenefitWnd : MonoBehaviour
{
  public enum ePlace
  {
    Town = 0,
    SweepWnd,
    Result_after_Fight,
  }

  [SerializeField]
  UIGrid grid;
  [SerializeField]
  ePlace place = ePlace.Result_after_Fight; 

  [SerializeField]
  List<GameObject> iconList = new List<GameObject>(); 
  List<GameObject> sortList = new List<GameObject>(); 

  void OnEnable()
  {
    Singleton<BoosterMgr>.Instance.StartUpdateBoostTime();
  }

  void OnDisable()
  {
    Singleton<BoosterMgr>.Instance.StopUpdateBoostTime();
  }

  public void Show()
  {
    gameObject.SetActive( true ); 

    Refresh();
  }

  public void Hide()
  {
    gameObject.SetActive( false );
  }

  void Refresh()
  {
    // Starting with every icon hidden means that icons whose boost has ended stay hidden after
    // this pass.
    ActiveAllIcon( false ); 

    sortList.Clear();

    for( int i = 0; i < iconList.Count; ++i )
    {
      var icon = iconList[ i ].GetComponent<eyeBoostIcon>(); 

      var result = icon.IsActive(); 
      if( true == result )
      {
        sortList.Add( iconList[ i ] ); 
        iconList[ i ].gameObject.SetActive( true );
      }
    }

    sortList.Sort( (source, dest) => { return CompareBoostIcon(source, dest);} ); 

    for( int i = 0; i < sortList.Count; ++i )
    {
      // Names become "0", "1", and so on in sorted order, so the earliest-ending icon is named
      // "0".
      sortList[ i ].name = i.ToString(); 
    }

    Reposition(); 
  }

  public void ActiveAllIcon( bool isActive = true )
  {
    for( int i = 0; i < iconList.Count; ++i )
    {
      iconList[ i ].SetActive( isActive ); 
    }
  }

  void Reposition()
  {
    grid.repositionNow = true;  
    grid.Reposition(); 
  }
  
  /// <summary>
  /// Sorts in ascending order: ENDTIME 10 against 20 returns -1, so the icon ending at 10 comes
  /// first.
  /// </summary>
  static int CompareBoostIcon(GameObject source, GameObject dest) 
  {
    eyeBoostIcon sourceIcon = source.GetComponent<eyeBoostIcon>();
    eyeBoostIcon destIcon = dest.GetComponent<eyeBoostIcon>();

    if (sourceIcon.ENDTIME > destIcon.ENDTIME)
    {
      return 1; 
    }
    else if (sourceIcon.ENDTIME < destIcon.ENDTIME)
    {
      return -1; 
    }

    return 0; 
  }
}
