/*
 * Shows one loading tip at a time, with its text and a sprite from a named atlas, and the buttons
 * step through the tips with wrap-around. SetPercent switches to the first tip whose start..until
 * range holds the progress, but only when that index differs from its last choice.
 */
using UnityEngine;

public class sdRollingLoading : MonoBehaviour {

	public	GameObject	Btn_R;
	public	GameObject	Btn_L;
	public	UILabel		LB_tips;
	public	UISprite	SP_image;

	private int m_prev = -1;
	private int m_max;
	private int m_current;

	private LTDMgr.Data m_Data;
	int _tempPercent=0;
	// Use this for initialization
	void Start () {
		m_current = 0;
		m_prev = -1;
	}

	public void Open()
	{
		m_max = LTDMgr.get_Max();
		m_current = 0;
		Refresh_State();
	}

	void Refresh_State()
	{
		m_Data = LTDMgr.get_Data(m_current);
		
		if( m_Data == null ) return;

		LB_tips.text = m_Data.tip;
		
		UIAtlas _atlas = null;
		string _str = string.Empty;
		// The editor loads the atlas prefab by asset path, while builds load it from a Resources
		// folder.
		if( Application.isEditor )
		{
			_str = "Assets/Resources/Loading/" + m_Data.atlas + ".prefab";
			_atlas = Resources.LoadAssetAtPath(_str, typeof(UIAtlas)) as UIAtlas;
		}
		else
		{
			_str = "Loading/" + m_Data.atlas;
			_atlas = Resources.Load( _str , typeof( UIAtlas ) ) as UIAtlas;
		}
		SP_image.atlas = _atlas;
		SP_image.spriteName = m_Data.sprite;
	}

	// Update is called once per frame
	void Update () {
	}

	public void SetPercent(float _percent)
	{
		int _t_per = (int)_percent;
		if( _t_per >= 100 ) _t_per = 100;
		
		int _t_ = 0;
		for(int i=0; i<m_max; ++i)
		{
			m_Data = LTDMgr.get_Data(i);
			if( _t_per >= m_Data.start && _t_per <= m_Data.until )
			{
				_t_ = i;
				break;
			}
		}
		
		// Clicks leave m_prev unchanged, so a browsed tip stays until progress enters another
		// range. When no range matches, index 0 is used.
		if( m_prev == _t_ ) return;
		m_current = _t_;
		m_prev = m_current;
		Refresh_State();
	}

	public void OnClick_Left()
	{
		m_current--;
		if( m_current < 0 )
			m_current = m_max-1;
		Refresh_State();
	}

	public void OnClick_Right()
	{
		m_current++;
		if( m_current >= m_max )
			m_current = 0;
		Refresh_State();
	}
}
