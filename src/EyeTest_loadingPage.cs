/*
 * Loads the Korean loading-tips CSV, then fetches its table one second later. The up and down
 * arrows step a wrapping index through the rows, and each step shows that row's "tips" text in the
 * label.
 */
using UnityEngine;

public class EyeTest_loadingPage : MonoBehaviour {

	public UILabel	m_lbLoadingTips;
	int				m_idx;
	/// <summary>
	/// Starts at 1 so that, before the table arrives, the arrows keep the index at 0.
	/// </summary>
	int				m_idx_max	= 1;
	sdHashtable		m_lstTips;
	
	void Start ()
	{
		string __path	= "$Conf_ko/levelLoadingTips.txt";
		
		sdConfDataMgr.Instance()._LoadCSV( __path );
		Invoke( "GetTable", 1 );
	}
	
	// Update is called once per frame
	void Update ()
	{
		if ( EyeUtil.__DebugKeyUp( KeyCode.UpArrow ) )
		{
			m_idx++;
			// With 3 rows, pressing up at index 2 wraps to 0; pressing down at 0 wraps to 2.
			if ( m_idx >= m_idx_max ) m_idx	= 0;
			
			AdjustString();
		}
		
		if ( EyeUtil.__DebugKeyUp( KeyCode.DownArrow ) )
		{
			m_idx--;
			if ( m_idx < 0 ) m_idx = m_idx_max - 1;
			
			AdjustString();
		}
	}
	
	void GetTable()
	{
			m_lstTips	= sdConfDataMgr.Instance().GetTable( "levelLoadingTips" );
			m_idx_max	= m_lstTips.Count;
		
		Debug.Log( " LOADING OK !! " );
	}
	
	void AdjustString()
	{
		if ( m_lstTips == null )
		{
			Debug.Log( "----------------------- LOADING ----------------------" );
			return ;
		}
		
		// Each row of the table is itself an sdHashtable, read here by position.
		sdHashtable __h	= m_lstTips.ValueByIndex( m_idx ) as sdHashtable;
		string __tips	= __h[ "tips" ].ToString();
		
		Debug.Log( m_idx + "] = " + __tips );
		
		m_lbLoadingTips.text	= __tips;
	}
}
