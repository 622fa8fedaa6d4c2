/*
 * Keeps a per-type table of speech-bubble entries and decides whether an event, given as a type
 * and a value, should produce a bubble. Initialize must create the table before Add_data fills it.
 * Send_bubble checks Is_pass, picks a random text id and sprite id from the matching entry and
 * sends them to the server as a level chat message. The two Show_bubble overloads draw a bubble
 * locally through an sdChatBubble component on the actor's GameObject.
 */
using System;
using System.Collections.Generic;
using System.Text;

using static CliProto;

using UnityEngine;
using UnityEngine.UI;


public class ChatBubbleMgr : Singleton<ChatBubbleMgr>
{
	/// <summary>
	/// One list per BubbleData.eType, indexed by the enum's int value; a slot stays null until
	/// Add_data stores the first entry of that type.
	/// </summary>
	List<BubbleData>[]		m_List;

	public bool				Reserved_pvp_won				= false;


	/// <summary>
	/// Value of the last non-forced equip_avatar_set bubble sent; Is_pass rejects a repeat of it,
	/// so with the starting 0 a value of 0 is dropped until another value has been sent.
	/// </summary>
	public int				Last_equipted_avatar_set	= 	0;
	

	public void					Initialize ()
	{
		Release ();

		m_List					= new List<BubbleData>[ (int)BubbleData.eType.Max ];
	}

	public void					Release ()
	{
		if ( null == m_List ) return;

		for ( int i=0; i<(int)BubbleData.eType.Max; ++i )
		{
			if ( null == m_List[i] )	continue;
			
			List<BubbleData>			list = m_List[i];
			for ( int i1=0; i1<list.Count; ++i1 )
			{
				BubbleData			data = list[i1];
				data				= null;
			}

			m_List[i].Clear ();
			m_List[i]		= null;
		}
	}

	public void					Add_data ( int _type, BubbleData _data )
	{
		// Types at or past eType.Max are logged and dropped rather than stored.
		if ( _type >= m_List.Length )
		{
			Debug.LogError ( "BubbleData Error Type =  " + _type );
			_data.test_print ( " BubbleData Error data----- " );
			return;
		}

		if ( m_List[_type] == null )
			m_List[_type]		= new List<BubbleData> ();
		m_List[_type].Add ( _data );
	}

	bool						Is_pass ( BubbleData.eType _type, int _value )
	{
		bool result = false;
		// Debounce: the same avatar set value twice in a row never passes, even when entries would
		// match.
		if ( _type == BubbleData.eType.equip_avatar_set && _value == Last_equipted_avatar_set)
		{
			return result;
		}

		if ( Is_pass_strict_condition ( _type, _value ) )
			result				= true;
		else if ( Is_pass_normal_condition ( _type, _value ) )
			result				= true;
		

		return result;
	}

	/// <summary>
	/// 강한 조건 검색 (0~100 ) ex> 100외치는 경우,99도 외치는 경우,97%
	/// </summary>
	/// <param name="_type">_type.</param>
	/// <param name="_value">_value.</param>
	bool						Is_pass_strict_condition ( BubbleData.eType _type, int _value )
	{
		if ( null == m_List )
			return false;

		if ( (int)_type >= m_List.Length )
			return false;

		bool	result = false;

		List<BubbleData>		list = m_List[ (int)_type ];
		if ( null == list )
			return false;
		for ( int i=0; i<list.Count; ++i )
		{
			BubbleData			data = list[i];
			if ( data.m_state == _value )
			{
				result			= true;
				break;
			}
		}

		return result;
	}
	/// <summary>
	/// 일반조건 검색 <- 1인이상
	/// </summary>
	/// <param name="_type">_type.</param>
	/// <param name="_value">_value.</param>
	bool						Is_pass_normal_condition ( BubbleData.eType _type, int _value )
	{
		if ( null == m_List )
			return false;
		
		if ( (int)_type >= m_List.Length )
			return false;
		
		bool 	result = false;
		List<BubbleData>		list = m_List[ (int)_type ];
		if ( null == list )
			return false;

		for ( int i=0; i<list.Count; ++i )
		{
			BubbleData			data = list[i];
			// An entry with state -1 matches any value, e.g. value 42 against entries in states 10
			// and -1 passes through this entry.
			if ( data.m_state == -1 )
			{
				result			= true;
				break;
			}
		}
		return result;
	}

	public void					Show_bubble ( ulong _DBID, string _text, string _sprite_id= "bubble_1", __CallBack_Func _callBack = null,float _durationTime = 4 ,float _add_height = 0.1f)
	{
		// No bubble is shown while an object with this name exists in the scene; GameObject.Find
		// only finds active objects.
		GameObject obj = GameObject.Find ( "sq_pet_gacha_01");
		if (obj != null)
		{
			return;
		}


		if ( sdGameLevel.instance != null && 
		     sdGameLevel.instance.actorMgr != null )
		{
			sdGameActor	actor = sdGameLevel.instance.actorMgr.FindActorbyDBID ( _DBID );
			if ( actor != null )
			{
				sdChatBubble	bubble = actor.gameObject.GetComponent < sdChatBubble > ();
				if ( bubble == null )	bubble = actor.gameObject.AddComponent < sdChatBubble > ();
				
				if ( bubble )
					bubble.SetInfo ( _DBID, _text, _sprite_id, _callBack, _durationTime);
			}
		}

	}
	

	/// <summary>
	/// 타입과 값 결과로
	//// 풍선도움말을 출력해 줍니다.
	/// </summary>
	/// <param name="_type">Type.</param>
	/// <param name="_value">Value.</param>
	public void					Send_bubble ( BubbleData.eType _type, int _value,bool _isForce = false)
	{
		string textIdx	="-1";
		string spriteId="-1";
		 	

		// _isForce skips the Is_pass check and the debounce record below, but a matching entry is
		// still needed to send anything.
		if ( _isForce == false && Is_pass ( _type, _value ) == false )
			return;
		
		List<BubbleData>  list = m_List[(int)_type];
		if ( null == list )
			return;
		BubbleData			data = null;
	    int count = 0;
		
		// Same lookup order as Is_pass: exact state first, then the -1 entry; count is the number
		// of text ids in the chosen entry.
		for ( int i=0; i<list.Count; ++i)
		{
			BubbleData			tmp = list[i];
			if ( tmp.m_state == _value )
			{
				data		= tmp;
				count = data.m_text_id.Length;
				break;
			}
		}
		

		if ( null == data )
		{
			for ( int i=0; i<list.Count; ++i)
			{
				BubbleData			tmp = list[i];
				if ( tmp.m_state == -1 )
				{
					data		= tmp;
					count = data.m_text_id.Length;
					break;
				}
			}
		}
		if ( null == data )
			return;
		// Random.Range with ints excludes the upper bound, so with 3 text ids rand is 0, 1 or 2;
		// the sprite is then picked on its own the same way.
		int rand = UnityEngine.Random.Range(0, count);
		textIdx = data.m_text_id[rand];
		count = data.m_sprite_id.Length;
		rand = UnityEngine.Random.Range(0, count);
		spriteId = data.m_sprite_id[rand];

		// A picked id of "-1" is logged and nothing is sent, and the debounce value stays
		// unchanged.
		if ( textIdx == "-1"  || spriteId == "-1")
		{
			EyeUtil.LogError ( _type + "/ value=" + _value + "  picked -1  text =" + textIdx +", sprite = " + spriteId );
			return;
		}

		if ( _isForce == false && _type == BubbleData.eType.equip_avatar_set ) //디바운싱
		{
			Last_equipted_avatar_set = _value;
		}

		var cs = new CliProto.CS_CHAT ();
		{
			cs.m_Chat.m_ChatType		= (int)ChatType.ChatType_Level;
			cs.m_Chat.m_WhoRoleDBID		= Singleton<sdGlobalDatabase>.Instance.mainChar.DBID;

			cs.m_Chat.m_Content			= Encoding.UTF8.GetBytes ( textIdx );

			// User data carries type, value and sprite id separated by semicolons, e.g. type 2,
			// value 97, sprite "bubble_1" gives "2;97;bubble_1".
			cs.m_Chat.m_ChatUserData	= Encoding.UTF8.GetBytes

				(((int)_type).ToString() + ";" + _value.ToString() + ";" + spriteId);
		}
		SDNetGlobal.SendMessage ( cs );

		return;
	}




	/// <summary>
	/// Unlike the DBID overload, this one takes the actor directly, skips the scene-object check
	/// and passes the extra height to SetInfo.
	/// </summary>
	public void			Show_bubble ( sdGameActor		actor,
	                   				  string			strScript,
	                   				  string			strSprite = "bubbleM",
	                   				  __CallBack_Func	_callBack = null,
	                   				  float				fDurationTime = 4.0f,
	                   				  float				fAddHeight = 0.1f )
	{
		if ( sdGameLevel.instance != null  &&
			 sdGameLevel.instance.actorMgr != null &&
		     actor != null )
		{
			sdChatBubble	bubble = actor.gameObject.GetComponent < sdChatBubble > ();
			if ( bubble == null )	bubble = actor.gameObject.AddComponent < sdChatBubble > ();
			
			if ( bubble )
				bubble.SetInfo ( actor, strScript, strSprite, _callBack, fDurationTime, fAddHeight );
		}
		
	}
}	
