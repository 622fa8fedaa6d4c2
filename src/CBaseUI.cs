/*
 * Base for UI screens that shows and hides by toggling its GameObject active, with virtual type,
 * refresh and back hooks for subclasses.
 */
using UnityEngine;

public class CBaseUI : MonoBehaviour
{
	bool m_isBaseUI_log = false;
	public bool	m_is_popup	= false;

	public CBaseUI() {
	}

	virtual public eUI Get_ui_type() { return eUI.BASE; } 
	virtual public void Show(){
		if( m_isBaseUI_log ) Debug.Log(this.Get_ui_type() + " ] --> Show()!");			

		this.gameObject.SetActive(true);
	}
	virtual public void Refresh(ResLoadParams _param){
		if( m_isBaseUI_log ) Debug.Log(this.Get_ui_type() + " ] --> Refresh()");	
	}
	virtual public void Hide(){		
		if( m_isBaseUI_log ) Debug.Log(this.Get_ui_type() + " ] <-- Hide()");

		this.gameObject.SetActive(false);
	}
	virtual public bool	Back(){
		return true;
	}

	/// <summary>
	/// False whenever any parent is inactive, unlike Is_visible, which reads only this object's own
	/// active flag.
	/// </summary>
	public bool Visible(){
		return this.gameObject.activeInHierarchy;
	}

	public bool Is_visible(){
		bool b = this.gameObject.activeSelf;
		return b;
	}
}
