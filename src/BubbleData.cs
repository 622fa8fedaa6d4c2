/// <summary>
/// Holds a state number plus text and sprite id lists, each built by splitting a
/// semicolon-separated string, and test_print logs all of them.
/// </summary>
public class BubbleData {
    public int m_state;
    public string[] m_text_id;
    public string[] m_sprite_id;
	
	
	public enum eType
	{
		lv_up,
		vip_lv_up,
		pvp_won,
		get_friend,
		get_pet,
		equip_avatar_set,

		Max,
	}
	
	public BubbleData( int _state, string _text_id, string _sprite_id )
    {
        m_state			= _state;
        // Split keeps empty entries, so "a;;b" yields three ids and an empty string yields one
        // empty id, and a null argument throws before any field past m_state is set.
        m_text_id		= _text_id.Split( ';' );
        m_sprite_id		= _sprite_id.Split( ';' );
    }
	
    public void test_print(string _desc)
    {
        string __res	= _desc + m_state;

        int __cnt	= m_text_id.Length;
        __res		+= "\n--------------- string cnt =" + __cnt;
        for ( int i = 0; i < __cnt; ++i )
        {
            __res	+= "\n" + m_text_id[ i ];
        }

        __cnt		= m_sprite_id.Length;
        __res		+= "\n--------------- m_sprite_id cnt =" + __cnt;
        for ( int i = 0; i < __cnt; ++i )
        {
            __res		+= "\n" + m_sprite_id[ i ];
        }
        
        EyeUtil.Log( __res );
    }
}
