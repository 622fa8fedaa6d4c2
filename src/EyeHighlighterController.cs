/*
 * Drives a Highlighter on the same object, adding one if it is missing, to show a flashing
 * highlight in one of five preset colours or to turn flashing off.
 */
using UnityEngine;

public class EyeHighlighterController : MonoBehaviour
{
    public HighlightingSystem.Highlighter h;
	
	void Awake(){
		h = GetComponent<HighlightingSystem.Highlighter>();
		if(h == null){
			h = gameObject.AddComponent<HighlightingSystem.Highlighter>(); 
		}
    }
	
	public void ShowHighlight(int color = 0)
	{
        h = GetComponent<HighlightingSystem.Highlighter>();
        if (h == null)
        {
            h = gameObject.AddComponent<HighlightingSystem.Highlighter>();
        }
	    h.SeeThroughOff();
        
		Color _color = Color.white;
		// Code 0 and any code outside 1–5 turn flashing off and return before On is called.
		switch(color)
		{
		case 0:
		default:
            OffHightlight();
			return; 
		case 1:
			_color = Color.red;
			break;
		case 2:
			_color = Color.yellow;
			break;
		case 3: 
			_color = EyeUtil.ConvertColor(128, 0, 128 , 255); //purple
			break;
		case 4: 
			_color = EyeUtil.ConvertColor(255, 165, 0 , 255); //orange
			break;
		case 5:
			_color = Color.green;
			break;
		}
        h.On(_color); ;
        // The same colour is passed as both flash colours, with 3f.
        h.FlashingOn(_color, _color, 3f);
	}

    public void OffHightlight()
    {
        h.FlashingOff();
    }
}
