/*
 * Shows a number as up to six digit sprites named zl0 to zl9, with an optional up or down arrow.
 * SetNumber splits the value into decimal digits, writes the leading digit to num5 and each
 * following digit to num4, num3 and so on, and hides the unused slots. It also hides the arrow, so
 * ShowAdd has to be called after it for the arrow to appear.
 */
using UnityEngine;

public class sdUISpellZlPnl : MonoBehaviour {
	public int m_iValue = 0;
	public GameObject add;
	public GameObject num5;
	public GameObject num4;
	public GameObject num3;
	public GameObject num2;
	public GameObject num1;
	public GameObject num0;
	
	void Awake () {
	}
	
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick()
	{
	}
	
	public void SetNumber( int iValue ){
		
		// Negative values display as 0, and values of 1000000 or more show 9 in all six slots.
		if( iValue < 0 )
			iValue = 0;
		if( iValue < 10 ){  			// 战力0～9
			SetPicNum( num5, iValue );
			SetPicUnVisible( num4 );
			SetPicUnVisible( num3 );
			SetPicUnVisible( num2 );
			SetPicUnVisible( num1 );
			SetPicUnVisible( num0 );
		}else if( iValue >= 10 && iValue < 100 ){   // 战力10～99
			int i5 = (int)( iValue/10 );
			int i4 = iValue % 10;
			SetPicNum( num5, i5 );
			SetPicNum( num4, i4 );
			SetPicUnVisible( num3 );
			SetPicUnVisible( num2 );
			SetPicUnVisible( num1 );
			SetPicUnVisible( num0 );
		}else if( iValue >= 100 && iValue < 1000 ){ // 战力100～999
			int i5 = (int)( iValue/100 );
			int i4 = (int)( (iValue-iValue/100*100)/10 );
			int i3 = (int)( iValue - iValue/10*10 );
			SetPicNum( num5, i5 );
			SetPicNum( num4, i4 );
			SetPicNum( num3, i3 );
			SetPicUnVisible( num2 );
			SetPicUnVisible( num1 );
			SetPicUnVisible( num0 );
		}else if( iValue >= 1000 && iValue < 10000 ){   // 战力1000～9999
			// 4321 gives i5 = 4, then the remainders 321 and 21 give i4 = 3 and i3 = 2, and i2 =
			// 1, filling num5 through num2.
			int i5 = (int)( iValue/1000 );
			int otherPart = iValue - i5 * 1000;
			int i4 = (int)( otherPart/100 );
			otherPart = otherPart - i4 * 100;
			int i3 = (int)( otherPart/10 );
			int i2 = iValue % 10;
			SetPicNum( num5, i5 );
			SetPicNum( num4, i4 );
			SetPicNum( num3, i3 );
			SetPicNum( num2, i2 );
			SetPicUnVisible( num1 );
			SetPicUnVisible( num0 );
		}else if( iValue >= 10000 && iValue < 100000 ){ // 战力10000～99999
			int i5 = (int)( iValue/10000 );
			int otherPart = iValue - i5 * 10000;
			int i4 = (int)( otherPart/1000 );
			otherPart = otherPart - i4 * 1000;
			int i3 = (int)( otherPart/100 );
			otherPart = otherPart - i3 * 100;
			int i2 = (int)( otherPart/10 );
			int i1 = otherPart % 10;
			SetPicNum( num5, i5 );
			SetPicNum( num4, i4 );
			SetPicNum( num3, i3 );
			SetPicNum( num2, i2 );
			SetPicNum( num1, i1 );
			SetPicUnVisible( num0 );
		}else if( iValue >= 100000 && iValue < 1000000 ){ // 战力100000～999999
			int i5 = (int)( iValue/100000 );
			int otherPart = iValue - i5 * 100000;
			int i4 = (int)( otherPart/10000 );
			otherPart = otherPart - i4 * 10000;
			int i3 = (int)( otherPart/1000 );
			otherPart = otherPart - i3 * 1000;
			int i2 = (int)( otherPart/100 );
			otherPart = otherPart - i2 * 100;
			int i1 = (int)( otherPart/10 );
			int i0 = otherPart % 10;	// 战力显示当前最大为：999999
			SetPicNum( num5, i5 );
			SetPicNum( num4, i4 );
			SetPicNum( num3, i3 );
			SetPicNum( num2, i2 );
			SetPicNum( num1, i1 );
			SetPicNum( num0, i0 );
		}else{
			SetPicNum( num5, 9 );	// default 
			SetPicNum( num4, 9 );
			SetPicNum( num3, 9 );
			SetPicNum( num2, 9 );
			SetPicNum( num1, 9 );
			SetPicNum( num0, 9 );
		}
		
		// Unity's bool conversion also treats a destroyed object as absent.
		if( (bool)add ){
			add.SetActive( false );
		}
	}
	
	public void SetPicNum( GameObject obj, int iNum ){
		// A digit outside 0 to 9 or a missing object leaves that slot unchanged.
		if( obj != null && iNum >= 0 && iNum <= 9 ){
			string path = string.Format("zl{0}", iNum);
			obj.GetComponent<UISprite>().spriteName = path;
			obj.SetActive( true ); 
		}
	}
	
	public void SetPicUnVisible( GameObject obj ){
		if( obj != null ){
			obj.SetActive( false );  
		}
	}
	
	public void ShowAdd( int iNum ){
		if( add != null ){
			// Zero or a positive value selects the up arrow, and a negative value selects the down
			// arrow.
			if( iNum >= 0 ){
				add.GetComponent<UISprite>().spriteName = "up1";   
			}else{
				add.GetComponent<UISprite>().spriteName = "down1";
			}
			add.SetActive( true );
		}
	}
}
