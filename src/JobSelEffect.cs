/*
 * Switches a role entry between highlighted and plain states by recolouring its labels with the
 * EyeGlobal radio colours and showing or hiding its selection object.
 */
using UnityEngine;


public class JobSelEffect : MonoBehaviour {

	public UILabel m_RoleName;  
	public UILabel m_RoleSelect;
    public GameObject m_SelectObject;

	
	public void SetActive() 
	{
		if(m_RoleName != null) {
			m_RoleName.color = EyeGlobal.Radio_Active_Color;
		}
		
		// The select label is only recoloured when the name label also exists, and both get the
		// same colour.
		if(m_RoleSelect != null && m_RoleName!=null) {
			m_RoleSelect.color= m_RoleName.color = EyeGlobal.Radio_Active_Color;
		}
		
        if(m_SelectObject != null) {
            m_SelectObject.SetActive( true );
        }
	}
	
	public void SetDeActive()
	{
		if( m_RoleName != null && m_RoleName!=null) {
			m_RoleName.color = EyeGlobal.Radio_inActive_Color;
		}
		
		if(m_RoleSelect != null && m_RoleName!=null) {
			m_RoleSelect.color = m_RoleName.color = EyeGlobal.Radio_inActive_Color;
		}
		
        if( m_SelectObject != null ) {
            m_SelectObject.SetActive( false );
        }
	}
}
