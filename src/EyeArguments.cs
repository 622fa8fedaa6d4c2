/*
 * Collects a start-up argument from the SDK in the form "type|param", keeps it in a static list
 * and later runs each stored argument once by its type. Inspect_arguments parses and adds entries,
 * skipping exact type-and-param duplicates. Execute_all and Process_when_resume walk the list
 * through Execute. Execute sends a team, coupon or SNS message, then sets isDone so the argument
 * is not sent again. Inspect_arguments must run before Execute_all for a new argument to be acted
 * on.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Arguments. 
/// </summary>
public static class EyeArguments
{
	/// <summary>
	/// Shared by Inspect_arguments, which adds entries, and Execute_all, which runs them. Entries
	/// are never removed here, so isDone alone keeps an entry from running twice.
	/// </summary>
	static List< scheme_argument > m_list = new List<scheme_argument>();
	/// <summary>
	/// arguments 실행.
	/// </summary>
	public static void Execute( scheme_argument _pItem )
	{
		if( _pItem == null )
			return;

		// Lets Execute_all be called on every resume without re-sending arguments already handled.
		if( _pItem.isDone )
			return;

		EyeUtil.Log( "@Execute Arg type = " + _pItem.m_type );
		switch( _pItem.m_type )
		{
		case eArgument_type.Invited_party :
		{
			// Expects "id_name_coupon" with a numeric id. Fewer parts or a non-numeric id is
			// skipped and still marked done.
			string[] str_param = _pItem.m_param.Split( '_' );
			ulong _userDBID;
			if( str_param.Length < 3 || !ulong.TryParse( str_param[ 0 ] , out _userDBID ) )
				break;
			string _name = str_param[ 1 ];
			string _coupon = str_param[ 2 ];

			sdTeamMsg.notifyAddTeam( _userDBID , 1 ); //팀원 추가 초대 수락에 대한 처리.
		}
			break;
		// The coupon parameter is passed through unparsed.
		case eArgument_type.Coupon :
			sdAwardCenterMsg.Send_CS_GIFT_COUPON_REQ( _pItem.m_param );
			break;
		case eArgument_type.Lobi :
			int _newsCategory;
			// A non-integer parameter sends nothing but still reaches the isDone line below.
			if( !int.TryParse( _pItem.m_param , out _newsCategory ) )
				break;
			sdAwardCenterMsg.Send_CS_MAIN_TASK_SNS_NTF( _newsCategory );
			break;
		default :
			break;
		}

		// Every branch that does not return reaches this line, including unknown types and failed
		// parses, so each argument gets one attempt only.
		_pItem.isDone = true;
	}

	/// <summary>
	/// are excuted args'. 
	/// </summary>
	public static void Inspect_arguments()
	{
		string _argumentData = EyeSDK.GetArgumentWhenStart();
		EyeUtil.Log( "Inspect_arguments !! cnt = " + _argumentData.Length );

		if( _argumentData.Length <= 0 )
			return;

		// 파라미터 분석... type|param 형태로 들어옴..
		string[] _args = _argumentData.Split( '|' );
		for( int i = 0; i < _args.Length; i++ )
			EyeUtil.Log( i + "] InspectArgs = " + _args[ i ] );

		// At least a type and a param are needed. For "2|ABC" the type is 2 and the param is
		// "ABC", and any segments after the second are ignored.
		if( _args.Length <= 1 )
			return;

		int _type = 0;

		if( int.TryParse( _args[ 0 ] , out _type ) )
		{
			string _param = _args[ 1 ];

			// arguments 추가.
			for( int i = 0; i < m_list.Count; i++ )
				if( (int)m_list[ i ].m_type == _type && m_list[ i ].m_param == _param )
					return;
	
			scheme_argument _item = new scheme_argument();
			_item.m_type = (eArgument_type)_type;
			_item.m_param = _param;
			m_list.Add( _item );
			__log( "Add args" );
			_item = null;
		}
		else
			Debug.Log( " [ empty args ]" );
	}

	/// <summary>
	/// Logs. 
	/// </summary>
	private static void __log( string _desc )
	{
		// Counts entries not yet done, while building one text line per entry.
		int _validCount = 0;
		string _desc_contents = string.Empty;
		for( int i = 0; i < m_list.Count; i++ )
		{
			var _item = m_list[ i ];

			_desc_contents = 
				string.Format( 
					"{0}{1}]{2}/{3} done = {4}\n" ,
					_desc_contents , i , _item.m_type , _item.m_param , _item.isDone );

			if( _item.isDone == true )
				continue;

			_validCount++;
		}

		EyeUtil.Log( string.Format( 
			"{0}] arguments list valid/total= {1}/{2}\n{3}" ,
			_desc , _validCount , m_list.Count , _desc_contents ) );
	}

	/// <summary>
	/// re-activate 된 경우 처리.
	/// </summary>
	public static void Process_when_resume()
	{
		EyeUtil.Log( "Process_when_resume" );

		Execute_all();
	}

	/// <summary>
	/// all excute in list args. 
	/// </summary>
	public static void Execute_all()
	{
		EyeUtil.Log( "Execute_all" );

		for( int i = 0; i < m_list.Count; i++ )
		{
			var _item = m_list[ i ];
			Execute( _item );
		}

		__log( "after excute_all" );
	}
}
