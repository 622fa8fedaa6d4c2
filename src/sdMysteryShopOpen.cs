/*
 * Plays the opening of the mystery shop popup as a state machine driven from Update. Awake finds
 * the prefab instance by name and caches its widgets. Begin resets them and sets nStep to 1. Step
 * 1 shows six sprites for a title period, step 2 waits for the text move, step 3 types the
 * localized message one character at a time, and step 0 idles. Tapping the background asks
 * sdUICharacter to hide the popup.
 */
using System;
using UnityEngine;

public class sdMysteryShopOpen : MonoBehaviour
{
	private int nStep;
	
	private GameObject[] spriteArray = new GameObject[6];
	private GameObject obj_text;
	private UISprite sprite_img;
	private UILabel lb_text;
	
	private string m_str = String.Empty;
	
	private float m_time;
	
	private static float ms_titletime = 1.5f;
	private static float ms_textmovetime = 3.0f;

	private bool bAllTextShown;
	
	private int textIndex;
    private float currentPassedTime;
	
	private float singleTextTime = 0.1f;
	
	void Awake()
	{
		// Only a clone named exactly MysteryShopOpen(Clone) gets wired.
		GameObject parent = GameObject.Find ("MysteryShopOpen(Clone)");
		
		UIEventListener.Get( parent.transform.FindChild("Sprite_bg").gameObject ).onClick = Close;
		
		sprite_img = parent.transform.FindChild( "Sprite_character" ).GetComponent<UISprite>();
		
		obj_text = parent.transform.FindChild( "Sprite_text_bg" ).gameObject;
		lb_text = obj_text.transform.FindChild( "Label" ).GetComponent<UILabel>();
		
		m_str = EyeLocale.GetLocalText("3450");
		
		lb_text.text = String.Empty;
		
		for( int i=0; i<spriteArray.Length; ++i )
		{
			spriteArray[i] = parent.transform.FindChild( "Sprite_"+i.ToString() ).gameObject;
		}
	}
	
	public void Begin()
	{
		sprite_img.color = new Color(255,255,255,0);
		
		obj_text.transform.localPosition = new Vector3(1300, obj_text.transform.localPosition.y, obj_text.transform.localPosition.z);
		
		m_time = 0;
		
		lb_text.text = String.Empty;
		
		Singleton<sdUICharacter>.Instance.OnPlayTweenAnimation(this.gameObject);
		
		for( int i =0; i<spriteArray.Length; ++i )
			spriteArray[i].SetActive(true);
		
		nStep = 1;
	}
	
	private void Close(GameObject obj)
	{
		Singleton<sdUICharacter>.Instance.ShowMysteryShopOpen (false);
	}
	
	void Update()
	{
		switch (nStep)
		{
		case 0:
			return;
			
		case 1:
			{
				m_time += Time.deltaTime;
				if( m_time > ms_titletime )
				{
					for( int i =0; i<spriteArray.Length; ++i )
						spriteArray[i].SetActive(false);
					
					nStep = 2;
				}
			}
			break;
		case 2:
			{
				m_time += Time.deltaTime;
				// m_time is not reset after step 1, so this checks total time: step 2 ends 1.5
				// seconds after step 1, at 3.0 seconds from Begin.
				if( m_time > ms_textmovetime )
				{
					nStep = 3;
					bAllTextShown = false;
					textIndex = 1;
                    currentPassedTime = 0f;	
				}
			}
			break;
		case 3:
			{
				// Runs the frame after the last character shows; writes the full text once more
				// and goes back to idle step 0.
				if( bAllTextShown == true )
				{
					lb_text.text = m_str;
					
					m_time = 0;
					nStep = 0;
					
					break;
				}
				
				currentPassedTime += Time.deltaTime;
					
				int length = m_str.Length;
				
				if( textIndex >= length )
				{
                    lb_text.text = m_str;
                    bAllTextShown = true;
						
				}
				else
				{
					string tempText = m_str.Substring( 0, textIndex );
	                // A prefix ending in a backslash grows by one more character, so the backslash
	                // and the character after it appear in the same frame; for "ab\c" at textIndex
	                // 3, "ab\" becomes "ab\c".
	                if (tempText[textIndex - 1] == '\\')
	                {
	                    textIndex += 1;
	                }
					
					lb_text.text = m_str.Substring( 0, textIndex );
					
					// Adds one character per 0.1 seconds of accumulated time, so a 20-character
					// message takes about 2 seconds.
					if (currentPassedTime >= singleTextTime)
	                {
	                    currentPassedTime = 0;
	                    textIndex += 1;
	                }
				}
			}
			break;
		}
	}
}
