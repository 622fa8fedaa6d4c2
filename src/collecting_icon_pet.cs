/*
 * Shows one pet entry in a collection grid. Awake caches the child sprites and the "new" badge.
 * set_data tints the sprites by owned state, shows the badge when collecting_data_mgr lists the
 * template id as new, sets the mark, and fills the icon, element, grade and border sprites from
 * the pet template while the icon atlas loads asynchronously. A click opens the grow panel for an
 * owned pet, after flagging the book UI, or a template tip for a pet that is not owned.
 */
using UnityEngine;


public class collecting_icon_pet : MonoBehaviour
{
    private int             m_iTemplate_id;
    private ulong           m_uuid;
    private bool            m_isGetting;

    private UISprite        m_sp_icon;
    private UISprite        m_sp_border;
    private UISprite        m_sp_grade;
    private UISprite        m_sp_Element;
    private UISprite        m_sp_mark;

    private GameObject      m_go_new;

    /// <summary>
    /// Assigned from outside; OnClick checks it for null before use.
    /// </summary>
    public CollectingBookUI m_bookUI;

    public collecting_icon_pet() { }

    void Awake()
    {
        GameObject _icon = EyeUtil.FindChild( gameObject, "icon" );
        m_sp_icon = _icon.GetComponent<UISprite>();

        GameObject _border = EyeUtil.FindChild( gameObject, "sp_border" );
        m_sp_border = _border.GetComponent<UISprite>();

        GameObject _grade = EyeUtil.FindChild( gameObject, "grade" );
        m_sp_grade = _grade.GetComponent<UISprite>();

        GameObject _element = EyeUtil.FindChild( gameObject, "element" );
        m_sp_Element = _element.GetComponent<UISprite>();

        GameObject _mark = EyeUtil.FindChild( gameObject, "mark" );
        m_sp_mark = _mark.GetComponent<UISprite>();

        m_go_new = EyeUtil.FindChild( gameObject, "new" );
    }

    public void set_data( int _t_id, bool _isGetting, col_data.eMark _mark_type, ulong _uuid )
    {
        m_iTemplate_id = _t_id;
        m_isGetting = _isGetting;
        m_uuid = _uuid;

        if( m_isGetting == true )
        {
            // All four sprites get one shared tint, so an owned entry is fully white and an
            // unowned one fully gray.
            m_sp_Element.color = m_sp_grade.color = m_sp_border.color = m_sp_icon.color = Color.white;
        }
        else
        {
            m_sp_Element.color = m_sp_grade.color = m_sp_border.color = m_sp_icon.color = EyeGlobal.DRAK_GRAY_COLOR;
        }

        // This reads the shared new-pet list, so a pet added there after this call shows no badge
        // until set_data runs again.
        bool _is_new_pet = collecting_data_mgr.Is_new_pet_by_pet_id( _t_id );
        m_go_new.SetActive( _is_new_pet );

        switch( _mark_type )
        {
            case col_data.eMark.normal:
                m_sp_mark.spriteName = string.Empty;
                break;
            case col_data.eMark.newArrival:
                m_sp_mark.spriteName = "scsb";
                break;
            case col_data.eMark.sale:
                m_sp_mark.spriteName = "tj.PNG";
                break;
            case col_data.eMark.hot:
                m_sp_mark.spriteName = "rx.PNG";
                break;
        }

        sdPetProperty _property = sdConfDataMgr.Instance().GetPetTemplate( (uint)m_iTemplate_id );
        // If there is no template, the tint, badge and mark are already set, but the icon,
        // element, grade and border keep their earlier sprites.
        if( _property == null )
            return;

        m_sp_icon.spriteName = _property.Icon;                          //伙伴图标路径 

        sdConfDataMgr.Instance().LoadItemAtlas( _property.IconItemId, new ResLoadDelegate( OnSetAtlas ) );
        m_sp_Element.spriteName = _property.Element + 1;               //导表数据，与UI资源素材不匹配
        m_sp_grade.spriteName = sdConfDataMgr.Instance().Get_pet_grade_sprite_id( _property.Grade );        //品阶背景
        m_sp_border.spriteName = sdConfDataMgr.Instance().Get_pet_border_sprite_id( _property.Grade );      //边框背景
    }

    void OnSetAtlas( ResLoadParams param, UnityEngine.Object obj )
    {
        // A destroyed Unity object compares equal to null, so a late atlas callback does nothing.
        if( this == null )
        {
            return;
        }

        UIAtlas _atlas = obj as UIAtlas;
        if( m_sp_icon != null && _atlas != null )
        {
            m_sp_icon.GetComponent<UISprite>().atlas = _atlas;
        }
    }

    public void OnClick()
    {
        Debug.Log( "t_id = " + m_iTemplate_id + " , isGetting = " + m_isGetting +", uuid =" + m_uuid );

        // An owned pet opens the grow panel by its instance uuid. An unowned pet has no instance,
        // so its tip is opened by template id.
        if( m_isGetting == true )
        {
            if( null != m_bookUI )
            {
                // The book UI is flagged before the grow panel opens.
                m_bookUI.m_isSave = true;
            }

            //这里表示可以预览
            Singleton<sdUIPetControl>.Instance.ActivePetGrowPnl( m_uuid, 3 );
        }
        else
        {
            Singleton<sdUIPetControl>.Instance.ActivePetBigTipPnl( null, (uint)m_iTemplate_id, 0, 1, 0, true, 0f );
        }
    }
}
