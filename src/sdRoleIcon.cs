/*
 * Fills a role portrait widget: one SetInfo overload builds the head picture from gender, hair
 * style and colour, the other loads the job icon, and both pick a quality border from the level
 * and set the optional name label.
 */
using UnityEngine;


public class sdRoleIcon : MonoBehaviour {
	
	public UISprite icon;
	public UISprite qLv;
    public UILabel m_LB_name;
	
    public void SetInfo(int gender, int hairStyle, int color, int mLevel,string _name)
    {
        sdConfDataMgr.Instance().SetHeadPic(gender, hairStyle, color, icon);
        qLv.spriteName = sdConfDataMgr.Instance().GetRoleQuilityBorder(mLevel);
        if(this.m_LB_name != null)
        {
            m_LB_name.text = _name;
        }
    }

    public void SetInfo(int job, int mLevel, string _name)
    {
        sdConfDataMgr.Instance().LoadJobAtlas(job, icon);
        qLv.spriteName = sdConfDataMgr.Instance().GetRoleQuilityBorder(mLevel);
        if(this.m_LB_name != null)
        {
            m_LB_name.text = _name;
        }
    }

}
