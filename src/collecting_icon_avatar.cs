/*
 * Shows one avatar entry in a collection grid. Awake caches the icon, background and mark sprites,
 * so it must run before set_data. set_data tints the icon and picks a background by owned state,
 * sets the mark sprite, and then requests the item's atlas asynchronously. A click opens a
 * collecting-book tip with the stored uuid and template id.
 */
using UnityEngine;

public class collecting_icon_avatar : MonoBehaviour
{
    private int m_iTemplate_id;
    private bool m_isGetting;
    /// <summary>
    /// Stays at ulong.MaxValue until set_data supplies a uuid, and that is the value OnClick
    /// passes.
    /// </summary>
    private ulong m_uuid = ulong.MaxValue;

    private UISprite m_sp_icon;
    private UISprite m_sp_bg;
    private UISprite m_sp_mark;

    public collecting_icon_avatar(){}

	void Awake() 
    {
        GameObject _icon = EyeUtil.FindChild( gameObject, "icon" );
        m_sp_icon = _icon.GetComponent<UISprite>();
        GameObject _bg = EyeUtil.FindChild( gameObject, "bg" );
        m_sp_bg = _bg.GetComponent<UISprite>();
        GameObject _mark = EyeUtil.FindChild( gameObject, "mark" );
        m_sp_mark = _mark.GetComponent<UISprite>();
    }

    public void set_data( int _t_id, bool _isGetting, col_data.eMark _mark_type, ulong _uuid )
    {
        m_iTemplate_id = _t_id;
        m_isGetting = _isGetting;
        m_uuid = _uuid;

        if( m_isGetting == true )
        {
            m_sp_icon.color = Color.white;
            m_sp_bg.spriteName = "IconBackground5";
        }
        else
        {
            m_sp_icon.color = EyeGlobal.DRAK_GRAY_COLOR;
            m_sp_bg.spriteName = "IconBackground1";
        }

        // A mark value without a case here leaves the previous mark sprite in place.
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

        sdItemProperty _property = sdConfDataMgr.Instance().GetItemById( _t_id );
        // With no item entry, the icon keeps its old sprite and atlas, but the tint, background
        // and mark are already updated.
        if (_property == null)
            return;
        sdConfDataMgr.Instance().LoadItemAtlas( _property.IconID, new ResLoadDelegate( OnSetAtlas ) );
        // The sprite name is set at once; OnSetAtlas later swaps in the loaded atlas that holds
        // it.
        m_sp_icon.spriteName = _property.IconPath;
    }

    void OnSetAtlas( ResLoadParams param, UnityEngine.Object obj )
    {
        // A destroyed Unity object compares equal to null, so a load that finishes after
        // destruction is ignored.
        if( this == null )
        {
            return;
        }

        UIAtlas _atlas = obj as UIAtlas;
        if( _atlas != null )
        {
            m_sp_icon.atlas = _atlas;
        }
    }

    public void OnClick()
    {
        Singleton<sdUICharacter>.Instance.ShowTip( TipType.CollectingBook, m_uuid, false, true, PanelType.Panel_FBag, m_iTemplate_id, false );
    }
}
