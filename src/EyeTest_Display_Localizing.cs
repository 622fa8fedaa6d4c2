/*
 * When the EyeUtil.AutoGBT_1st button fires, sets Korean, reloads the locale data, and half a
 * second later toggles "UI Root" off and on.
 */
using UnityEngine;

public class EyeTest_Display_Localizing : MonoBehaviour {
	
	void OnGUI()
	{
		if ( EyeUtil.AutoGBT_1st( "LOAD!!" ) )
		{
			EyeLocale.m_Language	= "ko";
			EyeLocale.LoadLocaleData();
			
			Invoke( "Refresh", 0.5f );
		}
	}
	
	void Refresh()
	{
				GameObject __target	= GameObject.Find( "UI Root" );
		if ( __target == null )
			{
				Debug.LogError(" __target은 있어야 해!!!!!!!!!!!!!!!" );
			return ;
		}
			
		__target.SetActive( false );
		__target.SetActive( true );
	}
}
